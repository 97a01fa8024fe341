namespace Melvitor
{
    /// <summary>
    /// A copy of an object by its registered type info, called as an instance method.
    /// </summary>
    public static class CloneExtensions
    {
        /// <summary>
        /// A new copy of source (ObjectType.Clone); null gives null.
        /// </summary>
        public static T Clone<T>(this T source) where T : class
        {
            return ObjectType.Clone(source);
        }
    }
}
