namespace Melvitor.Rex
{
    /// <summary>
    /// What the listeners of a <see cref="RexAction{T}"/> receive: Arg1 is the value passed to
    /// Invoke.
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
    /// What the listeners of a <see cref="RexAction{T1, T2}"/> receive.
    /// </summary>
    public struct ActionArgument<T1, T2>
    {
        public T1 Arg1;
        public T2 Arg2;

        public ActionArgument(T1 arg1, T2 arg2)
        {
            Arg1 = arg1;
            Arg2 = arg2;
        }
    }
}
