/*
 * Holds an ordered list of DialogPoolCell entries. Static routines read, write, clone, compare and
 * exchange that list, handing each entry to ViewModelFormatter's DialogPoolCell handler. Unlike
 * the dialog step types, it does not derive from DialogBase.
 */
using Melvitor;
using System;
using System.Collections.Generic;

namespace ZalreRen.Models.ViewModels
{
    public class DialogPool
    {
        

        /// <summary>
        /// Created here so Read and Clone can append straight into it. Entries keep the order in
        /// which they were read or cloned.
        /// </summary>
        public List<DialogPoolCell> Dialogs = new List<DialogPoolCell>();

        public static object ReadDialogPool(IDataReader reader)
        {
            DialogPool obj = new DialogPool();
  			foreach (var item in reader.Nodes("Dialogs"))
			{
				obj.Dialogs.Add((DialogPoolCell)ViewModelFormatter.DialogPoolCellTypeInfo.Read(item));
			}
            return obj;
        }

        public static void WriteDialogPool(IDataWriter writer, object value)
        {
            DialogPool obj = (DialogPool)value;
            if (obj == null)
                return;

			if (obj.Dialogs != null)
			{
				var array = writer.Nodes("Dialogs", obj.Dialogs.Count);
				foreach (var item in obj.Dialogs)
				{
					ViewModelFormatter.DialogPoolCellTypeInfo.Write(array.Item(), item);
				}
				array.Finish();
			}
			else
			{
				// A null list is still written as a Dialogs array of zero entries instead of being
				// left out.
				writer.Nodes("Dialogs", 0).Finish();
			}

        }

        public static object CloneDialogPool(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new DialogPool();
                }
                else
                {
                    return null;
                }
            }

            DialogPool src = (DialogPool)source;
            DialogPool resultObj = target != null ? (DialogPool)target : new DialogPool();

  			// Clearing first means the target ends with exactly the source's entries. A target of
  			// 5 cloned from a source of 2 holds 2.
  			resultObj.Dialogs.Clear();
			foreach (var item in src.Dialogs)
			{
				resultObj.Dialogs.Add((DialogPoolCell)ViewModelFormatter.DialogPoolCellTypeInfo.Clone(item, null, autoNew));
			}
            return resultObj;
        }
        
        public static bool ObjectEqualsDialogPool(object obj1, object obj2)
        {
            DialogPool a = (DialogPool)obj1;
            DialogPool b = (DialogPool)obj2;
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;

  			// Counts must match before the loop indexes b. Entries are then compared in pairs by
  			// position, so reordered entries compare unequal.
  			if (!(a.Dialogs.Count == b.Dialogs.Count)) return false;
			for (int i = 0; i < a.Dialogs.Count; i++)
			{
				if (!ViewModelFormatter.DialogPoolCellTypeInfo.ObjectEquals(a.Dialogs[i], b.Dialogs[i])) return false;
			}
            return true;
        }

        public static void ExchangeDialogPool(object obj, IExchange ex)
        {
            DialogPool dest = (DialogPool)obj;
            if (dest == null)
                return;

  			// The exchange receives the whole list and its return value replaces the field, so a
  			// different list instance may be put in.
  			dest.Dialogs = (List<DialogPoolCell>)ex.Exchange("Dialogs", dest.Dialogs);
        }

    }
}
