/*
 * Builds icon names for shape parts from the shape's stored value and the part type's string form.
 * A stored value abc for part X gives abc_X, while HZ01 and HZ01_x use the stored value alone.
 */
using ZalreRen.Models.CoreModels;

namespace ZalreRen.ClientHelper
{
    /// <summary>
    /// 形象相关帮助类
    /// </summary>
    public static class RoleShapeHelper
    {
        /// <summary>
        /// 获取某个部位的icon名字
        /// 依赖于icon的命名规则
        /// </summary>
        public static string GetIconName(this RoleShapeInfo shapeInfo, RoleShapeLocationType type)
        {
            if (type == RoleShapeLocationType.HZ01)
            {
                return shapeInfo.GetByType(type);
            }
            return shapeInfo.GetByType(type) + "_" + type;
        }
        public static string GetIconName(this RoleShapeAvatarInfo shapeInfo, RoleShapeAvatarLocationType type)
        {
            if (type == RoleShapeAvatarLocationType.HZ01_x)
            {
                return shapeInfo.GetByType(type);
            }
            return shapeInfo.GetByType(type) + "_" + type;
        }
    }
}
