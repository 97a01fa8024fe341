/*
 * Holds a set of int settings and an int list, and turns attribute lists into capped gains.
 * GetTakingElementAttr builds one AttrItem per element type from the O_Count, OO_Count and X_Count
 * lists and an AddMatrix, multiplying each result by 100 into an int. GetDrugMaxLimitByRole takes
 * such a list, divides by 100 and clips each gain against the role's current value and MaxLimit.
 * GetAttrCount is the lookup the first calculation uses for its per-type reads. The remaining
 * static methods read, write, clone, compare and exchange every field by name for a formatter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.RefineEffectModel;

namespace ZalreRen.Models.CoreModels
{
    public class TakingDrugsInfo
    {
		/// <summary>
		/// 药物ID
		/// </summary>
		public string Id;
		/// <summary>
		/// 药品品质
		/// </summary>
		public int Quality;
		/// <summary>
		/// 药品吸收上限
		/// </summary>
		public int MaxLimit;
		/// <summary>
		/// 限制增加境界
		/// </summary>
		public int LimitRealm;
		/// <summary>
		/// 游戏计数器
		/// </summary>
		public int GameCount;
		/// <summary>
		/// 药物吸收
		/// </summary>
		public int Matrix;
		/// <summary>
		/// 量变效应吸收
		/// </summary>
		public int OO_Matrix;
		/// <summary>
		/// 量变效应范围
		/// </summary>
		public int OO_Scope;
		/// <summary>
		/// 默认速度
		/// </summary>
		public int DefaultSpeed;
		/// <summary>
		/// 基础量增益加速
		/// </summary>
		public int O_AddSpeed;
		/// <summary>
		/// 量增益加速
		/// </summary>
		public int OO_AddSpeed;
		/// <summary>
		/// 异项对冲加速
		/// </summary>
		public int X_AddSpeed;
		/// <summary>
		/// 接近提升CD
		/// </summary>
		public int TouchCd;
		/// <summary>
		/// 服用药物数量区间
		/// </summary>
		public List<int> minmax = new List<int>();

		/// <summary>
		/// 服用药物吸收效果计算器
		/// </summary>
		/// <param name="O_Count">基础count属性</param>
		/// <param name="OO_Count">量影响</param>
		/// <param name="X_Count">相克count属性</param>
		/// <returns>总共属性集合</returns>
		public List<AttrItem> GetTakingElementAttr(List<AttrItem> O_Count, List<AttrItem> OO_Count, List<AttrItem> X_Count,AddMatrix matrix)
		{
			// A null AddMatrix is replaced by one with both factors at 0, which leaves this.Matrix
			// and this.OO_Matrix unscaled below.
			if(matrix==null)
			{
				matrix=new AddMatrix();matrix.Matrix=0;matrix.OO_Matrix=0;
			}
			List<AttrItem> result = new List<AttrItem>();
			// Sum of every X_Count value, whatever its type; it lowers every result by the same
			// factor.
			float allXCount = 0;
			for (int i = 0; i < X_Count.Count; i++)
			{
				allXCount += X_Count[i].Value;
			}
			// Walks the five element values from EleGold to EleSoil inclusive. Each type gets
			// one entry, even with a value of 0.
			for (AttrTypes i = AttrTypes.EleGold; i <= AttrTypes.EleSoil; i++)
			{
				var O = GetAttrCount(O_Count, i);
				var OO = GetAttrCount(OO_Count, i);
				// XX is the share of GameCount left after the X_Count total: GameCount 100 and a
				// total of 20 give 0.8. It is the same on every pass of the loop.
				var XX = (float)(GameCount - allXCount) / GameCount;
				AttrItem item = new AttrItem();
				item.Type = i;
				// The stored rates are raised by the AddMatrix bonus in units of 1/10000. For
				// example, Matrix 5000 with matrix.Matrix 2000 gives M = 5000 + 5000 × 0.2 = 6000,
				// and OO_Matrix 2000 with matrix.OO_Matrix 0 gives OM = 2000.
				var M = this.Matrix + this.Matrix * (matrix.Matrix/10000f);
				var OM = this.OO_Matrix + this.OO_Matrix * (matrix.OO_Matrix/10000f);
				// M and OM are read as fractions of 10000. With O = 10, OO = 5 and the numbers
				// above, value = 10 × 0.6 × 0.8 + 5 × 0.2 × 0.6 × 0.8 = 4.8 + 0.48 = 5.28.
				float value = O * (M / 10000) * XX + OO * (OM / 10000) * (M / 10000) * XX;
				// Multiplying by 100 keeps two decimals in the int, so 5.28 is stored as 528; the
				// cast truncates toward zero.
				int resValue = (int)(value*100);
				item.Value = resValue;
				result.Add(item);
			}
			return result;
		}
		/// <summary>
		/// 服用药物的最大增加值
		/// </summary>
		public List<AttrItem> GetDrugMaxLimitByRole( List<AttrItem> attrItems, PlayerCharacterItem role)
        {
			List<AttrItem> result=new List<AttrItem>();
			// AllAttr.GetValue supplies the role's current value for each entry's type, which is
			// compared against MaxLimit below.
			AllAttrValue AllAttr = role.AllAttr;
            for (int i = 0; i < attrItems.Count; i++)
            {
				AttrItem tmp = attrItems[i];
				int value = AllAttr.GetValue(tmp.Type);
				// Dividing by 100 matches the ×100 scaling GetTakingElementAttr applies, so 528
				// becomes 5.28.
				float targetRestrict = ((float)tmp.Value)/100.0f;
				// When the gain would reach or pass the cap, only the remaining room is returned
				// (none when the role is already above MaxLimit).
				if(value + targetRestrict >= MaxLimit)
				{
					result.Add(new AttrItem(){
						Type = tmp.Type,
						Value = Math.Max(0, MaxLimit - value)
					});
				}
				else
				{
					// Below the cap the gain is rounded up. With 5.28, a current value of 50 and
					// MaxLimit 100 yield 6, while a current value of 98 takes the branch above and
					// yields 2.
					result.Add(new AttrItem(){
						Type = tmp.Type,
						Value =  (int)Math.Ceiling(targetRestrict)
					});
				}
			}
			return result;
		}
		/// <summary>
		/// Returns the Value of the first entry whose Type matches, so later duplicates are
		/// ignored. It returns 0 when nothing matches, so a missing type adds nothing.
		/// </summary>
		private float GetAttrCount(List<AttrItem> Count, AttrTypes type)
		{
			foreach (var item in Count)
			{
				if (item.Type == type)
				{
					return item.Value;
				}
			}
			return 0;
		}
		public static object ReadTakingDrugsInfo(IDataReader reader)
		{
			TakingDrugsInfo obj = new TakingDrugsInfo();
			obj.Id = ObjectType.ReadString(reader.Node("Id"));
			obj.Quality = ObjectType.ReadInt32(reader.Node("Quality"));
			obj.MaxLimit = ObjectType.ReadInt32(reader.Node("MaxLimit"));
			obj.LimitRealm = ObjectType.ReadInt32(reader.Node("LimitRealm"));
			obj.GameCount = ObjectType.ReadInt32(reader.Node("GameCount"));
			obj.Matrix = ObjectType.ReadInt32(reader.Node("Matrix"));
			obj.OO_Matrix = ObjectType.ReadInt32(reader.Node("OO_Matrix"));
			obj.OO_Scope = ObjectType.ReadInt32(reader.Node("OO_Scope"));
			obj.DefaultSpeed = ObjectType.ReadInt32(reader.Node("DefaultSpeed"));
			obj.O_AddSpeed = ObjectType.ReadInt32(reader.Node("O_AddSpeed"));
			obj.OO_AddSpeed = ObjectType.ReadInt32(reader.Node("OO_AddSpeed"));
			obj.X_AddSpeed = ObjectType.ReadInt32(reader.Node("X_AddSpeed"));
			obj.TouchCd = ObjectType.ReadInt32(reader.Node("TouchCd"));
			// Each child node becomes one int appended to minmax in reader order.
			foreach (var childReader in reader.Nodes("minmax"))
			{
				obj.minmax.Add(ObjectType.ReadInt32(childReader));
			}
			return obj;
		}
		public static void WriteTakingDrugsInfo(IDataWriter writer, object value)
		{
			var obj = (TakingDrugsInfo)value;
			if (obj == null)
			{
				return;
			}
			ObjectType.WriteString(writer.Node("Id"), obj.Id);
			ObjectType.WriteInt32(writer.Node("Quality"), obj.Quality);
			ObjectType.WriteInt32(writer.Node("MaxLimit"), obj.MaxLimit);
			ObjectType.WriteInt32(writer.Node("LimitRealm"), obj.LimitRealm);
			ObjectType.WriteInt32(writer.Node("GameCount"), obj.GameCount);
			ObjectType.WriteInt32(writer.Node("Matrix"), obj.Matrix);
			ObjectType.WriteInt32(writer.Node("OO_Matrix"), obj.OO_Matrix);
			ObjectType.WriteInt32(writer.Node("OO_Scope"), obj.OO_Scope);
			ObjectType.WriteInt32(writer.Node("DefaultSpeed"), obj.DefaultSpeed);
			ObjectType.WriteInt32(writer.Node("O_AddSpeed"), obj.O_AddSpeed);
			ObjectType.WriteInt32(writer.Node("OO_AddSpeed"), obj.OO_AddSpeed);
			ObjectType.WriteInt32(writer.Node("X_AddSpeed"), obj.X_AddSpeed);
			ObjectType.WriteInt32(writer.Node("TouchCd"), obj.TouchCd);
			// A null minmax is written as a node with a count of 0.
			if(obj.minmax!=null)
			{
				var childWriter = writer.Nodes("minmax", obj.minmax.Count);
				foreach (int item in obj.minmax)
				{
					ObjectType.WriteInt32(childWriter.Item(), item);
				}
				childWriter.Finish();
			}
			else
			{
				writer.Nodes("minmax", 0).Finish();
			}
		}
		public static object CloneTakingDrugsInfo(object source, object target, bool autoNew)
		{
			if (source==null)
			{
				if (autoNew)
				{
					return new TakingDrugsInfo();
				}
				return null;
			}
			var s = (TakingDrugsInfo)source;
			var t = target != null ? (TakingDrugsInfo)target : new TakingDrugsInfo();
			t.Id = (string)s.Id;
			t.Quality = (int)s.Quality;
			t.MaxLimit = (int)s.MaxLimit;
			t.LimitRealm = (int)s.LimitRealm;
			t.GameCount = (int)s.GameCount;
			t.Matrix = (int)s.Matrix;
			t.OO_Matrix = (int)s.OO_Matrix;
			t.OO_Scope = (int)s.OO_Scope;
			t.DefaultSpeed = (int)s.DefaultSpeed;
			t.O_AddSpeed = (int)s.O_AddSpeed;
			t.OO_AddSpeed = (int)s.OO_AddSpeed;
			t.X_AddSpeed = (int)s.X_AddSpeed;
			t.TouchCd = (int)s.TouchCd;
			// minmax is cleared before copying, so an existing target keeps none of its old
			// numbers; the other fields are plain value or string copies.
			t.minmax.Clear();
			foreach (int item in s.minmax)
			{
				t.minmax.Add(item);
			}
			return t;
		}
		public static bool ObjectEqualsTakingDrugsInfo(object obj1, object obj2)
		{
			var s = (TakingDrugsInfo)obj1;
			var d = (TakingDrugsInfo)obj2;
			
            if (s == null && d == null)
            {
                return true;
            }
            if (s == null || d == null)
            {
                return false;
            }
			if(s.Id!=d.Id) return false;
			if(s.Quality!=d.Quality) return false;
			if(s.MaxLimit!=d.MaxLimit) return false;
			if(s.LimitRealm!=d.LimitRealm) return false;
			if(s.GameCount!=d.GameCount) return false;
			if(s.Matrix!=d.Matrix) return false;
			if(s.OO_Matrix!=d.OO_Matrix) return false;
			if(s.OO_Scope!=d.OO_Scope) return false;
			if(s.DefaultSpeed!=d.DefaultSpeed) return false;
			if(s.O_AddSpeed!=d.O_AddSpeed) return false;
			if(s.OO_AddSpeed!=d.OO_AddSpeed) return false;
			if(s.X_AddSpeed!=d.X_AddSpeed) return false;
			if(s.TouchCd!=d.TouchCd) return false;
			// minmax must match in length and in order, element by element.
			if(s.minmax.Count!=d.minmax.Count)return false;
			for (int i = 0; i < s.minmax.Count; i++)
			{
				if(s.minmax[i]!=d.minmax[i]) return false;
			}
			return true;
		}
		public static void ExchangeTakingDrugsInfo(object obj, IExchange ex)
		{
			var s = (TakingDrugsInfo)obj;
			if(s==null) return;
			s.Id = (string)ex.Exchange("Id", s.Id);
			s.Quality = (int)ex.Exchange("Quality", s.Quality);
			s.MaxLimit = (int)ex.Exchange("MaxLimit", s.MaxLimit);
			s.LimitRealm = (int)ex.Exchange("LimitRealm", s.LimitRealm);
			s.GameCount = (int)ex.Exchange("GameCount", s.GameCount);
			s.Matrix = (int)ex.Exchange("Matrix", s.Matrix);
			s.OO_Matrix = (int)ex.Exchange("OO_Matrix", s.OO_Matrix);
			s.OO_Scope = (int)ex.Exchange("OO_Scope", s.OO_Scope);
			s.DefaultSpeed = (int)ex.Exchange("DefaultSpeed", s.DefaultSpeed);
			s.O_AddSpeed = (int)ex.Exchange("O_AddSpeed", s.O_AddSpeed);
			s.OO_AddSpeed = (int)ex.Exchange("OO_AddSpeed", s.OO_AddSpeed);
			s.X_AddSpeed = (int)ex.Exchange("X_AddSpeed", s.X_AddSpeed);
			s.TouchCd = (int)ex.Exchange("TouchCd", s.TouchCd);
			// As with the other fields, minmax is set to whatever ex.Exchange returns for its
			// name, cast to List<int>.
			s.minmax = (List<int>)ex.Exchange("minmax", s.minmax);
		}
	}
}
