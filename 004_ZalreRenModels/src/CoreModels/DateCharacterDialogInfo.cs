/*
 * Describes a dialog entry tied to a character. It holds a title, a Character key and a Dialog
 * key, a favorability level, a weight, an InterestProb number, and two lists of DialogPoolCell
 * entries named Interest and Unconcern. GetCharacterObject and GetDialogObject resolve the two
 * keys through DataStorage. The static Read, Write, Clone and ObjectEquals routines handle the
 * scalar fields directly and pass each DialogPoolCell to
 * ViewModelFormatter.DialogPoolCellTypeInfo. Exchange routes every field, lists included, through
 * an IExchange.
 */
using Melvitor;
using Melvitor.Rex;
using System;
using System.Collections.Generic;

namespace ZalreRen.Models.CoreModels
{
    public class DateCharacterDialogInfo
    {
        // generated section @TypeField
        public string Title;
        public string Character;
        public int FavorabilityLv;
        public int Weight;
        public string Dialog;
        public int InterestProb;
        /// <summary>
        /// Both lists start empty with each instance, and Read and Clone append into them.
        /// </summary>
        public List<ZalreRen.Models.ViewModels.DialogPoolCell> Interest = new List<ZalreRen.Models.ViewModels.DialogPoolCell>();
        public List<ZalreRen.Models.ViewModels.DialogPoolCell> Unconcern = new List<ZalreRen.Models.ViewModels.DialogPoolCell>();
        // end generated section @TypeField

        // generated section @TypeLink
        public CharacterInfo GetCharacterObject()
        {
            // The as-cast returns null when storage yields null or an object that is not a
            // CharacterInfo, so callers must handle null.
            return DataStorage.GetObject(Character, typeof(ZalreRen.Models.CoreModels.CharacterInfo)) as ZalreRen.Models.CoreModels.CharacterInfo;
        }

        public ZalreRen.Models.ViewModels.DialogBase GetDialogObject()
        {
            // Resolves the Dialog key the same way; a result that is not a DialogBase comes back
            // as null.
            return DataStorage.GetObject(Dialog, typeof(ZalreRen.Models.ViewModels.DialogBase)) as ZalreRen.Models.ViewModels.DialogBase;
        }

        // end generated section @TypeLink

        // generated section @TypeIO
        public static object ReadDateCharacterDialogInfo(Melvitor.IDataReader reader)
        {
            // Scalar fields are read first, then the two cell lists, in the same order Write emits
            // them.
            ZalreRen.Models.CoreModels.DateCharacterDialogInfo value = new ZalreRen.Models.CoreModels.DateCharacterDialogInfo();
            value.Title = Melvitor.ObjectType.ReadString(reader.Node("Title"));
            value.Character = Melvitor.ObjectType.ReadString(reader.Node("Character"));
            value.FavorabilityLv = Melvitor.ObjectType.ReadInt32(reader.Node("FavorabilityLv"));
            value.Weight = Melvitor.ObjectType.ReadInt32(reader.Node("Weight"));
            value.Dialog = Melvitor.ObjectType.ReadString(reader.Node("Dialog"));
            value.InterestProb = Melvitor.ObjectType.ReadInt32(reader.Node("InterestProb"));
            // Each node under Interest is decoded by the DialogPoolCell type info and appended in
            // reader order; Unconcern is handled the same way below.
            foreach (var item in reader.Nodes("Interest"))
            {
                value.Interest.Add((ZalreRen.Models.ViewModels.DialogPoolCell)ZalreRen.Models.ViewModels.ViewModelFormatter.DialogPoolCellTypeInfo.Read(item));
            }
            foreach (var item in reader.Nodes("Unconcern"))
            {
                value.Unconcern.Add((ZalreRen.Models.ViewModels.DialogPoolCell)ZalreRen.Models.ViewModels.ViewModelFormatter.DialogPoolCellTypeInfo.Read(item));
            }
            return value;
        }

        public static void WriteDateCharacterDialogInfo(Melvitor.IDataWriter writer, object value)
        {
            ZalreRen.Models.CoreModels.DateCharacterDialogInfo obj = ((ZalreRen.Models.CoreModels.DateCharacterDialogInfo)value);
            if (obj == null)
                return;

            Melvitor.ObjectType.WriteString(writer.Node("Title"), obj.Title);
            Melvitor.ObjectType.WriteString(writer.Node("Character"), obj.Character);
            Melvitor.ObjectType.WriteInt32(writer.Node("FavorabilityLv"), obj.FavorabilityLv);
            Melvitor.ObjectType.WriteInt32(writer.Node("Weight"), obj.Weight);
            Melvitor.ObjectType.WriteString(writer.Node("Dialog"), obj.Dialog);
            Melvitor.ObjectType.WriteInt32(writer.Node("InterestProb"), obj.InterestProb);
            // Each list is written with its count first, then one Item per cell, then Finish. A
            // null list becomes a zero-length array, so a later Read returns an empty list.
            if (obj.Interest != null)
            {
                var arrWriter = writer.Nodes("Interest", obj.Interest.Count);
                foreach (var item in obj.Interest)
                {
                    ZalreRen.Models.ViewModels.ViewModelFormatter.DialogPoolCellTypeInfo.Write(arrWriter.Item(), item);
                }
                arrWriter.Finish();
            }
            else
            {
                writer.Nodes("Interest", 0).Finish();
            }
            if (obj.Unconcern != null)
            {
                var arrWriter = writer.Nodes("Unconcern", obj.Unconcern.Count);
                foreach (var item in obj.Unconcern)
                {
                    ZalreRen.Models.ViewModels.ViewModelFormatter.DialogPoolCellTypeInfo.Write(arrWriter.Item(), item);
                }
                arrWriter.Finish();
            }
            else
            {
                writer.Nodes("Unconcern", 0).Finish();
            }
        }

        public static object CloneDateCharacterDialogInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // Without a source, autoNew chooses between a blank instance with empty lists and
                // null.
                if (autoNew)
                    return new ZalreRen.Models.CoreModels.DateCharacterDialogInfo();
                else
                    return null;
            }

            ZalreRen.Models.CoreModels.DateCharacterDialogInfo obj1 = (ZalreRen.Models.CoreModels.DateCharacterDialogInfo)source;
            ZalreRen.Models.CoreModels.DateCharacterDialogInfo obj2 = target != null ? (ZalreRen.Models.CoreModels.DateCharacterDialogInfo)target : new ZalreRen.Models.CoreModels.DateCharacterDialogInfo();
            // Strings and ints are copied directly; the cell lists are rebuilt below.
            obj2.Title = obj1.Title;
            obj2.Character = obj1.Character;
            obj2.FavorabilityLv = obj1.FavorabilityLv;
            obj2.Weight = obj1.Weight;
            obj2.Dialog = obj1.Dialog;
            obj2.InterestProb = obj1.InterestProb;
            // The target's lists are cleared and refilled in place. Each cell is passed through
            // its type info's Clone with the same autoNew flag before being added.
            obj2.Interest.Clear();
            foreach (var item in obj1.Interest)
            {
                obj2.Interest.Add((ZalreRen.Models.ViewModels.DialogPoolCell)ZalreRen.Models.ViewModels.ViewModelFormatter.DialogPoolCellTypeInfo.Clone(item, autoNew: autoNew));
            }
            // Unconcern is rebuilt the same way; with target [c1] and source [c2, c3], the target
            // ends holding the clone results for c2 and c3.
            obj2.Unconcern.Clear();
            foreach (var item in obj1.Unconcern)
            {
                obj2.Unconcern.Add((ZalreRen.Models.ViewModels.DialogPoolCell)ZalreRen.Models.ViewModels.ViewModelFormatter.DialogPoolCellTypeInfo.Clone(item, autoNew: autoNew));
            }
            return obj2;
        }

        public static bool ObjectEqualsDateCharacterDialogInfo(object obj1, object obj2)
        {
            ZalreRen.Models.CoreModels.DateCharacterDialogInfo a = (ZalreRen.Models.CoreModels.DateCharacterDialogInfo)obj1;
            ZalreRen.Models.CoreModels.DateCharacterDialogInfo b = (ZalreRen.Models.CoreModels.DateCharacterDialogInfo)obj2;

            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;
            // Scalar fields are checked first, stopping at the first mismatch, and string
            // comparisons use content.
            if (a.Title != b.Title) return false;
            if (a.Character != b.Character) return false;
            if (a.FavorabilityLv != b.FavorabilityLv) return false;
            if (a.Weight != b.Weight) return false;
            if (a.Dialog != b.Dialog) return false;
            if (a.InterestProb != b.InterestProb) return false;
            // Lists must have equal length, then cells are compared position by position with the
            // type info's ObjectEquals, so the same cells in a different order are unequal.
            if (a.Interest.Count != b.Interest.Count) return false;
            for (int i = 0; i < a.Interest.Count; i++)
            {
                if (!ZalreRen.Models.ViewModels.ViewModelFormatter.DialogPoolCellTypeInfo.ObjectEquals(a.Interest[i], b.Interest[i])) return false;
            }
            if (a.Unconcern.Count != b.Unconcern.Count) return false;
            for (int i = 0; i < a.Unconcern.Count; i++)
            {
                if (!ZalreRen.Models.ViewModels.ViewModelFormatter.DialogPoolCellTypeInfo.ObjectEquals(a.Unconcern[i], b.Unconcern[i])) return false;
            }
            return true;
        }

        public static void ExchangeDateCharacterDialogInfo(object obj, IExchange ex)
        {
            ZalreRen.Models.CoreModels.DateCharacterDialogInfo value = (ZalreRen.Models.CoreModels.DateCharacterDialogInfo)obj;
            if (value == null)
                return;

            value.Title = (String)ex.Exchange("Title", value.Title);
            value.Character = (String)ex.Exchange("Character", value.Character);
            value.FavorabilityLv = (Int32)ex.Exchange("FavorabilityLv", value.FavorabilityLv);
            value.Weight = (Int32)ex.Exchange("Weight", value.Weight);
            value.Dialog = (String)ex.Exchange("Dialog", value.Dialog);
            value.InterestProb = (Int32)ex.Exchange("InterestProb", value.InterestProb);
            // List fields are replaced by the list the exchange returns, not merged with it.
            value.Interest = (List<ZalreRen.Models.ViewModels.DialogPoolCell>)ex.Exchange("Interest", value.Interest);
            value.Unconcern = (List<ZalreRen.Models.ViewModels.DialogPoolCell>)ex.Exchange("Unconcern", value.Unconcern);
        }
        // end generated section @TypeIO

    }
}
