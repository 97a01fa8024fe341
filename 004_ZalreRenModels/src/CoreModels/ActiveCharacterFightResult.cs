/*
 * Holds the current list of character keys as strings, and supplies static Melvitor helpers for
 * it. On the wire the list is an array node named "Character", opened with its length and closed
 * with Finish. The list is created empty by its field initializer, and Read and Clone add to it
 * rather than replacing it. ObjectEquals compares the keys position by position, so the order of
 * the list is part of its value. Exchange is the one helper that replaces the list object itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 激活结果
    /// </summary>
	public class ActiveCharacterFightResult
    {
		/// <summary>
		/// 当前列表
		/// </summary>
		public List<string> Character = new List<string>();



		#region Serialize Methods

		/// <summary>
		/// 读取
		/// </summary>
		/// <param name="reader">数据读取器</param>
		/// <returns>读取的对象</returns>
		public static object ReadActiveCharacterFightResult(Melvitor.IDataReader reader)
        {
            // Each array element is read as a string and appended, so an empty array gives an
            // empty list and never null.
            ActiveCharacterFightResult value = new ActiveCharacterFightResult();
			foreach (var item in reader.Nodes("Character"))
			{
				value.Character.Add(Melvitor.ObjectType.ReadString(item));
			}
            return value;
        }

		/// <summary>
		/// 写入
		/// </summary>
		/// <param name="writer">数据写入器</param>
		/// <param name="value">需要写入的对象</param>
		public static void WriteActiveCharacterFightResult(Melvitor.IDataWriter writer, object value)
        {
            ActiveCharacterFightResult target = value as ActiveCharacterFightResult;
            if (target == null)
            {
                return;
            }
			// A null list is stored as an empty array, so a later Read yields an empty list.
			if (target.Character != null)
			{
				// The array length is given up front; for example, a list ["a","b"] opens with
				// Nodes("Character", 2), calls Item() twice, then calls Finish.
				var array = writer.Nodes("Character", target.Character.Count);
				foreach (var item in target.Character)
				{
					Melvitor.ObjectType.WriteString(array.Item(), item);
				}
				array.Finish();
			}
			else
			{
				writer.Nodes("Character", 0).Finish();
			}
        }

		#endregion //Serialize Methods

		#region Deserialize Methods

		/// <summary>
		/// 克隆
		/// </summary>
		/// <param name="source">源对象</param>
		/// <param name="target">目标对象，如果目标对象为空，则创建一个新的</param>
		/// <param name="autoNew">如源对象为空，是否创建一个新的对象</param>
		/// <returns>操作后的对象</returns>
		public static object CloneActiveCharacterFightResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new ActiveCharacterFightResult();
                }
                else
                {
                    return null;
                }
            }

            ActiveCharacterFightResult src = source as ActiveCharacterFightResult;
            ActiveCharacterFightResult tar = target != null ? target as ActiveCharacterFightResult : new ActiveCharacterFightResult();

			// Clearing first keeps old entries in the target from mixing with the copied ones; the
			// strings themselves are shared, which is harmless since strings are immutable.
			tar.Character.Clear();
			foreach (var item in src.Character)
			{
				tar.Character.Add(item); 
			}
            return tar;
        }

		/// <summary>
		/// 是否相等
		/// </summary>
		/// <param name="obj1">对象1</param>
		/// <param name="obj2">对象2</param>
		/// <returns></returns>
		public static bool ObjectEqualsActiveCharacterFightResult(object obj1, object obj2)
        {
            ActiveCharacterFightResult v1 = obj1 as ActiveCharacterFightResult;
            ActiveCharacterFightResult v2 = obj2 as ActiveCharacterFightResult;

            if (v1 == null && v2 == null)
            {
                return true;
            }

            if (v1 == null || v2 == null)
            {
                return false;
            }
			// Equality needs the same length and the same string at every index, so ["a","b"] and
			// ["b","a"] are unequal.
			if (v1.Character.Count != v2.Character.Count) return false;
			for (int i = 0; i < v1.Character.Count; i++ )
			{
				if (v1.Character[i] != v2.Character[i]) return false;
			}
            return true;
        }

		/// <summary>
		/// 导出
		/// </summary>
		/// <param name="obj">对象</param>
		/// <param name="ex">导出器</param>
		public static void ExchangeActiveCharacterFightResult(object obj, Melvitor.IExchange ex)
        {
            ActiveCharacterFightResult value = obj as ActiveCharacterFightResult;
            if (value == null)
            {
                return;
            }
			// The whole list reference is replaced by the exchanger's result, so other code
			// holding the old list will not see the change.
			value.Character = (List<string>)(ex.Exchange("Character", value.Character));
        }

		#endregion //Deserialize Methods
    }
}
