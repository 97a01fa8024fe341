/*
 * Models a dialog that carries a list of KeyValue entries plus a Next dialog, with static read,
 * write, clone, equality and exchange routines that handle the list item by item. Values starts as
 * an empty list, so Read and Clone can append to it without creating it. The list is written as a
 * counted array node and read back in stored order. That order matters because equality compares
 * entries by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.CityModel;
namespace ZalreRen.Models.ViewModels
{
	public class DialogSetValue : DialogBase
	{
		/// <summary>
		/// Initialized here so that a newly constructed instance has an empty list rather than
		/// null.
		/// </summary>
		public List<ZalreRen.Models.CoreModels.KeyValue> Values = new List<ZalreRen.Models.CoreModels.KeyValue>();
		//Info
		public DialogInfo Info;
		//Next
		public DialogBase Next;
		//ReadOS
		public static object ReadDialogSetValue(IDataReader reader)
		{
			DialogSetValue v = new DialogSetValue();
			v.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			v.Next = ObjectType.ReadObject(reader.Node("Next")) as DialogBase;
			// Entries are appended in stored order; an empty array leaves Values empty.
			foreach (var aItem in reader.Nodes("Values"))
			{
				v.Values.Add((ZalreRen.Models.CoreModels.KeyValue)ZalreRen.Models.CoreModels.CoreModelFormatter.KeyValueTypeInfo.Read(aItem));
			}
			return v;
		}
		//WriteOS
		public static void WriteDialogSetValue(IDataWriter writer, object value)
		{
			DialogSetValue v = (DialogSetValue)value;
			if (v == null)
				return;

			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), v.Info);
			ObjectType.WriteObject(writer.Node("Next"), v.Next);
			{
				List<ZalreRen.Models.CoreModels.KeyValue> vList = v.Values;
				if (vList != null)
				{
					// The count is given up front, then one Item is written per entry, and Finish
					// closes the array.
					IDataArrayWriter aWriter = writer.Nodes("Values", vList.Count);
					foreach (var aItem in vList)
					{
						ZalreRen.Models.CoreModels.CoreModelFormatter.KeyValueTypeInfo.Write(aWriter.Item(), aItem);
					}
					aWriter.Finish();
				}
				else
				{
					// A null list is still written as an empty Values array, so the output has the
					// same shape as for an empty list.
					writer.Nodes("Values", 0).Finish();
				}
			}
		}
		//CloneOS
		public static object CloneDialogSetValue(object source, object target, bool autoNew)
		{
			if (source == null)
				return autoNew ? new DialogSetValue() : (object)null;

			DialogSetValue v = (DialogSetValue)source;
			DialogSetValue vClone = target != null ? (DialogSetValue)target : new DialogSetValue();
			vClone.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(v.Info, null, autoNew);
			vClone.Next = ObjectType.Clone(v.Next, (DialogBase)null, autoNew);
			// Clearing first drops any entries a reused target held, so the clone ends with
			// exactly the source's entries. For example, a target holding 3 entries cloned from a
			// source with 2 ends with those 2.
			vClone.Values.Clear();
			foreach (var aItem in v.Values)
			{
				vClone.Values.Add((ZalreRen.Models.CoreModels.KeyValue)ZalreRen.Models.CoreModels.CoreModelFormatter.KeyValueTypeInfo.Clone(aItem, null, autoNew));
			}
			return vClone;
		}
		//ObjectEqualsOS
		public static bool ObjectEqualsDialogSetValue(object obj1, object obj2)
		{
			DialogSetValue v1 = (DialogSetValue)obj1;
			DialogSetValue v2 = (DialogSetValue)obj2;
			if (v1 == null && v2 == null)
				return true;
			if (v1 == null || v2 == null)
				return false;

			if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(v1.Info, v2.Info)) return false;
			if (!ObjectType.ObjectEquals(v1.Next, v2.Next)) return false;
			// Order matters here: lists [a, b] and [b, a] have equal counts but fail at index 0.
			if (v1.Values.Count != v2.Values.Count) return false;
			for (int i = 0; i < v1.Values.Count; i++)
			{
				if (!ZalreRen.Models.CoreModels.CoreModelFormatter.KeyValueTypeInfo.ObjectEquals(v1.Values[i], v2.Values[i])) return false;
			}
			return true;
		}
		//ExchangeOS
		public static void ExchangeDialogSetValue(object obj, IExchange ex)
		{
			DialogSetValue v = (DialogSetValue)obj;
			if (v == null)
				return;

			v.Info = (DialogInfo)ex.Exchange("Info", v.Info);
			v.Next = (DialogBase)ex.Exchange("Next", v.Next);
			// The whole list reference is replaced by whatever the exchange returns, not merged
			// entry by entry.
			v.Values = (List<ZalreRen.Models.CoreModels.KeyValue>)ex.Exchange("Values", v.Values);
		}
	}
}
