using System;

namespace Melvitor.Rex
{
    /// <summary>
    /// The payload of a fired <see cref="RexAction{T}"/> as its listeners receive it: Arg1 is the
    /// value passed to Invoke.
    /// </summary>
    public struct ActionArgument<T>
    {
        public T Arg1;

        public ActionArgument(T arg1)
        {
            Arg1 = arg1;
        }
    }

    /// <summary>
    /// Lets a listener take its values wrapped in an <see cref="ActionArgument{T}"/>: a callback
    /// written for ActionArgument&lt;T&gt; (a typed lambda, a field of that delegate type, or a lambda
    /// that reads Arg1) subscribes to an IRexListener&lt;T&gt; and gets each value as Arg1.
    /// </summary>
    public static class ActionArgumentExtensions
    {
        public static IRexHandle Subscribe<T>(this IRexListener<T> listener, Action<ActionArgument<T>> callBack)
        {
            if (callBack == null) throw new ArgumentNullException(nameof(callBack));
            return listener.Subscribe(value => callBack(new ActionArgument<T>(value)));
        }
    }
}
