namespace Melvitor
{
    /// <summary>
    /// Object helpers the models call as instance methods.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// A copy of source made by its registered type info (ObjectType.Clone): into target when
        /// one is given, else into a new object; a null source gives a new object when autoNew is
        /// set, else null.
        /// </summary>
        public static T Clone<T>(this T source, T target, bool autoNew) where T : class
        {
            return (T)ObjectType.Clone((object)source, (object)target, autoNew);
        }
    }
}
