/*
 * Holds the key of the companion character to activate, as the string Character, and can resolve
 * that key to a CharacterInfo through Melvitor.DataStorage. Static helpers read, write, clone,
 * compare and exchange the key. Only the key is stored, so Clone and ObjectEquals work on the
 * string and never on the resolved character. Any lookup happens only when GetCharacterObject is
 * called, and its result is not cached.
 */
namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 激活玩家当前选中伙伴
    /// </summary>
	public class ActiveCharacterFight
    {
		/// <summary>
		/// 绑定的角色信息
		/// </summary>
		public string Character;
        /// <summary>
        /// 绑定的角色信息操作
        /// </summary>
		public CharacterInfo GetCharacterObject() { return Melvitor.DataStorage.GetObject(Character, typeof(CharacterInfo)) as CharacterInfo; }


		#region Serialize Methods

		/// <summary>
		/// 读取
		/// </summary>
		/// <param name="reader">数据读取器</param>
		/// <returns>读取的对象</returns>
		public static object ReadActiveCharacterFight(Melvitor.IDataReader reader)
        {
            // Only the string key is read; the CharacterInfo is not fetched here.
            ActiveCharacterFight value = new ActiveCharacterFight();
			value.Character = Melvitor.ObjectType.ReadString(reader.Node("Character"));
            return value;
        }

		/// <summary>
		/// 写入
		/// </summary>
		/// <param name="writer">数据写入器</param>
		/// <param name="value">需要写入的对象</param>
		public static void WriteActiveCharacterFight(Melvitor.IDataWriter writer, object value)
        {
            // The cast yields null for null or other types, and then the method writes nothing.
            ActiveCharacterFight target = value as ActiveCharacterFight;
            if (target == null)
            {
                return;
            }
			Melvitor.ObjectType.WriteString(writer.Node("Character"), target.Character);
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
		public static object CloneActiveCharacterFight(object source, object target, bool autoNew)
        {
            // A null source gives either a new object with a null key or null itself, depending on
            // autoNew.
            if (source == null)
            {
                if (autoNew)
                {
                    return new ActiveCharacterFight();
                }
                else
                {
                    return null;
                }
            }

            ActiveCharacterFight src = source as ActiveCharacterFight;
            // The key string is copied by reference; strings are immutable, so the copy and the
            // source cannot affect each other through it.
            ActiveCharacterFight tar = target != null ? target as ActiveCharacterFight : new ActiveCharacterFight();

			tar.Character = src.Character;
            return tar;
        }

		/// <summary>
		/// 是否相等
		/// </summary>
		/// <param name="obj1">对象1</param>
		/// <param name="obj2">对象2</param>
		/// <returns></returns>
		public static bool ObjectEqualsActiveCharacterFight(object obj1, object obj2)
        {
            ActiveCharacterFight v1 = obj1 as ActiveCharacterFight;
            ActiveCharacterFight v2 = obj2 as ActiveCharacterFight;

            if (v1 == null && v2 == null)
            {
                return true;
            }

            // If only one side is null, or only one side is of this type, the objects are not
            // equal.
            if (v1 == null || v2 == null)
            {
                return false;
            }
			// String != compares by value, so two keys with the same characters are equal even if
			// they are different string instances.
			if (v1.Character != v2.Character) return false;
            return true;
        }

		/// <summary>
		/// 导出
		/// </summary>
		/// <param name="obj">对象</param>
		/// <param name="ex">导出器</param>
		public static void ExchangeActiveCharacterFight(object obj, Melvitor.IExchange ex)
        {
            ActiveCharacterFight value = obj as ActiveCharacterFight;
            if (value == null)
            {
                return;
            }
			// The key is replaced with whatever the exchanger returns, cast to string.
			value.Character = (string)(ex.Exchange("Character", value.Character));
        }

		#endregion //Deserialize Methods
    }
}
