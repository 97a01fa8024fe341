/*
 * Holds one player character's state and provides static methods that take plain object arguments
 * to read, write, clone, compare and exchange it. That state covers level and experience, level
 * and break entries, skill and equipment lists, attribute values, sect keys, temporary attributes
 * and appearance. All five methods visit the fields in the same order. Nested records go through
 * the type-info objects on CoreModelFormatter, AttributeModelFormatter and
 * InventoryModelFormatter, and ExInfo goes through the generic ObjectType calls. String fields
 * marked with ForeignKey hold keys of other records, and the Get...Object methods resolve those
 * keys through DataStorage.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.SectModels;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// There is no explicit constructor, so every new instance gets fresh empty lists from the
    /// field initializers; Read and Clone add to those lists directly without checking them for
    /// null.
    /// </summary>
    [XmlType( Description = "玩家角色信息", ExportSearchable = true, ShowReference = true, InstanceName = "player_character_item_info", DescriptionType = typeof( ZalreRen.Models.CoreModels.Description_PlayerCharacterItemInfo ) )]
    public class PlayerCharacterItemInfo
    {
        /// <summary>
        /// Key of a CharacterInfo record, resolved by GetInfoObject; Clone copies only the key, so
        /// a clone still names the same record.
        /// </summary>
        [XmlNode( ForeignKey = "CharacterInfo", Multiline = false, PathKey = "PlayerCharacterLv" )]
        public string Info;

        /// <summary>
        /// Current level, written at the Content write level; Clone and ObjectEquals treat it as a
        /// plain int.
        /// </summary>
        [XmlNode( TreeShow = false, WriteLevel = DataWriteLevel.Content )]
        public int Lv;

        [XmlNode( TreeShow = false )]
        public int LvExp;

        /// <summary>
        /// One PlayerCharacterLvItem per entry. Read appends them in node order and ObjectEquals
        /// compares them by index, so reordering the entries makes two records unequal.
        /// </summary>
        [XmlNode( TreeShow = false, Children = typeof( PlayerCharacterLvItem ) )]
        public List<PlayerCharacterLvItem> LvSpecBreakItem = new List<PlayerCharacterLvItem>();


        /// <summary>
        /// Skill keys as plain strings; Clone copies the strings into the target's own list, so
        /// changing one list afterwards does not affect the other.
        /// </summary>
        [XmlNode( TreeShow = false )]
        public List<string> DestinySkill = new List<string>();

        /// <summary>
        /// Nested attribute values; a null here is still handed to the AllAttrValue type-info's
        /// Write, Clone and ObjectEquals rather than skipped.
        /// </summary>
        [XmlNode()]
        public AllAttrValue EleAptitude;

        [XmlNode()]
        public AllAttrValue DrugAddAttr;


        /// <summary>
        /// Each item is read, written, cloned and compared through
        /// InventoryModelFormatter.PlayerInventoryItemTypeInfo.
        /// </summary>
        [XmlNode( TreeShow = false )]
        public List<PlayerInventoryItem> Equips = new List<PlayerInventoryItem>();

        /// <summary>
        /// Same element type and handling as Equips; only the node settings differ, with
        /// ShowInTable turned off.
        /// </summary>
        [XmlNode( TreeShow = false, ShowInTable = false )]
        public List<PlayerInventoryItem> Skills = new List<PlayerInventoryItem>();

        /// <summary>
        /// Plain strings compared by index in ObjectEquals, so the same names in a different order
        /// count as a difference.
        /// </summary>
        [XmlNode( TreeShow=false )]
        public List<string> SkillActive = new List<string>();

        /// <summary>
        /// The field type is abstract with only a protected constructor, so any stored value is an
        /// instance of a subclass. That is why it is read, written, cloned and compared through the
        /// generic ObjectType calls instead of a fixed type-info object.
        /// </summary>
        [XmlNode( TreeShow = false, Multiline = true )]
        public PlayerCharacterItemEx ExInfo;



        // 以下状态在不同存档下有变化，在原型数据下一直都是默认值
        [XmlNode( TreeShow = false)]
        public int CurHp;

        /// <summary>
        /// Nested record handled by PlayerBreakSkillEventTypeInfo; Clone gives the copy its own
        /// instance rather than the source's reference.
        /// </summary>
        [XmlNode( TreeShow = false )]
        public PlayerBreakSkillEvent CurBreakEvent;

        /// <summary>
        /// Level numbers as ints; ObjectEquals checks them in order, so lists of 3, 5 and of 5, 3
        /// are unequal.
        /// </summary>
        [XmlNode( TreeShow = false )]
        public List<int> ReBreakLv = new List<int>();

        #region Sect
        /// <summary>
        /// Key of a SectInfo record, resolved by GetCurSectObject.
        /// </summary>
        [XmlNode( TreeShow = false, ForeignKey = "SectInfo" )]
        public string CurSect;

        /// <summary>
        /// Key of a SectStatus record, resolved by GetCurSectStatusObject.
        /// </summary>
        [XmlNode( TreeShow = false, ForeignKey = "SectStatus" )]
        public string CurSectStatus;
        #endregion

        // 临时属性
        [XmlNode( TreeShow = false )]
        public List<TempAttr> TempAttr = new List<TempAttr>();


        /// <summary>
        /// String list handled exactly like DestinySkill in every static method.
        /// </summary>
        [XmlNode( TreeShow = false )]
        public List<string> LoadItemSkills = new List<string>();

        #region 外貌
        /// <summary>
        /// 形象
        /// </summary>
        [XmlNode( TreeShow = false )]
        public RoleShapeInfo RoleShape;

        /// <summary>
        /// Avatar形象
        /// </summary>
        [XmlNode( TreeShow = false )]
        public RoleShapeAvatarInfo RoleShapeAvatar;

        /// <summary>
        /// semi-body形象
        /// </summary>
        [XmlNode( TreeShow = false )]
        public RoleShapeBmAvatarInfo RoleShapeBmAvatar;
        #endregion


        /// <summary>
        /// Looks up Info in DataStorage as a CharacterInfo; the as cast yields null when the stored
        /// object is of another type.
        /// </summary>
        public CharacterInfo GetInfoObject()
        {
            return DataStorage.GetObject( Info, typeof( CharacterInfo ) ) as CharacterInfo;
        }

        /// <summary>
        /// Same lookup pattern for CurSect, returning null when the object found is not a SectInfo.
        /// </summary>
        public SectInfo GetCurSectObject()
        {
            return DataStorage.GetObject( CurSect, typeof( SectInfo ) ) as SectInfo;
        }

        /// <summary>
        /// Same lookup pattern for CurSectStatus, returning null when the object found is not a
        /// SectStatus.
        /// </summary>
        public SectStatus GetCurSectStatusObject()
        {
            return DataStorage.GetObject( CurSectStatus, typeof( SectStatus ) ) as SectStatus;
        }

        /// <summary>
        /// Builds a fresh instance and fills each field from the child node with the same name as
        /// the field. List fields are filled by appending to the lists made by the field
        /// initializers, so a name with no nodes leaves an empty list, and elements keep the order
        /// the reader yields them in.
        /// </summary>
        public static object ReadPlayerCharacterItemInfo( IDataReader reader )
        {
            PlayerCharacterItemInfo info = new PlayerCharacterItemInfo();
            info.Info = ObjectType.ReadString( reader.Node( "Info" ) );
            info.Lv = ObjectType.ReadInt32( reader.Node( "Lv" ) );
            info.LvExp = ObjectType.ReadInt32( reader.Node( "LvExp" ) );
            // Each child node under LvSpecBreakItem becomes one entry, read through the shared
            // PlayerCharacterLvItem type-info.
            foreach ( IDataReader node in reader.Nodes( "LvSpecBreakItem" ) )
            {
                info.LvSpecBreakItem.Add( (PlayerCharacterLvItem)CoreModelFormatter.PlayerCharacterLvItemTypeInfo.Read( node ) );
            }
            foreach ( IDataReader node in reader.Nodes( "DestinySkill" ) )
            {
                info.DestinySkill.Add( ObjectType.ReadString( node ) );
            }
            // Single nested objects are read with the type-info of their own model group and
            // stored as returned.
            info.EleAptitude = (AllAttrValue)AttributeModelFormatter.AllAttrValueTypeInfo.Read( reader.Node( "EleAptitude" ) );
            info.DrugAddAttr = (AllAttrValue)AttributeModelFormatter.AllAttrValueTypeInfo.Read( reader.Node( "DrugAddAttr" ) );
            foreach ( IDataReader node in reader.Nodes( "Equips" ) )
            {
                info.Equips.Add( (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read( node ) );
            }
            foreach ( IDataReader node in reader.Nodes( "Skills" ) )
            {
                info.Skills.Add( (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read( node ) );
            }
            foreach ( IDataReader node in reader.Nodes( "SkillActive" ) )
            {
                info.SkillActive.Add( ObjectType.ReadString( node ) );
            }
            // No expected type is passed, because the field's declared type is abstract; which
            // concrete class gets created is left to ObjectType.ReadObject.
            info.ExInfo = (PlayerCharacterItemEx)ObjectType.ReadObject( reader.Node( "ExInfo" ), (Type)null );
            info.CurHp = ObjectType.ReadInt32( reader.Node( "CurHp" ) );
            info.CurBreakEvent = (PlayerBreakSkillEvent)CoreModelFormatter.PlayerBreakSkillEventTypeInfo.Read( reader.Node( "CurBreakEvent" ) );
            foreach ( IDataReader node in reader.Nodes( "ReBreakLv" ) )
            {
                info.ReBreakLv.Add( ObjectType.ReadInt32( node ) );
            }
            info.CurSect = ObjectType.ReadString( reader.Node( "CurSect" ) );
            info.CurSectStatus = ObjectType.ReadString( reader.Node( "CurSectStatus" ) );
            foreach ( IDataReader node in reader.Nodes( "TempAttr" ) )
            {
                info.TempAttr.Add( (TempAttr)CoreModelFormatter.TempAttrTypeInfo.Read( node ) );
            }
            foreach ( IDataReader node in reader.Nodes( "LoadItemSkills" ) )
            {
                info.LoadItemSkills.Add( ObjectType.ReadString( node ) );
            }
            info.RoleShape = (RoleShapeInfo)CoreModelFormatter.RoleShapeInfoTypeInfo.Read( reader.Node( "RoleShape" ) );
            info.RoleShapeAvatar = (RoleShapeAvatarInfo)CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.Read( reader.Node( "RoleShapeAvatar" ) );
            info.RoleShapeBmAvatar = (RoleShapeBmAvatarInfo)CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.Read( reader.Node( "RoleShapeBmAvatar" ) );
            return info;
        }

        /// <summary>
        /// Writes under the same node names and in the same order that Read looks up, so a written
        /// record reads back into the same fields. Passing null writes nothing at all.
        /// </summary>
        public static void WritePlayerCharacterItemInfo( IDataWriter writer, object value )
        {
            PlayerCharacterItemInfo info = (PlayerCharacterItemInfo)value;
            if ( info == null )
            {
                return;
            }

            ObjectType.WriteString( writer.Node( "Info" ), info.Info );
            ObjectType.WriteInt32( writer.Node( "Lv" ), info.Lv );
            ObjectType.WriteInt32( writer.Node( "LvExp" ), info.LvExp );

            // A null list is written as an array of length zero. After a round trip through Read
            // it therefore comes back as an empty list, not null: LvSpecBreakItem set to null
            // writes a count of 0, and Read keeps the initializer's empty list.
            if ( info.LvSpecBreakItem != null )
            {
                // The count given to Nodes is the list's Count, Item() is called once per element,
                // and Finish closes the array. Changing the list during the loop would make the
                // enumerator throw.
                IDataArrayWriter array = writer.Nodes( "LvSpecBreakItem", info.LvSpecBreakItem.Count );
                foreach ( PlayerCharacterLvItem item in info.LvSpecBreakItem )
                {
                    CoreModelFormatter.PlayerCharacterLvItemTypeInfo.Write( array.Item(), item );
                }
                array.Finish();
            }
            else
            {
                writer.Nodes( "LvSpecBreakItem", 0 ).Finish();
            }

            if ( info.DestinySkill != null )
            {
                IDataArrayWriter array = writer.Nodes( "DestinySkill", info.DestinySkill.Count );
                foreach ( string item in info.DestinySkill )
                {
                    ObjectType.WriteString( array.Item(), item );
                }
                array.Finish();
            }
            else
            {
                writer.Nodes( "DestinySkill", 0 ).Finish();
            }

            // Single nested objects are written even when null; how a null is stored is up to each
            // type-info's Write.
            AttributeModelFormatter.AllAttrValueTypeInfo.Write( writer.Node( "EleAptitude" ), info.EleAptitude );
            AttributeModelFormatter.AllAttrValueTypeInfo.Write( writer.Node( "DrugAddAttr" ), info.DrugAddAttr );

            if ( info.Equips != null )
            {
                IDataArrayWriter array = writer.Nodes( "Equips", info.Equips.Count );
                foreach ( PlayerInventoryItem item in info.Equips )
                {
                    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write( array.Item(), item );
                }
                array.Finish();
            }
            else
            {
                writer.Nodes( "Equips", 0 ).Finish();
            }

            if ( info.Skills != null )
            {
                IDataArrayWriter array = writer.Nodes( "Skills", info.Skills.Count );
                foreach ( PlayerInventoryItem item in info.Skills )
                {
                    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write( array.Item(), item );
                }
                array.Finish();
            }
            else
            {
                writer.Nodes( "Skills", 0 ).Finish();
            }

            if ( info.SkillActive != null )
            {
                IDataArrayWriter array = writer.Nodes( "SkillActive", info.SkillActive.Count );
                foreach ( string item in info.SkillActive )
                {
                    ObjectType.WriteString( array.Item(), item );
                }
                array.Finish();
            }
            else
            {
                writer.Nodes( "SkillActive", 0 ).Finish();
            }

            // Matches the untyped ReadObject call in Read, so the subclass instance goes through
            // the generic ObjectType path in both directions.
            ObjectType.WriteObject( writer.Node( "ExInfo" ), info.ExInfo, false );
            ObjectType.WriteInt32( writer.Node( "CurHp" ), info.CurHp );
            CoreModelFormatter.PlayerBreakSkillEventTypeInfo.Write( writer.Node( "CurBreakEvent" ), info.CurBreakEvent );

            if ( info.ReBreakLv != null )
            {
                IDataArrayWriter array = writer.Nodes( "ReBreakLv", info.ReBreakLv.Count );
                foreach ( int item in info.ReBreakLv )
                {
                    ObjectType.WriteInt32( array.Item(), item );
                }
                array.Finish();
            }
            else
            {
                writer.Nodes( "ReBreakLv", 0 ).Finish();
            }

            ObjectType.WriteString( writer.Node( "CurSect" ), info.CurSect );
            ObjectType.WriteString( writer.Node( "CurSectStatus" ), info.CurSectStatus );

            if ( info.TempAttr != null )
            {
                IDataArrayWriter array = writer.Nodes( "TempAttr", info.TempAttr.Count );
                foreach ( TempAttr item in info.TempAttr )
                {
                    CoreModelFormatter.TempAttrTypeInfo.Write( array.Item(), item );
                }
                array.Finish();
            }
            else
            {
                writer.Nodes( "TempAttr", 0 ).Finish();
            }

            if ( info.LoadItemSkills != null )
            {
                IDataArrayWriter array = writer.Nodes( "LoadItemSkills", info.LoadItemSkills.Count );
                foreach ( string item in info.LoadItemSkills )
                {
                    ObjectType.WriteString( array.Item(), item );
                }
                array.Finish();
            }
            else
            {
                writer.Nodes( "LoadItemSkills", 0 ).Finish();
            }

            CoreModelFormatter.RoleShapeInfoTypeInfo.Write( writer.Node( "RoleShape" ), info.RoleShape );
            CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.Write( writer.Node( "RoleShapeAvatar" ), info.RoleShapeAvatar );
            CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.Write( writer.Node( "RoleShapeBmAvatar" ), info.RoleShapeBmAvatar );
        }

        /// <summary>
        /// Copies source into target, or into a new instance when target is null, and returns the
        /// result. A null source returns a new empty instance when autoNew is true and null
        /// otherwise, and target is left untouched; for example, cloning null into t with autoNew
        /// false returns null and t keeps its values.
        /// </summary>
        public static object ClonePlayerCharacterItemInfo( object source, object target, bool autoNew )
        {
            if ( source == null )
            {
                return autoNew ? new PlayerCharacterItemInfo() : null;
            }

            PlayerCharacterItemInfo src = (PlayerCharacterItemInfo)source;
            PlayerCharacterItemInfo dst = target != null ? (PlayerCharacterItemInfo)target : new PlayerCharacterItemInfo();

            // Strings and ints are copied as values; keys such as Info therefore still name the
            // same records in the clone.
            dst.Info = src.Info;
            dst.Lv = src.Lv;
            dst.LvExp = src.LvExp;

            // Each target list is cleared and refilled rather than replaced, so the target keeps
            // its own list objects; without Clear, cloning into a reused target would append to
            // its old entries. Elements are cloned with a null target and autoNew passed through,
            // not added by reference.
            dst.LvSpecBreakItem.Clear();
            foreach ( PlayerCharacterLvItem item in src.LvSpecBreakItem )
            {
                dst.LvSpecBreakItem.Add( (PlayerCharacterLvItem)CoreModelFormatter.PlayerCharacterLvItemTypeInfo.Clone( item, null, autoNew ) );
            }

            dst.DestinySkill.Clear();
            foreach ( string item in src.DestinySkill )
            {
                dst.DestinySkill.Add( item );
            }

            // Single nested objects are cloned with a null target too, so the target's previous
            // EleAptitude or DrugAddAttr instance is replaced by the result, not updated in place.
            dst.EleAptitude = (AllAttrValue)AttributeModelFormatter.AllAttrValueTypeInfo.Clone( src.EleAptitude, null, autoNew );
            dst.DrugAddAttr = (AllAttrValue)AttributeModelFormatter.AllAttrValueTypeInfo.Clone( src.DrugAddAttr, null, autoNew );

            dst.Equips.Clear();
            foreach ( PlayerInventoryItem item in src.Equips )
            {
                dst.Equips.Add( (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone( item, null, autoNew ) );
            }

            dst.Skills.Clear();
            foreach ( PlayerInventoryItem item in src.Skills )
            {
                dst.Skills.Add( (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone( item, null, autoNew ) );
            }

            dst.SkillActive.Clear();
            foreach ( string item in src.SkillActive )
            {
                dst.SkillActive.Add( item );
            }

            // Generic clone, because the runtime type is some subclass of the abstract field type.
            dst.ExInfo = ObjectType.Clone<PlayerCharacterItemEx>( src.ExInfo, null, autoNew );
            dst.CurHp = src.CurHp;
            dst.CurBreakEvent = (PlayerBreakSkillEvent)CoreModelFormatter.PlayerBreakSkillEventTypeInfo.Clone( src.CurBreakEvent, null, autoNew );

            // Ints are copied one by one into the target's cleared list.
            dst.ReBreakLv.Clear();
            foreach ( int item in src.ReBreakLv )
            {
                dst.ReBreakLv.Add( item );
            }

            dst.CurSect = src.CurSect;
            dst.CurSectStatus = src.CurSectStatus;

            dst.TempAttr.Clear();
            foreach ( TempAttr item in src.TempAttr )
            {
                dst.TempAttr.Add( (TempAttr)CoreModelFormatter.TempAttrTypeInfo.Clone( item, null, autoNew ) );
            }

            dst.LoadItemSkills.Clear();
            foreach ( string item in src.LoadItemSkills )
            {
                dst.LoadItemSkills.Add( item );
            }

            dst.RoleShape = (RoleShapeInfo)CoreModelFormatter.RoleShapeInfoTypeInfo.Clone( src.RoleShape, null, autoNew );
            dst.RoleShapeAvatar = (RoleShapeAvatarInfo)CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.Clone( src.RoleShapeAvatar, null, autoNew );
            dst.RoleShapeBmAvatar = (RoleShapeBmAvatarInfo)CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.Clone( src.RoleShapeBmAvatar, null, autoNew );
            return dst;
        }

        /// <summary>
        /// Deep, order-sensitive comparison that returns false at the first field that differs. Two
        /// nulls are equal and a single null is not. An argument of any other type makes the casts
        /// throw InvalidCastException.
        /// </summary>
        public static bool ObjectEqualsPlayerCharacterItemInfo( object obj1, object obj2 )
        {
            PlayerCharacterItemInfo left = (PlayerCharacterItemInfo)obj1;
            PlayerCharacterItemInfo right = (PlayerCharacterItemInfo)obj2;

            if ( left == null && right == null )
                return true;
            if ( left == null || right == null )
                return false;

            // String == compares contents, so two distinct string objects with the same characters
            // count as equal.
            if ( left.Info != right.Info )
                return false;
            if ( left.Lv != right.Lv )
                return false;
            if ( left.LvExp != right.LvExp )
                return false;

            // Checking Count first keeps right[i] in range inside the loop and settles lists of
            // different length at once.
            if ( left.LvSpecBreakItem.Count != right.LvSpecBreakItem.Count )
                return false;
            for ( int i = 0; i < left.LvSpecBreakItem.Count; i++ )
            {
                if ( !CoreModelFormatter.PlayerCharacterLvItemTypeInfo.ObjectEquals( left.LvSpecBreakItem[i], right.LvSpecBreakItem[i] ) )
                    return false;
            }

            if ( left.DestinySkill.Count != right.DestinySkill.Count )
                return false;
            for ( int i = 0; i < left.DestinySkill.Count; i++ )
            {
                if ( left.DestinySkill[i] != right.DestinySkill[i] )
                    return false;
            }

            if ( !AttributeModelFormatter.AllAttrValueTypeInfo.ObjectEquals( left.EleAptitude, right.EleAptitude ) )
                return false;
            if ( !AttributeModelFormatter.AllAttrValueTypeInfo.ObjectEquals( left.DrugAddAttr, right.DrugAddAttr ) )
                return false;

            if ( left.Equips.Count != right.Equips.Count )
                return false;
            for ( int i = 0; i < left.Equips.Count; i++ )
            {
                if ( !InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals( left.Equips[i], right.Equips[i] ) )
                    return false;
            }

            if ( left.Skills.Count != right.Skills.Count )
                return false;
            for ( int i = 0; i < left.Skills.Count; i++ )
            {
                if ( !InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals( left.Skills[i], right.Skills[i] ) )
                    return false;
            }

            if ( left.SkillActive.Count != right.SkillActive.Count )
                return false;
            for ( int i = 0; i < left.SkillActive.Count; i++ )
            {
                if ( left.SkillActive[i] != right.SkillActive[i] )
                    return false;
            }

            // Generic comparison for the abstract-typed field, matching how it is read, written
            // and cloned.
            if ( !ObjectType.ObjectEquals( left.ExInfo, right.ExInfo ) )
                return false;
            if ( left.CurHp != right.CurHp )
                return false;
            if ( !CoreModelFormatter.PlayerBreakSkillEventTypeInfo.ObjectEquals( left.CurBreakEvent, right.CurBreakEvent ) )
                return false;

            // Int lists are compared element by element after the same Count check as the other
            // lists.
            if ( left.ReBreakLv.Count != right.ReBreakLv.Count )
                return false;
            for ( int i = 0; i < left.ReBreakLv.Count; i++ )
            {
                if ( left.ReBreakLv[i] != right.ReBreakLv[i] )
                    return false;
            }

            if ( left.CurSect != right.CurSect )
                return false;
            if ( left.CurSectStatus != right.CurSectStatus )
                return false;

            if ( left.TempAttr.Count != right.TempAttr.Count )
                return false;
            for ( int i = 0; i < left.TempAttr.Count; i++ )
            {
                if ( !CoreModelFormatter.TempAttrTypeInfo.ObjectEquals( left.TempAttr[i], right.TempAttr[i] ) )
                    return false;
            }

            if ( left.LoadItemSkills.Count != right.LoadItemSkills.Count )
                return false;
            for ( int i = 0; i < left.LoadItemSkills.Count; i++ )
            {
                if ( left.LoadItemSkills[i] != right.LoadItemSkills[i] )
                    return false;
            }

            // The three appearance records are compared last through their own type-infos, in the
            // same order they are written.
            if ( !CoreModelFormatter.RoleShapeInfoTypeInfo.ObjectEquals( left.RoleShape, right.RoleShape ) )
                return false;
            if ( !CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.ObjectEquals( left.RoleShapeAvatar, right.RoleShapeAvatar ) )
                return false;
            if ( !CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.ObjectEquals( left.RoleShapeBmAvatar, right.RoleShapeBmAvatar ) )
                return false;

            return true;
        }

        /// <summary>
        /// Hands each field's current value to ex under its node name, in the same order as the
        /// other methods, and stores what ex returns back into the field. Every returned value must
        /// match the field's type; for the int fields it must be a boxed int, since unboxing null
        /// or another type throws. A null obj means ex is never called.
        /// </summary>
        public static void ExchangePlayerCharacterItemInfo( object obj, IExchange ex )
        {
            PlayerCharacterItemInfo info = (PlayerCharacterItemInfo)obj;
            if ( info == null )
            {
                return;
            }

            info.Info = (string)ex.Exchange( "Info", info.Info );
            info.Lv = (int)ex.Exchange( "Lv", info.Lv );
            info.LvExp = (int)ex.Exchange( "LvExp", info.LvExp );
            // Lists are swapped as whole objects here, unlike in Clone, which refills them;
            // whatever list ex returns, null included, becomes the field's value.
            info.LvSpecBreakItem = (List<PlayerCharacterLvItem>)ex.Exchange( "LvSpecBreakItem", info.LvSpecBreakItem );
            info.DestinySkill = (List<string>)ex.Exchange( "DestinySkill", info.DestinySkill );
            info.EleAptitude = (AllAttrValue)ex.Exchange( "EleAptitude", info.EleAptitude );
            info.DrugAddAttr = (AllAttrValue)ex.Exchange( "DrugAddAttr", info.DrugAddAttr );
            info.Equips = (List<PlayerInventoryItem>)ex.Exchange( "Equips", info.Equips );
            info.Skills = (List<PlayerInventoryItem>)ex.Exchange( "Skills", info.Skills );
            info.SkillActive = (List<string>)ex.Exchange( "SkillActive", info.SkillActive );
            info.ExInfo = (PlayerCharacterItemEx)ex.Exchange( "ExInfo", info.ExInfo );
            info.CurHp = (int)ex.Exchange( "CurHp", info.CurHp );
            info.CurBreakEvent = (PlayerBreakSkillEvent)ex.Exchange( "CurBreakEvent", info.CurBreakEvent );
            info.ReBreakLv = (List<int>)ex.Exchange( "ReBreakLv", info.ReBreakLv );
            info.CurSect = (string)ex.Exchange( "CurSect", info.CurSect );
            info.CurSectStatus = (string)ex.Exchange( "CurSectStatus", info.CurSectStatus );
            info.TempAttr = (List<TempAttr>)ex.Exchange( "TempAttr", info.TempAttr );
            info.LoadItemSkills = (List<string>)ex.Exchange( "LoadItemSkills", info.LoadItemSkills );
            info.RoleShape = (RoleShapeInfo)ex.Exchange( "RoleShape", info.RoleShape );
            info.RoleShapeAvatar = (RoleShapeAvatarInfo)ex.Exchange( "RoleShapeAvatar", info.RoleShapeAvatar );
            info.RoleShapeBmAvatar = (RoleShapeBmAvatarInfo)ex.Exchange( "RoleShapeBmAvatar", info.RoleShapeBmAvatar );
        }
    }
}
