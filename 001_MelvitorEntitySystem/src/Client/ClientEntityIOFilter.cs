/*
 * Client rules for which value changes an entity may apply, accept from the network, send and
 * predict, decided by each component's HandleMode and by whether the local user handles the
 * entity. Server components are never set locally and are always accepted from remote. Handler
 * components are set locally only by the handling user, and remote values are accepted only when
 * someone else handles the entity. ServerOrHandler components are set locally by the handler and
 * are always accepted remotely. Shared components pass every check. Bypass and any other unlisted
 * mode fall back to IsLocalUserHandled for local input and to its negation for remote input.
 */
using Melvitor.EntitySystem.Networking;

namespace Melvitor.EntitySystem.Client
{
    public class ClientEntityIOFilter : IEntityIOFilter
    {
        /// <summary>
        /// The constructor is private, so this single instance is the only one; ClientEntityModel
        /// assigns it as its IOFilter.
        /// </summary>
        public static readonly ClientEntityIOFilter Instance = new ClientEntityIOFilter();

        ClientEntityIOFilter()
        {
        }

        public bool CanEntityDestroy(Entity entity, ValueContext context)
        {
            // A client may destroy an entity only on server instruction (Download) or when it
            // handles the entity itself.
            return context.Intent == SetValueIntent.Download || ((ClientEntity)entity).IsLocalUserHandled;
        }

        public bool CanValueInputLocal(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            // Recover writes come from ClientEntity.RollBack and skip every mode check, so a
            // rollback can always restore its values.
            if (context.Intent == SetValueIntent.Recover)
            {
                return true;
            }

            bool isLocalUserHandled = ((ClientEntity)entity).IsLocalUserHandled;

            bool? result = null;

            switch (component.HandleMode)
            {
                case ValueHandleModes.Server:
                    result = false;
                    break;

                case ValueHandleModes.Handler:
                case ValueHandleModes.ServerOrHandler:
                    result = isLocalUserHandled;
                    break;

                case ValueHandleModes.Shared:
                    result = true;
                    break;
            }

            return result ?? isLocalUserHandled;
        }

        public bool CanValueInputRemote(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            bool isLocalUserHandled = ((ClientEntity)entity).IsLocalUserHandled;

            bool? result = null;

            switch (component.HandleMode)
            {
                case ValueHandleModes.Server:
                case ValueHandleModes.ServerOrHandler:
                    result = true;
                    break;

                case ValueHandleModes.Handler:
                    // The handling client ignores remote Handler values, so they do not overwrite
                    // its own simulation.
                    result = !isLocalUserHandled;
                    break;

                case ValueHandleModes.Shared:
                    result = true;
                    break;
            }

            if (result != null)
            {
                return result.Value;
            }

            return !isLocalUserHandled;
        }

        public bool CanValueOutput(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            switch (context.Intent)
            {
                // Downloaded and rolled-back values are never sent back out, which prevents
                // received values from echoing to the server.
                case SetValueIntent.Download:
                case SetValueIntent.Recover:
                    return false;
            }

            bool isLocalUserHandled = ((ClientEntity)entity).IsLocalUserHandled;

            bool? result = null;

            switch (component.HandleMode)
            {
                case ValueHandleModes.Server:
                    result = false;
                    break;

                case ValueHandleModes.Handler:
                case ValueHandleModes.ServerOrHandler:
                    result = isLocalUserHandled;
                    break;

                case ValueHandleModes.Shared:
                    result = true;
                    break;
            }

            if (result ?? isLocalUserHandled)
            {
                return true;
            }

            // A value this client may not set is still output when the component allows requests,
            // so the change can travel as a request.
            return component.CanRequest;
        }

        public bool CanValuePredict(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            // The component's own mode takes precedence. If it is Bypass, the entity's
            // OwnerPredictMode decides, and if that is also Bypass, prediction is refused.
            switch (component.PredictMode)
            {
                case ValuePredictModes.Predictable:
                    return true;

                case ValuePredictModes.NotPredictable:
                    return false;
            }

            switch (((ClientEntity)entity).OwnerPredictMode)
            {
                case ValuePredictModes.Predictable:
                    return true;

                case ValuePredictModes.NotPredictable:
                    return false;
            }

            return false;
        }
    }
}
