/*
 * Creates an auto-install child logic for each ValueRecovery creation registered in the model when
 * it starts. On each update it calls Update on every recovery currently registered through
 * AddValueRecovery.
 */
using Melvitor.Collections;
using System.Collections.Generic;

namespace Melvitor.EntitySystem.Networking
{
    /// <summary>
    /// 实体值安装恢复逻辑
    /// </summary>
    public class EntityValueRecoveryLogic : EntityUpdateLogic
    {
        readonly List<ValueRecoveryAutoInstallLogic> _valueLogics = new List<ValueRecoveryAutoInstallLogic>();
        /// <summary>
        /// A set, so registering the same recovery twice keeps a single entry and that recovery is
        /// updated once per update. Removing a recovery that was never added does nothing.
        /// </summary>
        readonly HashSet<ValueRecovery> _recoveries = new HashSet<ValueRecovery>();

        /// <inheritdoc/>
        public override int Priority => -10000;

        /// <inheritdoc/>
        protected override void OnStart()
        {
            base.OnStart();

            foreach (var item in Manager.Model.GetObjectCreation<ValueRecovery>())
            {
                var logic = new ValueRecoveryAutoInstallLogic(item);
                _valueLogics.Add(logic);
            }

            foreach (var item in _valueLogics)
            {
                AddChildLogic(item);
            }
        }

        internal void AddValueRecovery(ValueRecovery recovery)
        {
            _recoveries.Add(recovery);
        }

        internal void RemoveValueRecovery(ValueRecovery recovery)
        {
            _recoveries.Remove(recovery);
        }


        /// <inheritdoc/>
        protected override void OnUpdate()
        {
            base.OnUpdate();
            _recoveries.Foreach(o => o.Update());
        }
    }

}
