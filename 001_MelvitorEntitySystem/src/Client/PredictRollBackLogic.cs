/*
 * Each update rolls back entities whose prediction marker has outlived the model's
 * ValueRollBackTimeSpan. Entities are collected first and rolled back afterwards, because RollBack
 * removes the marker and so changes the set being enumerated. With the 3-second default, a marker
 * started at t is rolled back on the first update after t + 3 s. A failure on one entity is
 * logged, and the rest still roll back.
 */
using System;
using System.Collections.Generic;

namespace Melvitor.EntitySystem.Client
{
    public class PredictRollBackLogic : EntityUpdateLogic<PredictRollBack>
    {
        TimeSpan _recoverTimeSpan;
        readonly List<ClientEntity> _removes = [];

        protected override void OnStart()
        {
            base.OnStart();

            // Read once at start, so later changes to the model's timeout are not seen.
            _recoverTimeSpan = ((IClientEntityManager)Manager).ClientModel.ValueRollBackTimeSpan;
        }
        protected override void OnUpdate()
        {
            base.OnUpdate();

            // The local UTC clock, the same one ClientEntity uses for StartTime, not the server
            // estimate.
            DateTime now = DateTime.UtcNow;

            foreach (var item in Entities)
            {
                PredictRollBack predictRollBack = item.GetValue<PredictRollBack>();
                if (now - predictRollBack.StartTime > _recoverTimeSpan)
                {
                    _removes.Add((ClientEntity)item);
                }
            }

            if (_removes.Count > 0)
            {
                foreach (var item in _removes)
                {
                    try
                    {
                        item.RollBack();
                    }
                    catch (Exception err)
                    {
                        Logs.LogError(err);
                    }
                }

                _removes.Clear();
            }
        }
    }
}
