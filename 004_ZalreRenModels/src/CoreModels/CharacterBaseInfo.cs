/*
 * Holds one character's base data and its static handlers. Read builds a new instance from named
 * child nodes, and Write emits the same names, so the two must keep matching names for data to
 * round-trip. Clone copies into a given or new instance, ObjectEquals compares field by field, and
 * Exchange passes each field through an IExchange and stores what comes back. The nested aptitude
 * and the DynamicAttr entries go through their own type handlers rather than ObjectType.
 */
using System.Collections.Generic;

namespace ZalreRen.Models.CoreModels
{
    public class CharacterBaseInfo
    {
        public string Name;

        public string race; //种族

        public SexType Sex;

        public CharacterProfessionType ProfessionType;

        public CharacterElementType ElementType;

        public string HeadIcon;

        public string BirthPlace; //出生地

        public InventoryModels.AllElementValue InitEleAptitude;

        /// <summary>
        /// Starts as an empty list rather than null, as do DynamicAttr and EleAttrSkills. Read,
        /// Clone and ObjectEquals use these lists without a null check, while Write alone accepts
        /// null.
        /// </summary>
        public List<string> InitDestinySkill = new List<string> { };

        public List<CharacterDynamicAttr> DynamicAttr = new List<CharacterDynamicAttr>();


        public List<string> EleAttrSkills = new List<string> { };


        /// <summary>
        /// Builds a fresh instance and fills each field from the child node of the same name. Each
        /// list is appended to from its repeated nodes in stored order, so an array with zero
        /// entries leaves the list empty rather than null.
        /// </summary>
        public static object ReadCharacterBaseInfo(Melvitor.IDataReader reader)
        {
            CharacterBaseInfo instance = new CharacterBaseInfo();
            instance.Name = Melvitor.ObjectType.ReadString(reader.Node("Name"));

            instance.race = Melvitor.ObjectType.ReadString(reader.Node("race"));
            instance.Sex = (SexType)Melvitor.ObjectType.ReadEnum(reader.Node("Sex"), typeof(SexType));

            instance.ProfessionType = (CharacterProfessionType)Melvitor.ObjectType.ReadEnum(reader.Node("ProfessionType"), typeof(CharacterProfessionType));
            instance.ElementType = (CharacterElementType)Melvitor.ObjectType.ReadEnum(reader.Node("ElementType"), typeof(CharacterElementType));
            instance.HeadIcon = Melvitor.ObjectType.ReadString(reader.Node("HeadIcon"));
            instance.BirthPlace = Melvitor.ObjectType.ReadString(reader.Node("BirthPlace"));
            // The aptitude is a nested model, read by its own handler in InventoryModelFormatter
            // instead of an ObjectType call.
            instance.InitEleAptitude = (InventoryModels.AllElementValue)InventoryModels.InventoryModelFormatter.AllElementValueTypeInfo.Read(reader.Node("InitEleAptitude"));
            foreach (Melvitor.IDataReader node in reader.Nodes("InitDestinySkill"))
            {
                instance.InitDestinySkill.Add(Melvitor.ObjectType.ReadString(node));
            }
            foreach (Melvitor.IDataReader node in reader.Nodes("DynamicAttr"))
            {
                // Each array node yields one entry, built by the CharacterDynamicAttr handler in
                // CoreModelFormatter.
                instance.DynamicAttr.Add((CharacterDynamicAttr)CoreModelFormatter.CharacterDynamicAttrTypeInfo.Read(node));
            }
            foreach (Melvitor.IDataReader node in reader.Nodes("EleAttrSkills"))
            {
                instance.EleAttrSkills.Add(Melvitor.ObjectType.ReadString(node));
            }
            return instance;
        }

        /// <summary>
        /// A null value writes nothing at all, not even empty nodes. Each list is written as a
        /// sized array: the count is passed first, one Item is written per entry, then Finish
        /// closes it.
        /// </summary>
        public static void WriteCharacterBaseInfo(Melvitor.IDataWriter writer, object value)
        {
            CharacterBaseInfo instance = (CharacterBaseInfo)value;
            if (instance == null)
                return;
            Melvitor.ObjectType.WriteString(writer.Node("Name"), instance.Name);
            Melvitor.ObjectType.WriteString(writer.Node("race"), instance.race);
            Melvitor.ObjectType.WriteEnum(writer.Node("Sex"), instance.Sex);
            Melvitor.ObjectType.WriteEnum(writer.Node("ProfessionType"), instance.ProfessionType);
            Melvitor.ObjectType.WriteEnum(writer.Node("ElementType"), instance.ElementType);
            Melvitor.ObjectType.WriteString(writer.Node("HeadIcon"), instance.HeadIcon);
            Melvitor.ObjectType.WriteString(writer.Node("BirthPlace"), instance.BirthPlace);
            InventoryModels.InventoryModelFormatter.AllElementValueTypeInfo.Write(writer.Node("InitEleAptitude"), instance.InitEleAptitude);
            if (instance.InitDestinySkill != null)
            {
                Melvitor.IDataArrayWriter nodearray = writer.Nodes("InitDestinySkill", instance.InitDestinySkill.Count);
                foreach (string item in instance.InitDestinySkill)
                {
                    Melvitor.ObjectType.WriteString(nodearray.Item(), item);
                }
                nodearray.Finish();
            }
            else
            {
                // A null list is still written, as an array of zero entries, so Read finds the
                // name and adds nothing. For example, InitDestinySkill = null comes back from Read
                // as an empty list, not null.
                writer.Nodes("InitDestinySkill", 0).Finish();
            }
            if (instance.DynamicAttr != null)
            {
                Melvitor.IDataArrayWriter nodearray2 = writer.Nodes("DynamicAttr", instance.DynamicAttr.Count);
                foreach (CharacterDynamicAttr item2 in instance.DynamicAttr)
                {
                    CoreModels.CoreModelFormatter.CharacterDynamicAttrTypeInfo.Write(nodearray2.Item(), item2);
                }
                nodearray2.Finish();
            }
            else
            {
                writer.Nodes("DynamicAttr", 0).Finish();
            }
            if (instance.EleAttrSkills != null)
            {
                Melvitor.IDataArrayWriter nodearray3 = writer.Nodes("EleAttrSkills", instance.EleAttrSkills.Count);
                foreach (string item3 in instance.EleAttrSkills)
                {
                    Melvitor.ObjectType.WriteString(nodearray3.Item(), item3);
                }
                nodearray3.Finish();
            }
            else
            {
                writer.Nodes("EleAttrSkills", 0).Finish();
            }
        }

        /// <summary>
        /// A null source gives a new default instance when autoNew is true and null otherwise,
        /// leaving target untouched. Otherwise it copies into target, or into a new instance when
        /// target is null, and returns the object written to. Strings and enums are assigned
        /// directly; the aptitude and each DynamicAttr entry go through their handler's Clone with
        /// null as target.
        /// </summary>
        public static object CloneCharacterBaseInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new CharacterBaseInfo() : null;
            }
            CharacterBaseInfo from = (CharacterBaseInfo)source;
            CharacterBaseInfo to = target != null ? (CharacterBaseInfo)target : new CharacterBaseInfo();
            to.Name = from.Name;
            to.race = from.race;
            to.Sex = from.Sex;
            to.ProfessionType = from.ProfessionType;
            to.ElementType = from.ElementType;
            to.HeadIcon = from.HeadIcon;
            to.BirthPlace = from.BirthPlace;
            to.InitEleAptitude = (InventoryModels.AllElementValue)InventoryModels.InventoryModelFormatter.AllElementValueTypeInfo.Clone(from.InitEleAptitude, null, autoNew);
            // The target's lists are cleared and refilled rather than replaced, so a caller
            // holding to.InitDestinySkill sees the new contents. Old entries are dropped first, so
            // repeated clones into one target do not pile up duplicates.
            to.InitDestinySkill.Clear();
            foreach (string item in from.InitDestinySkill)
            {
                to.InitDestinySkill.Add(item);
            }
            to.DynamicAttr.Clear();
            foreach (CharacterDynamicAttr item in from.DynamicAttr)
            {
                to.DynamicAttr.Add((CharacterDynamicAttr)CoreModels.CoreModelFormatter.CharacterDynamicAttrTypeInfo.Clone(item, null, autoNew));
            }
            to.EleAttrSkills.Clear();
            foreach (string item in from.EleAttrSkills)
            {
                to.EleAttrSkills.Add(item);
            }
            return to;
        }

        /// <summary>
        /// Both null gives true, and only one null gives false; otherwise every field must match.
        /// Strings compare by value, and lists must have equal counts and equal entries at each
        /// index, so order matters: ["a","b"] against ["b","a"] returns false at index 0.
        /// </summary>
        public static bool ObjectEqualsCharacterBaseInfo(object obj1, object obj2)
        {
            CharacterBaseInfo f1 = (CharacterBaseInfo)obj1;
            CharacterBaseInfo f2 = (CharacterBaseInfo)obj2;
            if (f1 == null && f2 == null)
                return true;
            if (f1 == null || f2 == null)
                return false;
            if (f1.Name != f2.Name)
                return false;
            if (f1.race != f2.race)
                return false;
            if (f1.Sex != f2.Sex)
                return false;
            if (f1.ProfessionType != f2.ProfessionType)
                return false;
            if (f1.ElementType != f2.ElementType)
                return false;
            if (f1.HeadIcon != f2.HeadIcon)
                return false;
            if (f1.BirthPlace != f2.BirthPlace)
                return false;
            // Nested models are compared through their type handlers' ObjectEquals rather than by
            // reference.
            if (!InventoryModels.InventoryModelFormatter.AllElementValueTypeInfo.ObjectEquals(f1.InitEleAptitude, f2.InitEleAptitude))
                return false;
            if (f1.InitDestinySkill.Count != f2.InitDestinySkill.Count)
                return false;
            for (int i = 0; i < f1.InitDestinySkill.Count; i++)
            {
                if (f1.InitDestinySkill[i] != f2.InitDestinySkill[i])
                    return false;
            }
            if (f1.DynamicAttr.Count != f2.DynamicAttr.Count)
                return false;
            for (int i = 0; i < f1.DynamicAttr.Count; i++)
            {
                if (!CoreModels.CoreModelFormatter.CharacterDynamicAttrTypeInfo.ObjectEquals(f1.DynamicAttr[i], f2.DynamicAttr[i]))
                    return false;
            }
            if (f1.EleAttrSkills.Count != f2.EleAttrSkills.Count)
                return false;
            for (int i = 0; i < f1.EleAttrSkills.Count; i++)
            {
                if (f1.EleAttrSkills[i] != f2.EleAttrSkills[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Each field is passed by its name to ex.Exchange and replaced by the returned value, so
        /// the lists are swapped for whatever object comes back rather than refilled. Every cast
        /// requires the returned object to have the field's type. A null object returns without
        /// calling ex.
        /// </summary>
        public static void ExchangeCharacterBaseInfo(object obj, Melvitor.IExchange ex)
        {
            CharacterBaseInfo f = (CharacterBaseInfo)obj;
            if (f == null)
                return;
            f.Name = (string)ex.Exchange("Name", f.Name);
            f.race = (string)ex.Exchange("race", f.race);
            f.Sex = (SexType)ex.Exchange("Sex", f.Sex);
            f.ProfessionType = (CharacterProfessionType)ex.Exchange("ProfessionType", f.ProfessionType);
            f.ElementType = (CharacterElementType)ex.Exchange("ElementType", f.ElementType);
            f.HeadIcon = (string)ex.Exchange("HeadIcon", f.HeadIcon);
            f.BirthPlace = (string)ex.Exchange("BirthPlace", f.BirthPlace);
            f.InitEleAptitude = (InventoryModels.AllElementValue)ex.Exchange("InitEleAptitude", f.InitEleAptitude);
            f.InitDestinySkill = (List<string>)ex.Exchange("InitDestinySkill", f.InitDestinySkill);
            f.DynamicAttr = (List<CharacterDynamicAttr>)ex.Exchange("DynamicAttr", f.DynamicAttr);
            f.EleAttrSkills = (List<string>)ex.Exchange("EleAttrSkills", f.EleAttrSkills);
        }
    }
}
