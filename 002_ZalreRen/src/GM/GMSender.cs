/*
 * Sends GM command requests over the network. Each public method throws ArgumentNullException on a
 * null request, then hands it to Request.Send with the given delivery method and channel and
 * returns the future for an EmptyResult reply. All six methods share this shape and differ only in
 * request type. GMSenderInitializer registers this class under an asset id.
 */
using Melvitor;
using Melvitor.Networking;
using System;

namespace ZalreRen.GM
{
    /// <summary>
    /// 玩家网络发包器，系统自动生成
    /// </summary>
    public class GMSender : NetworkSender
    {
        /// <summary>
        /// 构造
        /// </summary>
        public GMSender()
        {
        }

        /// <summary>
        /// The method parameter defaults to the enum's zero value, and channel defaults to 1;
        /// callers override both per call.
        /// </summary>
        public IFuture<EmptyResult> SendGmAddInventoryItem(GmAddInventoryItem request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            // The check runs before sending, so a null request never reaches Request.Send.
            if (request == null)
                throw new ArgumentNullException();
            // The type arguments pair the request type with the expected reply type.
            return Request.Send<GmAddInventoryItem, EmptyResult>(request, method, channel);
        }
        public IFuture<EmptyResult> SendGmAddInventoryItems(GmAddInventoryItems request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            return Request.Send<GmAddInventoryItems, EmptyResult>(request, method, channel);
        }
        /// <summary>
        /// Same contract as above, for the game-over request.
        /// </summary>
        public IFuture<EmptyResult> SendGmGameOver(GmGameOver request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            return Request.Send<GmGameOver, EmptyResult>(request, method, channel);
        }
        public IFuture<EmptyResult> SendGmAddAllRecipe(GmAddAllRecipe request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            return Request.Send<GmAddAllRecipe, EmptyResult>(request, method, channel);
        }
        public IFuture<EmptyResult> SendGmAddAllTalent(GmAddAllTalent request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            return Request.Send<GmAddAllTalent, EmptyResult>(request, method, channel);
        }
        /// <summary>
        /// Same contract as above, for the system-mail request.
        /// </summary>
        public IFuture<EmptyResult> SendGmAddSysMail(GmAddSysMail request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            return Request.Send<GmAddSysMail, EmptyResult>(request, method, channel);
        }
    }
}
