/*
 * Declares a component kind whose values stay on the owning entity. It reports itself as not
 * global, with no sync mode and a zero sync interval. Handling and prediction are bypassed,
 * request and rollback are refused, the delivery method is unset and the channel is 0. The network
 * manager's value handlers return early for non-global components, so these values are never sent.
 * Only the pooled and readonly flags vary, and both are fixed at construction.
 */
using Melvitor.EntitySystem.Filters;
using Melvitor.Networking;
using System;

namespace Melvitor.EntitySystem
{
    /// <summary>
    /// 本地组件
    /// </summary>
    /// <typeparam name="TValue"></typeparam>
    public class LocalEntityComponent<TValue> : EntityComponent<TValue>
        where TValue : class, new()
    {
        /// <summary>
        /// Both flags stay false when the parameterless constructor is used, and none of the
        /// constructors can change them afterwards.
        /// </summary>
        readonly bool _pooled;
        readonly bool _readonly;

        /// <inheritdoc/>
        public override bool IsGlobal => false;
        /// <inheritdoc/>
        public override bool IsPooled => _pooled;
        /// <inheritdoc/>
        public override bool IsReadonly => _readonly;
        
        /// <inheritdoc/>
        public override ValueSyncModes SyncMode => ValueSyncModes.None;

        /// <inheritdoc/>
        public override TimeSpan SyncTimeSpan => TimeSpan.Zero;

        /// <inheritdoc/>
        public override ValueHandleModes HandleMode => ValueHandleModes.Bypass;

        /// <inheritdoc/>
        public override ValuePredictModes PredictMode => ValuePredictModes.Bypass;

        /// <inheritdoc/>
        public override bool CanRequest => false;

        /// <inheritdoc/>
        public override bool CanRollBack => false;

        /// <inheritdoc/>
        public override NetworkDeliveryMethods DeliveryMethod => NetworkDeliveryMethods.Unset;

        /// <inheritdoc/>
        public override int Channel => 0;
        /// <inheritdoc/>
        public LocalEntityComponent()
        {
        }
        /// <inheritdoc/>
        public LocalEntityComponent(bool pooled)
        {
            // This overload sets only the pooled flag; readonly keeps its default of false.
            _pooled = pooled;
        }
        /// <inheritdoc/>
        public LocalEntityComponent(bool pooled, bool @readonly)
        {
            _pooled = pooled;
            _readonly = @readonly;
        }
    }
}
