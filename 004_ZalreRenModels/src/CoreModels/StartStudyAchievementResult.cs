/*
 * Returns the study achievement items produced when a study starts, as one list, with static
 * routines that read, write, copy, compare and exchange it. Every routine passes each element to
 * CoreModelFormatter.PlayerStudyAchievementItemTypeInfo, and Read and Write both use the node name
 * "StudyAchievementItems", so renaming it on one side breaks the other.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.CoreModels
{
	/// <summary>
	/// 开始研修成就结果
	/// </summary>
	public partial class StartStudyAchievementResult
	{
		/// <summary>
		/// Begins empty so Read and Clone can add items without a null check.
		/// </summary>
		public List<PlayerStudyAchievementItem> StudyAchievementItems = new List<PlayerStudyAchievementItem>();
	}

	/// <summary>
	/// 开始研修成就结果
	/// </summary>
	public partial class StartStudyAchievementResult
	{
		public static object ReadStartStudyAchievementResult(IDataReader reader)
		{
			StartStudyAchievementResult obj = new StartStudyAchievementResult();
			foreach (IDataReader r in reader.Nodes("StudyAchievementItems"))
			{
				obj.StudyAchievementItems.Add((PlayerStudyAchievementItem)CoreModelFormatter.PlayerStudyAchievementItemTypeInfo.Read(r));
			}
			return obj;
		}
		public static void WriteStartStudyAchievementResult(IDataWriter writer, object value)
		{
			StartStudyAchievementResult vObj = (StartStudyAchievementResult)value;
			if (vObj == null)
				return;
			if (vObj.StudyAchievementItems != null)
			{
				IDataArrayWriter arrayW = writer.Nodes("StudyAchievementItems", vObj.StudyAchievementItems.Count);
				foreach (var v in vObj.StudyAchievementItems)
				{
					CoreModelFormatter.PlayerStudyAchievementItemTypeInfo.Write(arrayW.Item(), v);
				}
				arrayW.Finish();
			}
			else
			{
				// A null list is written as an empty array so a reader still finds the node with
				// zero entries.
				writer.Nodes("StudyAchievementItems", 0).Finish();
			}
		}
		public static object CloneStartStudyAchievementResult(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new StartStudyAchievementResult() : null;
			}
			StartStudyAchievementResult vSource = (StartStudyAchievementResult)source;
			StartStudyAchievementResult vTarget = target != null ? (StartStudyAchievementResult)target : new StartStudyAchievementResult();
			// The target's list is cleared before copying, so cloning into an existing object
			// replaces its items instead of appending; each element is cloned with no target.
			vTarget.StudyAchievementItems.Clear();
			foreach (var v in vSource.StudyAchievementItems)
			{
				vTarget.StudyAchievementItems.Add((PlayerStudyAchievementItem)CoreModelFormatter.PlayerStudyAchievementItemTypeInfo.Clone(v, null, autoNew));
			}
			return vTarget;
		}
		public static bool ObjectEqualsStartStudyAchievementResult(object obj1, object obj2)
		{
			StartStudyAchievementResult o1 = (StartStudyAchievementResult)obj1;
			StartStudyAchievementResult o2 = (StartStudyAchievementResult)obj2;
			// Both null are equal and exactly one null is unequal; past this point both lists must
			// be non-null.
			if (o1 == null || o2 == null)
				return o1 == null && o2 == null;
			// 比较成员数据
			if (o1.StudyAchievementItems.Count != o2.StudyAchievementItems.Count)
				return false;
			// Elements are compared in order, so the same items in different orders differ.
			for (int i = 0; i < o1.StudyAchievementItems.Count; i++)
			{
				if (!CoreModelFormatter.PlayerStudyAchievementItemTypeInfo.ObjectEquals(o1.StudyAchievementItems[i], o2.StudyAchievementItems[i]))
					return false;
			}
			return true;
		}
		public static void ExchangeStartStudyAchievementResult(object obj, IExchange ex)
		{
			StartStudyAchievementResult vObj = (StartStudyAchievementResult)obj;
			if (vObj == null)
				return;
			// 交换成员数据
			vObj.StudyAchievementItems = (List<PlayerStudyAchievementItem>)ex.Exchange("StudyAchievementItems", vObj.StudyAchievementItems);
		}
	}
}
