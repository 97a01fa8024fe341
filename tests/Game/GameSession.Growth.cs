namespace Tests.Game
{
    public sealed partial class GameSession
    {
        /// <summary>
        /// The game state of the running client.
        /// </summary>
        public static DataManager Data => Melvitor.Rex.Mapping.RexMapper.Global.Get<DataManager>();
    }
}
