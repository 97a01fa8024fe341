/*
 * Dialog step that pairs a DialogInfo with a string key naming a panel. The key becomes a
 * UiConfigInfo only when GetPanelKeyObject is called. The static routines read, write, clone,
 * compare and exchange the two fields in the order Info, then PanelKey. Info goes to
 * ViewModelFormatter's DialogInfo handler and PanelKey is treated as a plain string.
 */
using Melvitor;

namespace ZalreRen.Models.ViewModels
{
    public class DialogOpenPanel : DialogBase
    {
        public DialogInfo Info;

        public string PanelKey;
        /// <summary>
        /// Looks the key up in DataStorage on every call. A result of another type becomes null
        /// through the as cast.
        /// </summary>
        public UiConfigInfo GetPanelKeyObject()
        {
            return DataStorage.GetObject(this.PanelKey, typeof(UiConfigInfo)) as UiConfigInfo;
        }
        

        public static object ReadDialogOpenPanel(IDataReader reader)
        {
            DialogOpenPanel obj = new DialogOpenPanel();
  			obj.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			obj.PanelKey = ObjectType.ReadString(reader.Node("PanelKey"));
            return obj;
        }

        public static void WriteDialogOpenPanel(IDataWriter writer, object value)
        {
            DialogOpenPanel obj = (DialogOpenPanel)value;
            // A null value writes nothing, so neither node is produced.
            if (obj == null)
                return;

			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), obj.Info);
			ObjectType.WriteString(writer.Node("PanelKey"), obj.PanelKey);

        }

        public static object CloneDialogOpenPanel(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new DialogOpenPanel();
                }
                else
                {
                    return null;
                }
            }

            DialogOpenPanel src = (DialogOpenPanel)source;
            // Fills the given target in place, or a new object when no target is given. With a
            // null source the target is not touched.
            DialogOpenPanel resultObj = target != null ? (DialogOpenPanel)target : new DialogOpenPanel();

  			// Info gets a separate copy built by its handler with a null target. The target's
  			// existing DialogInfo is replaced, not written into.
  			resultObj.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(src.Info, null, autoNew);
			resultObj.PanelKey = src.PanelKey;
            return resultObj;
        }
        
        public static bool ObjectEqualsDialogOpenPanel(object obj1, object obj2)
        {
            DialogOpenPanel a = (DialogOpenPanel)obj1;
            DialogOpenPanel b = (DialogOpenPanel)obj2;
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;

  			if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(a.Info, b.Info)) return false;
			// String != compares contents, so equal keys held in different string instances still
			// match.
			if (a.PanelKey != b.PanelKey) return false;
            return true;
        }

        public static void ExchangeDialogOpenPanel(object obj, IExchange ex)
        {
            DialogOpenPanel dest = (DialogOpenPanel)obj;
            if (dest == null)
                return;

  			dest.Info = (DialogInfo)ex.Exchange("Info", dest.Info);
			dest.PanelKey = (string)ex.Exchange("PanelKey", dest.PanelKey);
        }

    }
}
