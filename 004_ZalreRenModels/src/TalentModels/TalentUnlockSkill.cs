/*
 * Extends TalentExInfo with a skill key and supplies the read, write, clone, equality and exchange
 * routines the data layer calls for it. GetSkillObject resolves the key through DataStorage as a
 * SkillInfo. Read and Write use the "Skill" node, so a round trip keeps the key. Only Skill is
 * copied, compared or exchanged.
 */
using Melvitor;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Models.TalentModels
{
    public class TalentUnlockSkill : TalentExInfo
    {
        public string Skill;

        public SkillInfo GetSkillObject()
        {
            // Returns null when the stored object is not a SkillInfo.
            return DataStorage.GetObject(Skill, typeof(SkillInfo)) as SkillInfo;
        }

        public static object ReadTalentUnlockSkill(IDataReader reader)
        {
            TalentUnlockSkill obj = new TalentUnlockSkill();
            obj.Skill = ObjectType.ReadString(reader.Node("Skill"));
            return obj;
        }

        public static void WriteTalentUnlockSkill(IDataWriter writer, object value)
        {
            TalentUnlockSkill obj = (TalentUnlockSkill)value;
            // A null value writes nothing.
            if (obj != null)
            {
                ObjectType.WriteString(writer.Node("Skill"), obj.Skill);
            }
        }

        public static object CloneTalentUnlockSkill(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new TalentUnlockSkill() : null;
            }

            TalentUnlockSkill from = (TalentUnlockSkill)source;
            TalentUnlockSkill to = target != null ? (TalentUnlockSkill)target : new TalentUnlockSkill();
            to.Skill = from.Skill;
            return to;
        }

        public static bool ObjectEqualsTalentUnlockSkill(object obj1, object obj2)
        {
            TalentUnlockSkill left = (TalentUnlockSkill)obj1;
            TalentUnlockSkill right = (TalentUnlockSkill)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Equality is on the key string, so two instances naming the same skill are equal
            // without any lookup.
            return left.Skill == right.Skill;
        }

        public static void ExchangeTalentUnlockSkill(object obj, IExchange ex)
        {
            TalentUnlockSkill item = (TalentUnlockSkill)obj;
            if (item != null)
            {
                // The exchanged object must be a string or null, or the cast throws.
                item.Skill = (string)ex.Exchange("Skill", (object)item.Skill);
            }
        }
    }
}
