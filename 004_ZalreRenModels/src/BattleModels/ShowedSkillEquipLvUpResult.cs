/*
 * Declares a result type with no fields, whose serializer hooks only create instances or handle
 * null, so every non-null instance behaves the same.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 技能装备升级数据
    /// </summary>
    public class ShowedSkillEquipLvUpResult
    {
        #region Serializer Methods

        public static object ReadShowedSkillEquipLvUpResult(IDataReader reader)
        {
            // Reads no nodes; each read produces a fresh empty instance.
            ShowedSkillEquipLvUpResult obj = new ShowedSkillEquipLvUpResult();

            return obj;
        }

        public static void WriteShowedSkillEquipLvUpResult(IDataWriter writer, object value)
        {
            ShowedSkillEquipLvUpResult obj = (ShowedSkillEquipLvUpResult)value;
            // With no fields, a non-null value also writes no nodes.
            if (obj == null) return;
        }

        public static object CloneShowedSkillEquipLvUpResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew) return new ShowedSkillEquipLvUpResult();
                return null;
            }

            else
            {
                ShowedSkillEquipLvUpResult src = (ShowedSkillEquipLvUpResult)source;
                // With nothing to copy, cloning just returns the supplied target or a new
                // instance.
                ShowedSkillEquipLvUpResult dest = target != null ? (ShowedSkillEquipLvUpResult)target : new ShowedSkillEquipLvUpResult();

                return dest;
            }
        }

        /// <summary>
        /// 对比两个对象是否相等
        /// </summary>
        /// <param name="obj1">第一个对象</param>
        /// <param name="obj2">第二个对象</param>
        /// <returns>对比结果</returns>
        public static bool ObjectEqualsShowedSkillEquipLvUpResult(object obj1, object obj2)
        {
            ShowedSkillEquipLvUpResult src = (ShowedSkillEquipLvUpResult)obj1;
            ShowedSkillEquipLvUpResult dest = (ShowedSkillEquipLvUpResult)obj2;

            if (src == null && dest == null) return true;
            // Any two non-null instances are equal, since there is no state in which they could
            // differ.
            if (src == null || dest == null) return false;

            return true;
        }

        /// <summary>
        /// 交换数据
        /// </summary>
        /// <param name="obj">数据对象</param>
        /// <param name="ex">交换变量</param>
        public static void ExchangeShowedSkillEquipLvUpResult(object obj, IExchange ex)
        {
            ShowedSkillEquipLvUpResult dest = (ShowedSkillEquipLvUpResult)obj;
            // Nothing is exchanged after the null check.
            if (dest == null) return;
        }

        #endregion
    }
}
