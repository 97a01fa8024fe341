/*
 * Client configuration. It sets a 3-second rollback timeout, registers the user info, simulation
 * handler and rollback marker components, adds the logic that runs rollbacks, and installs the
 * client IO filter.
 */
using System;
using Melvitor.EntitySystem.Networking;

namespace Melvitor.EntitySystem.Client
{
    public class ClientEntityModel : NetworkEntityModel
    {
        public TimeSpan ValueRollBackTimeSpan { get; set; }

        public EntityComponent<EntityUserInfo> EntityUserInfoComponent { get; } = new LocalEntityComponent<EntityUserInfo>();
        public EntityComponent<SimulationHandler> SimulationHandlerComponent { get; } = new LocalEntityComponent<SimulationHandler>();
        public EntityComponent<PredictRollBack> PredictRecoverComponent { get; } = new LocalEntityComponent<PredictRollBack>(true);

        public ClientEntityModel()
        {
            // PredictRollBackLogic reads this value once when it starts.
            ValueRollBackTimeSpan = TimeSpan.FromSeconds(3);

            AddComponent(EntityUserInfoComponent);
            AddComponent(SimulationHandlerComponent);
            AddComponent(PredictRecoverComponent);

            this.AddLogic<PredictRollBackLogic>();

            IOFilter = ClientEntityIOFilter.Instance;
        }
    }
}
