/*
 * Dialog step type with no fields of its own, so its static routines only deal with null and the
 * type cast. Reading always yields a new empty instance, writing and exchanging do nothing, and
 * any two non-null instances compare equal.
 */
using Melvitor;

namespace ZalreRen.Models.ViewModels
{
    public class DialogOnHookDispatch : DialogBase
    {
        public static object ReadDialogOnHookDispatch(IDataReader reader)
        {
            // No nodes are read, so the reader's content is ignored.
            DialogOnHookDispatch obj = new DialogOnHookDispatch();
            return obj;
        }

        public static void WriteDialogOnHookDispatch(IDataWriter writer, object value)
        {
            DialogOnHookDispatch obj = (DialogOnHookDispatch)value;
            if (obj == null)
                return;

        }

        public static object CloneDialogOnHookDispatch(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new DialogOnHookDispatch();
                }
                else
                {
                    return null;
                }
            }

            DialogOnHookDispatch src = (DialogOnHookDispatch)source;
            // A non-null target is returned unchanged because there are no fields to copy; without
            // a target a new instance is made.
            DialogOnHookDispatch resultObj = target != null ? (DialogOnHookDispatch)target : new DialogOnHookDispatch();

            return resultObj;
        }
        
        public static bool ObjectEqualsDialogOnHookDispatch(object obj1, object obj2)
        {
            DialogOnHookDispatch a = (DialogOnHookDispatch)obj1;
            DialogOnHookDispatch b = (DialogOnHookDispatch)obj2;
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;

            // Two non-null instances always match because there are no fields that could differ.
            return true;
        }

        public static void ExchangeDialogOnHookDispatch(object obj, IExchange ex)
        {
            DialogOnHookDispatch dest = (DialogOnHookDispatch)obj;
            if (dest == null)
                return;

        }

    }
}
