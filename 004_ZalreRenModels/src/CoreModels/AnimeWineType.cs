/*
 * Holds an ordered list of ItemType enum values under the node name Type and supplies static
 * routines to read, write, clone, compare and exchange it. Each element is a plain enum, so it is
 * read and written through ObjectType enum helpers and copied and compared directly rather than
 * through a type-info handler.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// AnimeWineType
    /// </summary>
    public class AnimeWineType
    {
        /// <summary>
        /// 存储的材料类型，背包类型字段
        /// </summary>
        public List<ItemType> Type = new List<ItemType>();

        #region 静态支持
        public static object ReadAnimeWineType(IDataReader reader)
        {
            AnimeWineType value = new AnimeWineType();
            foreach (IDataReader item in reader.Nodes("Type"))
            {
                // ReadEnum is told the target enum type, and its object result is cast back to
                // ItemType.
                value.Type.Add((ItemType)ObjectType.ReadEnum(item, typeof(ItemType)));
            }
            return value;
        }

        public static void WriteAnimeWineType(IDataWriter writer, object value)
        {
            AnimeWineType obj = (AnimeWineType)value;

            if (obj == null)
            {
                return;
            }

            // A null list still writes a Type array of zero entries.
            if (obj.Type != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("Type", obj.Type.Count);
                foreach (ItemType item in obj.Type)
                {
                    ObjectType.WriteEnum(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("Type", 0).Finish();
            }
        }

        public static object CloneAnimeWineType(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new AnimeWineType();
                }
                else
                {
                    return null;
                }
            }

            AnimeWineType s = (AnimeWineType)source;
            AnimeWineType t = target != null ? (AnimeWineType)target : new AnimeWineType();


            // The target list is emptied before refilling, so a reused target ends with exactly
            // the source's values; enum values copy by value, so the lists share no elements.
            t.Type.Clear();
            foreach (ItemType value in s.Type)
            {
                t.Type.Add(value);
            }

            return t;
        }

        public static bool ObjectEqualsAnimeWineType(object obj1, object obj2)
        {
            AnimeWineType value1 = (AnimeWineType)obj1;
            AnimeWineType value2 = (AnimeWineType)obj2;

            if (value1 == null && value2 == null)
            {
                return true;
            }
            if (value1 == null || value2 == null)
            {
                return false;
            }

            if (value1.Type.Count != value2.Type.Count) return false;
            for (int i = 0; i < value1.Type.Count; i++)
            {
                // Comparison is positional, so the same item types in another order count as
                // different.
                if (value1.Type[i] != value2.Type[i]) return false;
            }

            return true;
        }


        public static void ExchangeAnimeWineType(object obj, IExchange ex)
        {
            AnimeWineType value = (AnimeWineType)obj;

            if (value == null)
            {
                return;
            }

            // The list reference is replaced by what ex.Exchange returns for the key Type.
            value.Type = (List<ItemType>)ex.Exchange("Type", value.Type);
        }

        #endregion
    }
}
