/*
 * Drives a panel for one NPC. Open takes the NPC key from the open parameters and fills the shared
 * CanwuContrl selection, using the stored result's items when a run is already in progress. It
 * then hands that controller to InfoView and builds one CanwuItemView per entry in the NPC's
 * CanwuItem list. The buttons wired in AddListeners all act on the same controller: clear empties
 * the selection, and submit sends StartCanwu and schedules a tip for the result's end time. The
 * reward button sends GetCanwuReward, opens CanwuResultPanel with the reply and redraws the list.
 * InfoView shows its Result state whenever the NPC's ExInfo holds a CanwuResult, and its Info
 * state otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.ViewModels;

namespace ZalreRenPanel
{
    public class CanwuPanel : BasePanel
    {
        /// <summary>
        /// Key passed to UIManager.Instance.Show to open this panel, the same way
        /// CanwuResultPanel.Name is used below.
        /// </summary>
        public static string Name = "Panel_Canwu";

        public RoleShapeIconView RoleShapeIcon;
        public Text RoleTitleTxt;
        public RectTransform ItemLayer;
        public GameObject CanwuItemPrefab;
        public CanwuInfoView InfoView;

        /// <summary>
        /// Rebuilt from ItemLayer's children on each Open, so views made in earlier opens are
        /// reused before new ones are instantiated.
        /// </summary>
        private List<CanwuItemView> canwuItemViews;
        /// <summary>
        /// Shared with InfoView through Init; it holds the NPC key and the selected items that the
        /// clear, submit and reward handlers read and reset.
        /// </summary>
        CanwuContrl contrl = new CanwuContrl();
        string currNpc;
        /// <summary>
        /// Looked up from Data on every access rather than cached, so reply callbacks read whatever
        /// Data holds when the reply arrives.
        /// </summary>
        PlayerCharacterItem currNpcData
        {
            get
            {
                return Data.GetPlayerCharacter(currNpc);
            }
        }

        public override void AddListeners()
        {
            base.AddListeners();
            //物品选中状态
            for (int i = 0; i < InfoView.canwuSelectItems.Length; i++)
            {
                // Copied into a local so each handler captures its own slot rather than the shared
                // loop index.
                var item = InfoView.canwuSelectItems[i];
                Listeners += item.Btn.AsRexListener().Subscribe(_ =>
                {
                    InfoView.OnClickSelectItem(item);
                });
            }

            //放回
            Listeners += InfoView.ClearBtn.AsRexListener().Subscribe(_ =>
            {
                // Every change to SelectItems in this panel is followed by BroadcastDataUpdate, so
                // the controller's listeners see the new selection.
                contrl.SelectItems.Clear();
                contrl.BroadcastDataUpdate();
            });

            //投入
            Listeners += InfoView.SureBtn.AsRexListener().Subscribe(_ =>
            {
                // There are three outcomes: an empty selection shows a fixed prompt, a selection
                // the controller rejects through IsCan shows InfoView's description text, and
                // otherwise the request is sent.
                if (contrl.SelectItems.Count > 0)
                {
                    if (contrl.IsCan)
                    {
                        Get<CityModelSender>().SendStartCanwu(new StartCanwu()
                        {
                            Npc = contrl.NpcKey,
                            SubmissionItems=contrl.SelectItems,
                        })
                        .OnResult(o =>
                        {
                            var npcEx = currNpcData.ExInfo as PlayerNpcItem;
                            var infoEx = currNpcData.GetInfoObject().ExInfo as NpcCharacterExInfo;
                            // The state is recomputed from fresh NPC data after the reply instead
                            // of being assumed.
                            InfoView.SetState(npcEx.CanwuResult != null ? CanwuInfoView.State.Result : CanwuInfoView.State.Info);

                            // The timed tip is scheduled only when this config entry exists. Its
                            // Desc is a format string whose slots 0, 1 and 2 take the item type
                            // name, the shop title and the city name.
                            var msgObj = DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.Canwu_PlayGameFirstLog");
                            if (msgObj != null)
                            {
                                //设置提示信息
                                var serverTime = Data.getServerTime().RemoteNow;
                                // The delay is the time from the server clock to the result's
                                // EndTime, in milliseconds. For example, an EndTime 90 seconds
                                // after RemoteNow gives 90000.
                                TimerHelper.CallLater(g =>
                                {
                                    // Uses the first type of the first submitted item, or
                                    // ItemType.None when that item lists no types.
                                    var showType = npcEx.CanwuResult.SelectItems[0].Type.Count > 0 ? npcEx.CanwuResult.SelectItems[0].Type[0] : ItemType.None;
                                    var shopName = infoEx?.GetShopObject() != null ? infoEx?.GetShopObject().Title : "";
                                    // Finds the first CanwuItemInfo whose ItemId equals the first
                                    // submitted item. Its city name fills slot 2, or an empty
                                    // string is used when nothing matches.
                                    var findCityInfo = DataStorage.GetObjects<CanwuItemInfo>().Where(e => e.ItemId != null && e.ItemId.Equals(npcEx.CanwuResult.SelectItems[0].Item)).FirstOrDefault();
                                    var mapName = findCityInfo?.GetCityObject() != null ? findCityInfo?.GetCityObject().Name : "";
                                    var msg = string.Format(msgObj.Desc, EnumDataHelper.GetDataByEnumValue<InventoryItemTypeInfo>(showType).Name, shopName, mapName);
                                    // The same text goes both to the log and to a popup.
                                    TipMgr.ShowLogMsg(msg);
                                    TipMgr.ShowMsg(msg);
                                }, (float)(npcEx.CanwuResult.EndTime - serverTime).TotalMilliseconds, 1, null);
                            }
                        });
                    }
                    else
                    {
                        // The description text already shown in InfoView is reused as the message
                        // for why the run cannot start.
                        TipMgr.ShowMsg(InfoView.InfoDescTxt.text);
                    }
                }
                else
                {
                    TipMgr.ShowMsg("需要放入物品方可研习");
                }
            });

            //领取
            Listeners += InfoView.ResultBtn.AsRexListener().Subscribe(_ =>
            {
                Get<CityModelSender>().SendGetCanwuReward(new GetCanwuReward()
                {
                    Npc = contrl.NpcKey,
                })
                .OnResult(o =>
                {
                    var npc = currNpcData.ExInfo as PlayerNpcItem;
                    // After the reward reply, the state is recomputed and the reply is passed on
                    // as the result panel's CanwuResult. The selection is then cleared before the
                    // list redraws and the broadcast.
                    InfoView.SetState(npc.CanwuResult != null ? CanwuInfoView.State.Result : CanwuInfoView.State.Info);
                    UIManager.Instance.Show(CanwuResultPanel.Name, new OpenParam() { CanwuResult = o });
                    contrl.SelectItems.Clear();
                    UpdateCanwuList();
                    contrl.BroadcastDataUpdate();
                });
            });

            // The icon mode is set once, when listeners are attached, not on every Open.
            RoleShapeIcon.SetMode(ShapeIconViewType.Canwu);
        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);

            // Without a character the panel closes at once, leaving the controller untouched.
            if (openParam.characterItem == null)
            {
                Close();
                return;
            }

            // Cleared first so a selection made for the previous NPC does not carry over.
            contrl.SelectItems.Clear();
            currNpc = openParam.characterItem.Info;
            var npc = currNpcData.ExInfo as PlayerNpcItem;
            contrl.NpcKey = currNpc;
            if (npc.CanwuResult != null)
            {
                // If a study is already running, the selection holds a copy of the stored result's
                // items, so the views show the items already submitted.
                contrl.SelectItems = npc.CanwuResult.SelectItems.ToList();
            }
            // Init runs after NpcKey and SelectItems are set, so InfoView starts with this NPC's
            // key and selection.
            InfoView.Init(contrl);
            // If there is no dynamic attribute, SetData receives null.
            var dynamicAttr = Data.GetDynamicAttr(currNpcData);
            this.RoleShapeIcon.SetData(dynamicAttr?.GetRoleShapeObject());

            RoleTitleTxt.text = currNpcData.GetInfoObject().BaseInfo.Name + "-可研习物品";
            InitCurrNpcCanwuList();
            InfoView.SetState(npc.CanwuResult != null ? CanwuInfoView.State.Result : CanwuInfoView.State.Info);
        }

        public override void Close()
        {
            base.Close();
            // Stops InfoView's timer when the panel closes.
            InfoView.TimerStop();
        }

        /// <summary>
        /// Collects the CanwuItemView of each ItemLayer child in child order, skipping children
        /// that have none.
        /// </summary>
        void InitList()
        {
            if (canwuItemViews == null)
            {
                canwuItemViews = new List<CanwuItemView>();
            }
            canwuItemViews.Clear();
            int count = ItemLayer.childCount;
            for (int i = 0; i < count; i++)
            {
                var compnent = ItemLayer.GetChild(i)?.GetComponent<CanwuItemView>();
                if (compnent != null)
                {
                    canwuItemViews.Add(compnent);
                }
            }
        }

        /// <summary>
        /// Makes the view count match the NPC's CanwuItem list. Missing views are instantiated
        /// under ItemLayer, and each view gets the NPC key and the reward id for its index. Surplus
        /// views are destroyed from the end. For example, 5 views and 3 entries fill views 0 to 2,
        /// then destroy view 4 and then view 3.
        /// </summary>
        void InitCurrNpcCanwuList()
        {
            InitList();
            var info = currNpcData.GetInfoObject().ExInfo as NpcCharacterExInfo;
            for (int i = 0; i < info.CanwuItem.Count; i++)
            {
                //先判断有没有预制，少了添加预制
                if (canwuItemViews.Count <= i)
                {
                    GameObject item = GameObject.Instantiate(CanwuItemPrefab, ItemLayer, false);
                    canwuItemViews.Add(item.GetComponent<CanwuItemView>());
                }
                CanwuItemParam param = new CanwuItemParam()
                {
                    NpcKey = currNpc,
                    RewardItemId = info.CanwuItem[i],
                };
                canwuItemViews[i].SetData(param);
            }
            if (canwuItemViews.Count > info.CanwuItem.Count)
            {
                for (int i = canwuItemViews.Count - 1; i >= info.CanwuItem.Count; i--)
                {
                    GameObject item = canwuItemViews[i].gameObject;
                    canwuItemViews.RemoveAt(i);
                    GameObject.Destroy(item);
                }
            }
        }

        /// <summary>
        /// Redraws every current view without giving it new data.
        /// </summary>
        void UpdateCanwuList()
        {
            for (int i = 0; i < canwuItemViews.Count; i++)
            {
                canwuItemViews[i].UpdateDisplay();
            }
        }
    }
}
