/*
 * Records one level entry for a player character: a level number, a break skill key and an
 * attribute material key. Two lookups resolve the keys through DataStorage, and static read,
 * write, clone, compare and exchange methods handle the three fields in the same order.
 * PlayerCharacterItemInfo keeps a list of these entries and processes each one through
 * CoreModelFormatter.PlayerCharacterLvItemTypeInfo.
 */
using Melvitor;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CoreModels
{
    [XmlType( Description = "等级和突破", ExportSearchable = true, ShowReference = true, InstanceName = "player_character_lv_item", DescriptionType = typeof( ZalreRen.Models.CoreModels.Description_PlayerCharacterLvItem ) )]
    public class PlayerCharacterLvItem
    {
        /// <summary>
        /// PresentAt is Client for this field and BreakSkill, but not for AttrMaterial.
        /// </summary>
        [XmlNode( ForeignKey = "PlayerCharacterLv", PresentAt = PresentFlags.Client )]
        public int Lv;

        [XmlNode( ForeignKey = "SkillInfo", PresentAt = PresentFlags.Client )]
        public string BreakSkill;

        [XmlNode( ForeignKey = "InventoryItemInfo" )]
        public string AttrMaterial;

        /// <summary>
        /// 获得突破技能实例
        /// </summary>
        /// <returns></returns>
        public SkillInfo GetBreakSkillObject()
        {
            // Returns null through the as cast when the key resolves to something other than a
            // SkillInfo.
            return DataStorage.GetObject( BreakSkill, typeof( SkillInfo ) ) as SkillInfo;
        }

        /// <summary>
        /// Same lookup pattern for AttrMaterial, returning null when the object found is not an
        /// InventoryItemInfo.
        /// </summary>
        public InventoryItemInfo GetAttrMaterialObject()
        {
            return DataStorage.GetObject( AttrMaterial, typeof( InventoryItemInfo ) ) as InventoryItemInfo;
        }

        /// <summary>
        /// All three fields are plain values read from child nodes with the same names as the
        /// fields.
        /// </summary>
        public static object ReadPlayerCharacterLvItem( IDataReader reader )
        {
            PlayerCharacterLvItem item = new PlayerCharacterLvItem();
            item.Lv = ObjectType.ReadInt32( reader.Node( "Lv" ) );
            item.BreakSkill = ObjectType.ReadString( reader.Node( "BreakSkill" ) );
            item.AttrMaterial = ObjectType.ReadString( reader.Node( "AttrMaterial" ) );
            return item;
        }

        /// <summary>
        /// A null item writes no nodes; otherwise it writes the same three names Read looks up.
        /// </summary>
        public static void WritePlayerCharacterLvItem( IDataWriter writer, object value )
        {
            PlayerCharacterLvItem item = (PlayerCharacterLvItem)value;
            if ( item == null )
            {
                return;
            }

            ObjectType.WriteInt32( writer.Node( "Lv" ), item.Lv );
            ObjectType.WriteString( writer.Node( "BreakSkill" ), item.BreakSkill );
            ObjectType.WriteString( writer.Node( "AttrMaterial" ), item.AttrMaterial );
        }

        /// <summary>
        /// All three fields are copied as values, so the clone holds no mutable object of the
        /// source. A null source gives a new empty entry only when autoNew is true, and null
        /// otherwise.
        /// </summary>
        public static object ClonePlayerCharacterLvItem( object source, object target, bool autoNew )
        {
            if ( source == null )
            {
                return autoNew ? new PlayerCharacterLvItem() : null;
            }

            PlayerCharacterLvItem src = (PlayerCharacterLvItem)source;
            PlayerCharacterLvItem dst = target != null ? (PlayerCharacterLvItem)target : new PlayerCharacterLvItem();
            dst.Lv = src.Lv;
            dst.BreakSkill = src.BreakSkill;
            dst.AttrMaterial = src.AttrMaterial;
            return dst;
        }

        /// <summary>
        /// Equal only when the level, break skill key and material key all match; string ==
        /// compares contents, not references.
        /// </summary>
        public static bool ObjectEqualsPlayerCharacterLvItem( object obj1, object obj2 )
        {
            PlayerCharacterLvItem left = (PlayerCharacterLvItem)obj1;
            PlayerCharacterLvItem right = (PlayerCharacterLvItem)obj2;

            if ( left == null && right == null )
                return true;
            if ( left == null || right == null )
                return false;

            return left.Lv == right.Lv
                && left.BreakSkill == right.BreakSkill
                && left.AttrMaterial == right.AttrMaterial;
        }

        /// <summary>
        /// The value returned for Lv must be a boxed int for the unboxing cast to succeed; a null
        /// item is skipped without calling ex.
        /// </summary>
        public static void ExchangePlayerCharacterLvItem( object obj, IExchange ex )
        {
            PlayerCharacterLvItem item = (PlayerCharacterLvItem)obj;
            if ( item == null )
            {
                return;
            }

            item.Lv = (int)ex.Exchange( "Lv", item.Lv );
            item.BreakSkill = (string)ex.Exchange( "BreakSkill", item.BreakSkill );
            item.AttrMaterial = (string)ex.Exchange( "AttrMaterial", item.AttrMaterial );
        }

    }
}
