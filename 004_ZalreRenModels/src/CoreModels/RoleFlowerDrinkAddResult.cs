/*
 * Reads, writes, clones, compares and exchanges a result type that has no fields, using static
 * hooks that take and return plain object. With nothing to transfer, each hook only deals with the
 * instance itself. Reading yields a fresh empty instance, writing emits nothing, and any two
 * non-null instances compare equal.
 */
using System.Data;
using IDataReader = Melvitor.IDataReader; // System.Data has an IDataReader too
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Rex;
using Melvitor.Synchonizing;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CoreModels
{
    ///-----------------------------------------------------
    /// 音乐花娘系统奇遇喝茶成功返回结果
    ///-----------------------------------------------------
    public class RoleFlowerDrinkAddResult
    {
        // Reader

        /// <summary>
        /// 读取RoleFlowerDrinkAddResult
        /// </summary>
        public static object ReadRoleFlowerDrinkAddResult(IDataReader reader)
        {
            // The reader is never consulted, so the result is the same empty instance whatever
            // nodes the input holds.
            RoleFlowerDrinkAddResult obj = new RoleFlowerDrinkAddResult();

            return obj;
        }

        // Writer

        /// <summary>
        /// 写出RoleFlowerDrinkAddResult
        /// </summary>
        public static void WriteRoleFlowerDrinkAddResult(IDataWriter writer, object value)
        {
            // The cast lets null through but throws InvalidCastException if value is some other
            // type.
            RoleFlowerDrinkAddResult obj = (RoleFlowerDrinkAddResult)value;

            if(obj == null)
                return;
        }

        // Clone

        /// <summary>
        /// Clone RoleFlowerDrinkAddResult
        /// </summary>
        public static object CloneRoleFlowerDrinkAddResult(object source, object target, bool autoNew)
        {
            // With autoNew a null source still yields a fresh empty instance; without it the null
            // is passed on.
            if(source == null)
            {
                if(autoNew)
                    return new RoleFlowerDrinkAddResult();
                else
                    return null;
            }

            RoleFlowerDrinkAddResult ori = (RoleFlowerDrinkAddResult)source;
            // A supplied target is returned unchanged, since there are no fields to copy into it.
            RoleFlowerDrinkAddResult value = target != null ? (RoleFlowerDrinkAddResult)target : new RoleFlowerDrinkAddResult();


            return value;
        }
        
        // ObjectEquals

        /// <summary>
        /// ObjectEquals RoleFlowerDrinkAddResult
        /// </summary>
        public static bool ObjectEqualsRoleFlowerDrinkAddResult(object obj1, object obj2)
        {
            RoleFlowerDrinkAddResult value1 = (RoleFlowerDrinkAddResult)obj1;
            RoleFlowerDrinkAddResult value2 = (RoleFlowerDrinkAddResult)obj2;

            if(value1 == null && value2 == null)
                return true;
            if(value1 == null || value2 == null)
                return false;

            // With no fields to compare, two separately created non-null results return true.
            return true;

        }

        // Exchange

        /// <summary>
        /// Exchange RoleFlowerDrinkAddResult
        /// </summary>
        public static void ExchangeRoleFlowerDrinkAddResult(object obj, IExchange ex)
        {
            RoleFlowerDrinkAddResult value = (RoleFlowerDrinkAddResult)obj;
            if(value == null)
                return;

        }
    }
}
