/*
 * Keeps a TValueOut value in step with a TValueIn value on the same entity. When the input is
 * added or replaced, the output is set by running the supplied delegate with the input value and
 * the output object. When the input is removed, the output is removed as well. Both components are
 * looked up from the manager at start and released at stop.
 */
using System;
using Melvitor.EntitySystem.Filters;

namespace Melvitor.EntitySystem
{
    /// <summary>
    /// 转化逻辑
    /// </summary>
    /// <typeparam name="TValueIn"></typeparam>
    /// <typeparam name="TValueOut"></typeparam>
    public sealed class TranscriptionLogic<TValueIn, TValueOut> : EntityLogic<TValueIn>
        where TValueIn : class, new()
        where TValueOut : class, new()
    {
        /// <summary>
        /// Receives the input value and the output object, and writes its result into the second
        /// argument instead of returning one.
        /// </summary>
        readonly Action<TValueIn, TValueOut> _transcript;
        EntityComponent<TValueIn> _componentValueIn;
        EntityComponent<TValueOut> _componentValueOut;

        /// <summary>
        /// 建立转化逻辑
        /// </summary>
        /// <param name="transcript">转化方式</param>
        /// <exception cref="ArgumentNullException"></exception>
        public TranscriptionLogic(Action<TValueIn, TValueOut> transcript)
        {
            _transcript = transcript ?? throw new ArgumentNullException(nameof(transcript));
        }

        /// <inheritdoc/>
        protected override void OnStart()
        {
            base.OnStart();
            _componentValueIn = Manager.GetComponent<TValueIn>();
            _componentValueOut = Manager.GetComponent<TValueOut>();
        }

        /// <inheritdoc/>
        protected override void OnStop()
        {
            base.OnStop();
            _componentValueIn = null;
            _componentValueOut = null;
        }

        /// <inheritdoc/>
        protected override void OnValueAdded(Entity entity, TValueIn value)
        {
            base.OnValueAdded(entity, value);
            // Add and replace follow the same path, so the output is recomputed in full from the
            // current input each time.
            entity.SetValue<TValueOut>(_componentValueOut, o=>_transcript(value,o), null);
        }

        /// <inheritdoc/>
        protected override void OnValueRemoved(Entity entity, TValueIn oldValue, bool entityDestroying)
        {
            base.OnValueRemoved(entity, oldValue, entityDestroying);
            // Runs even when the entity is being destroyed, so the output is always removed
            // together with the input.
            entity.RemoveValue(_componentValueOut, null);
        }

        /// <inheritdoc/>
        protected override void OnValueReplaced(Entity entity, TValueIn value, TValueIn oldValue)
        {
            base.OnValueReplaced(entity, value, oldValue);
            entity.SetValue<TValueOut>(_componentValueOut, o => _transcript(value, o), null);
        }
    }
}
