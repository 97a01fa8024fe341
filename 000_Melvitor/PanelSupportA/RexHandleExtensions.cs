namespace Melvitor.Rex
{
    public static class RexHandleExtensions
    {
        /// <summary>
        /// Replays the current state to the subscribers when the handle is a listener (Subscribe
        /// hands back its listener, so `listener.Subscribe(...).Push()` works as on the listener);
        /// any other handle is returned unchanged.
        /// </summary>
        public static IRexHandle Push(this IRexHandle handle)
        {
            if (handle == null)
                return null;
            foreach (var type in handle.GetType().GetInterfaces())
            {
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IRexListener<>))
                    return (IRexHandle)type.GetMethod(nameof(IRexListener<object>.Push)).Invoke(handle, null);
            }
            return handle;
        }
    }
}
