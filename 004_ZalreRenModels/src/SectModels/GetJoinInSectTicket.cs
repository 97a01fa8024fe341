/*
 * Holds the key of one sect as a request message and gives the data layer read, write, clone,
 * equality and exchange routines that take and return plain objects. Read builds a fresh instance
 * from a "Sect" node, and Write emits the same node, so a written object reads back with the same
 * key. GetSectObject looks that key up in DataStorage when it is called.
 */
using Melvitor;

namespace ZalreRen.Models.SectModels
{
    public class GetJoinInSectTicket
    {
        public string Sect;
        /// <summary>
        /// The as cast yields null when the stored object is not a SectInfo, so callers must check
        /// the result.
        /// </summary>
        public SectInfo GetSectObject()
        {
            return Melvitor.DataStorage.GetObject(Sect, typeof(SectInfo)) as SectInfo;
        }

        public static object ReadGetJoinInSectTicket(IDataReader reader)
        {
            GetJoinInSectTicket obj = new GetJoinInSectTicket();
            obj.Sect = ObjectType.ReadString(reader.Node("Sect"));
            return obj;
        }

        public static void WriteGetJoinInSectTicket(IDataWriter writer, object value)
        {
            GetJoinInSectTicket obj = (GetJoinInSectTicket)value;
            // A null value writes no node at all.
            if (obj != null)
            {
                ObjectType.WriteString(writer.Node("Sect"), obj.Sect);
            }
        }

        /// <summary>
        /// A given target has its Sect overwritten and is returned as the same instance; with no
        /// target, a new one is made.
        /// </summary>
        public static object CloneGetJoinInSectTicket(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new GetJoinInSectTicket() : null;
            }

            GetJoinInSectTicket from = (GetJoinInSectTicket)source;
            GetJoinInSectTicket to = target != null ? (GetJoinInSectTicket)target : new GetJoinInSectTicket();
            to.Sect = from.Sect;
            return to;
        }

        public static bool ObjectEqualsGetJoinInSectTicket(object obj1, object obj2)
        {
            GetJoinInSectTicket left = (GetJoinInSectTicket)obj1;
            GetJoinInSectTicket right = (GetJoinInSectTicket)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // String == compares by value, so two null keys count as equal.
            return left.Sect == right.Sect;
        }

        public static void ExchangeGetJoinInSectTicket(object obj, IExchange ex)
        {
            GetJoinInSectTicket item = (GetJoinInSectTicket)obj;
            if (item != null)
            {
                // The exchange result replaces Sect, so whatever comes back under "Sect" becomes
                // the new key.
                item.Sect = (string)ex.Exchange("Sect", (object)item.Sect);
            }
        }
    }
}
