/*
 * Serializable dialog-branch and guide-configuration models, each carrying the same five static
 * hooks: Read builds a new instance from named reader nodes, Write emits those same named nodes,
 * Clone copies into a given or newly created target, ObjectEquals compares field by field, and
 * Exchange passes every field through an IExchange by name and stores what comes back. Dialog
 * classes hold further DialogBase nodes, so reading, writing, cloning and comparing reach into
 * nested dialogs through Melvitor.ObjectType and the ViewModelFormatter type infos. String fields
 * such as City, Sect, NextGuide and BagItem hold keys that the Get...Object helpers resolve
 * through Melvitor.DataStorage. The node names used in Read, Write and Exchange must match exactly
 * for a value to survive a round trip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;

namespace ZalreRen.Models.ViewModels
{
    /// <summary>
    /// A dialog node made of one DialogInfo plus an ordered list of DialogSwichInfo options; every
    /// hook below walks the options in list order, so equality and round trips depend on that
    /// order.
    /// </summary>
    public class DialogSwitchEx : DialogBase
    {
		public DialogInfo	Info	= default(DialogInfo);	//普通的对话信息
		/// <summary>
		/// Starts as an empty list so Read can Add straight into it and Clone can Clear it on a
		/// fresh target; only Exchange assigns a different list object.
		/// </summary>
		public System.Collections.Generic.List<Models.ViewModels.DialogSwichInfo>	Options	= new System.Collections.Generic.List<Models.ViewModels.DialogSwichInfo>();	//选项
        
		/// <summary>
		/// Creates a new instance, reads Info, then appends one option per child of the Options
		/// node set in reader order; a set with no children leaves Options as the initial empty
		/// list.
		/// </summary>
		public static object ReadDialogSwitchEx(Melvitor.IDataReader reader)
        {
            var objValue = new DialogSwitchEx();
			objValue.Info = (Models.ViewModels.DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			foreach(var node in reader.Nodes("Options"))
			{
				objValue.Options.Add((Models.ViewModels.DialogSwichInfo)ViewModelFormatter.DialogSwichInfoTypeInfo.Read(node));
			}
            return objValue;
        }
        
        /// <summary>
        /// Writes nothing when value is null; otherwise writes Info and then the Options set.
        /// </summary>
        public static void WriteDialogSwitchEx(Melvitor.IDataWriter writer, object value)
        {
            var objValue = (DialogSwitchEx)value;
            if (objValue != null)
            {
				ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"),(object)objValue.Info);
				// A null list is written as a zero-length set, so after writing and reading back
				// it becomes an empty list, not null.
				if(objValue.Options != null)
				{
				    // The count given here equals the number of Item() calls made in the loop
				    // below, and Finish closes the set after the last one.
				    var __options_Writer = writer.Nodes("Options", objValue.Options.Count);
				    foreach(var item in objValue.Options)
					{
					    ViewModelFormatter.DialogSwichInfoTypeInfo.Write(__options_Writer.Item(), (object)item);
					}
				    __options_Writer.Finish();
				}
				else
				{
				    writer.Nodes("Options", 0).Finish();
				}
			}
        }
        
        /// <summary>
        /// With a null source this returns a blank instance when autoNew is true, else null;
        /// otherwise it fills target, or a new instance when target is null. Example: source null,
        /// autoNew true gives a DialogSwitchEx with default Info and no options.
        /// </summary>
        public static object CloneDialogSwitchEx(object source, object target, bool autoNew)
        {
            if (source == null)
                return (autoNew ? new DialogSwitchEx() : null);

            var objSource = (DialogSwitchEx)source;
            var objTarget = target != null ? (DialogSwitchEx)target : new DialogSwitchEx();
					// Info is cloned with a null target, so the target gets a newly returned Info
					// instead of having its existing Info filled in.
					objTarget.Info = (Models.ViewModels.DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone((object)objSource.Info, null, autoNew);
					// Clearing first matters when an existing target is passed in: without it the
					// source options would be appended after the target's old ones.
					objTarget.Options.Clear();
					foreach(var item in objSource.Options)
					{
					    objTarget.Options.Add((Models.ViewModels.DialogSwichInfo)ViewModelFormatter.DialogSwichInfoTypeInfo.Clone((object)item, null, autoNew));
					}
            return objTarget;
        }
        
        /// <summary>
        /// Both null counts as equal and one null as unequal; otherwise Info must match and options
        /// must match pairwise at the same index. Both casts run before the null checks, so an
        /// argument of another type throws InvalidCastException.
        /// </summary>
        public static bool ObjectEqualsDialogSwitchEx(object obj1, object obj2)
        {
            var objSource = (DialogSwitchEx)obj1;
            var objTarget = (DialogSwitchEx)obj2;

            if (objSource == null && objTarget == null)
                return true;

            if (objSource == null || objTarget == null)
                return false;

			if(!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals((object)objSource.Info, (object)objTarget.Info))
			    return false;
			// Checking counts first lets the indexed loop read both lists without going past the
			// end of either. Example: options [A, B] against [B, A] pass the count check and then
			// fail at index 0 when A differs from B.
			if(objSource.Options.Count != objTarget.Options.Count)return false;
			for(int i=0; i<objSource.Options.Count; i++)
			{
			    if(!ViewModelFormatter.DialogSwichInfoTypeInfo.ObjectEquals((object)objSource.Options[i], (object)objTarget.Options[i]))
			        return false;
			}

            return true;
        }
        
        /// <summary>
        /// A null object is left alone; otherwise each field is handed to the exchange under its
        /// node name and replaced by the returned value, so Info and Options may end up as
        /// different instances.
        /// </summary>
        public static void ExchangeDialogSwitchEx(object obj, Melvitor.IExchange ex)
        {
            var objValue = (DialogSwitchEx)obj;
            if (objValue == null)
                return;

					objValue.Info = (Models.ViewModels.DialogInfo)ex.Exchange("Info", objValue.Info);
					objValue.Options = (System.Collections.Generic.List<Models.ViewModels.DialogSwichInfo>)ex.Exchange("Options", objValue.Options);
        }
        
		
	}

	/// <summary>
	/// 组队达到指定人数
	/// </summary>
    public class DialogTeamEnoughtBranch : DialogBase
    {
		/// <summary>
		/// Info is the dialog text, Limit an int target size, and Finish and UnFinish the two
		/// follow-up nodes, each of which may be any DialogBase subtype; this class only stores,
		/// serializes, copies and compares them.
		/// </summary>
		public DialogInfo	Info	= default(DialogInfo);	//普通的对话信息
		public int	Limit	= default(int);	//目标人数
		public DialogBase	Finish	= default(DialogBase);	//已经达成目标的分支
		public DialogBase	UnFinish	= default(DialogBase);	//未达成目标的分支
        
		/// <summary>
		/// Finish and UnFinish go through the generic ReadObject because their concrete type
		/// varies; the cast to DialogBase throws if the stored object is of some other type.
		/// </summary>
		public static object ReadDialogTeamEnoughtBranch(Melvitor.IDataReader reader)
        {
            var objValue = new DialogTeamEnoughtBranch();
			objValue.Info = (Models.ViewModels.DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			objValue.Limit = Melvitor.ObjectType.ReadInt32(reader.Node("Limit"));
			objValue.Finish = (Models.ViewModels.DialogBase)Melvitor.ObjectType.ReadObject(reader.Node("Finish"),null);
			objValue.UnFinish = (Models.ViewModels.DialogBase)Melvitor.ObjectType.ReadObject(reader.Node("UnFinish"),null);
            return objValue;
        }
        
        /// <summary>
        /// Writes nothing for null; the node order matches Read: Info, Limit, Finish, UnFinish.
        /// </summary>
        public static void WriteDialogTeamEnoughtBranch(Melvitor.IDataWriter writer, object value)
        {
            var objValue = (DialogTeamEnoughtBranch)value;
            if (objValue != null)
            {
				ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"),(object)objValue.Info);
				Melvitor.ObjectType.WriteInt32(writer.Node("Limit"),objValue.Limit);
				Melvitor.ObjectType.WriteObject(writer.Node("Finish"),(object)objValue.Finish,false);
				Melvitor.ObjectType.WriteObject(writer.Node("UnFinish"),(object)objValue.UnFinish,false);
			}
        }
        
        /// <summary>
        /// Limit is a plain value copy; the branches are cloned with a null target, so whatever
        /// branch objects the target held before are replaced by the returned ones, not filled in.
        /// </summary>
        public static object CloneDialogTeamEnoughtBranch(object source, object target, bool autoNew)
        {
            if (source == null)
                return (autoNew ? new DialogTeamEnoughtBranch() : null);

            var objSource = (DialogTeamEnoughtBranch)source;
            var objTarget = target != null ? (DialogTeamEnoughtBranch)target : new DialogTeamEnoughtBranch();
					objTarget.Info = (Models.ViewModels.DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone((object)objSource.Info, null, autoNew);
					objTarget.Limit = objSource.Limit;
					objTarget.Finish = Melvitor.ObjectType.Clone(objSource.Finish, null, autoNew);
					objTarget.UnFinish = Melvitor.ObjectType.Clone(objSource.UnFinish, null, autoNew);
            return objTarget;
        }
        
        /// <summary>
        /// The first differing field returns false. Example: two nodes equal except Limit 3 against
        /// 4 return false before either branch is compared.
        /// </summary>
        public static bool ObjectEqualsDialogTeamEnoughtBranch(object obj1, object obj2)
        {
            var objSource = (DialogTeamEnoughtBranch)obj1;
            var objTarget = (DialogTeamEnoughtBranch)obj2;

            if (objSource == null && objTarget == null)
                return true;

            if (objSource == null || objTarget == null)
                return false;

			if(!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals((object)objSource.Info, (object)objTarget.Info))
			    return false;
			if(objSource.Limit != objTarget.Limit)
			    return false;
			if(!Melvitor.ObjectType.ObjectEquals(objSource.Finish, objTarget.Finish))
			    return false;
			if(!Melvitor.ObjectType.ObjectEquals(objSource.UnFinish, objTarget.UnFinish))
			    return false;

            return true;
        }
        
        /// <summary>
        /// The int cast unboxes the exchanged value, so the exchange must hand back a boxed int for
        /// Limit.
        /// </summary>
        public static void ExchangeDialogTeamEnoughtBranch(object obj, Melvitor.IExchange ex)
        {
            var objValue = (DialogTeamEnoughtBranch)obj;
            if (objValue == null)
                return;

					objValue.Info = (Models.ViewModels.DialogInfo)ex.Exchange("Info", objValue.Info);
					objValue.Limit = (int)ex.Exchange("Limit", objValue.Limit);
					objValue.Finish = (Models.ViewModels.DialogBase)ex.Exchange("Finish", objValue.Finish);
					objValue.UnFinish = (Models.ViewModels.DialogBase)ex.Exchange("UnFinish", objValue.UnFinish);
        }
        
		
	}

	/// <summary>
	/// 队伍小于指定人数
	/// </summary>
    public class DialogTeamLimitBranch : DialogBase
    {
		/// <summary>
		/// Same fields and node names as DialogTeamEnoughtBranch, so the stored data alone does not
		/// tell the two apart; only the concrete type does.
		/// </summary>
		public DialogInfo	Info	= default(DialogInfo);	//普通的对话信息
		public int	Limit	= default(int);	//目标人数
		public DialogBase	Finish	= default(DialogBase);	//已经达成目标的分支
		public DialogBase	UnFinish	= default(DialogBase);	//未达成目标的分支
        
		/// <summary>
		/// Reads in the same order Write emits; Finish and UnFinish may be null or any DialogBase
		/// subtype, handled by the generic object reader.
		/// </summary>
		public static object ReadDialogTeamLimitBranch(Melvitor.IDataReader reader)
        {
            var objValue = new DialogTeamLimitBranch();
			objValue.Info = (Models.ViewModels.DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			objValue.Limit = Melvitor.ObjectType.ReadInt32(reader.Node("Limit"));
			objValue.Finish = (Models.ViewModels.DialogBase)Melvitor.ObjectType.ReadObject(reader.Node("Finish"),null);
			objValue.UnFinish = (Models.ViewModels.DialogBase)Melvitor.ObjectType.ReadObject(reader.Node("UnFinish"),null);
            return objValue;
        }
        
        /// <summary>
        /// Writes nothing for a null value; the branch nodes go through WriteObject since their
        /// concrete type is not fixed.
        /// </summary>
        public static void WriteDialogTeamLimitBranch(Melvitor.IDataWriter writer, object value)
        {
            var objValue = (DialogTeamLimitBranch)value;
            if (objValue != null)
            {
				ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"),(object)objValue.Info);
				Melvitor.ObjectType.WriteInt32(writer.Node("Limit"),objValue.Limit);
				Melvitor.ObjectType.WriteObject(writer.Node("Finish"),(object)objValue.Finish,false);
				Melvitor.ObjectType.WriteObject(writer.Node("UnFinish"),(object)objValue.UnFinish,false);
			}
        }
        
        /// <summary>
        /// A null source with autoNew false returns null, so callers cannot assume a non-null
        /// result.
        /// </summary>
        public static object CloneDialogTeamLimitBranch(object source, object target, bool autoNew)
        {
            if (source == null)
                return (autoNew ? new DialogTeamLimitBranch() : null);

            var objSource = (DialogTeamLimitBranch)source;
            var objTarget = target != null ? (DialogTeamLimitBranch)target : new DialogTeamLimitBranch();
					objTarget.Info = (Models.ViewModels.DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone((object)objSource.Info, null, autoNew);
					objTarget.Limit = objSource.Limit;
					objTarget.Finish = Melvitor.ObjectType.Clone(objSource.Finish, null, autoNew);
					objTarget.UnFinish = Melvitor.ObjectType.Clone(objSource.UnFinish, null, autoNew);
            return objTarget;
        }
        
        /// <summary>
        /// Compares Info, Limit, Finish, UnFinish in that order and stops at the first difference.
        /// </summary>
        public static bool ObjectEqualsDialogTeamLimitBranch(object obj1, object obj2)
        {
            var objSource = (DialogTeamLimitBranch)obj1;
            var objTarget = (DialogTeamLimitBranch)obj2;

            if (objSource == null && objTarget == null)
                return true;

            if (objSource == null || objTarget == null)
                return false;

			if(!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals((object)objSource.Info, (object)objTarget.Info))
			    return false;
			if(objSource.Limit != objTarget.Limit)
			    return false;
			if(!Melvitor.ObjectType.ObjectEquals(objSource.Finish, objTarget.Finish))
			    return false;
			if(!Melvitor.ObjectType.ObjectEquals(objSource.UnFinish, objTarget.UnFinish))
			    return false;

            return true;
        }
        
        /// <summary>
        /// Each field is replaced by what the exchange returns; the int cast on Limit requires a
        /// boxed int back.
        /// </summary>
        public static void ExchangeDialogTeamLimitBranch(object obj, Melvitor.IExchange ex)
        {
            var objValue = (DialogTeamLimitBranch)obj;
            if (objValue == null)
                return;

					objValue.Info = (Models.ViewModels.DialogInfo)ex.Exchange("Info", objValue.Info);
					objValue.Limit = (int)ex.Exchange("Limit", objValue.Limit);
					objValue.Finish = (Models.ViewModels.DialogBase)ex.Exchange("Finish", objValue.Finish);
					objValue.UnFinish = (Models.ViewModels.DialogBase)ex.Exchange("UnFinish", objValue.UnFinish);
        }
        
		
	}

	/// <summary>
	/// 宜战枢纽选择分支
	/// </summary>
    public class DialogYiZhan : DialogBase
    {
		/// <summary>
		/// Holds four alternative follow-up nodes and a City key; nothing in this class chooses
		/// among the branches.
		/// </summary>
		public DialogInfo	Info	= default(DialogInfo);	//普通的对话信息
		public DialogBase	OpenAndUpgrade	= default(DialogBase);	//宜战枢纽为解锁
		public DialogBase	NotAcceptTask	= default(DialogBase);	//未接该城池任务
		public DialogBase	Open	= default(DialogBase);	//开放
		public string	City	= default(string);	//城池
		public DialogBase	AcceptTask	= default(DialogBase);	//接该城池任务
        /// <summary>
        /// Object City的取值函数
        /// </summary>
        /// <returns></returns>
        public ZalreRen.Models.CityModel.CityInfo GetCityObject()
        {
            // Looks the City key up in DataStorage on every call; the as-cast yields null when the
            // lookup returns null or an object that is not a CityInfo.
            return Melvitor.DataStorage.GetObject(this.City, typeof(ZalreRen.Models.CityModel.CityInfo)) as ZalreRen.Models.CityModel.CityInfo;
        }
        
		/// <summary>
		/// City is read as a plain string key, not as an embedded CityInfo object; GetCityObject
		/// resolves it later.
		/// </summary>
		public static object ReadDialogYiZhan(Melvitor.IDataReader reader)
        {
            var objValue = new DialogYiZhan();
			objValue.Info = (Models.ViewModels.DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			objValue.OpenAndUpgrade = (Models.ViewModels.DialogBase)Melvitor.ObjectType.ReadObject(reader.Node("OpenAndUpgrade"),null);
			objValue.NotAcceptTask = (Models.ViewModels.DialogBase)Melvitor.ObjectType.ReadObject(reader.Node("NotAcceptTask"),null);
			objValue.Open = (Models.ViewModels.DialogBase)Melvitor.ObjectType.ReadObject(reader.Node("Open"),null);
			objValue.City = Melvitor.ObjectType.ReadString(reader.Node("City"));
			objValue.AcceptTask = (Models.ViewModels.DialogBase)Melvitor.ObjectType.ReadObject(reader.Node("AcceptTask"),null);
            return objValue;
        }
        
        /// <summary>
        /// Node order matches Read: Info, OpenAndUpgrade, NotAcceptTask, Open, City, AcceptTask.
        /// </summary>
        public static void WriteDialogYiZhan(Melvitor.IDataWriter writer, object value)
        {
            var objValue = (DialogYiZhan)value;
            if (objValue != null)
            {
				ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"),(object)objValue.Info);
				Melvitor.ObjectType.WriteObject(writer.Node("OpenAndUpgrade"),(object)objValue.OpenAndUpgrade,false);
				Melvitor.ObjectType.WriteObject(writer.Node("NotAcceptTask"),(object)objValue.NotAcceptTask,false);
				Melvitor.ObjectType.WriteObject(writer.Node("Open"),(object)objValue.Open,false);
				Melvitor.ObjectType.WriteString(writer.Node("City"),objValue.City);
				Melvitor.ObjectType.WriteObject(writer.Node("AcceptTask"),(object)objValue.AcceptTask,false);
			}
        }
        
        /// <summary>
        /// City is assigned as the same string reference, which is enough because strings are
        /// immutable; each of the four branch nodes gets its own Clone call with a null target.
        /// </summary>
        public static object CloneDialogYiZhan(object source, object target, bool autoNew)
        {
            if (source == null)
                return (autoNew ? new DialogYiZhan() : null);

            var objSource = (DialogYiZhan)source;
            var objTarget = target != null ? (DialogYiZhan)target : new DialogYiZhan();
					objTarget.Info = (Models.ViewModels.DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone((object)objSource.Info, null, autoNew);
					objTarget.OpenAndUpgrade = Melvitor.ObjectType.Clone(objSource.OpenAndUpgrade, null, autoNew);
					objTarget.NotAcceptTask = Melvitor.ObjectType.Clone(objSource.NotAcceptTask, null, autoNew);
					objTarget.Open = Melvitor.ObjectType.Clone(objSource.Open, null, autoNew);
					objTarget.City = objSource.City;
					objTarget.AcceptTask = Melvitor.ObjectType.Clone(objSource.AcceptTask, null, autoNew);
            return objTarget;
        }
        
        /// <summary>
        /// Info, the branches and City are compared in declaration order and the first mismatch
        /// returns false.
        /// </summary>
        public static bool ObjectEqualsDialogYiZhan(object obj1, object obj2)
        {
            var objSource = (DialogYiZhan)obj1;
            var objTarget = (DialogYiZhan)obj2;

            if (objSource == null && objTarget == null)
                return true;

            if (objSource == null || objTarget == null)
                return false;

			if(!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals((object)objSource.Info, (object)objTarget.Info))
			    return false;
			if(!Melvitor.ObjectType.ObjectEquals(objSource.OpenAndUpgrade, objTarget.OpenAndUpgrade))
			    return false;
			if(!Melvitor.ObjectType.ObjectEquals(objSource.NotAcceptTask, objTarget.NotAcceptTask))
			    return false;
			if(!Melvitor.ObjectType.ObjectEquals(objSource.Open, objTarget.Open))
			    return false;
			// String != compares contents, so two separately read keys with the same text are
			// equal, and null equals only null.
			if(objSource.City != objTarget.City)
			    return false;
			if(!Melvitor.ObjectType.ObjectEquals(objSource.AcceptTask, objTarget.AcceptTask))
			    return false;

            return true;
        }
        
        /// <summary>
        /// Every field is replaced by the exchange's result under the same node names that Read and
        /// Write use.
        /// </summary>
        public static void ExchangeDialogYiZhan(object obj, Melvitor.IExchange ex)
        {
            var objValue = (DialogYiZhan)obj;
            if (objValue == null)
                return;

					objValue.Info = (Models.ViewModels.DialogInfo)ex.Exchange("Info", objValue.Info);
					objValue.OpenAndUpgrade = (Models.ViewModels.DialogBase)ex.Exchange("OpenAndUpgrade", objValue.OpenAndUpgrade);
					objValue.NotAcceptTask = (Models.ViewModels.DialogBase)ex.Exchange("NotAcceptTask", objValue.NotAcceptTask);
					objValue.Open = (Models.ViewModels.DialogBase)ex.Exchange("Open", objValue.Open);
					objValue.City = (string)ex.Exchange("City", objValue.City);
					objValue.AcceptTask = (Models.ViewModels.DialogBase)ex.Exchange("AcceptTask", objValue.AcceptTask);
        }
        
		
	}

	/// <summary>
	/// 点击门派，选择分支
	/// </summary>
    public class DialoogSectBranchTag : DialogBase
    {
		/// <summary>
		/// A single-path node: the dialog text, a Sect key and one Next node.
		/// </summary>
		public DialogInfo	Info	= default(DialogInfo);	//普通的对话信息
		public string	Sect	= default(string);	//宜战门派
		public DialogBase	Next	= default(DialogBase);	//点击刻度
        /// <summary>
        /// Object Sect的取值函数
        /// </summary>
        /// <returns></returns>
        public ZalreRen.Models.SectModels.SectInfo GetSectObject()
        {
            // Resolves the Sect key through DataStorage on each call; the as-cast gives null when
            // the lookup returns null or an object that is not a SectInfo.
            return Melvitor.DataStorage.GetObject(this.Sect, typeof(ZalreRen.Models.SectModels.SectInfo)) as ZalreRen.Models.SectModels.SectInfo;
        }
        
		/// <summary>
		/// Sect is read as a key string; Next goes through the generic object reader and may be
		/// null or any DialogBase subtype.
		/// </summary>
		public static object ReadDialoogSectBranchTag(Melvitor.IDataReader reader)
        {
            var objValue = new DialoogSectBranchTag();
			objValue.Info = (Models.ViewModels.DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			objValue.Sect = Melvitor.ObjectType.ReadString(reader.Node("Sect"));
			objValue.Next = (Models.ViewModels.DialogBase)Melvitor.ObjectType.ReadObject(reader.Node("Next"),null);
            return objValue;
        }
        
        /// <summary>
        /// Writes nothing for null; node order is Info, Sect, Next, matching Read.
        /// </summary>
        public static void WriteDialoogSectBranchTag(Melvitor.IDataWriter writer, object value)
        {
            var objValue = (DialoogSectBranchTag)value;
            if (objValue != null)
            {
				ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"),(object)objValue.Info);
				Melvitor.ObjectType.WriteString(writer.Node("Sect"),objValue.Sect);
				Melvitor.ObjectType.WriteObject(writer.Node("Next"),(object)objValue.Next,false);
			}
        }
        
        /// <summary>
        /// Sect is copied by reference; Next is cloned with a null target, so any Next the target
        /// had is replaced.
        /// </summary>
        public static object CloneDialoogSectBranchTag(object source, object target, bool autoNew)
        {
            if (source == null)
                return (autoNew ? new DialoogSectBranchTag() : null);

            var objSource = (DialoogSectBranchTag)source;
            var objTarget = target != null ? (DialoogSectBranchTag)target : new DialoogSectBranchTag();
					objTarget.Info = (Models.ViewModels.DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone((object)objSource.Info, null, autoNew);
					objTarget.Sect = objSource.Sect;
					objTarget.Next = Melvitor.ObjectType.Clone(objSource.Next, null, autoNew);
            return objTarget;
        }
        
        /// <summary>
        /// Sect is compared by string contents; Info and Next are compared through their own
        /// equality hooks.
        /// </summary>
        public static bool ObjectEqualsDialoogSectBranchTag(object obj1, object obj2)
        {
            var objSource = (DialoogSectBranchTag)obj1;
            var objTarget = (DialoogSectBranchTag)obj2;

            if (objSource == null && objTarget == null)
                return true;

            if (objSource == null || objTarget == null)
                return false;

			if(!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals((object)objSource.Info, (object)objTarget.Info))
			    return false;
			if(objSource.Sect != objTarget.Sect)
			    return false;
			if(!Melvitor.ObjectType.ObjectEquals(objSource.Next, objTarget.Next))
			    return false;

            return true;
        }
        
        /// <summary>
        /// Fields are swapped with the exchange's results under the same node names Read uses.
        /// </summary>
        public static void ExchangeDialoogSectBranchTag(object obj, Melvitor.IExchange ex)
        {
            var objValue = (DialoogSectBranchTag)obj;
            if (objValue == null)
                return;

					objValue.Info = (Models.ViewModels.DialogInfo)ex.Exchange("Info", objValue.Info);
					objValue.Sect = (string)ex.Exchange("Sect", objValue.Sect);
					objValue.Next = (Models.ViewModels.DialogBase)ex.Exchange("Next", objValue.Next);
        }
        
        
    }


    /// <summary>
    /// 引导配置表
    /// </summary>
    public class GuideConfigInfo
    {
		/// <summary>
		/// GroupID and SortID are plain ints carried through every hook and compared for equality;
		/// nothing here checks that they are unique or ordered.
		/// </summary>
		public int	GroupID	= default(int);	//节点编号
		public int	SortID	= default(int);	//序列编号
		public Models.ViewModels.GuideType	Type	= default(Models.ViewModels.GuideType);	//引导方式
		public bool	IsMask	= default(bool);	//是否遮罩；
		public bool	IsMaskClick	= default(bool);	//遮罩是否相应点击；
		/// <summary>
		/// HoleRect is a flat int list whose length is not checked in this class; Clone copies its
		/// values one by one and ObjectEquals compares them by position.
		/// </summary>
		public System.Collections.Generic.List<int>	HoleRect	= new System.Collections.Generic.List<int>();	//遮罩镂空信息；
		public System.Collections.Generic.List<Models.ViewModels.GuideTipInfo>	Tips	= new System.Collections.Generic.List<Models.ViewModels.GuideTipInfo>();	//提示目标信息
		public bool	IsShowFinger	= default(bool);	//是否显示手指，EffectBox有效；
		public Models.ViewModels.GuideFunc	Func	= default(Models.ViewModels.GuideFunc);	//二级控制方式；
		public string	NextGuide	= default(string);	//下一个内容节点，不需要则不设置
        /// <summary>
        /// Object NextGuide的取值函数
        /// </summary>
        /// <returns></returns>
        public Models.ViewModels.GuideConfigInfo GetNextGuideObject()
        {
            // NextGuide is a key linking one config to another; this lookup returns that
            // GuideConfigInfo, or null when the key resolves to nothing of that type.
            return Melvitor.DataStorage.GetObject(this.NextGuide, typeof(Models.ViewModels.GuideConfigInfo)) as Models.ViewModels.GuideConfigInfo;
        }
        
		/// <summary>
		/// DelayToNext is only stored, copied and compared in this class; its frame count is not
		/// acted on here.
		/// </summary>
		public int	DelayToNext	= default(int);	//0表示不自动跳转到下一个内容节点，大于0则在相应的帧数后跳转到下一个内容节点
		public bool	IsEnd	= default(bool);	//表示该类型所管理的子级节点已经完成
		public string	BagItem	= default(string);	//列表单击规则处理；
        /// <summary>
        /// Object BagItem的取值函数
        /// </summary>
        /// <returns></returns>
        public Models.InventoryModels.InventoryItemInfo GetBagItemObject()
        {
            // Resolves BagItem through DataStorage on each call; the as-cast gives null when the
            // lookup returns null or an object that is not an InventoryItemInfo.
            return Melvitor.DataStorage.GetObject(this.BagItem, typeof(Models.InventoryModels.InventoryItemInfo)) as Models.InventoryModels.InventoryItemInfo;
        }
        
		/// <summary>
		/// IsShowFinger is read right after IsMaskClick and before the two lists, not in
		/// declaration order; Write uses the same sequence, so adding a field at matching positions
		/// in both keeps read order and emitted node order identical.
		/// </summary>
		public static object ReadGuideConfigInfo(Melvitor.IDataReader reader)
        {
            var objValue = new GuideConfigInfo();
			objValue.GroupID = Melvitor.ObjectType.ReadInt32(reader.Node("GroupID"));
			objValue.SortID = Melvitor.ObjectType.ReadInt32(reader.Node("SortID"));
			objValue.Type = (Models.ViewModels.GuideType)Melvitor.ObjectType.ReadEnum(reader.Node("Type"),typeof(Models.ViewModels.GuideType));
			objValue.IsMask = Melvitor.ObjectType.ReadBoolean(reader.Node("IsMask"));
			objValue.IsMaskClick = Melvitor.ObjectType.ReadBoolean(reader.Node("IsMaskClick"));
			objValue.IsShowFinger = Melvitor.ObjectType.ReadBoolean(reader.Node("IsShowFinger"));
			// Each child of the HoleRect set is read as one int and appended, so stored order
			// becomes list order; a set with no children leaves the list empty.
			foreach(var node in reader.Nodes("HoleRect"))
			{
				objValue.HoleRect.Add(Melvitor.ObjectType.ReadInt32(node));
			}
			// Tips are read through the GuideTipInfo type info and appended in stored order.
			foreach(var node in reader.Nodes("Tips"))
			{
				objValue.Tips.Add((Models.ViewModels.GuideTipInfo)ViewModelFormatter.GuideTipInfoTypeInfo.Read(node));
			}
			// Enum fields are read with their type passed along, and the result is cast to
			// GuideFunc.
			objValue.Func = (Models.ViewModels.GuideFunc)Melvitor.ObjectType.ReadEnum(reader.Node("Func"),typeof(Models.ViewModels.GuideFunc));
			objValue.NextGuide = Melvitor.ObjectType.ReadString(reader.Node("NextGuide"));
			objValue.DelayToNext = Melvitor.ObjectType.ReadInt32(reader.Node("DelayToNext"));
			objValue.IsEnd = Melvitor.ObjectType.ReadBoolean(reader.Node("IsEnd"));
			objValue.BagItem = Melvitor.ObjectType.ReadString(reader.Node("BagItem"));
            return objValue;
        }
        
        /// <summary>
        /// Writes nothing for a null value; otherwise emits the same node names Read consumes, in
        /// the same order.
        /// </summary>
        public static void WriteGuideConfigInfo(Melvitor.IDataWriter writer, object value)
        {
            var objValue = (GuideConfigInfo)value;
            if (objValue != null)
            {
				Melvitor.ObjectType.WriteInt32(writer.Node("GroupID"),objValue.GroupID);
				Melvitor.ObjectType.WriteInt32(writer.Node("SortID"),objValue.SortID);
				Melvitor.ObjectType.WriteEnum(writer.Node("Type"),objValue.Type);
				Melvitor.ObjectType.WriteBoolean(writer.Node("IsMask"),objValue.IsMask);
				Melvitor.ObjectType.WriteBoolean(writer.Node("IsMaskClick"),objValue.IsMaskClick);
				Melvitor.ObjectType.WriteBoolean(writer.Node("IsShowFinger"),objValue.IsShowFinger);
				// A null HoleRect or Tips is written as a zero-length set, so a round trip turns
				// null into an empty list.
				if(objValue.HoleRect != null)
				{
				    // The announced count equals the number of Item() calls below; Finish closes
				    // the set.
				    var __holeRect_Writer = writer.Nodes("HoleRect", objValue.HoleRect.Count);
				    foreach(var item in objValue.HoleRect)
					{
					    Melvitor.ObjectType.WriteInt32(__holeRect_Writer.Item(), item);
					}
				    __holeRect_Writer.Finish();
				}
				else
				{
				    writer.Nodes("HoleRect", 0).Finish();
				}
				if(objValue.Tips != null)
				{
				    var __tips_Writer = writer.Nodes("Tips", objValue.Tips.Count);
				    foreach(var item in objValue.Tips)
					{
					    ViewModelFormatter.GuideTipInfoTypeInfo.Write(__tips_Writer.Item(), (object)item);
					}
				    __tips_Writer.Finish();
				}
				else
				{
				    writer.Nodes("Tips", 0).Finish();
				}
				Melvitor.ObjectType.WriteEnum(writer.Node("Func"),objValue.Func);
				Melvitor.ObjectType.WriteString(writer.Node("NextGuide"),objValue.NextGuide);
				Melvitor.ObjectType.WriteInt32(writer.Node("DelayToNext"),objValue.DelayToNext);
				Melvitor.ObjectType.WriteBoolean(writer.Node("IsEnd"),objValue.IsEnd);
				Melvitor.ObjectType.WriteString(writer.Node("BagItem"),objValue.BagItem);
			}
        }
        
        /// <summary>
        /// Scalars, enums and key strings are assigned directly, while HoleRect and Tips are
        /// refilled inside the target's own cleared lists, so the target never ends up holding the
        /// source's list objects. Example: a target with HoleRect [5] cloned from a source with [1,
        /// 2] ends with [1, 2], not [5, 1, 2].
        /// </summary>
        public static object CloneGuideConfigInfo(object source, object target, bool autoNew)
        {
            if (source == null)
                return (autoNew ? new GuideConfigInfo() : null);

            var objSource = (GuideConfigInfo)source;
            var objTarget = target != null ? (GuideConfigInfo)target : new GuideConfigInfo();
					objTarget.GroupID = objSource.GroupID;
					objTarget.SortID = objSource.SortID;
					objTarget.Type = objSource.Type;
					objTarget.IsMask = objSource.IsMask;
					objTarget.IsMaskClick = objSource.IsMaskClick;
					objTarget.IsShowFinger = objSource.IsShowFinger;
					objTarget.HoleRect.Clear();
					foreach(var item in objSource.HoleRect)
					{
					    objTarget.HoleRect.Add(item);
					}
					objTarget.Tips.Clear();
					foreach(var item in objSource.Tips)
					{
					    // Each tip is cloned separately with a null target through the
					    // GuideTipInfo type info.
					    objTarget.Tips.Add((Models.ViewModels.GuideTipInfo)ViewModelFormatter.GuideTipInfoTypeInfo.Clone((object)item, null, autoNew));
					}
					objTarget.Func = objSource.Func;
					objTarget.NextGuide = objSource.NextGuide;
					objTarget.DelayToNext = objSource.DelayToNext;
					objTarget.IsEnd = objSource.IsEnd;
					objTarget.BagItem = objSource.BagItem;
            return objTarget;
        }
        
        /// <summary>
        /// Both null is equal, one null is unequal; otherwise each field is compared in turn and
        /// the first mismatch returns false.
        /// </summary>
        public static bool ObjectEqualsGuideConfigInfo(object obj1, object obj2)
        {
            var objSource = (GuideConfigInfo)obj1;
            var objTarget = (GuideConfigInfo)obj2;

            if (objSource == null && objTarget == null)
                return true;

            if (objSource == null || objTarget == null)
                return false;

			if(objSource.GroupID != objTarget.GroupID)
			    return false;
			if(objSource.SortID != objTarget.SortID)
			    return false;
			if(objSource.Type != objTarget.Type)
			    return false;
			if(objSource.IsMask != objTarget.IsMask)
			    return false;
			if(objSource.IsMaskClick != objTarget.IsMaskClick)
			    return false;
			if(objSource.IsShowFinger != objTarget.IsShowFinger)
			    return false;
			// Lists must have the same length and equal items at each index. Example: HoleRect
			// [10, 20, 100, 50] equals [10, 20, 100, 50] but not [20, 10, 100, 50], which fails at
			// index 0.
			if(objSource.HoleRect.Count != objTarget.HoleRect.Count)return false;
			for(int i=0; i<objSource.HoleRect.Count; i++)
			{
			    if(objSource.HoleRect[i] != objTarget.HoleRect[i])
			        return false;
			}
			if(objSource.Tips.Count != objTarget.Tips.Count)return false;
			for(int i=0; i<objSource.Tips.Count; i++)
			{
			    if(!ViewModelFormatter.GuideTipInfoTypeInfo.ObjectEquals((object)objSource.Tips[i], (object)objTarget.Tips[i]))
			        return false;
			}
			if(objSource.Func != objTarget.Func)
			    return false;
			// NextGuide and BagItem are compared by string contents, so equal keys match even when
			// they are different string objects.
			if(objSource.NextGuide != objTarget.NextGuide)
			    return false;
			if(objSource.DelayToNext != objTarget.DelayToNext)
			    return false;
			if(objSource.IsEnd != objTarget.IsEnd)
			    return false;
			if(objSource.BagItem != objTarget.BagItem)
			    return false;

            return true;
        }
        
        /// <summary>
        /// Exchange may replace HoleRect or Tips with different list instances; the int and bool
        /// casts unbox, so the exchange must return boxed values of those types.
        /// </summary>
        public static void ExchangeGuideConfigInfo(object obj, Melvitor.IExchange ex)
        {
            var objValue = (GuideConfigInfo)obj;
            if (objValue == null)
                return;

					objValue.GroupID = (int)ex.Exchange("GroupID", objValue.GroupID);
					objValue.SortID = (int)ex.Exchange("SortID", objValue.SortID);
					objValue.Type = (Models.ViewModels.GuideType)ex.Exchange("Type", objValue.Type);
					objValue.IsMask = (bool)ex.Exchange("IsMask", objValue.IsMask);
					objValue.IsMaskClick = (bool)ex.Exchange("IsMaskClick", objValue.IsMaskClick);
					objValue.IsShowFinger = (bool)ex.Exchange("IsShowFinger", objValue.IsShowFinger);
					objValue.HoleRect = (System.Collections.Generic.List<int>)ex.Exchange("HoleRect", objValue.HoleRect);
					objValue.Tips = (System.Collections.Generic.List<Models.ViewModels.GuideTipInfo>)ex.Exchange("Tips", objValue.Tips);
					objValue.Func = (Models.ViewModels.GuideFunc)ex.Exchange("Func", objValue.Func);
					objValue.NextGuide = (string)ex.Exchange("NextGuide", objValue.NextGuide);
					objValue.DelayToNext = (int)ex.Exchange("DelayToNext", objValue.DelayToNext);
					objValue.IsEnd = (bool)ex.Exchange("IsEnd", objValue.IsEnd);
					objValue.BagItem = (string)ex.Exchange("BagItem", objValue.BagItem);
        }
        
        
    }


    /// <summary>
    /// 引导开关表
    /// </summary>
    public class GuideContrlConfigInfo
    {
		/// <summary>
		/// IsOn is one flag stored alongside a list of GroupIDs; this class only serializes, copies
		/// and compares them.
		/// </summary>
		public bool	IsOn	= default(bool);	//开启还是关闭
		/// <summary>
		/// Starts empty so Read can append directly and Clone can clear it; duplicate IDs are kept
		/// exactly as read.
		/// </summary>
		public System.Collections.Generic.List<int>	GroupIDs	= new System.Collections.Generic.List<int>();	//节点编号
        
		/// <summary>
		/// Reads IsOn, then appends one int per child of the GroupIDs set in stored order.
		/// </summary>
		public static object ReadGuideContrlConfigInfo(Melvitor.IDataReader reader)
        {
            var objValue = new GuideContrlConfigInfo();
			objValue.IsOn = Melvitor.ObjectType.ReadBoolean(reader.Node("IsOn"));
			foreach(var node in reader.Nodes("GroupIDs"))
			{
				objValue.GroupIDs.Add(Melvitor.ObjectType.ReadInt32(node));
			}
            return objValue;
        }
        
        /// <summary>
        /// Writes nothing for null; a null GroupIDs is written as a zero-length set and so comes
        /// back as an empty list.
        /// </summary>
        public static void WriteGuideContrlConfigInfo(Melvitor.IDataWriter writer, object value)
        {
            var objValue = (GuideContrlConfigInfo)value;
            if (objValue != null)
            {
				Melvitor.ObjectType.WriteBoolean(writer.Node("IsOn"),objValue.IsOn);
				if(objValue.GroupIDs != null)
				{
				    var __groupIDs_Writer = writer.Nodes("GroupIDs", objValue.GroupIDs.Count);
				    foreach(var item in objValue.GroupIDs)
					{
					    Melvitor.ObjectType.WriteInt32(__groupIDs_Writer.Item(), item);
					}
				    __groupIDs_Writer.Finish();
				}
				else
				{
				    writer.Nodes("GroupIDs", 0).Finish();
				}
			}
        }
        
        /// <summary>
        /// The target's GroupIDs list is cleared and refilled with the source's ints, so the two
        /// objects never share a list. Example: source [3, 7] copied onto a target holding [1]
        /// leaves the target with [3, 7].
        /// </summary>
        public static object CloneGuideContrlConfigInfo(object source, object target, bool autoNew)
        {
            if (source == null)
                return (autoNew ? new GuideContrlConfigInfo() : null);

            var objSource = (GuideContrlConfigInfo)source;
            var objTarget = target != null ? (GuideContrlConfigInfo)target : new GuideContrlConfigInfo();
					objTarget.IsOn = objSource.IsOn;
					objTarget.GroupIDs.Clear();
					foreach(var item in objSource.GroupIDs)
					{
					    objTarget.GroupIDs.Add(item);
					}
            return objTarget;
        }
        
        /// <summary>
        /// Lists compare by length and then by position, so [3, 7] and [7, 3] are unequal.
        /// </summary>
        public static bool ObjectEqualsGuideContrlConfigInfo(object obj1, object obj2)
        {
            var objSource = (GuideContrlConfigInfo)obj1;
            var objTarget = (GuideContrlConfigInfo)obj2;

            if (objSource == null && objTarget == null)
                return true;

            if (objSource == null || objTarget == null)
                return false;

			if(objSource.IsOn != objTarget.IsOn)
			    return false;
			if(objSource.GroupIDs.Count != objTarget.GroupIDs.Count)return false;
			for(int i=0; i<objSource.GroupIDs.Count; i++)
			{
			    if(objSource.GroupIDs[i] != objTarget.GroupIDs[i])
			        return false;
			}

            return true;
        }
        
        /// <summary>
        /// The bool cast unboxes the exchanged IsOn, and GroupIDs may be replaced by a different
        /// list instance.
        /// </summary>
        public static void ExchangeGuideContrlConfigInfo(object obj, Melvitor.IExchange ex)
        {
            var objValue = (GuideContrlConfigInfo)obj;
            if (objValue == null)
                return;

					objValue.IsOn = (bool)ex.Exchange("IsOn", objValue.IsOn);
					objValue.GroupIDs = (System.Collections.Generic.List<int>)ex.Exchange("GroupIDs", objValue.GroupIDs);
        }
        
        
    }

}
