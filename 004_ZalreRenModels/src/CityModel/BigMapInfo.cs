using Melvitor;
using System.Collections.Generic;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.CityModel
{
    public class BigMapInfo
    {
        public string Name;
        public List<PlayerInventoryItem> Gold = new List<PlayerInventoryItem>();
        public string MapIntroduce;       

        public string City;
        /// <summary>
        /// Looks the City key up in DataStorage as a CityInfo; the as cast turns any result that is
        /// not a CityInfo into null.
        /// </summary>
        public CityInfo GetCityObject()
        {
            return DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo;
        }

        public string GroupName;
        public string Map;
        public MoveToEvent MoveTo;

        /// <summary>
        /// Same lookup as GetCityObject, using the Map key and MapConfigInfo.
        /// </summary>
        public MapConfigInfo GetMapObject()
        {
            return DataStorage.GetObject(Map, typeof(MapConfigInfo)) as MapConfigInfo;
        }

        /// <summary>
        /// Builds a fresh instance and fills it node by node. Gold is filled by appending one item
        /// per child node, so it starts from the empty list the field initializer creates. MoveTo
        /// and the Gold items are read through their own type formatters rather than ObjectType.
        /// </summary>
        public static object ReadBigMapInfo(IDataReader reader)
        {
            BigMapInfo info = new BigMapInfo();
            info.Name = ObjectType.ReadString(reader.Node("Name"));
            info.MapIntroduce = ObjectType.ReadString(reader.Node("MapIntroduce"));
            info.City = ObjectType.ReadString(reader.Node("City"));
            info.GroupName = ObjectType.ReadString(reader.Node("GroupName"));
            info.MoveTo = (MoveToEvent)ViewModelFormatter.MoveToEventTypeInfo.Read(reader.Node("MoveTo"));
            foreach (IDataReader goldReader in reader.Nodes("Gold"))
            {
                info.Gold.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(goldReader));
            }
            info.Map = ObjectType.ReadString(reader.Node("Map"));
            return info;
        }

        /// <summary>
        /// A null value writes nothing, not even empty nodes. A null Gold list is still written, as
        /// a zero-length Gold array.
        /// </summary>
        public static void WriteBigMapInfo(IDataWriter writer, object value)
        {
            BigMapInfo info = (BigMapInfo)value;
            if (info == null)
            {
                return;
            }

            ObjectType.WriteString(writer.Node("Name"), info.Name);
            ObjectType.WriteString(writer.Node("MapIntroduce"), info.MapIntroduce);
            ObjectType.WriteString(writer.Node("City"), info.City);
            ObjectType.WriteString(writer.Node("GroupName"), info.GroupName);
            ViewModelFormatter.MoveToEventTypeInfo.Write(writer.Node("MoveTo"), info.MoveTo);
            if (info.Gold != null)
            {
                IDataArrayWriter goldWriter = writer.Nodes("Gold", info.Gold.Count);
                foreach (PlayerInventoryItem gold in info.Gold)
                {
                    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(goldWriter.Item(), gold);
                }
                goldWriter.Finish();
            }
            else
            {
                writer.Nodes("Gold", 0).Finish();
            }
            ObjectType.WriteString(writer.Node("Map"), info.Map);
        }

        /// <summary>
        /// Copies into target when one is given, otherwise into a new instance. With a null source
        /// it returns a new empty instance only when autoNew is set. Strings are assigned as they
        /// are, while MoveTo and each Gold item go through their formatters' Clone with a null
        /// target.
        /// </summary>
        public static object CloneBigMapInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new BigMapInfo() : null;
            }

            BigMapInfo from = (BigMapInfo)source;
            BigMapInfo to = target != null ? (BigMapInfo)target : new BigMapInfo();
            to.Name = from.Name;
            to.MapIntroduce = from.MapIntroduce;
            to.City = from.City;
            to.GroupName = from.GroupName;
            to.MoveTo = (MoveToEvent)ViewModelFormatter.MoveToEventTypeInfo.Clone(from.MoveTo, null, autoNew);
            // Gold is cleared before it is refilled, so cloning into an existing target replaces
            // its items instead of appending to them.
            to.Gold.Clear();
            foreach (PlayerInventoryItem gold in from.Gold)
            {
                to.Gold.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(gold, null, autoNew));
            }
            to.Map = from.Map;
            return to;
        }

        /// <summary>
        /// Two nulls are equal and a single null is not. Otherwise the strings, MoveTo and then
        /// Gold are compared item by item in order, so the same items in a different order count as
        /// unequal.
        /// </summary>
        public static bool ObjectEqualsBigMapInfo(object obj1, object obj2)
        {
            BigMapInfo left = (BigMapInfo)obj1;
            BigMapInfo right = (BigMapInfo)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            if (left.Name != right.Name || left.MapIntroduce != right.MapIntroduce || left.City != right.City || left.GroupName != right.GroupName)
            {
                return false;
            }
            if (!ViewModelFormatter.MoveToEventTypeInfo.ObjectEquals(left.MoveTo, right.MoveTo))
            {
                return false;
            }
            if (left.Gold.Count != right.Gold.Count)
            {
                return false;
            }
            for (int i = 0; i < left.Gold.Count; i++)
            {
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(left.Gold[i], right.Gold[i]))
                {
                    return false;
                }
            }
            return left.Map == right.Map;
        }

        /// <summary>
        /// Hands each field to the exchange under its field name and stores whatever comes back, so
        /// the exchange can both read and replace values. Gold is swapped as a whole list, and a
        /// null object is skipped.
        /// </summary>
        public static void ExchangeBigMapInfo(object obj, IExchange ex)
        {
            BigMapInfo info = (BigMapInfo)obj;
            if (info == null)
            {
                return;
            }

            info.Name = (string)ex.Exchange("Name", info.Name);
            info.MapIntroduce = (string)ex.Exchange("MapIntroduce", info.MapIntroduce);
            info.City = (string)ex.Exchange("City", info.City);
            info.GroupName = (string)ex.Exchange("GroupName", info.GroupName);
            info.MoveTo = (MoveToEvent)ex.Exchange("MoveTo", info.MoveTo);
            info.Gold = (List<PlayerInventoryItem>)ex.Exchange("Gold", info.Gold);
            info.Map = (string)ex.Exchange("Map", info.Map);
        }
    }
}
