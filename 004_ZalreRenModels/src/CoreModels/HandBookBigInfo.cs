/*
 * Defines two handbook data classes. HandBookBigInfo is a tab record holding a title, a
 * HandBookType, a button icon and a detail image. HandBookCellData is a grid-cell record that also
 * carries query helpers. The helpers scan the HandBookInfo records in DataStorage, filter them by
 * HandBookType and by item type or TypeSmall string, and build cells whose Cell is the record's
 * data id and whose Index counts matches from 1 in storage order. Other helpers test or count
 * unlocked entries against a PlayerHandBook and format ratios as whole percentages, and each class
 * ends with static read, write, clone, equality and exchange routines keyed by field name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 图鉴大页签信息
    /// </summary>
    public class HandBookBigInfo
    {
        /// <summary>
        /// 大页签的标题
        /// </summary>
        public string NameTitle;
        /// <summary>
        /// 大页签的类型
        /// </summary>
        public HandBookType Type;
        /// <summary>
        /// 大页签的icon
        /// </summary>
        public string BtnIcon;
        /// <summary>
        /// 详情页的图片
        /// </summary>
        public string ParticularIcon;

        #region 数据&数据类接口实现

        /// <summary>
        /// Builds a new instance from the reader, taking each field from the child node that has
        /// the same name as the field.
        /// </summary>
        public static object ReadHandBookBigInfo(IDataReader reader)
        {
            HandBookBigInfo __target = new HandBookBigInfo();
            __target.NameTitle = ObjectType.ReadString(reader.Node("NameTitle"));
            // ReadEnum is given the target enum type and returns an object, so the cast back to
            // HandBookType is needed before assignment.
            __target.Type = (ZalreRen.Models.CoreModels.HandBookType)ObjectType.ReadEnum(reader.Node("Type"), typeof(ZalreRen.Models.CoreModels.HandBookType));
            __target.BtnIcon = ObjectType.ReadString(reader.Node("BtnIcon"));
            __target.ParticularIcon = ObjectType.ReadString(reader.Node("ParticularIcon"));
            return __target;
        }

        /// <summary>
        /// Writes the four fields under the same node names that ReadHandBookBigInfo looks up, so a
        /// written record reads back field for field.
        /// </summary>
        public static void WriteHandBookBigInfo(IDataWriter writer, object value)
        {
            HandBookBigInfo __target = (HandBookBigInfo)value;
            // A null value passes the cast and returns here, so nothing at all is written for it.
            if (__target == null) return;
            ObjectType.WriteString(writer.Node("NameTitle"), __target.NameTitle);
            ObjectType.WriteEnum(writer.Node("Type"), __target.Type);
            ObjectType.WriteString(writer.Node("BtnIcon"), __target.BtnIcon);
            ObjectType.WriteString(writer.Node("ParticularIcon"), __target.ParticularIcon);
        }

        /// <summary>
        /// Copies every field from source into target, creating a new target when none is passed.
        /// With a null source, autoNew decides the result: a fresh empty instance when true, null
        /// when false. All fields are strings or an enum, so assigning them one by one leaves
        /// nothing shared that could later be changed through the other object.
        /// </summary>
        public static object CloneHandBookBigInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new HandBookBigInfo();
                }
                else
                {
                    return null;
                }
            }

            var __source = (HandBookBigInfo)source;
            var __target = target != null ? (HandBookBigInfo)target : new HandBookBigInfo();

            __target.NameTitle = __source.NameTitle;
            __target.Type = __source.Type;
            __target.BtnIcon = __source.BtnIcon;
            __target.ParticularIcon = __source.ParticularIcon;

            return __target;
        }

        /// <summary>
        /// Compares field by field. Two nulls are equal and one null is unequal. The string fields
        /// compare by value through the string == operator.
        /// </summary>
        public static bool ObjectEqualsHandBookBigInfo(object obj1, object obj2)
        {
            HandBookBigInfo __obj1 = (HandBookBigInfo)obj1;
            HandBookBigInfo __obj2 = (HandBookBigInfo)obj2;

            if (__obj1 == null && __obj2 == null) return true;
            if (__obj1 == null || __obj2 == null) return false;

            if (__obj1.NameTitle != __obj2.NameTitle) return false;
            if (__obj1.Type != __obj2.Type) return false;
            if (__obj1.BtnIcon != __obj2.BtnIcon) return false;
            if (__obj1.ParticularIcon != __obj2.ParticularIcon) return false;

            return true;
        }

        /// <summary>
        /// Passes each field through the exchange under its own name and stores whatever comes
        /// back, so the IExchange passed in decides whether a value is kept or replaced; a null
        /// object is skipped.
        /// </summary>
        public static void ExchangeHandBookBigInfo(object obj, IExchange ex)
        {
            HandBookBigInfo target = (HandBookBigInfo)obj;
            if (target == null) return;

            target.NameTitle = (string)ex.Exchange("NameTitle", target.NameTitle);
            target.Type = (ZalreRen.Models.CoreModels.HandBookType)ex.Exchange("Type", target.Type);
            target.BtnIcon = (string)ex.Exchange("BtnIcon", target.BtnIcon);
            target.ParticularIcon = (string)ex.Exchange("ParticularIcon", target.ParticularIcon);
        }

        #endregion
    }

    /// <summary>
    /// 图鉴门
    /// 下的格子信息
    /// </summary>
    public class HandBookCellData
    {
        /// <summary>
        /// 大页签（怪物、采集、制作、装备）
        /// </summary>
        public string Config;

        /// <summary>
        /// 小格子具体物品（史莱姆）
        /// </summary>
        public string Cell;
        /// <summary>
        /// 图鉴id 格子id  每一个类型的顺序
        /// </summary>
        public int Index;
        /// <summary>
        /// 类型用于筛选每个大页签下的信息 怪物
        /// 武器
        /// 制作（食物）
        /// </summary>
        public HandBookType Type;
        /// <summary>
        /// 更小的类型
        /// </summary>
        public List<ZalreRen.Models.InventoryModels.ItemType> ChlidTypes = new List<ZalreRen.Models.InventoryModels.ItemType>();

        /// <summary>
        /// 根据列表类型类型更小获取图鉴列表信息
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="itemType"></param>
        /// <returns></returns>
        public List<HandBookCellData> GetHandBookLoopByType(HandBookType Type, ZalreRen.Models.InventoryModels.ItemType itemType)
        {
            // Walks every HandBookInfo and keeps those whose Type matches. For each kept record it
            // scans the item types of the linked inventory object and adds one cell for every
            // position whose type equals itemType.
            var HandBookdata = DataStorage.GetObjects<ZalreRen.Models.CoreModels.HandBookInfo>();
            List<HandBookCellData> ListData = new List<HandBookCellData>();
            int i = 1;
            foreach (var handBookInfo in HandBookdata)
            {
                if (Type == handBookInfo.Type)
                {
                    // The null-conditional chain makes the loop bound a null int? when the record
                    // or its inventory object is null, and j < null is false, so such records add
                    // nothing. If one inventory lists the same item type twice, that record yields
                    // two cells.
                    for (int j = 0; j < handBookInfo?.GetInventoryObject()?.Type.Count; j++)
                    {
                        if (itemType == handBookInfo.GetInventoryObject().Type[j])
                        {
                            HandBookCellData handBookCellData = new HandBookCellData();
                            // Cell holds the data id of the HandBookInfo, which GetCellObject
                            // later resolves back to the record.
                            handBookCellData.Cell = DataStorage.GetDataId(handBookInfo);
                            handBookCellData.Type = handBookInfo.Type;
                            // Index numbers the added cells from 1 in the order they are found, so
                            // three matches get 1, 2 and 3.
                            handBookCellData.Index = i;
                            ListData.Add(handBookCellData);
                            i++;
                        }
                    }
                }
            }

            return ListData;
        }

        /// <summary>
        /// 根据列表类型获取图鉴列表信息
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public List<HandBookCellData> GetAllHandBookLoop(HandBookType Type)
        {
            // Works like GetHandBookLoopByType without the item-type filter: it adds one cell per
            // HandBookInfo of the given Type, indexed from 1.
            var HandBookdata = DataStorage.GetObjects<ZalreRen.Models.CoreModels.HandBookInfo>();
            List<HandBookCellData> ListData = new List<HandBookCellData>();
            int i = 1;
            foreach (var handBookInfo in HandBookdata)
            {
                if (Type == handBookInfo.Type)
                {
                    HandBookCellData handBookCellData = new HandBookCellData();
                    handBookCellData.Cell = DataStorage.GetDataId(handBookInfo);
                    handBookCellData.Type = handBookInfo.Type;
                    handBookCellData.Index = i;
                    ListData.Add(handBookCellData);
                    i++;
                }
            }

            return ListData;
        }
        /// <summary>
        /// 获取当前类型下的孩子类型
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public List<ZalreRen.Models.InventoryModels.ItemType> GetChildTypeBtn(HandBookType Type)
        {
            // Collects the distinct item types of the inventory objects behind every HandBookInfo
            // of the given Type, in first-seen order. For Monster the inner scan is skipped, so
            // the list stays empty.
            var HandBookdata = DataStorage.GetObjects<ZalreRen.Models.CoreModels.HandBookInfo>();
            List<ZalreRen.Models.InventoryModels.ItemType> types = new List<ZalreRen.Models.InventoryModels.ItemType>();
            foreach (var handBookInfo in HandBookdata)
            {
                if (handBookInfo.Type == Type)
                {
                    if (Type != HandBookType.Monster)
                    {
                        // j runs from 1 to Count and the list is read at j - 1, so every position
                        // from 0 to Count - 1 is visited.
                        for (int j = 1; j <= handBookInfo?.GetInventoryObject().Type.Count; j++)
                        {
                            // Contains keeps each item type once. An inventory with [A, B]
                            // followed by one with [B, C] produces [A, B, C].
                            if (!types.Contains(handBookInfo.GetInventoryObject().Type[j - 1]))
                            {
                                types.Add(handBookInfo.GetInventoryObject().Type[j - 1]);
                            }
                        }
                    }
                }
            }

            return types;
        }

        /// <summary>
        /// 根据大页签以及Itemtype获取物品列表信息
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="itemType"></param>
        /// <returns></returns>
        public List<HandBookCellData> NewGetHandBookLoopByType(HandBookType Type, string itemType)
        {
            // Filters on the TypeSmall string instead of the inventory item types, so each
            // matching HandBookInfo yields exactly one cell.
            List<HandBookCellData> ListData = new List<HandBookCellData>();

            int i = 1;
            var HandBookdata = DataStorage.GetObjects<ZalreRen.Models.CoreModels.HandBookInfo>();
            foreach (var handBookInfo in HandBookdata)
            {
                // String == is an ordinal, case-sensitive comparison, so itemType must match
                // TypeSmall exactly.
                if (Type == handBookInfo.Type && itemType == handBookInfo.TypeSmall)
                {
                    HandBookCellData handBookCellData = new HandBookCellData();
                    handBookCellData.Cell = DataStorage.GetDataId(handBookInfo);
                    handBookCellData.Type = handBookInfo.Type;
                    handBookCellData.Index = i;
                    ListData.Add(handBookCellData);
                    i++;
                }
            }

            return ListData;
        }

        /// <summary>
        /// 根据物品key获取图鉴格子信息
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public HandBookCellData NewGetHandBookByKey(string item)
        {
            // Takes the first HandBookInfo whose Inventory equals the key and skips records that
            // have no Inventory.
            var handBookConfigs = DataStorage.GetObjects<ZalreRen.Models.CoreModels.HandBookInfo>().Where(o => o.Inventory != null && o.Inventory.Equals(item)).FirstOrDefault();
            //查询handBookConfigs所在的类型 获取总数从第几个开始遍历
            var HandBookdata = DataStorage.GetObjects<ZalreRen.Models.CoreModels.HandBookInfo>();
            // Takes the first tab record with the same HandBookType; its data id becomes the
            // Config of the returned cell.
            var handBookType = DataStorage.GetObjects<ZalreRen.Models.CoreModels.HandBookBigInfo>().Where(o => o != null && o.Type.Equals(handBookConfigs.Type)).FirstOrDefault();
            HandBookCellData handBookCellData = new HandBookCellData();

            // i counts every record of the matched type, not just matches, so Index is the 1-based
            // position of the match among same-type records. For example, if the record is the
            // third of its type, Index is 3.
            int i = 1;
            foreach (var handBookInfo in HandBookdata)
            {
                if (handBookInfo.Type== handBookConfigs.Type)
                {
                    // The test compares Inventory values rather than object identity. If several
                    // same-type records share the key, the position of the last one is kept, while
                    // Cell still names the first record found.
                    if (handBookConfigs.Inventory== handBookInfo.Inventory)
                    {
                        //给数据
                        handBookCellData.Config = DataStorage.GetDataId(handBookType);
                        handBookCellData.Cell = DataStorage.GetDataId(handBookConfigs);
                        handBookCellData.Type = handBookConfigs.Type;
                        handBookCellData.Index = i;
                    }
                    i++;
                }
               
            }

            return handBookCellData;
        }

        /// <summary>
        /// 根据类型获取大页签信息
        /// </summary>
        /// <param name="Type">页签类型</param>
        /// <returns></returns>
        public List<HandBookCellData> GetHandBookBigInfoByType(HandBookType Type)
        {
            // Returns one cell per tab record of the given Type. Only Config is set, to that
            // record's data id; Cell, Index and Type keep their defaults.
            var handbookdata = DataStorage.GetObjects<ZalreRen.Models.CoreModels.HandBookBigInfo>().Where(o => o.Type == Type);
            List<HandBookCellData> ListData = new List<HandBookCellData>();
            foreach (var handbook in handbookdata)
            {
                var handBookCellData = new HandBookCellData();
                handBookCellData.Config = DataStorage.GetDataId(handbook);
                ListData.Add(handBookCellData);
            }
            return ListData;
        }
        /// <summary>
        /// 获取二级类型
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public List<string> NewGetChildTypeBtn(HandBookType Type)
        {
            // Lists the distinct TypeSmall strings of the given Type in first-seen order. Unlike
            // GetChildTypeBtn it has no Monster exception. The strings are the same values that
            // NewGetHandBookLoopByType compares itemType against.
            var HandBookdata = DataStorage.GetObjects<ZalreRen.Models.CoreModels.HandBookInfo>();
            List<string> itemTypeBtnList = new List<string>();
            foreach (var handBookInfo in HandBookdata)
            {
                if (handBookInfo.Type== Type&& !itemTypeBtnList.Contains(handBookInfo.TypeSmall))
                {
                    itemTypeBtnList.Add(handBookInfo.TypeSmall);
                }
               
            }

            return itemTypeBtnList;
        }

        /// <summary>
        /// 根据配置表获取当前类型下的孩子类型
        /// </summary>
        /// <param name="handBookInfo"></param>
        /// <returns></returns>
        public List<ZalreRen.Models.InventoryModels.ItemType> GetRelevanceTipTypeBtn(ZalreRen.Models.CoreModels.HandBookInfo handBookInfo)
        {
            // Copies the item types of this record's inventory object in order, duplicates
            // included. Monster records give an empty list.
            List<ZalreRen.Models.InventoryModels.ItemType> types = new List<ZalreRen.Models.InventoryModels.ItemType>();
            if (handBookInfo.Type != HandBookType.Monster)
            {
                for (int i = 0; i < handBookInfo.GetInventoryObject().Type.Count; i++)
                {
                    types.Add(handBookInfo.GetInventoryObject().Type[i]);
                }
            }
            return types;
        }

        /// <summary>
        /// 根据配置表获取怪物掉落物品的类型
        /// </summary>
        /// <param name="handBookInfo"></param>
        /// <returns></returns>
        public List<ZalreRen.Models.InventoryModels.ItemType> GetRelevanceTipMonsterTypeBtn(ZalreRen.Models.CoreModels.HandBookInfo handBookInfo)
        {

            // Resolves each DropReward entry to an InventoryItemInfo through DataStorage. Their
            // item types are merged without duplicates, in first-seen order across all drops.
            List<ZalreRen.Models.InventoryModels.ItemType> types = new List<ZalreRen.Models.InventoryModels.ItemType>();
            foreach (var drop in handBookInfo.DropReward)
            {
                //获取物品表
                var invntory = DataStorage.GetObject<ZalreRen.Models.InventoryModels.InventoryItemInfo>(drop);
                for (int i = 0; i < invntory.Type.Count; i++)
                {
                    if (!types.Contains(invntory.Type[i]))
                    {
                        types.Add(invntory.Type[i]);
                    }
                }
            }
            return types;
        }

        /// <summary>
        /// 通过怪物配置关联 掉落物品或制作或采集物品
        /// </summary>
        /// <param name="handBookInfo"></param>
        /// <param name="itemType"></param>
        /// <param name="playData"></param>
        /// <returns></returns>
        public List<HandBookCellData> GetRelevanceMonsterChildLoopByType(ZalreRen.Models.CoreModels.HandBookInfo handBookInfo, string itemType, ZalreRen.Models.CoreModels.PlayerHandBook playData)
        {

            // Scans every HandBookInfo that shares the given record's Type. It adds a cell for
            // each IconShow entry whose Icon equals itemType.
            List<HandBookCellData> ListData = new List<HandBookCellData>();
         
            var HandBookdata = DataStorage.GetObjects<ZalreRen.Models.CoreModels.HandBookInfo>().Where(o => o.Type == handBookInfo.Type);
            int i = 1;
            foreach (var handBook in HandBookdata)
            {
            bool isOpen = IsHandBookOpen(handBook.Type, playData, handBook.Monster);
                            //在关联物品里则会创建当前物品
                            for (int j = 0; j < handBook.IconShow.Count; j++)
                            {
                            isOpen=true;
                        if (isOpen)
                        {
                            // One record can add several cells when more than one of its IconShow
                            // entries has the same Icon. Index keeps counting across records.
                            if (itemType == handBook.IconShow[j].Icon)
                            {
                                HandBookCellData handBookCellData = new HandBookCellData();
                                handBookCellData.Cell = DataStorage.GetDataId(handBook);
                                handBookCellData.Type = handBook.Type;
                                handBookCellData.Index = i;
                                ListData.Add(handBookCellData);
                                i++;
                            }
                         }
                            }
                        
                    }
                
            return ListData;
        }
        /// <summary>
        /// 通过制作或者采集配置关联 关联获取物品列表信息
        /// </summary>
        /// <param name="handBookInfo"></param>
        /// <param name="itemType"></param>
        /// <param name="playData"></param>
        /// <returns></returns>
        public List<HandBookCellData> GetRelevanceTipChildLoopByType(ZalreRen.Models.CoreModels.HandBookInfo handBookInfo, ZalreRen.Models.InventoryModels.ItemType itemType, ZalreRen.Models.CoreModels.PlayerHandBook playData)
        {
            // Adds one cell for each non-Monster HandBookInfo whose inventory object reports the
            // requested item type through HasType, indexed from 1 in storage order.
            List<HandBookCellData> ListData = new List<HandBookCellData>();
            var HandBookdata = DataStorage.GetObjects<ZalreRen.Models.CoreModels.HandBookInfo>();
            int i = 1;
            foreach (var handBook in HandBookdata)
            {
                bool isOpen = IsHandBookOpen(handBook.Type, playData, handBook.Inventory);
                isOpen = true;
                // Monster records are set aside before GetInventoryObject and HasType are called
                // on them.
                if (handBook.Type != HandBookType.Monster)
                {
                    if (handBook.GetInventoryObject().HasType(itemType))
                    {
                       if(isOpen)
                        {
                            HandBookCellData handBookCellData = new HandBookCellData();
                            handBookCellData.Cell = DataStorage.GetDataId(handBook);
                            handBookCellData.Type = handBook.Type;
                            handBookCellData.Index = i;
                            ListData.Add(handBookCellData);
                            i++;
                        }
                        
                    }
                }
            }

            return ListData;
        }
        /// <summary>
        /// 获取当前大页签下已解锁的数量百分比
        /// </summary>
        /// <param name="data"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public string GetHandBookAmountPerByHandBookType(ZalreRen.Models.CoreModels.PlayerHandBook data, ZalreRen.Models.CoreModels.HandBookType type)
        {
            //byType获取当前类型下的数量
            var byType = DataStorage.GetObjects<ZalreRen.Models.CoreModels.HandBookInfo>().Where(o => o.Type == type).ToList();
            // Counts the unlocked records of the type by looking each one up in the PlayerHandBook
            // list that belongs to that type. The count is then divided by the number of records
            // of the type.
            int amount = 0;
            string collectAmount;
            foreach (var handBook in byType)
            {
                // The branch depends only on the type argument, which is the same for every record
                // in byType, so one call checks every record against one player list.
                if (type == ZalreRen.Models.CoreModels.HandBookType.Monster)
                {
                    if (data.Monsters.Contains(handBook.ExId))
                    {
                        amount++;
                    }
                }
                else if (ZalreRen.Models.CoreModels.HandBookType.Gather == type)
                {

                    if (data.Gather.Contains(handBook.ExId))
                    {
                        amount++;
                    }

                }
                else if (ZalreRen.Models.CoreModels.HandBookType.Produce == type)
                {

                    if (data.Produce.Contains(handBook.ExId))
                    {
                        amount++;
                    }

                }
                else
                {
                    //装备
                    if (data.Produce.Contains(handBook.Inventory))
                    {
                        amount++;
                    }
                }

            }
            // The float cast gives floating-point division, and format P0 multiplies by 100 and
            // rounds to a whole percent. For example, 1 of 3 unlocked shows as 33 percent, with
            // the sign and spacing set by the current culture.
            collectAmount = ((float)amount * 1f / byType.Count).ToString("P0");
            return collectAmount;
        }
        /// <summary>
        /// 获取图鉴总收集百分比
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetHandBookAmount(ZalreRen.Models.CoreModels.PlayerHandBook data)
        {
            // Divides the stored CollectAmount by the count of all non-null HandBookInfo records
            // across every type. The numerator comes from the player data as stored, not from a
            // recount here.
            var byType = DataStorage.GetObjects<ZalreRen.Models.CoreModels.HandBookInfo>().Where(o => o != null).ToList();

            string collectAmount;

            // Uses the same float division and P0 format as the per-type percentage, so 30
            // collected out of 120 records shows as 25 percent.
            collectAmount = ((float)data.CollectAmount * 1f / byType.Count).ToString("P0");

            return collectAmount;
        }

        /// <summary>
        /// 获取当前大页签下已解锁的数量
        /// </summary>
        /// <param name="data"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public int GetHandBookAmountByHandBookType(ZalreRen.Models.CoreModels.PlayerHandBook data, ZalreRen.Models.CoreModels.HandBookType type)
        {
            //byType获取当前类型下的数量
            var byType = DataStorage.GetObjects<ZalreRen.Models.CoreModels.HandBookInfo>().Where(o => o != null && o.Type == type).ToList();
            // Uses the same matching as GetHandBookAmountPerByHandBookType but returns the raw
            // count instead of a percentage. This query also skips null records before testing
            // their Type.
            int amount = 0;
            foreach (var handBook in byType)
            {
                if (type == ZalreRen.Models.CoreModels.HandBookType.Monster)
                {
                    if (data.Monsters.Contains(handBook.ExId))
                    {
                        amount++;
                    }
                }
                else if (ZalreRen.Models.CoreModels.HandBookType.Gather == type)
                {

                    if (data.Gather.Contains(handBook.ExId))
                    {
                        amount++;
                    }

                }
                else if (ZalreRen.Models.CoreModels.HandBookType.Produce == type)
                {

                    if (data.Produce.Contains(handBook.ExId))
                    {
                        amount++;
                    }

                }
                else
                {
                    //装备
                    if (data.Produce.Contains(handBook.Inventory))
                    {
                        amount++;
                    }
                }

            }

            return amount;
        }

        /// <summary>
        /// 判断是否临时解锁当前配置表
        /// </summary>
        /// <param name="type"></param>
        /// <param name="data"></param>
        /// <param name="handbookid"></param>
        /// <returns></returns>

        public bool IsTemHandBookOpen(ZalreRen.Models.CoreModels.HandBookType type, ZalreRen.Models.CoreModels.PlayerHandBook data, string handbookid)
        {
            // Checks whether handbookid appears in the player's Temporary list. The same list is
            // searched for Produce, Gather and Equip. Any other type, Monster included, returns
            // false.
            bool isOpen = false;
            
            var MonsterData = data.Temporary;

            switch (type)
            {
                case HandBookType.Produce:
                    // The loop does not stop at the first match. A later entry can only set isOpen
                    // to true again, so the result is the same as an early exit.
                    foreach (var handBookID in MonsterData)
                    {
                        if (handbookid == handBookID)
                        {
                            isOpen = true;
                        }
                    }
                    break;
                case HandBookType.Gather:
                    foreach (var handBookID in MonsterData)
                    {
                        if (handbookid == handBookID)
                        {
                            isOpen = true;
                        }
                    }
                    break;
                case HandBookType.Equip:
                    foreach (var handBookID in MonsterData)
                    {
                        if (handbookid == handBookID)
                        {
                            isOpen = true;
                        }
                    }
                    break;
                    
            }


            return isOpen;
        }

        /// <summary>
        /// 判断是否解锁当前配置表
        /// </summary>
        /// <param name="type">大类型</param>
        /// <param name="data">玩家数据</param>
        /// <param name="handbookid">表</param>
        /// <returns></returns>
        public bool IsHandBookOpen(ZalreRen.Models.CoreModels.HandBookType type, ZalreRen.Models.CoreModels.PlayerHandBook data, string handbookid)
        {
            // Searches the player list chosen by the type for an exact, case-sensitive match of
            // handbookid. A type with no case here returns false.
            bool isOpen = false;
            switch (type)
            {
                case HandBookType.Monster:
                    var MonsterData = data.Monsters;

                    foreach (var handBookID in MonsterData)
                    {
                        if (handbookid == handBookID)
                        {
                            isOpen = true;
                        }
                    }

                    break;
                case HandBookType.Produce:
                    var PruduceData = data.Produce;
                    foreach (var handBookID in PruduceData)
                    {
                        if (handbookid == handBookID)
                        {
                            isOpen = true;
                        }
                    }
                    break;
                case HandBookType.Gather:
                    var GatherData = data.Gather;
                    foreach (var handBookID in GatherData)
                    {
                        if (handbookid == handBookID)
                        {
                            isOpen = true;
                        }
                    }
                    break;
                case HandBookType.Equip:
                    var EquipData = data.Produce;
                    foreach (var handBookID in EquipData)
                    {
                        if (handbookid == handBookID)
                        {
                            isOpen = true;
                        }
                    }
                    break;
            }

            return isOpen;
        }

        /// <summary>
        /// row取数据
        /// </summary>
        public HandBookBigInfo GetConfigObject()
        {
            // Looks Config up in DataStorage as a HandBookBigInfo. The as cast yields null instead
            // of throwing when the object returned is not a HandBookBigInfo.
            return DataStorage.GetObject(Config, typeof(HandBookBigInfo)) as HandBookBigInfo;
        }

        public HandBookInfo GetCellObject()
        {
            // Resolves Cell, the HandBookInfo data id set by the list builders above, back to its
            // record. Cells from GetHandBookBigInfoByType leave Cell unset and carry only Config.
            return DataStorage.GetObject(Cell, typeof(HandBookInfo)) as HandBookInfo;
        }

        #region 数据&数据类接口实现

        /// <summary>
        /// Reads the single-value fields by name, then appends each node of the ChlidTypes list as
        /// an ItemType.
        /// </summary>
        public static object ReadHandBookCellData(IDataReader reader)
        {
            HandBookCellData __target = new HandBookCellData();
            __target.Config = ObjectType.ReadString(reader.Node("Config"));
            __target.Cell = ObjectType.ReadString(reader.Node("Cell"));
            __target.Index = ObjectType.ReadInt32(reader.Node("Index"));
            __target.Type = (ZalreRen.Models.CoreModels.HandBookType)ObjectType.ReadEnum(reader.Node("Type"), typeof(ZalreRen.Models.CoreModels.HandBookType));
            // The field initializer has already created an empty list, so its contents come only
            // from these nodes.
            foreach (var item in reader.Nodes("ChlidTypes"))
            {
                __target.ChlidTypes.Add((ZalreRen.Models.InventoryModels.ItemType)ObjectType.ReadEnum(item, typeof(ZalreRen.Models.InventoryModels.ItemType)));
            }
            return __target;
        }

        public static void WriteHandBookCellData(IDataWriter writer, object value)
        {
            HandBookCellData __target = (HandBookCellData)value;
            if (__target == null) return;
            ObjectType.WriteString(writer.Node("Config"), __target.Config);
            ObjectType.WriteString(writer.Node("Cell"), __target.Cell);
            ObjectType.WriteInt32(writer.Node("Index"), __target.Index);
            ObjectType.WriteEnum(writer.Node("Type"), __target.Type);
            // A null list is written as an empty list node, so reading it back gives an empty list
            // rather than null.
            if (__target.ChlidTypes != null)
            {
                // The writer is given the count first. Each element is then written to its own
                // Item, and Finish closes the list.
                var ___writer3 = writer.Nodes("ChlidTypes", __target.ChlidTypes.Count);
                foreach (var item in __target.ChlidTypes)
                {
                    ObjectType.WriteEnum(___writer3.Item(), item);
                }
                ___writer3.Finish();
            }
            else
            {
                writer.Nodes("ChlidTypes", 0).Finish();
            }
        }

        /// <summary>
        /// Single-value fields are assigned directly. ChlidTypes is cleared and refilled element by
        /// element, so the target keeps its own list instead of sharing the source's.
        /// </summary>
        public static object CloneHandBookCellData(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new HandBookCellData();
                }
                else
                {
                    return null;
                }
            }

            var __source = (HandBookCellData)source;
            var __target = target != null ? (HandBookCellData)target : new HandBookCellData();

            __target.Config = __source.Config;
            __target.Cell = __source.Cell;
            __target.Index = __source.Index;
            __target.Type = __source.Type;
            // Clearing first keeps the target's list object but drops its old contents. A target
            // holding [A] cloned from [B, C] ends with [B, C].
            __target.ChlidTypes.Clear();
            foreach (var item in __source.ChlidTypes)
            {
                __target.ChlidTypes.Add(item);
            }
            return __target;
        }

        /// <summary>
        /// ChlidTypes are compared by count and then position by position, so the same types in a
        /// different order count as unequal.
        /// </summary>
        public static bool ObjectEqualsHandBookCellData(object obj1, object obj2)
        {
            HandBookCellData __obj1 = (HandBookCellData)obj1;
            HandBookCellData __obj2 = (HandBookCellData)obj2;

            if (__obj1 == null && __obj2 == null) return true;
            if (__obj1 == null || __obj2 == null) return false;

            if (__obj1.Config != __obj2.Config) return false;
            if (__obj1.Cell != __obj2.Cell) return false;
            if (__obj1.Index != __obj2.Index) return false;
            if (__obj1.Type != __obj2.Type) return false;
            if (__obj1.ChlidTypes.Count != __obj2.ChlidTypes.Count) return false;
            for (int i = 0; i < __obj1.ChlidTypes.Count; i++)
            {
                if (__obj1.ChlidTypes[i] != __obj2.ChlidTypes[i]) return false;
            }

            return true;
        }

        /// <summary>
        /// Unlike Clone, ChlidTypes is exchanged as a whole list and replaced by the object the
        /// exchange returns; a null object is skipped.
        /// </summary>
        public static void ExchangeHandBookCellData(object obj, IExchange ex)
        {
            HandBookCellData target = (HandBookCellData)obj;
            if (target == null) return;

            target.Config = (string)ex.Exchange("Config", target.Config);
            target.Cell = (string)ex.Exchange("Cell", target.Cell);
            target.Index = (int)ex.Exchange("Index", target.Index);
            target.Type = (ZalreRen.Models.CoreModels.HandBookType)ex.Exchange("Type", target.Type);
            target.ChlidTypes = (List<ZalreRen.Models.InventoryModels.ItemType>)ex.Exchange("ChlidTypes", target.ChlidTypes);
        }

        #endregion
    }
}
