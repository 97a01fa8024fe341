/*
 * Holds a set of character attributes (level, day, fight data, display resources and sect keys)
 * with the same static Read, Write, Clone, ObjectEquals and Exchange handlers as the other models.
 * Several string fields are keys that the Get...Object methods resolve in Melvitor.DataStorage.
 * Each call reads the key's current value, so changing a key changes what the method returns.
 * FightInfo and DialogIcon are nested models handled through CoreModelFormatter and
 * ViewModelFormatter. Likes is the only list, and Read and Write use matching node names that form
 * the stored format.
 */
using System.Collections.Generic;

namespace ZalreRen.Models.CoreModels
{
    public class CharacterDynamicAttr
    {
        /// <summary>
        /// Lv and Day are plain ints. No range is enforced in this class, so negative values pass
        /// through Read, Clone and Exchange unchanged.
        /// </summary>
        public int Lv;

        public int Day;

        public CharacterTemplateInfo FightInfo;

        public string Title;

        public string Age;

        public string PicPath; // 大图片资源

        public string AnimPath; // 大动画资源

        /// <summary>
        /// Starts empty and is used without a null check by Read, Clone and ObjectEquals. Nothing
        /// here prevents repeated ItemType values.
        /// </summary>
        public List<InventoryModels.ItemType> Likes = new List<InventoryModels.ItemType>();

        public string Subordinate; // 隶属阵营

        public ViewModels.DialogIconInfo DialogIcon; // 动态立绘图标

        public string Dialog; // 对话引用

        public string FightRes;

        public string HeadIcon;

        public string RoleShape; //战斗图

        public string RoleAvatarShape; //立绘图

        public string Desc; // 描述或简介

        public string CurSect; //当前门派属性

        public string CurSectStatus; //该门派当前职位



        public FavorabilityDialog GetDialogObject()
        {
            // Dialog is a key into Melvitor.DataStorage. The "as" cast gives null when the stored
            // object is of another type, and each call looks it up again.
            return Melvitor.DataStorage.GetObject(Dialog, typeof(FavorabilityDialog)) as FavorabilityDialog;
        }

        /// <summary>
        /// RoleShape is looked up as the same RoleShapeInfo type as RoleAvatarShape; the two
        /// methods differ only in which key field they read.
        /// </summary>
        public RoleShapeInfo GetRoleShapeObject()
        {
            return Melvitor.DataStorage.GetObject(RoleShape, typeof(RoleShapeInfo)) as RoleShapeInfo;
        }

        public RoleShapeInfo GetRoleAvatarShapeObject()
        {
            return Melvitor.DataStorage.GetObject(RoleAvatarShape, typeof(RoleShapeInfo)) as RoleShapeInfo;
        }

        /// <summary>
        /// CurSect and CurSectStatus are looked up as two different types. Each key must name an
        /// object stored as SectInfo or SectStatus respectively, or the as cast yields null.
        /// </summary>
        public SectModels.SectInfo GetCurSectObject()
        {
            return Melvitor.DataStorage.GetObject(CurSect, typeof(SectModels.SectInfo)) as SectModels.SectInfo;
        }

        public SectModels.SectStatus GetCurSectStatusObject()
        {
            return Melvitor.DataStorage.GetObject(CurSectStatus, typeof(SectModels.SectStatus)) as SectModels.SectStatus;
        }


        /// <summary>
        /// Builds a fresh instance and fills each field from the child node of the same name. Likes
        /// gets one enum value per array node, in stored order.
        /// </summary>
        public static object ReadCharacterDynamicAttr(Melvitor.IDataReader reader)
        {
            CharacterDynamicAttr instance = new CharacterDynamicAttr();
            instance.Lv = Melvitor.ObjectType.ReadInt32(reader.Node("Lv"));
            instance.Day = Melvitor.ObjectType.ReadInt32(reader.Node("Day"));
            instance.FightInfo = (CharacterTemplateInfo)CoreModelFormatter.CharacterTemplateInfoTypeInfo.Read(reader.Node("FightInfo"));
            instance.Title = Melvitor.ObjectType.ReadString(reader.Node("Title"));
            instance.Age = Melvitor.ObjectType.ReadString(reader.Node("Age"));
            instance.PicPath = Melvitor.ObjectType.ReadString(reader.Node("PicPath"));
            instance.AnimPath = Melvitor.ObjectType.ReadString(reader.Node("AnimPath"));
            foreach (Melvitor.IDataReader node in reader.Nodes("Likes"))
            {
                // ReadEnum returns object, so each value is cast to ItemType before it can go into
                // the typed list.
                instance.Likes.Add((InventoryModels.ItemType)Melvitor.ObjectType.ReadEnum(node, typeof(InventoryModels.ItemType)));
            }
            instance.Subordinate = Melvitor.ObjectType.ReadString(reader.Node("Subordinate"));
            instance.DialogIcon = (ViewModels.DialogIconInfo)ViewModels.ViewModelFormatter.DialogIconInfoTypeInfo.Read(reader.Node("DialogIcon"));
            instance.Dialog = Melvitor.ObjectType.ReadString(reader.Node("Dialog"));
            instance.FightRes = Melvitor.ObjectType.ReadString(reader.Node("FightRes"));
            instance.HeadIcon = Melvitor.ObjectType.ReadString(reader.Node("HeadIcon"));
            instance.RoleShape = Melvitor.ObjectType.ReadString(reader.Node("RoleShape"));
            instance.RoleAvatarShape = Melvitor.ObjectType.ReadString(reader.Node("RoleAvatarShape"));
            instance.Desc = Melvitor.ObjectType.ReadString(reader.Node("Desc"));
            instance.CurSect = Melvitor.ObjectType.ReadString(reader.Node("CurSect"));
            instance.CurSectStatus = Melvitor.ObjectType.ReadString(reader.Node("CurSectStatus"));
            return instance;
        }

        /// <summary>
        /// A null value writes nothing. Likes is written as a sized array at the same position Read
        /// reads it, so two likes give Nodes("Likes", 2), two Item calls and Finish. A null Likes
        /// becomes a zero-entry array, which reads back as an empty list.
        /// </summary>
        public static void WriteCharacterDynamicAttr(Melvitor.IDataWriter writer, object value)
        {
            CharacterDynamicAttr instance = (CharacterDynamicAttr)value;
            if (instance == null)
                return;
            Melvitor.ObjectType.WriteInt32(writer.Node("Lv"), instance.Lv);
            Melvitor.ObjectType.WriteInt32(writer.Node("Day"), instance.Day);
            CoreModelFormatter.CharacterTemplateInfoTypeInfo.Write(writer.Node("FightInfo"), instance.FightInfo);
            Melvitor.ObjectType.WriteString(writer.Node("Title"), instance.Title);
            Melvitor.ObjectType.WriteString(writer.Node("Age"), instance.Age);
            Melvitor.ObjectType.WriteString(writer.Node("PicPath"), instance.PicPath);
            Melvitor.ObjectType.WriteString(writer.Node("AnimPath"), instance.AnimPath);
            if (instance.Likes != null)
            {
                Melvitor.IDataArrayWriter nodearray = writer.Nodes("Likes", instance.Likes.Count);
                foreach (InventoryModels.ItemType item in instance.Likes)
                {
                    Melvitor.ObjectType.WriteEnum(nodearray.Item(), item);
                }
                nodearray.Finish();
            }
            else
            {
                writer.Nodes("Likes", 0).Finish();
            }
            Melvitor.ObjectType.WriteString(writer.Node("Subordinate"), instance.Subordinate);
            ViewModels.ViewModelFormatter.DialogIconInfoTypeInfo.Write(writer.Node("DialogIcon"), instance.DialogIcon);
            Melvitor.ObjectType.WriteString(writer.Node("Dialog"), instance.Dialog);
            Melvitor.ObjectType.WriteString(writer.Node("FightRes"), instance.FightRes);
            Melvitor.ObjectType.WriteString(writer.Node("HeadIcon"), instance.HeadIcon);
            Melvitor.ObjectType.WriteString(writer.Node("RoleShape"), instance.RoleShape);
            Melvitor.ObjectType.WriteString(writer.Node("RoleAvatarShape"), instance.RoleAvatarShape);
            Melvitor.ObjectType.WriteString(writer.Node("Desc"), instance.Desc);
            Melvitor.ObjectType.WriteString(writer.Node("CurSect"), instance.CurSect);
            Melvitor.ObjectType.WriteString(writer.Node("CurSectStatus"), instance.CurSectStatus);
        }

        /// <summary>
        /// A null source returns a new default instance when autoNew is true and null otherwise.
        /// Otherwise Lv, Day and the string keys are assigned directly, and FightInfo and
        /// DialogIcon go through their handlers' Clone with null as target. Likes is cleared and
        /// refilled, so the target keeps its own list object.
        /// </summary>
        public static object CloneCharacterDynamicAttr(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new CharacterDynamicAttr() : null;
            }
            CharacterDynamicAttr from = (CharacterDynamicAttr)source;
            CharacterDynamicAttr to = target != null ? (CharacterDynamicAttr)target : new CharacterDynamicAttr();
            to.Lv = from.Lv;
            to.Day = from.Day;
            to.FightInfo = (CharacterTemplateInfo)CoreModelFormatter.CharacterTemplateInfoTypeInfo.Clone(from.FightInfo, null, autoNew);
            to.Title = from.Title;
            to.Age = from.Age;
            to.PicPath = from.PicPath;
            to.AnimPath = from.AnimPath;
            to.Likes.Clear();
            foreach (InventoryModels.ItemType item in from.Likes)
            {
                to.Likes.Add(item);
            }
            to.Subordinate = from.Subordinate;
            to.DialogIcon = (ViewModels.DialogIconInfo)ViewModels.ViewModelFormatter.DialogIconInfoTypeInfo.Clone(from.DialogIcon, null, autoNew);
            to.Dialog = from.Dialog;
            to.FightRes = from.FightRes;
            to.HeadIcon = from.HeadIcon;
            to.RoleShape = from.RoleShape;
            to.RoleAvatarShape = from.RoleAvatarShape;
            to.Desc = from.Desc;
            to.CurSect = from.CurSect;
            to.CurSectStatus = from.CurSectStatus;
            return to;
        }

        /// <summary>
        /// Both null gives true, and one null gives false; otherwise the first differing field
        /// returns false. Likes must match in count and order, so [x, y] and [y, x] differ.
        /// FightInfo and DialogIcon are compared through their type handlers, and strings by value.
        /// </summary>
        public static bool ObjectEqualsCharacterDynamicAttr(object obj1, object obj2)
        {
            CharacterDynamicAttr f1 = (CharacterDynamicAttr)obj1;
            CharacterDynamicAttr f2 = (CharacterDynamicAttr)obj2;
            if (f1 == null && f2 == null)
                return true;
            if (f1 == null || f2 == null)
                return false;
            if (f1.Lv != f2.Lv)
                return false;
            if (f1.Day != f2.Day)
                return false;
            if (!CoreModels.CoreModelFormatter.CharacterTemplateInfoTypeInfo.ObjectEquals(f1.FightInfo, f2.FightInfo))
                return false;
            if (f1.Title != f2.Title)
                return false;
            if (f1.Age != f2.Age)
                return false;
            if (f1.PicPath != f2.PicPath)
                return false;
            if (f1.AnimPath != f2.AnimPath)
                return false;
            if (f1.Likes.Count != f2.Likes.Count)
                return false;
            for (int i = 0; i < f1.Likes.Count; i++)
            {
                if (f1.Likes[i] != f2.Likes[i])
                    return false;
            }
            if (f1.Subordinate != f2.Subordinate)
                return false;
            if (!ViewModels.ViewModelFormatter.DialogIconInfoTypeInfo.ObjectEquals(f1.DialogIcon, f2.DialogIcon))
                return false;
            if (f1.Dialog != f2.Dialog)
                return false;
            if (f1.FightRes != f2.FightRes)
                return false;
            if (f1.HeadIcon != f2.HeadIcon)
                return false;
            if (f1.RoleShape != f2.RoleShape)
                return false;
            if (f1.RoleAvatarShape != f2.RoleAvatarShape)
                return false;
            if (f1.Desc != f2.Desc)
                return false;
            if (f1.CurSect != f2.CurSect)
                return false;
            if (f1.CurSectStatus != f2.CurSectStatus)
                return false;
            return true;
        }

        /// <summary>
        /// Every field, Likes included, is replaced by what ex.Exchange returns for its name, so
        /// the list is swapped rather than refilled. Each cast requires the returned object to have
        /// the field's type. A null object returns without calling ex.
        /// </summary>
        public static void ExchangeCharacterDynamicAttr(object obj, Melvitor.IExchange ex)
        {
            CharacterDynamicAttr f = (CharacterDynamicAttr)obj;
            if (f == null)
                return;
            f.Lv = (int)ex.Exchange("Lv", f.Lv);
            f.Day = (int)ex.Exchange("Day", f.Day);
            f.FightInfo = (CharacterTemplateInfo)ex.Exchange("FightInfo", f.FightInfo);
            f.Title = (string)ex.Exchange("Title", f.Title);
            f.Age = (string)ex.Exchange("Age", f.Age);
            f.PicPath = (string)ex.Exchange("PicPath", f.PicPath);
            f.AnimPath = (string)ex.Exchange("AnimPath", f.AnimPath);
            f.Likes = (List<InventoryModels.ItemType>)ex.Exchange("Likes", f.Likes);
            f.Subordinate = (string)ex.Exchange("Subordinate", f.Subordinate);
            f.DialogIcon = (ViewModels.DialogIconInfo)ex.Exchange("DialogIcon", f.DialogIcon);
            f.Dialog = (string)ex.Exchange("Dialog", f.Dialog);
            f.FightRes = (string)ex.Exchange("FightRes", f.FightRes);
            f.HeadIcon = (string)ex.Exchange("HeadIcon", f.HeadIcon);
            f.RoleShape = (string)ex.Exchange("RoleShape", f.RoleShape);
            f.RoleAvatarShape = (string)ex.Exchange("RoleAvatarShape", f.RoleAvatarShape);
            f.Desc = (string)ex.Exchange("Desc", f.Desc);
            f.CurSect = (string)ex.Exchange("CurSect", f.CurSect);
            f.CurSectStatus = (string)ex.Exchange("CurSectStatus", f.CurSectStatus);
        }
    }
}
