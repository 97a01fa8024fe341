namespace Melvitor.EntitySystem.Filters
{
    /// <summary>
    /// 过滤操作
    /// </summary>
    public static class Filter
    {
        /// <summary>
        /// 空过滤器
        /// </summary>
        public static IFilter Empty => EmptyFilter.Empty;

        /// <summary>
        /// 任意过滤器，内容符合其中之一
        /// </summary>
        /// <param name="components">实体组件</param>
        /// <returns>过滤器</returns>
        public static IFilter Any(params EntityComponent[] components) => new ComponentAnyOfFilter(components);

        /// <summary>
        /// 任意过滤器，内容符合其中之一
        /// </summary>
        /// <param name="filters">过滤器</param>
        /// <returns>过滤器</returns>
        public static IFilter Any(params IFilter[] filters) => new AnyOfFilter(filters);

        /// <summary>
        /// 与其他过滤器会合成任意过滤
        /// </summary>
        /// <param name="component">实体组件</param>
        /// <param name="other">其他组件</param>
        /// <returns>过滤器</returns>
        public static IFilter Or(this EntityComponent component, EntityComponent other) => new ComponentAnyOfFilter(component, other);

        /// <summary>
        /// 与其他过滤器会合成任意过滤
        /// </summary>
        /// <param name="component">实体组件</param>
        /// <param name="other">其他过滤器</param>
        /// <returns>过滤器</returns>
        public static IFilter Or(this EntityComponent component, IFilter other) => new AnyOfFilter(component.Filter, other);

        /// <summary>
        /// 与其他过滤器会合成任意过滤
        /// </summary>
        /// <param name="filter">过滤器</param>
        /// <param name="other">其他过滤器</param>
        /// <returns>过滤器</returns>
        public static IFilter Or(this IFilter filter, IFilter other) => new AnyOfFilter(filter, other);

        /// <summary>
        /// 与其他过滤器会合成任意过滤
        /// </summary>
        /// <param name="filter">过滤器</param>
        /// <param name="other">其他组件</param>
        /// <returns>过滤器</returns>
        public static IFilter Or(this IFilter filter, EntityComponent other) => new AnyOfFilter(filter, other.Filter);


        /// <summary>
        /// 所有过滤器，内容符合其中的一切。
        /// </summary>
        /// <param name="components">实体组件</param>
        /// <returns>过滤器</returns>
        public static IFilter All(params EntityComponent[] components) => new ComponentAllOfFilter(components);

        /// <summary>
        /// 所有过滤器，内容符合其中的一切。
        /// </summary>
        /// <param name="filters">过滤器</param>
        /// <returns>过滤器</returns>
        public static IFilter All(params IFilter[] filters) => new AllOfFilter(filters);

        /// <summary>
        /// 与其他过滤器会合成全部过滤
        /// </summary>
        /// <param name="component">实体组件</param>
        /// <param name="other">其他组件</param>
        /// <returns>过滤器</returns>
        public static IFilter And(this EntityComponent component, EntityComponent other) => new ComponentAllOfFilter(component, other);

        /// <summary>
        /// 与其他过滤器会合成全部过滤
        /// </summary>
        /// <param name="component">实体组件</param>
        /// <param name="other">其他过滤器</param>
        /// <returns>过滤器</returns>
        public static IFilter And(this EntityComponent component, IFilter other) => new AllOfFilter(component.Filter, other);

        /// <summary>
        /// 与其他过滤器会合成全部过滤
        /// </summary>
        /// <param name="filter">过滤器</param>
        /// <param name="other">其他过滤器</param>
        /// <returns>过滤器</returns>
        public static IFilter And(this IFilter filter, IFilter other) => new AllOfFilter(filter, other);

        /// <summary>
        /// 与其他过滤器会合成全部过滤
        /// </summary>
        /// <param name="filter">过滤器</param>
        /// <param name="other">其他组件</param>
        /// <returns>过滤器</returns>
        public static IFilter And(this IFilter filter, EntityComponent other) => new AllOfFilter(filter, other.Filter);

        /// <summary>
        /// 排除过滤
        /// </summary>
        /// <param name="component">组件</param>
        /// <param name="except">排除组件</param>
        /// <returns>过滤器</returns>
        public static IFilter Except(this EntityComponent component, EntityComponent except) => new ExceptFilter(component.Filter, except.Filter);

        /// <summary>
        /// 排除过滤
        /// </summary>
        /// <param name="component">组件</param>
        /// <param name="except">排除过滤器</param>
        /// <returns>过滤器</returns>
        public static IFilter Except(this EntityComponent component, IFilter except) => new ExceptFilter(component.Filter, except);

        /// <summary>
        /// 排除过滤
        /// </summary>
        /// <param name="filter">过滤器</param>
        /// <param name="except">排除过滤器</param>
        /// <returns>过滤器</returns>
        public static IFilter Except(this IFilter filter, IFilter except) => new ExceptFilter(filter, except);

        /// <summary>
        /// 排除过滤
        /// </summary>
        /// <param name="filter">过滤器</param>
        /// <param name="except">排除组件</param>
        /// <returns>过滤器</returns>
        public static IFilter Except(this IFilter filter, EntityComponent except) => new ExceptFilter(filter, except.Filter);
    }
}
