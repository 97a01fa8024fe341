/*
 * Defines view-model data classes for dialogs, guides, tips and triggers, each holding strings or
 * nested dialog data plus five static formatter routines. In every class, Read builds a new
 * instance from child nodes named after its fields. Write emits the same names in the same order,
 * and Clone copies into a given or new instance. ObjectEquals compares field by field, and
 * Exchange passes each field through an IExchange under its name and stores the returned value.
 * Several classes keep string keys and resolve them on demand through DataStorage.GetObject,
 * casting the result with as. Nested DialogInfo values go through
 * ViewModelFormatter.DialogInfoTypeInfo, NPC data through CoreModelFormatter, and the polymorphic
 * Next dialog through the generic ObjectType routines.
 */
using Melvitor;
using Melvitor.Rex;
using System;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.ViewModels
{
	/// <summary>
	/// Plain pair of strings, Type and Desc, with no lookups. The formatter methods below key its
	/// data by the literal names "Type" and "Desc", so renaming a field means changing those
	/// strings in Read, Write and Exchange together, or stored data stops round-tripping.
	/// </summary>
	public class MsgTipLogInfo
	{
		public string Type;
		public string Desc;
        #region Formatter
        /// <summary>
        /// Always returns a new instance. Each field is filled from the child node of the same name
        /// through ObjectType.ReadString, so whatever that call yields for an absent node lands in
        /// the field.
        /// </summary>
        public static object ReadMsgTipLogInfo(IDataReader reader)
        {
            MsgTipLogInfo value = new MsgTipLogInfo();
            value.Type = ObjectType.ReadString(reader.Node("Type"));
            value.Desc = ObjectType.ReadString(reader.Node("Desc"));
            return value;
        }

        /// <summary>
        /// Takes object so it can serve as an untyped writer. The cast throws InvalidCastException
        /// for any other non-null type, while a null value passes the cast and the method writes
        /// nothing at all.
        /// </summary>
        public static void WriteMsgTipLogInfo(IDataWriter writer, object value)
        {
            MsgTipLogInfo msgTipLogInfo = (MsgTipLogInfo)value;
            if (msgTipLogInfo == null) return;

            ObjectType.WriteString(writer.Node("Type"), msgTipLogInfo.Type);
            ObjectType.WriteString(writer.Node("Desc"), msgTipLogInfo.Desc);
        }

        /// <summary>
        /// Copies source into target and returns target. With a null source the target argument is
        /// ignored: autoNew true gives a fresh empty instance, false gives null. Example:
        /// Clone(null, existing, false) returns null and leaves existing untouched, while
        /// Clone(src, existing, true) overwrites existing.Type and existing.Desc and returns
        /// existing itself.
        /// </summary>
        public static object CloneMsgTipLogInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
					return new MsgTipLogInfo();
                }
                else
                {
                    return null;
                }
            }

            MsgTipLogInfo sourceTarget = (MsgTipLogInfo)source;
            // Reusing a supplied target lets callers refill an object they already hold. A new one
            // is allocated only when none is given.
            MsgTipLogInfo targetTarget = target != null ? (MsgTipLogInfo)target : new MsgTipLogInfo();

            targetTarget.Type = sourceTarget.Type;
            targetTarget.Desc = sourceTarget.Desc;

            return targetTarget;
        }

        /// <summary>
        /// Two nulls count as equal and a single null as unequal. After that, fields are compared
        /// in order with C# string equality, which compares by value, ordinally. Example: Type "a"
        /// vs "a" passes, but Desc null vs "" fails, so the pair is unequal.
        /// </summary>
        public static bool ObjectEqualsMsgTipLogInfo(object obj1, object obj2)
        {
            MsgTipLogInfo value1 = (MsgTipLogInfo)obj1;
            MsgTipLogInfo value2 = (MsgTipLogInfo)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            if (value1.Type != value2.Type) return false;
			if (value1.Desc != value2.Desc) return false;

            return true;
        }

        /// <summary>
        /// Each field goes out under its name and is replaced by whatever the exchange returns, so
        /// the same call can read or overwrite it. The (string) cast throws if a non-string comes
        /// back, and a null object is skipped entirely.
        /// </summary>
        public static void ExchangeMsgTipLogInfo(object obj, IExchange ex)
        {
            MsgTipLogInfo value = (MsgTipLogInfo)obj;
            if (value == null) return;

            value.Type = (string)ex.Exchange("Type", value.Type);
            value.Desc = (string)ex.Exchange("Desc", value.Desc);
        }

        #endregion
    }
	/// <summary>
	/// Trigger holding one nested TargetNpcInfo. Every operation on Npc is delegated to
	/// CoreModelFormatter.TargetNpcInfoTypeInfo rather than done inline. These methods handle only
	/// Npc: nothing declared on MainNodeTigger is read, written, cloned, compared or exchanged
	/// here.
	/// </summary>
	public class NpcTakingTigger : MainNodeTigger
	{
		public TargetNpcInfo Npc;
        #region Formatter
        public static object ReadNpcTakingTigger(IDataReader reader)
        {
            NpcTakingTigger value = new NpcTakingTigger();
            // The type info returns object, so the cast to TargetNpcInfo is what ties the node's
            // content to this field's type; a mismatched result throws here.
            value.Npc = (TargetNpcInfo)CoreModelFormatter.TargetNpcInfoTypeInfo.Read(reader.Node("Npc"));
            return value;
        }

        public static void WriteNpcTakingTigger(IDataWriter writer, object value)
        {
            NpcTakingTigger npcTakingTigger = (NpcTakingTigger)value;
            if (npcTakingTigger == null) return;

            CoreModelFormatter.TargetNpcInfoTypeInfo.Write(writer.Node("Npc"), npcTakingTigger.Npc);
        }

        public static object CloneNpcTakingTigger(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
					return new NpcTakingTigger();
                }
                else
                {
                    return null;
                }
            }

            NpcTakingTigger sourceTarget = (NpcTakingTigger)source;
            NpcTakingTigger targetTarget = target != null ? (NpcTakingTigger)target : new NpcTakingTigger();

            // The nested value is cloned with a null target instead of into the target's existing
            // Npc. autoNew is passed down to that call unchanged.
            targetTarget.Npc = (TargetNpcInfo)CoreModelFormatter.TargetNpcInfoTypeInfo.Clone(sourceTarget.Npc, null, autoNew);

            return targetTarget;
        }

        public static bool ObjectEqualsNpcTakingTigger(object obj1, object obj2)
        {
            NpcTakingTigger value1 = (NpcTakingTigger)obj1;
            NpcTakingTigger value2 = (NpcTakingTigger)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            // Equality of the nested NPC is decided entirely by the type info's ObjectEquals. Two
            // triggers are therefore equal exactly when that call says their Npc values are.
            if (!CoreModelFormatter.TargetNpcInfoTypeInfo.ObjectEquals(value1.Npc, value2.Npc)) return false;

            return true;
        }

        public static void ExchangeNpcTakingTigger(object obj, IExchange ex)
        {
            NpcTakingTigger value = (NpcTakingTigger)obj;
            if (value == null) return;

            // Hands the current Npc to the exchange and stores the result. The cast throws if the
            // exchange returns something that is not a TargetNpcInfo.
            value.Npc = (TargetNpcInfo)ex.Exchange("Npc", value.Npc);
        }

        #endregion
    }
	/// <summary>
	/// Dialog node pairing a nested DialogInfo with a City key. OpenFlowerMeeting and OpenYiZhan
	/// share its shape and formatter logic, differing only in type, so a change to one of the three
	/// usually belongs in all of them.
	/// </summary>
	public class OpenChallenge : DialogBase
	{
		public DialogInfo Info;

		public string City;

		/// <summary>
		/// Resolves the City key at call time through DataStorage, so the result reflects whatever
		/// storage holds then. The as cast turns a stored object of another type into null instead
		/// of throwing.
		/// </summary>
		public ZalreRen.Models.CityModel.CityInfo GetCityObject()
		{
			return DataStorage.GetObject(City, typeof(ZalreRen.Models.CityModel.CityInfo)) as ZalreRen.Models.CityModel.CityInfo;
		}
        #region Formatter
        public static object ReadOpenChallenge(IDataReader reader)
        {
            OpenChallenge value = new OpenChallenge();
            // Info is read before City, matching the write order below. The nested DialogInfo goes
            // through its own type info, while City is a bare string.
            value.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            value.City = ObjectType.ReadString(reader.Node("City"));
            return value;
        }

        public static void WriteOpenChallenge(IDataWriter writer, object value)
        {
            OpenChallenge openChallenge = (OpenChallenge)value;
            if (openChallenge == null) return;

            // Write mirrors Read node for node. City is written as its key string, not as the
            // resolved CityInfo.
            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), openChallenge.Info);
            ObjectType.WriteString(writer.Node("City"), openChallenge.City);
        }

        public static object CloneOpenChallenge(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
					return new OpenChallenge();
                }
                else
                {
                    return null;
                }
            }

            OpenChallenge sourceTarget = (OpenChallenge)source;
            OpenChallenge targetTarget = target != null ? (OpenChallenge)target : new OpenChallenge();

            // Info gets a separate clone through the DialogInfo type info with a null target. City
            // is a string and is simply assigned, which is enough because strings are immutable.
            targetTarget.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(sourceTarget.Info, null, autoNew);
            targetTarget.City = sourceTarget.City;

            return targetTarget;
        }

        public static bool ObjectEqualsOpenChallenge(object obj1, object obj2)
        {
            OpenChallenge value1 = (OpenChallenge)obj1;
            OpenChallenge value2 = (OpenChallenge)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            // The nested Info check runs first and short-circuits, so City is compared only once
            // the dialogs already match.
            if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(value1.Info, value2.Info)) return false;
			if (value1.City != value2.City) return false;

            return true;
        }

        public static void ExchangeOpenChallenge(object obj, IExchange ex)
        {
            OpenChallenge value = (OpenChallenge)obj;
            if (value == null) return;

            // Info is exchanged as an object and cast back to DialogInfo. City is exchanged as its
            // key string, never as the looked-up city.
            value.Info = (DialogInfo)ex.Exchange("Info", value.Info);
            value.City = (string)ex.Exchange("City", value.City);
        }

        #endregion
    }
	/// <summary>
	/// Same layout as OpenChallenge: a nested DialogInfo plus a City key resolved through
	/// DataStorage, with identical formatter behaviour under its own type name.
	/// </summary>
	public class OpenFlowerMeeting : DialogBase
	{
		public DialogInfo Info;

		public string City;

		/// <summary>
		/// The lookup is not cached, so each call queries DataStorage again with the current City
		/// value.
		/// </summary>
		public ZalreRen.Models.CityModel.CityInfo GetCityObject()
		{
			return DataStorage.GetObject(City, typeof(ZalreRen.Models.CityModel.CityInfo)) as ZalreRen.Models.CityModel.CityInfo;
		}
        #region Formatter
        public static object ReadOpenFlowerMeeting(IDataReader reader)
        {
            OpenFlowerMeeting value = new OpenFlowerMeeting();
            value.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            value.City = ObjectType.ReadString(reader.Node("City"));
            return value;
        }

        public static void WriteOpenFlowerMeeting(IDataWriter writer, object value)
        {
            OpenFlowerMeeting openFlowerMeeting = (OpenFlowerMeeting)value;
            if (openFlowerMeeting == null) return;

            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), openFlowerMeeting.Info);
            ObjectType.WriteString(writer.Node("City"), openFlowerMeeting.City);
        }

        /// <summary>
        /// Example: cloning a source whose City is "x" into a null target with autoNew false yields
        /// a new OpenFlowerMeeting. Its City is "x" and its Info is whatever the DialogInfo clone
        /// call returns for the source's Info.
        /// </summary>
        public static object CloneOpenFlowerMeeting(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
					return new OpenFlowerMeeting();
                }
                else
                {
                    return null;
                }
            }

            OpenFlowerMeeting sourceTarget = (OpenFlowerMeeting)source;
            OpenFlowerMeeting targetTarget = target != null ? (OpenFlowerMeeting)target : new OpenFlowerMeeting();

            targetTarget.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(sourceTarget.Info, null, autoNew);
            targetTarget.City = sourceTarget.City;

            return targetTarget;
        }

        public static bool ObjectEqualsOpenFlowerMeeting(object obj1, object obj2)
        {
            OpenFlowerMeeting value1 = (OpenFlowerMeeting)obj1;
            OpenFlowerMeeting value2 = (OpenFlowerMeeting)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(value1.Info, value2.Info)) return false;
			if (value1.City != value2.City) return false;

            return true;
        }

        public static void ExchangeOpenFlowerMeeting(object obj, IExchange ex)
        {
            OpenFlowerMeeting value = (OpenFlowerMeeting)obj;
            if (value == null) return;

            value.Info = (DialogInfo)ex.Exchange("Info", value.Info);
            value.City = (string)ex.Exchange("City", value.City);
        }

        #endregion
    }
	/// <summary>
	/// Third dialog with the Info-plus-City layout. Its formatter methods match OpenChallenge's
	/// field for field and node name for node name.
	/// </summary>
	public class OpenYiZhan : DialogBase
	{
		public DialogInfo Info;

		public string City;

		public ZalreRen.Models.CityModel.CityInfo GetCityObject()
		{
			return DataStorage.GetObject(City, typeof(ZalreRen.Models.CityModel.CityInfo)) as ZalreRen.Models.CityModel.CityInfo;
		}
        #region Formatter
        public static object ReadOpenYiZhan(IDataReader reader)
        {
            OpenYiZhan value = new OpenYiZhan();
            value.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            value.City = ObjectType.ReadString(reader.Node("City"));
            return value;
        }

        public static void WriteOpenYiZhan(IDataWriter writer, object value)
        {
            OpenYiZhan openYiZhan = (OpenYiZhan)value;
            if (openYiZhan == null) return;

            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), openYiZhan.Info);
            ObjectType.WriteString(writer.Node("City"), openYiZhan.City);
        }

        /// <summary>
        /// A null source with autoNew true gives an OpenYiZhan whose Info and City are both left at
        /// their defaults, since nothing is copied in that branch.
        /// </summary>
        public static object CloneOpenYiZhan(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
					return new OpenYiZhan();
                }
                else
                {
                    return null;
                }
            }

            OpenYiZhan sourceTarget = (OpenYiZhan)source;
            OpenYiZhan targetTarget = target != null ? (OpenYiZhan)target : new OpenYiZhan();

            targetTarget.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(sourceTarget.Info, null, autoNew);
            targetTarget.City = sourceTarget.City;

            return targetTarget;
        }

        /// <summary>
        /// Two instances with equal Info but City values that differ only in letter case are
        /// unequal, because string != compares ordinally.
        /// </summary>
        public static bool ObjectEqualsOpenYiZhan(object obj1, object obj2)
        {
            OpenYiZhan value1 = (OpenYiZhan)obj1;
            OpenYiZhan value2 = (OpenYiZhan)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(value1.Info, value2.Info)) return false;
			if (value1.City != value2.City) return false;

            return true;
        }

        public static void ExchangeOpenYiZhan(object obj, IExchange ex)
        {
            OpenYiZhan value = (OpenYiZhan)obj;
            if (value == null) return;

            value.Info = (DialogInfo)ex.Exchange("Info", value.Info);
            value.City = (string)ex.Exchange("City", value.City);
        }

        #endregion
    }
	/// <summary>
	/// Holds two string keys and resolves each on demand into a different config type. The
	/// formatter methods store, clone, compare and exchange the keys themselves, never the resolved
	/// objects.
	/// </summary>
	public class PanelGuide
	{
		public string GuideContrl;

		public string GuideID;

		/// <summary>
		/// Looks up GuideContrl as a GuideContrlConfigInfo. A stored object of another type yields
		/// null through as.
		/// </summary>
		public GuideContrlConfigInfo GetGuideContrlObject()
		{
			return DataStorage.GetObject(GuideContrl, typeof(GuideContrlConfigInfo)) as GuideContrlConfigInfo;
		}

		/// <summary>
		/// Uses the GuideID string as the key for a GuideConfigInfo lookup, independent of the
		/// GuideContrl lookup above.
		/// </summary>
		public GuideConfigInfo GetGuideIDObject()
		{
			return DataStorage.GetObject(GuideID, typeof(GuideConfigInfo)) as GuideConfigInfo;
		}
        #region Formatter
        public static object ReadPanelGuide(IDataReader reader)
        {
            PanelGuide value = new PanelGuide();
            value.GuideContrl = ObjectType.ReadString(reader.Node("GuideContrl"));
            value.GuideID = ObjectType.ReadString(reader.Node("GuideID"));
            return value;
        }

        public static void WritePanelGuide(IDataWriter writer, object value)
        {
            PanelGuide panelGuide = (PanelGuide)value;
            if (panelGuide == null) return;

            ObjectType.WriteString(writer.Node("GuideContrl"), panelGuide.GuideContrl);
            ObjectType.WriteString(writer.Node("GuideID"), panelGuide.GuideID);
        }

        public static object ClonePanelGuide(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
					return new PanelGuide();
                }
                else
                {
                    return null;
                }
            }

            PanelGuide sourceTarget = (PanelGuide)source;
            PanelGuide targetTarget = target != null ? (PanelGuide)target : new PanelGuide();

            // Both keys are copied as strings, so the clone's lookup methods query DataStorage
            // with exactly the same keys as the source's.
            targetTarget.GuideContrl = sourceTarget.GuideContrl;
            targetTarget.GuideID = sourceTarget.GuideID;

            return targetTarget;
        }

        /// <summary>
        /// Equality is by key text only. Two guides whose keys differ still count as unequal, even
        /// if the keys would resolve to equal configs.
        /// </summary>
        public static bool ObjectEqualsPanelGuide(object obj1, object obj2)
        {
            PanelGuide value1 = (PanelGuide)obj1;
            PanelGuide value2 = (PanelGuide)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            if (value1.GuideContrl != value2.GuideContrl) return false;
			if (value1.GuideID != value2.GuideID) return false;

            return true;
        }

        public static void ExchangePanelGuide(object obj, IExchange ex)
        {
            PanelGuide value = (PanelGuide)obj;
            if (value == null) return;

            value.GuideContrl = (string)ex.Exchange("GuideContrl", value.GuideContrl);
            value.GuideID = (string)ex.Exchange("GuideID", value.GuideID);
        }

        #endregion
    }
	/// <summary>
	/// Wrapper around the single string field Nlms, handled by the same formatter routines as the
	/// other string-only classes.
	/// </summary>
	public class PoolNlmsInfo
	{
		public string Nlms;
        #region Formatter
        public static object ReadPoolNlmsInfo(IDataReader reader)
        {
            PoolNlmsInfo value = new PoolNlmsInfo();
            value.Nlms = ObjectType.ReadString(reader.Node("Nlms"));
            return value;
        }

        public static void WritePoolNlmsInfo(IDataWriter writer, object value)
        {
            PoolNlmsInfo poolNlmsInfo = (PoolNlmsInfo)value;
            if (poolNlmsInfo == null) return;

            ObjectType.WriteString(writer.Node("Nlms"), poolNlmsInfo.Nlms);
        }

        /// <summary>
        /// With one field, cloning into an existing target replaces only Nlms and returns that same
        /// target.
        /// </summary>
        public static object ClonePoolNlmsInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
					return new PoolNlmsInfo();
                }
                else
                {
                    return null;
                }
            }

            PoolNlmsInfo sourceTarget = (PoolNlmsInfo)source;
            PoolNlmsInfo targetTarget = target != null ? (PoolNlmsInfo)target : new PoolNlmsInfo();

            targetTarget.Nlms = sourceTarget.Nlms;

            return targetTarget;
        }

        public static bool ObjectEqualsPoolNlmsInfo(object obj1, object obj2)
        {
            PoolNlmsInfo value1 = (PoolNlmsInfo)obj1;
            PoolNlmsInfo value2 = (PoolNlmsInfo)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            if (value1.Nlms != value2.Nlms) return false;

            return true;
        }

        public static void ExchangePoolNlmsInfo(object obj, IExchange ex)
        {
            PoolNlmsInfo value = (PoolNlmsInfo)obj;
            if (value == null) return;

            value.Nlms = (string)ex.Exchange("Nlms", value.Nlms);
        }

        #endregion
    }
	/// <summary>
	/// Title plus two keys: Dialog resolves to a DialogBase and LimitQuest to a QuestInfo. All
	/// three are strings, so none of the formatter methods needs a nested type info.
	/// </summary>
	public class QuestLimitDialogInfo
	{
		public string Title;

		public string Dialog;

		public string LimitQuest;

		/// <summary>
		/// The as cast accepts any object deriving from DialogBase, so callers get the base type
		/// and must test for a concrete dialog class themselves.
		/// </summary>
		public DialogBase GetDialogObject()
		{
			return DataStorage.GetObject(Dialog, typeof(DialogBase)) as DialogBase;
		}

		/// <summary>
		/// Resolves LimitQuest into a QuestInfo from the quest models. Nothing here checks the key,
		/// so what an unknown key yields is up to DataStorage.GetObject and the as cast.
		/// </summary>
		public ZalreRen.Models.QuestModels.QuestInfo GetLimitQuestObject()
		{
			return DataStorage.GetObject(LimitQuest, typeof(ZalreRen.Models.QuestModels.QuestInfo)) as ZalreRen.Models.QuestModels.QuestInfo;
		}
        #region Formatter
        public static object ReadQuestLimitDialogInfo(IDataReader reader)
        {
            QuestLimitDialogInfo value = new QuestLimitDialogInfo();
            value.Title = ObjectType.ReadString(reader.Node("Title"));
            value.Dialog = ObjectType.ReadString(reader.Node("Dialog"));
            // The three nodes are read in declaration order, and Write below emits them in the
            // same order.
            value.LimitQuest = ObjectType.ReadString(reader.Node("LimitQuest"));
            return value;
        }

        public static void WriteQuestLimitDialogInfo(IDataWriter writer, object value)
        {
            QuestLimitDialogInfo questLimitDialogInfo = (QuestLimitDialogInfo)value;
            if (questLimitDialogInfo == null) return;

            ObjectType.WriteString(writer.Node("Title"), questLimitDialogInfo.Title);
            ObjectType.WriteString(writer.Node("Dialog"), questLimitDialogInfo.Dialog);
            ObjectType.WriteString(writer.Node("LimitQuest"), questLimitDialogInfo.LimitQuest);
        }

        public static object CloneQuestLimitDialogInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
					return new QuestLimitDialogInfo();
                }
                else
                {
                    return null;
                }
            }

            QuestLimitDialogInfo sourceTarget = (QuestLimitDialogInfo)source;
            QuestLimitDialogInfo targetTarget = target != null ? (QuestLimitDialogInfo)target : new QuestLimitDialogInfo();

            targetTarget.Title = sourceTarget.Title;
            targetTarget.Dialog = sourceTarget.Dialog;
            targetTarget.LimitQuest = sourceTarget.LimitQuest;

            return targetTarget;
        }

        /// <summary>
        /// Fields are compared as Title, Dialog, LimitQuest, returning false at the first mismatch.
        /// </summary>
        public static bool ObjectEqualsQuestLimitDialogInfo(object obj1, object obj2)
        {
            QuestLimitDialogInfo value1 = (QuestLimitDialogInfo)obj1;
            QuestLimitDialogInfo value2 = (QuestLimitDialogInfo)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            if (value1.Title != value2.Title) return false;
			if (value1.Dialog != value2.Dialog) return false;
			if (value1.LimitQuest != value2.LimitQuest) return false;

            return true;
        }

        public static void ExchangeQuestLimitDialogInfo(object obj, IExchange ex)
        {
            QuestLimitDialogInfo value = (QuestLimitDialogInfo)obj;
            if (value == null) return;

            value.Title = (string)ex.Exchange("Title", value.Title);
            value.Dialog = (string)ex.Exchange("Dialog", value.Dialog);
            value.LimitQuest = (string)ex.Exchange("LimitQuest", value.LimitQuest);
        }

        #endregion
    }
	/// <summary>
	/// Dialog node with a nested DialogInfo and a Next dialog typed as DialogBase, so it can link
	/// to a dialog of any subclass. Next goes through the generic ObjectType routines because its
	/// concrete type is only known at run time.
	/// </summary>
	public class SeachDialong : DialogBase
	{
		public DialogInfo Info;

		public DialogBase Next;
        #region Formatter
        public static object ReadSeachDialong(IDataReader reader)
        {
            SeachDialong value = new SeachDialong();
            value.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            // ReadObject is given null as its second argument. The cast to DialogBase throws
            // InvalidCastException if the node yields an object that is not a dialog.
            value.Next = (DialogBase)ObjectType.ReadObject(reader.Node("Next"), null);
            return value;
        }

        public static void WriteSeachDialong(IDataWriter writer, object value)
        {
            SeachDialong seachDialong = (SeachDialong)value;
            if (seachDialong == null) return;

            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), seachDialong.Info);
            // Next is written through the polymorphic WriteObject rather than a fixed type info,
            // so the node can hold whichever DialogBase subclass is assigned.
            ObjectType.WriteObject(writer.Node("Next"), seachDialong.Next, false);
        }

        public static object CloneSeachDialong(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
					return new SeachDialong();
                }
                else
                {
                    return null;
                }
            }

            SeachDialong sourceTarget = (SeachDialong)source;
            SeachDialong targetTarget = target != null ? (SeachDialong)target : new SeachDialong();

            targetTarget.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(sourceTarget.Info, null, autoNew);
            // Next is handed to the generic ObjectType.Clone with a null target and the caller's
            // autoNew flag, instead of reusing whatever Next the target already had.
            targetTarget.Next = ObjectType.Clone(sourceTarget.Next, null, autoNew);

            return targetTarget;
        }

        public static bool ObjectEqualsSeachDialong(object obj1, object obj2)
        {
            SeachDialong value1 = (SeachDialong)obj1;
            SeachDialong value2 = (SeachDialong)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(value1.Info, value2.Info)) return false;
			// Next is compared through ObjectType.ObjectEquals as an untyped object, and this
			// check is reached only after Info has matched.
			if (!ObjectType.ObjectEquals(value1.Next, value2.Next)) return false;

            return true;
        }

        public static void ExchangeSeachDialong(object obj, IExchange ex)
        {
            SeachDialong value = (SeachDialong)obj;
            if (value == null) return;

            value.Info = (DialogInfo)ex.Exchange("Info", value.Info);
            // The exchanged Next is cast back to DialogBase, so the exchange may return any dialog
            // subclass but nothing else.
            value.Next = (DialogBase)ex.Exchange("Next", value.Next);
        }

        #endregion
    }
	/// <summary>
	/// Holds a Title and a Dialog key, like QuestLimitDialogInfo without LimitQuest. The key
	/// resolves to a DialogBase on demand.
	/// </summary>
	public class StoryDialogInfo
	{
		public string Title;

		public string Dialog;

		public DialogBase GetDialogObject()
		{
			return DataStorage.GetObject(Dialog, typeof(DialogBase)) as DialogBase;
		}
        #region Formatter
        public static object ReadStoryDialogInfo(IDataReader reader)
        {
            StoryDialogInfo value = new StoryDialogInfo();
            value.Title = ObjectType.ReadString(reader.Node("Title"));
            value.Dialog = ObjectType.ReadString(reader.Node("Dialog"));
            return value;
        }

        public static void WriteStoryDialogInfo(IDataWriter writer, object value)
        {
            StoryDialogInfo storyDialogInfo = (StoryDialogInfo)value;
            if (storyDialogInfo == null) return;

            ObjectType.WriteString(writer.Node("Title"), storyDialogInfo.Title);
            ObjectType.WriteString(writer.Node("Dialog"), storyDialogInfo.Dialog);
        }

        /// <summary>
        /// Example: cloning {Title "t", Dialog "d"} into an existing target sets both of its fields
        /// to those strings and returns that same target object.
        /// </summary>
        public static object CloneStoryDialogInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
					return new StoryDialogInfo();
                }
                else
                {
                    return null;
                }
            }

            StoryDialogInfo sourceTarget = (StoryDialogInfo)source;
            StoryDialogInfo targetTarget = target != null ? (StoryDialogInfo)target : new StoryDialogInfo();

            targetTarget.Title = sourceTarget.Title;
            targetTarget.Dialog = sourceTarget.Dialog;

            return targetTarget;
        }

        public static bool ObjectEqualsStoryDialogInfo(object obj1, object obj2)
        {
            StoryDialogInfo value1 = (StoryDialogInfo)obj1;
            StoryDialogInfo value2 = (StoryDialogInfo)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            if (value1.Title != value2.Title) return false;
			if (value1.Dialog != value2.Dialog) return false;

            return true;
        }

        public static void ExchangeStoryDialogInfo(object obj, IExchange ex)
        {
            StoryDialogInfo value = (StoryDialogInfo)obj;
            if (value == null) return;

            value.Title = (string)ex.Exchange("Title", value.Title);
            value.Dialog = (string)ex.Exchange("Dialog", value.Dialog);
        }

        #endregion
    }
	/// <summary>
	/// Same layout and formatter logic as SeachDialong: a nested DialogInfo plus a polymorphic Next
	/// dialog that links on to another dialog.
	/// </summary>
	public class TreasureMapInfo : DialogBase
	{
		public DialogInfo Info;

		public DialogBase Next;
        #region Formatter
        public static object ReadTreasureMapInfo(IDataReader reader)
        {
            TreasureMapInfo value = new TreasureMapInfo();
            value.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            // As in SeachDialong, Next is read through ReadObject with null as the second argument
            // and cast to DialogBase.
            value.Next = (DialogBase)ObjectType.ReadObject(reader.Node("Next"), null);
            return value;
        }

        public static void WriteTreasureMapInfo(IDataWriter writer, object value)
        {
            TreasureMapInfo treasureMapInfo = (TreasureMapInfo)value;
            if (treasureMapInfo == null) return;

            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), treasureMapInfo.Info);
            ObjectType.WriteObject(writer.Node("Next"), treasureMapInfo.Next, false);
        }

        public static object CloneTreasureMapInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
					return new TreasureMapInfo();
                }
                else
                {
                    return null;
                }
            }

            TreasureMapInfo sourceTarget = (TreasureMapInfo)source;
            TreasureMapInfo targetTarget = target != null ? (TreasureMapInfo)target : new TreasureMapInfo();

            targetTarget.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(sourceTarget.Info, null, autoNew);
            // Info and Next each get their own clone call with a null target, so the returned
            // target keeps neither its previous Info nor its previous Next.
            targetTarget.Next = ObjectType.Clone(sourceTarget.Next, null, autoNew);

            return targetTarget;
        }

        public static bool ObjectEqualsTreasureMapInfo(object obj1, object obj2)
        {
            TreasureMapInfo value1 = (TreasureMapInfo)obj1;
            TreasureMapInfo value2 = (TreasureMapInfo)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(value1.Info, value2.Info)) return false;
			// A difference in either field makes the two maps unequal. Two null objects are
			// already equal before any field is looked at.
			if (!ObjectType.ObjectEquals(value1.Next, value2.Next)) return false;

            return true;
        }

        public static void ExchangeTreasureMapInfo(object obj, IExchange ex)
        {
            TreasureMapInfo value = (TreasureMapInfo)obj;
            if (value == null) return;

            value.Info = (DialogInfo)ex.Exchange("Info", value.Info);
            // Info and Next are exchanged in that order, each cast back to its declared type.
            value.Next = (DialogBase)ex.Exchange("Next", value.Next);
        }

        #endregion
    }
}
