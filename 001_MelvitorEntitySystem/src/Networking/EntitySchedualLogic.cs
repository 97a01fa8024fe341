/*
 * Builds one child logic for each global component of the model when the scheduler starts, picking
 * the child type from the component's sync mode, and removes them all on stop. Trigger maps to
 * TriggerValueLogic, TimeSpan and ChangedTimeSpan to TimeSpanEventValueLogic, and Periodic and
 * ChangedPeriodic to PeriodicValueLogic. Any other mode gets no child here.
 */
using System;
using System.Collections.Generic;

namespace Melvitor.EntitySystem.Networking
{
    /// <summary>
    /// 实体调度逻辑
    /// </summary>
    public class EntitySchedualLogic : EntityLogic
    {
        /// <summary>
        /// Holds the children created in OnStart so OnStop removes exactly those. It is cleared on
        /// stop, so a restart builds a fresh set.
        /// </summary>
        readonly List<EntityLogic> _valueLogics = new List<EntityLogic>();

        /// <inheritdoc/>
        protected override void OnStart()
        {
            base.OnStart();

            foreach (var item in Manager.Model.GlobalComponents)
            {
                switch (item.SyncMode)
                {
                    case ValueSyncModes.Trigger:
                        _valueLogics.Add(new TriggerValueLogic(item));
                        break;
                    case ValueSyncModes.TimeSpan:
                    case ValueSyncModes.ChangedTimeSpan:
                        _valueLogics.Add(new TimeSpanEventValueLogic(item));
                        break;
                    case ValueSyncModes.Periodic:
                    case ValueSyncModes.ChangedPeriodic:
                        _valueLogics.Add(new PeriodicValueLogic(item));
                        break;
                    default:
                        break;
                }
            }

            foreach (var item in _valueLogics)
            {
                AddChildLogic(item);
            }
        }
        /// <inheritdoc/>
        protected override void OnStop()
        {
            base.OnStop();

            foreach (var item in _valueLogics)
            {
                RemoveChildLogic(item);
            }
            _valueLogics.Clear();
        }
    }
}
