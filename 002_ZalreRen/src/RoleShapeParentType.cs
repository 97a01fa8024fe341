namespace ZalreRen
{
    /// <summary>
    /// 角色装扮类型
    /// </summary>
    public enum RoleShapeParentType
    {
        /// <summary>
        /// 头发
        /// </summary>
        Hair,

        /// <summary>
        /// 脸
        /// </summary>
        Face,

        /// <summary>
        /// 身体
        /// </summary>
        Body,

        /// <summary>
        /// 假扮
        /// </summary>
        Pretend,
    };
}
