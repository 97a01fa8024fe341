/*
 * Models a notification that carries a list of game system enum values plus a single one, with
 * static callbacks to serialize, clone, compare and exchange it. Enum values pass through
 * ObjectType's enum helpers, the list under the node GameSystems and the single value under
 * GameSystem. GameSystemModelFormatter.Initialize registers the type once in its own family,
 * guarded by a static flag, and keeps the resulting type info in a static field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using System.Runtime.CompilerServices;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.GameSystemModel
{
	/// <summary>
	/// 系统开启提示
	/// </summary>
	public class UnlockGameSystemNotify
	{
		/// <summary>
		/// 系统列表
		/// </summary>
		public List<GameSystemType> GameSystems = new List<GameSystemType>();
		/// <summary>
		/// 系统
		/// </summary>
		public GameSystemType GameSystem;

		public static object ReadUnlockGameSystemNotify(IDataReader reader)
		{
			UnlockGameSystemNotify obj = new UnlockGameSystemNotify();
			// Values are appended in node order, and the list is read before the single value,
			// which matches the order the writer uses.
			foreach (var temp in reader.Nodes("GameSystems"))
			{
				obj.GameSystems.Add((GameSystemType)ObjectType.ReadEnum(temp, typeof(GameSystemType)));
			}
			obj.GameSystem = (GameSystemType)ObjectType.ReadEnum(reader.Node("GameSystem"), typeof(GameSystemType));
			return obj;
		}

		public static void WriteUnlockGameSystemNotify(IDataWriter writer, object value)
		{
			UnlockGameSystemNotify obj = (UnlockGameSystemNotify)value;
			if (obj == null)
				return;
			// A null list is written as a GameSystems array of count zero, so the reader gets an
			// empty list back.
			if (obj.GameSystems != null)
			{
				var arrayWriter = writer.Nodes("GameSystems", obj.GameSystems.Count);
				foreach (var temp in obj.GameSystems)
				{
					ObjectType.WriteEnum(arrayWriter.Item(), temp);
				}
				arrayWriter.Finish();
			}
			else
			{
				writer.Nodes("GameSystems", 0).Finish();
			}
			// The single value is written after the list, in the same order the reader expects.
			ObjectType.WriteEnum(writer.Node("GameSystem"), obj.GameSystem);
		}

		public static object CloneUnlockGameSystemNotify(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
					return new UnlockGameSystemNotify();
				else
					return null;
			}
			UnlockGameSystemNotify sourceObj = (UnlockGameSystemNotify)source;
			UnlockGameSystemNotify targetObj = target != null ? (UnlockGameSystemNotify)target : new UnlockGameSystemNotify();
			// Enum values are copied directly, and the target's list is cleared first, so a target
			// holding [A, B] cloned from a source holding [C] ends up with just [C].
			targetObj.GameSystems.Clear();
			foreach (var temp in sourceObj.GameSystems)
			{
				targetObj.GameSystems.Add(temp);
			}
			targetObj.GameSystem = sourceObj.GameSystem;
			return targetObj;
		}

		public static bool ObjectEqualsUnlockGameSystemNotify(object obj1, object obj2)
		{
			UnlockGameSystemNotify objA = (UnlockGameSystemNotify)obj1;
			UnlockGameSystemNotify objB = (UnlockGameSystemNotify)obj2;
			if (objA == null && objB == null)
				return true;
			if (objA == null || objB == null)
				return false;
			// Lists must match in length and position by position; the single GameSystem is
			// checked only once they do.
			if (objA.GameSystems.Count != objB.GameSystems.Count)
				return false;
			for (int i = 0; i < objA.GameSystems.Count; i++)
			{
				if (objA.GameSystems[i] != objB.GameSystems[i])
					return false;
			}
			if (objA.GameSystem != objB.GameSystem)
				return false;
			return true;
		}

		public static void ExchangeUnlockGameSystemNotify(object obj, IExchange ex)
		{
			UnlockGameSystemNotify temp = (UnlockGameSystemNotify)obj;
			if (temp == null)
				return;
			temp.GameSystems = (List<GameSystemType>)ex.Exchange("GameSystems", temp.GameSystems);
			// Exchange returns an object, which is unboxed back to the enum type.
			temp.GameSystem = (GameSystemType)ex.Exchange("GameSystem", temp.GameSystem);
		}
	}

	/// <summary>
	/// GameSystemModel类型构造器
	/// </summary>
	public class GameSystemModelFormatter : IInitialize
	{
		public static ClassTypeInfo UnlockGameSystemNotifyTypeInfo;
		/// <summary>
		/// Shared by every call to Initialize, whether it is made directly or through the
		/// constructor.
		/// </summary>
		private static bool _init = false;

		/// <summary>
		/// GameSystemModel类型构造器
		/// </summary>
		public GameSystemModelFormatter()
		{
			Initialize();

		}

		/// <summary>
		/// 初始化构造器中的类型
		/// </summary>
		public static void Initialize()
		{
			if (_init)
				return;
			// The flag is set before registering, so a repeat call skips registering the family a
			// second time.
			_init = true;
			TypeFamily family = new TypeFamily("76746723-4cf9-4c35-afd9-88c1e9da3cd2", "ZalreRen.Models.GameSystemModel.GameSystemModel");
			UnlockGameSystemNotifyTypeInfo = family.RegisterClassType(typeof(UnlockGameSystemNotify), "40a89436-7f05-4513-81b4-268bc0788202", null, PacketFormats.Default, UnlockGameSystemNotify.ReadUnlockGameSystemNotify, UnlockGameSystemNotify.WriteUnlockGameSystemNotify, UnlockGameSystemNotify.CloneUnlockGameSystemNotify, UnlockGameSystemNotify.ObjectEqualsUnlockGameSystemNotify, UnlockGameSystemNotify.ExchangeUnlockGameSystemNotify, null, null);
			ObjectType.RegisterFamily(family);
			// GameSystemModel is registered directly with ObjectType rather than through the
			// family.
			ObjectType.RegisterClassType(typeof(GameSystemModel));
		}
	}
}
