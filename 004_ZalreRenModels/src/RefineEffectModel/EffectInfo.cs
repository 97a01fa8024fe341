/*
 * Describes one effect: identifying strings, a level, display flags, and an EffectExInfo payload
 * that holds the type-specific data. AddEffectInfo merges another effect's payload into this one
 * through the payload's get/add method pairs. The static read, write, clone, equality and exchange
 * routines handle every field by its field name. The payload is never handled through concrete
 * types here: it is read and written as a generic object, cloned and compared through ObjectType,
 * and exchanged as an object cast back to EffectExInfo.
 */
using Melvitor;
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace ZalreRen.Models.RefineEffectModel
{
    /// <summary>
    /// 效果
    /// </summary>
    public class EffectInfo 
    {
        public string Id;
        public string Name;
        public string Desc;
        public string ExId;//附属对象的ID
        public int Lv;
        public string RescuePath;
        /// <summary>
        /// Can hold any EffectExInfo subclass. AddEffectInfo requires it to be non-null on both
        /// effects.
        /// </summary>
        public EffectExInfo ExInfo;
        public bool IsCoverage;//是否覆盖
        public bool IsDisplay;//是否可显示
        public bool IsAffix;//是否是词缀

        /// <summary>
        /// Each kind of data is read from the other payload and passed to this payload's matching
        /// adder, in a fixed sequence of seven pairs. Only this ExInfo can change, and the other
        /// effect is only read. Pairing is by method, not type. If this payload is a
        /// CollectEffectExInfoCollectLv with Lv 3 and the other is a
        /// CollectEffectExInfoMaxProficiency with Value 4, GetValue yields 4 and Lv becomes 7. The
        /// other six pairs pass 0 or null to base adders that ignore them.
        /// </summary>
        public void AddEffectInfo(EffectInfo info)
        {
            ExInfo.AddAttr(info.ExInfo.GetAttr());
            ExInfo.AddValue(info.ExInfo.GetValue());
            ExInfo.AddAttrPlus(info.ExInfo.GetAttrPlus());
            ExInfo.AddQuality(info.ExInfo.GetQuality());
            ExInfo.AddItemType(info.ExInfo.GetItemTypes());
            ExInfo.AddElementItem(info.ExInfo.GetElementItem());
            ExInfo.AddAnimeWineValue(info.ExInfo.GetAddAnimWine());
        }

        public void SetExInfo(EffectExInfo info)
        {
            switch (info)
            {
                case RefineEffectExInfoQuality QualityInfo:
                    break;
                case RefineEffectExInfoExQuality QualityExInfo:
                    break;
                case RefineEffectExInfoType TypeInfo:
                    break;
                case RefineEffectExInfoElementValue ElementValueInfo:
                    break;
                case AnimaWineEffectExInfoOutput OutputInfo:
                    break;
                case AnimaWineEffectExInfoOutputAdd OutputAddInfo:
                    break;
                case AnimaWineEffectExInfoTime TimeInfo:
                    break;
                case AnimaWineEffectExInfoTimeAdd TimeAddInfo:
                    break;
                case CollectEffectExInfoMaxProficiency CollectMaxInfo:
                    break;
                case CollectEffectExInfoCollectLv CollectInfo:
                    break;
                case PotionEffectExInfo Potion:
                    break;
                case EquipEffectExInfo Equip:
                    break;
                case ElementEffectExInfo Element:
                    break;
                case SkillEquipEffectExInfo equipSkill:
                    break;
                case AttrPotionEffectExInfo attr:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Always returns a new EffectInfo filled from child nodes named after its fields.
        /// </summary>
        public static object ReadEffectInfo(IDataReader reader)
        {
            EffectInfo _object = new EffectInfo();

            _object.Id = ObjectType.ReadString(reader.Node(nameof(_object.Id)));
            _object.Name = ObjectType.ReadString(reader.Node(nameof(_object.Name)));
            _object.Desc = ObjectType.ReadString(reader.Node(nameof(_object.Desc)));
            _object.ExId = ObjectType.ReadString(reader.Node(nameof(_object.ExId)));
            _object.Lv = ObjectType.ReadInt32(reader.Node(nameof(_object.Lv)));
            _object.RescuePath = ObjectType.ReadString(reader.Node(nameof(_object.RescuePath)));
            // A null Type is passed as the expected type and the result is cast to EffectExInfo,
            // so the stored node must produce an EffectExInfo subclass or null.
            _object.ExInfo = (EffectExInfo)ObjectType.ReadObject(reader.Node(nameof(_object.ExInfo)), (Type)null);
            _object.IsCoverage = ObjectType.ReadBoolean(reader.Node(nameof(_object.IsCoverage)));
            _object.IsDisplay = ObjectType.ReadBoolean(reader.Node(nameof(_object.IsDisplay)));
            _object.IsAffix = ObjectType.ReadBoolean(reader.Node(nameof(_object.IsAffix)));

            return _object;
        }

        /// <summary>
        /// A null value writes nothing. Otherwise all ten fields are written in the same order Read
        /// uses.
        /// </summary>
        public static void WriteEffectInfo(IDataWriter writer, object value)
        {
            EffectInfo _object = (EffectInfo)value;
            if (_object == null)
            {
                return;
            }

            ObjectType.WriteString(writer.Node(nameof(_object.Id)), _object.Id);
            ObjectType.WriteString(writer.Node(nameof(_object.Name)), _object.Name);
            ObjectType.WriteString(writer.Node(nameof(_object.Desc)), _object.Desc);
            ObjectType.WriteString(writer.Node(nameof(_object.ExId)), _object.ExId);
            ObjectType.WriteInt32(writer.Node(nameof(_object.Lv)), _object.Lv);
            ObjectType.WriteString(writer.Node(nameof(_object.RescuePath)), _object.RescuePath);
            // The payload goes through the generic object writer, matching the generic ReadObject
            // call in ReadEffectInfo.
            ObjectType.WriteObject(writer.Node(nameof(_object.ExInfo)), _object.ExInfo, false);
            ObjectType.WriteBoolean(writer.Node(nameof(_object.IsCoverage)), _object.IsCoverage);
            ObjectType.WriteBoolean(writer.Node(nameof(_object.IsDisplay)), _object.IsDisplay);
            ObjectType.WriteBoolean(writer.Node(nameof(_object.IsAffix)), _object.IsAffix);
        }

        /// <summary>
        /// Scalar and string fields are copied directly into the target, which is reused if given
        /// and new otherwise. With a null source, autoNew decides between an empty EffectInfo and
        /// null.
        /// </summary>
        public static object CloneEffectInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new EffectInfo();
                }
                else
                {
                    return null;
                }
            }

            EffectInfo src = (EffectInfo)source;

            EffectInfo _object = target != null ? (EffectInfo)target : new EffectInfo();

            _object.Id = src.Id;
            _object.Name = src.Name;
            _object.Desc = src.Desc;
            _object.ExId = src.ExId;
            _object.Lv = src.Lv;
            _object.RescuePath = src.RescuePath;
            // A null target is passed, so the target's previous ExInfo object is not filled in.
            // The field takes whatever Clone returns, and autoNew is passed on unchanged.
            _object.ExInfo = ObjectType.Clone<EffectExInfo>(src.ExInfo, null, autoNew);
            _object.IsCoverage = src.IsCoverage;
            _object.IsDisplay = src.IsDisplay;
            _object.IsAffix = src.IsAffix;

            return _object;
        }

        /// <summary>
        /// Two nulls are equal and one null is unequal. After that, the first differing field
        /// returns false, with strings compared by contents.
        /// </summary>
        public static bool ObjectEqualsEffectInfo(object obj1, object obj2)
        {
            EffectInfo _object1 = (EffectInfo)obj1;
            EffectInfo _object2 = (EffectInfo)obj2;
            if (_object1 == null && _object2 == null)
            {
                return true;
            }
            if (_object1 == null || _object2 == null)
            {
                return false;
            }

            if (_object1.Id != _object2.Id)
            {
                return false;
            }

            if (_object1.Name != _object2.Name)
            {
                return false;
            }

            if (_object1.Desc != _object2.Desc)
            {
                return false;
            }

            if (_object1.ExId != _object2.ExId)
            {
                return false;
            }

            if (_object1.Lv != _object2.Lv)
            {
                return false;
            }

            if (_object1.RescuePath != _object2.RescuePath)
            {
                return false;
            }

            // The payload is compared through ObjectType.ObjectEquals instead of by reference.
            if (!ObjectType.ObjectEquals(_object1.ExInfo, _object2.ExInfo))
            {
                return false;
            }

            if (_object1.IsCoverage != _object2.IsCoverage)
            {
                return false;
            }

            if (_object1.IsDisplay != _object2.IsDisplay)
            {
                return false;
            }

            if (_object1.IsAffix != _object2.IsAffix)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each result is cast back to its field's type, so the exchange must return matching
        /// types.
        /// </summary>
        public static void ExchangeEffectInfo(object obj, IExchange ex)
        {
            EffectInfo _object = (EffectInfo)obj;
            if (_object == null)
            {
                return;
            }

            _object.Id = (string)ex.Exchange(nameof(_object.Id), _object.Id);
            _object.Name = (string)ex.Exchange(nameof(_object.Name), _object.Name);
            _object.Desc = (string)ex.Exchange(nameof(_object.Desc), _object.Desc);
            _object.ExId = (string)ex.Exchange(nameof(_object.ExId), _object.ExId);
            _object.Lv = (int)ex.Exchange(nameof(_object.Lv), _object.Lv);
            _object.RescuePath = (string)ex.Exchange(nameof(_object.RescuePath), _object.RescuePath);
            // The returned object replaces the payload outright, so its concrete EffectExInfo
            // subclass may differ from before.
            _object.ExInfo = (EffectExInfo)ex.Exchange(nameof(_object.ExInfo), _object.ExInfo);
            _object.IsCoverage = (bool)ex.Exchange(nameof(_object.IsCoverage), _object.IsCoverage);
            _object.IsDisplay = (bool)ex.Exchange(nameof(_object.IsDisplay), _object.IsDisplay);
            _object.IsAffix = (bool)ex.Exchange(nameof(_object.IsAffix), _object.IsAffix);
        }
    }
}
