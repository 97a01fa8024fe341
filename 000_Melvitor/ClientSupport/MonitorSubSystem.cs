namespace Melvitor.UnityRex
{
    /// <summary>
    /// The framework's data monitor subsystem (live-edited game data from a design tool). When one is
    /// provided with UseMonitorData set, the game data comes from it and the loaders skip their own
    /// resource file. No such tool is attached here, so the flag stays off unless a scene sets it.
    /// </summary>
    public class MonitorSubSystem : RexSubSystem
    {
        public bool UseMonitorData;

        protected override void OnSystemAwake()
        {
            base.OnSystemAwake();
            Provide(this);
        }
    }
}
