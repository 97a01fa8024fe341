/*
 * Holds one zone's configuration record and works out its monster lineup and rewards, either from
 * its own fixed Monster and Reward fields or from an entry picked at random from a random group in
 * data storage. GetZoneMonsters is the entry point. It resets the picked ids, fills the cached
 * monster list and, when a random group is set, also refills the shared reward list.
 * GetMonsterInfoId and GetLineupId report what the latest GetZoneMonsters call picked, so read
 * them after it. The static serialization section reads, writes, clones, compares and exchanges
 * all the public data fields in one fixed order, and it skips the private caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MonsterModel;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.ZoneModel
{
    /// <summary>
    /// 区域信息
    /// </summary>
	public class ZoneInfo
    {
        /// <summary>
        /// Cached monster list that GetZoneMonsters returns to callers as it is. With no
        /// RandGroupId it is built once and then reused. With a RandGroupId it is cleared and
        /// refilled on every call, so a list a caller got earlier changes under it.
        /// </summary>
        private List<ZoneMonsterInfo> _monsterInfos;//Zone的怪物
        /// <summary>
        /// Race keys built once by GetZoneMonsterKeys and never rebuilt, so later random re-rolls
        /// in GetZoneMonsters do not change it.
        /// </summary>
        private List<string> _monsterInfoKeys;
        /// <summary>
        /// Id of the random-group entry chosen by the latest GetZoneMonsters call. It is reset to
        /// empty at the start of each call and set again only when a random entry was found. It is
        /// null until the first call.
        /// </summary>
        private string _MonsterInfoId;//随机到的怪物配置ID
        /// <summary>
        /// Lineup id of the chosen random entry, reset with _MonsterInfoId. When it is empty,
        /// GetLineupId falls back to the public LineupId field.
        /// </summary>
        private string _LineupId;//随机到的阵型ID
        /// <summary>
        /// 物品
        /// </summary>
        public List<ZoneItemInfo> Ticket = new List<ZoneItemInfo>();

        /// <summary>
        /// Reward list shared by the random-group path of GetZoneMonsters and by GetRewardIdList.
        /// Each of them clears and refills this same instance, so a list returned earlier is
        /// overwritten by the next call of either.
        /// </summary>
        private List<RewardStrategyInfo> rewardList;
        /// <summary>
        /// Cache of cloned Reward1 to Reward5 objects, built once by GetRewardIdListEx. FirstReward
        /// and Reward0 are not included here.
        /// </summary>
        private List<RewardStrategyInfo> _LocalrewardList;

        /// <summary>
        /// ID
        /// </summary>
        public string Id;

        /// <summary>
        /// 名称
        /// </summary>
        public string Name;

        /// <summary>
        /// 怪物随机组
        /// </summary>
        public string RandGroupId;

        /// <summary>
        /// 怪物
        /// </summary>
        public string Monster0;

        /// <summary>
        /// 怪物1
        /// </summary>
        public string Monster1;

        /// <summary>
        /// 怪物2
        /// </summary>
        public string Monster2;

        /// <summary>
        /// 怪物3
        /// </summary>
        public string Monster3;

        /// <summary>
        /// 怪物4
        /// </summary>
        public string Monster4;

        /// <summary>
        /// 等级
        /// </summary>
        public int Lv;

        /// <summary>
        /// 首通奖励
        /// </summary>
        public string FirstReward;

        /// <summary>
        /// 固定奖励
        /// </summary>
        public string Reward0;

        /// <summary>
        /// 随机奖励
        /// </summary>
        public string Reward1;

        /// <summary>
        /// 随机奖励1
        /// </summary>
        public string Reward2;

        /// <summary>
        /// 随机奖励2
        /// </summary>
        public string Reward3;

        /// <summary>
        /// 随机奖励3
        /// </summary>
        public string Reward4;

        /// <summary>
        /// 随机奖励4
        /// </summary>
        public string Reward5;

        /// <summary>
        /// 通过次数
        /// </summary>
        public int Count;

        /// <summary>
        /// 背景图
        /// </summary>
        public string BgImg;

        /// <summary>
        /// 怪物投影比列
        /// </summary>
        public int ScaleGuaiWu;

        /// <summary>
        /// 战斗地图资源
        /// </summary>
        public string MonsterRes;

        /// <summary>
        /// 战斗Horizon区域资源
        /// </summary>
        public string MonsterAvatarRes;

        /// <summary>
        /// Win对话
        /// </summary>
        public string WinDialog;

        /// <summary>
        /// Lost对话
        /// </summary>
        public string LostDialog;

        /// <summary>
        /// 类型
        /// </summary>
        public ZoneTypeEnum ZoneType;

        /// <summary>
        /// 是否在战斗的时候自动换怪。
        /// </summary>
        public bool IsChangeMonster;

        /// <summary>
        /// 领域Id
        /// </summary>
        public string DomanialId;

        /// <summary>
        /// 地图信息
        /// </summary>
        public ZoneMapInfo MapAiInfo;

        /// <summary>
        /// 通过怪物获得经验的比率
		/// </summary>
		public int ExpRatio;

        /// <summary>
        /// 体力消耗值
        /// </summary>
        public PL_CostValue PlCost;

        /// <summary>
        /// 阵型Id
        /// </summary>
        public string LineupId;

        /// <summary>
        /// 取得此区域的所有怪物信息
        /// </summary>
        public List<ZoneMonsterInfo> GetZoneMonstersEx()
        {
            // Builds a fresh, uncached list with one entry per non-empty Monster field, each
            // mapped to a fixed position: Monster0 to 4, Monster1 to 2, Monster2 to 1, Monster3 to
            // 3 and Monster4 to 5. For example, with only Monster0 and Monster2 set, the result
            // holds two entries, positions 4 then 1, in field order and not in position order.
            List<ZoneMonsterInfo> result = new List<ZoneMonsterInfo>();
            if (!string.IsNullOrEmpty(Monster0))
            {
                ZoneMonsterInfo za = new ZoneMonsterInfo();
                za.monster = Monster0;
                za.pos = 4;
                result.Add(za);
            }
            if (!string.IsNullOrEmpty(Monster1))
            {
                ZoneMonsterInfo zb = new ZoneMonsterInfo();
                zb.monster = Monster1;
                zb.pos = 2;
                result.Add(zb);
            }
            if (!string.IsNullOrEmpty(Monster2))
            {
                ZoneMonsterInfo zc = new ZoneMonsterInfo();
                zc.monster = Monster2;
                zc.pos = 1;
                result.Add(zc);
            }
            if (!string.IsNullOrEmpty(Monster3))
            {
                ZoneMonsterInfo ze = new ZoneMonsterInfo();
                ze.monster = Monster3;
                ze.pos = 3;
                result.Add(ze);
            }
            if (!string.IsNullOrEmpty(Monster4))
            {
                ZoneMonsterInfo zf = new ZoneMonsterInfo();
                zf.monster = Monster4;
                zf.pos = 5;
                result.Add(zf);
            }
            return result;
        }

        /// <summary>
        /// 取得此区域的所有怪物信息
        /// </summary>
        public IEnumerable<ZoneMonsterInfo> GetZoneMonsters()
        {
            // Both picked ids are cleared on every call, so the fixed-field path never reports a
            // stale pick from an earlier random roll.
            _MonsterInfoId = "";
            _LineupId = "";
            // Without a random group the list is built from the fixed fields once and then reused.
            // This path leaves rewardList untouched.
            if (string.IsNullOrEmpty(RandGroupId))
            {
                if (_monsterInfos == null)
                {
                    _monsterInfos = new List<ZoneMonsterInfo>();
                    _monsterInfos.AddRange(GetZoneMonstersEx());
                }

            }
            else
            {
                //读取随机怪物组
                if (_monsterInfos == null)
                {
                    _monsterInfos = new List<ZoneMonsterInfo>();

                }
                // With a random group every call re-rolls: the list is emptied here and filled
                // again from a new pick below.
                _monsterInfos.Clear();

                if (rewardList == null)
                {
                    rewardList = new List<RewardStrategyInfo>();
                }
                rewardList.Clear();
                // Picks one entry of the group at random. When the group has no entries, it falls
                // back to the fixed Monster fields and to the Reward1 to Reward5 rewards, and the
                // picked ids stay empty.
                var RandZoneMonsterInfo = GetGetZoneRandGroupInfoByGroupId(RandGroupId);
                if (RandZoneMonsterInfo != null)
                {
                    _monsterInfos.AddRange(RandZoneMonsterInfo.GetZoneMonsters());
                    rewardList.AddRange(RandZoneMonsterInfo.GetRewardIdList());
                    _MonsterInfoId = RandZoneMonsterInfo.Id;
                    _LineupId = RandZoneMonsterInfo.LineupId;
                }
                else
                {

                    _monsterInfos.AddRange(GetZoneMonstersEx());
                    rewardList.AddRange(GetRewardIdListEx());
                }
            }




            // Returns the internal list itself, not a copy.
            return _monsterInfos;
        }

        /// <summary>
        /// Id picked by the latest GetZoneMonsters call. It is empty when that call used the fixed
        /// fields, and null before any call.
        /// </summary>
        public string GetMonsterInfoId()
        {
            return _MonsterInfoId;
        }

        /// <summary>
        /// Prefers the lineup of the random pick. When the pick had no lineup, when no pick was
        /// made, or before any GetZoneMonsters call, the zone's own LineupId is returned.
        /// </summary>
        public string GetLineupId()
        {
            if (string.IsNullOrEmpty(_LineupId))
                return LineupId;
            else
                return _LineupId;
        }

        /// <summary>
        /// 取得此区域的所有怪物信息 Key
        /// </summary>
        public List<string> GetZoneMonsterKeys()
        {
            // The keys are built only on the first call, and that call runs GetZoneMonsters, which
            // may re-roll a random group and change the picked ids as a side effect.
            if (_monsterInfoKeys == null)
            {
                var _monsters = GetZoneMonsters();
                _monsterInfoKeys = new List<string>();
                foreach (var item in _monsters)
                {
                    // Only monsters whose resolved object has a non-empty Race are kept, and
                    // duplicates stay. For example, races "A", "A" and "" give ["A", "A"].
                    if (!string.IsNullOrEmpty(item.GetmonsterObject().Race))
                        _monsterInfoKeys.Add(item.GetmonsterObject().Race);
                }
            }
            return _monsterInfoKeys;
        }

        /// <summary>
        /// 取得此区域的所有奖励
        /// </summary>
        private List<RewardStrategyInfo> GetRewardIdListEx()
        {
            // Built once. Each present Reward1 to Reward5 is resolved and wrapped in
            // ObjectType.Clone, and the cached list is returned to every caller.
            if (_LocalrewardList == null)
            {
                _LocalrewardList = new List<RewardStrategyInfo>();
                if (!string.IsNullOrEmpty(Reward1))
                {
                    _LocalrewardList.Add(ObjectType.Clone(GetReward1Object()));
                }
                if (!string.IsNullOrEmpty(Reward2))
                {
                    _LocalrewardList.Add(ObjectType.Clone(GetReward2Object()));
                }
                if (!string.IsNullOrEmpty(Reward3))
                {
                    _LocalrewardList.Add(ObjectType.Clone(GetReward3Object()));
                }
                if (!string.IsNullOrEmpty(Reward4))
                {
                    _LocalrewardList.Add(ObjectType.Clone(GetReward4Object()));
                }
                if (!string.IsNullOrEmpty(Reward5))
                {
                    _LocalrewardList.Add(ObjectType.Clone(GetReward5Object()));

                }
            }
            return _LocalrewardList;

        }

        /// <summary>
        /// 取得此区域的所有奖励
        /// </summary>
        public List<RewardStrategyInfo> GetRewardIdList(string MonsterInfoId)
        {
            ZoneRandMonsterInfo RandZoneMonsterInfo;


            // The config is looked up by id through GetZoneRandGroupInfo, which clones the stored
            // entry. It does not use the zone's RandGroupId, so any stored ZoneRandMonsterInfo id
            // is accepted.
            RandZoneMonsterInfo = GetZoneRandGroupInfo(MonsterInfoId);
            if (rewardList == null)
            {
                rewardList = new List<RewardStrategyInfo>();
            }
            // Clearing the shared list here also overwrites a list that GetZoneMonsters returned
            // earlier through the same field.
            rewardList.Clear();


            // When the lookup yields null, the zone's own Reward1 to Reward5 rewards are used
            // instead.
            if (RandZoneMonsterInfo == null)
            {
                rewardList.AddRange(GetRewardIdListEx());
            }
            else
            {
                rewardList.AddRange(RandZoneMonsterInfo.GetRewardIdList());
            }

            return rewardList;
        }

        /// <summary>
        /// 首通奖励
        /// </summary>
        public List<RewardStrategyInfo> GetFirstReward()
        {
            // This local variable hides the rewardList field. A new list is built on each call and
            // holds at most one cloned FirstReward entry.
            List<RewardStrategyInfo> rewardList = new List<RewardStrategyInfo>();
            if (!string.IsNullOrEmpty(FirstReward))
            {
                rewardList.Add(ObjectType.Clone(GetFirstRewardObject()));
            }

            return rewardList;
        }

        /// <summary>
        /// 通过奖励
        /// </summary>
        public List<RewardStrategyInfo> GetPassReward()
        {
            // A new list on each call, holding at most one cloned Reward0 entry, separate from the
            // Reward1 to Reward5 lists.
            List<RewardStrategyInfo> rewardList = new List<RewardStrategyInfo>();
            if (!string.IsNullOrEmpty(Reward0))
            {
                rewardList.Add(ObjectType.Clone(GetReward0Object()));
            }

            return rewardList;
        }

        /// <summary>
        /// 取得pl消耗
        /// </summary>
        /// <param name="PlLv">区域难度</param>
        public int GetPlCostValue(int PlLv)
        {
            // Maps difficulty 1, 2 and 3 to PlCost.Lv1, Lv2 and Lv3. Any other value, such as 0 or
            // 4, takes the default branch and returns Lv3. PlCost must be non-null, or
            // dereferencing it throws NullReferenceException.
            switch (PlLv)
            {
                case 2:
                    return PlCost.Lv2;

                case 3:
                    return PlCost.Lv3;

                case 1:
                    return PlCost.Lv1;

                default:
                    return PlCost.Lv3;
            }

        }

        #region 静态方法
        /// <summary>
        /// Filters all stored ZoneRandMonsterInfo records by exact GroupId match. It returns a new
        /// list each call, empty when nothing matches.
        /// </summary>
        public static List<ZoneRandMonsterInfo> GetZoneRandGroupListByGroupId(string GroupId)
        {
            List<ZoneRandMonsterInfo> result = DataStorage.GetObjects<ZoneRandMonsterInfo>().Where(o => o.GroupId == GroupId).ToList();
            return result;
        }

        /// <summary>
        /// Picks uniformly among the group's entries. Random.Next excludes its upper bound, so with
        /// 3 entries the index is 0, 1 or 2. It returns the stored object as it is, with no
        /// ObjectType.Clone call, unlike GetZoneRandGroupInfo, and returns null for an empty group.
        /// </summary>
        public static ZoneRandMonsterInfo GetGetZoneRandGroupInfoByGroupId(string GroupId)
        {
            var zoneRandMonsterInfoList = GetZoneRandGroupListByGroupId(GroupId);
            if (zoneRandMonsterInfoList != null && zoneRandMonsterInfoList.Count > 0)
            {
                int RandomNumber = new System.Random().Next(0, zoneRandMonsterInfoList.Count);
                var zoneRandMonsterInfo = zoneRandMonsterInfoList[RandomNumber];

                return zoneRandMonsterInfo;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Looks up one ZoneRandMonsterInfo by its config id and passes it through ObjectType.Clone
        /// before returning it.
        /// </summary>
        public static ZoneRandMonsterInfo GetZoneRandGroupInfo(string CongfigId)
        {
            ZoneRandMonsterInfo info = DataStorage.GetObject<ZoneRandMonsterInfo>(CongfigId);
            return ObjectType.Clone(info);
        }


        /// <summary>
        /// Finds the map monster zone whose ZoneID equals this zone's data id in storage, skipping
        /// records with a null or empty ZoneID. It returns the first match, or null when there is
        /// none.
        /// </summary>
        public MapMonsterZoneInfo GetMapMonsterZoneInfo()
        {
            string Key = DataStorage.GetDataId(this);

            var list = DataStorage.GetObjects<MapMonsterZoneInfo>().Where(o => o.ZoneID != null && o.ZoneID.Length > 0 && o.ZoneID.Equals(Key)).ToList();
            if (list.Count > 0)
            {
                return list[0];
            }
            else
            {
                return null;
            }
        }


        #endregion

        #region GetObject

        /// <summary>
        /// Each getter in this region resolves its id field through DataStorage.GetObject. The as
        /// cast yields null when the stored object is of another type. No ObjectType.Clone call is
        /// added here, unlike in the reward list builders.
        /// </summary>
        public MonsterInfo GetMonster0Object()
        {
            return DataStorage.GetObject(Monster0, typeof(MonsterInfo)) as MonsterInfo;
        }

        public MonsterInfo GetMonster1Object()
        {
            return DataStorage.GetObject(Monster1, typeof(MonsterInfo)) as MonsterInfo;
        }

        public MonsterInfo GetMonster2Object()
        {
            return DataStorage.GetObject(Monster2, typeof(MonsterInfo)) as MonsterInfo;
        }

        public MonsterInfo GetMonster3Object()
        {
            return DataStorage.GetObject(Monster3, typeof(MonsterInfo)) as MonsterInfo;
        }

        public MonsterInfo GetMonster4Object()
        {
            return DataStorage.GetObject(Monster4, typeof(MonsterInfo)) as MonsterInfo;
        }

        public RewardStrategyInfo GetFirstRewardObject()
        {
            return DataStorage.GetObject(FirstReward, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
        }

        public RewardStrategyInfo GetReward0Object()
        {
            return DataStorage.GetObject(Reward0, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
        }

        public RewardStrategyInfo GetReward1Object()
        {
            return DataStorage.GetObject(Reward1, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
        }

        public RewardStrategyInfo GetReward2Object()
        {
            return DataStorage.GetObject(Reward2, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
        }

        public RewardStrategyInfo GetReward3Object()
        {
            return DataStorage.GetObject(Reward3, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
        }

        public RewardStrategyInfo GetReward4Object()
        {
            return DataStorage.GetObject(Reward4, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
        }

        public RewardStrategyInfo GetReward5Object()
        {
            return DataStorage.GetObject(Reward5, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
        }

        public DialogBase GetWinDialogObject()
        {
            return DataStorage.GetObject(WinDialog, typeof(DialogBase)) as DialogBase;
        }

        public DialogBase GetLostDialogObject()
        {
            return DataStorage.GetObject(LostDialog, typeof(DialogBase)) as DialogBase;
        }

        public DomanialInfo GetDomanialIdObject()
        {
            return DataStorage.GetObject(DomanialId, typeof(DomanialInfo)) as DomanialInfo;
        }

        public LineupInfo GetLineupIdObject()
        {
            return DataStorage.GetObject(LineupId, typeof(LineupInfo)) as LineupInfo;
        }


        #endregion

        #region 序列化

        /// <summary>
        /// Creates a new instance and reads each field from the node of the same name. Ticket is
        /// read from repeated nodes, and MapAiInfo and PlCost are read through their formatter type
        /// infos. The private caches start empty.
        /// </summary>
        public static object ReadZoneInfo(IDataReader reader)
        {
            ZoneInfo info = new ZoneInfo();
            info.Id = ObjectType.ReadString(reader.Node("Id"));
            info.Name = ObjectType.ReadString(reader.Node("Name"));
            foreach (IDataReader ticketReader in reader.Nodes("Ticket"))
            {
                info.Ticket.Add((ZoneItemInfo)ZoneModelFormatter.ZoneItemInfoTypeInfo.Read(ticketReader));
            }
            info.RandGroupId = ObjectType.ReadString(reader.Node("RandGroupId"));
            info.Monster0 = ObjectType.ReadString(reader.Node("Monster0"));
            info.Monster1 = ObjectType.ReadString(reader.Node("Monster1"));
            info.Monster2 = ObjectType.ReadString(reader.Node("Monster2"));
            info.Monster3 = ObjectType.ReadString(reader.Node("Monster3"));
            info.Monster4 = ObjectType.ReadString(reader.Node("Monster4"));
            info.Lv = ObjectType.ReadInt32(reader.Node("Lv"));
            info.FirstReward = ObjectType.ReadString(reader.Node("FirstReward"));
            info.Reward0 = ObjectType.ReadString(reader.Node("Reward0"));
            info.Reward1 = ObjectType.ReadString(reader.Node("Reward1"));
            info.Reward2 = ObjectType.ReadString(reader.Node("Reward2"));
            info.Reward3 = ObjectType.ReadString(reader.Node("Reward3"));
            info.Reward4 = ObjectType.ReadString(reader.Node("Reward4"));
            info.Reward5 = ObjectType.ReadString(reader.Node("Reward5"));
            info.Count = ObjectType.ReadInt32(reader.Node("Count"));
            info.BgImg = ObjectType.ReadString(reader.Node("BgImg"));
            info.ScaleGuaiWu = ObjectType.ReadInt32(reader.Node("ScaleGuaiWu"));
            info.MonsterRes = ObjectType.ReadString(reader.Node("MonsterRes"));
            info.MonsterAvatarRes = ObjectType.ReadString(reader.Node("MonsterAvatarRes"));
            info.WinDialog = ObjectType.ReadString(reader.Node("WinDialog"));
            info.LostDialog = ObjectType.ReadString(reader.Node("LostDialog"));
            info.ZoneType = (ZoneTypeEnum)ObjectType.ReadEnum(reader.Node("ZoneType"), typeof(ZoneTypeEnum));
            info.IsChangeMonster = ObjectType.ReadBoolean(reader.Node("IsChangeMonster"));
            info.DomanialId = ObjectType.ReadString(reader.Node("DomanialId"));
            info.MapAiInfo = (ZoneMapInfo)ZoneModelFormatter.ZoneMapInfoTypeInfo.Read(reader.Node("MapAiInfo"));
            info.ExpRatio = ObjectType.ReadInt32(reader.Node("ExpRatio"));
            info.PlCost = (PL_CostValue)CoreModelFormatter.PL_CostValueTypeInfo.Read(reader.Node("PlCost"));
            info.LineupId = ObjectType.ReadString(reader.Node("LineupId"));
            return info;
        }

        /// <summary>
        /// A null value writes nothing at all. The field order matches ReadZoneInfo.
        /// </summary>
        public static void WriteZoneInfo(IDataWriter writer, object value)
        {
            ZoneInfo info = (ZoneInfo)value;
            if (info == null)
            {
                return;
            }

            ObjectType.WriteString(writer.Node("Id"), info.Id);
            ObjectType.WriteString(writer.Node("Name"), info.Name);
            // A null Ticket list is still written as an empty Ticket array, so a reader finds the
            // node in both cases.
            if (info.Ticket != null)
            {
                IDataArrayWriter ticketWriter = writer.Nodes("Ticket", info.Ticket.Count);
                foreach (ZoneItemInfo ticket in info.Ticket)
                {
                    ZoneModelFormatter.ZoneItemInfoTypeInfo.Write(ticketWriter.Item(), ticket);
                }
                ticketWriter.Finish();
            }
            else
            {
                writer.Nodes("Ticket", 0).Finish();
            }
            ObjectType.WriteString(writer.Node("RandGroupId"), info.RandGroupId);
            ObjectType.WriteString(writer.Node("Monster0"), info.Monster0);
            ObjectType.WriteString(writer.Node("Monster1"), info.Monster1);
            ObjectType.WriteString(writer.Node("Monster2"), info.Monster2);
            ObjectType.WriteString(writer.Node("Monster3"), info.Monster3);
            ObjectType.WriteString(writer.Node("Monster4"), info.Monster4);
            ObjectType.WriteInt32(writer.Node("Lv"), info.Lv);
            ObjectType.WriteString(writer.Node("FirstReward"), info.FirstReward);
            ObjectType.WriteString(writer.Node("Reward0"), info.Reward0);
            ObjectType.WriteString(writer.Node("Reward1"), info.Reward1);
            ObjectType.WriteString(writer.Node("Reward2"), info.Reward2);
            ObjectType.WriteString(writer.Node("Reward3"), info.Reward3);
            ObjectType.WriteString(writer.Node("Reward4"), info.Reward4);
            ObjectType.WriteString(writer.Node("Reward5"), info.Reward5);
            ObjectType.WriteInt32(writer.Node("Count"), info.Count);
            ObjectType.WriteString(writer.Node("BgImg"), info.BgImg);
            ObjectType.WriteInt32(writer.Node("ScaleGuaiWu"), info.ScaleGuaiWu);
            ObjectType.WriteString(writer.Node("MonsterRes"), info.MonsterRes);
            ObjectType.WriteString(writer.Node("MonsterAvatarRes"), info.MonsterAvatarRes);
            ObjectType.WriteString(writer.Node("WinDialog"), info.WinDialog);
            ObjectType.WriteString(writer.Node("LostDialog"), info.LostDialog);
            ObjectType.WriteEnum(writer.Node("ZoneType"), info.ZoneType);
            ObjectType.WriteBoolean(writer.Node("IsChangeMonster"), info.IsChangeMonster);
            ObjectType.WriteString(writer.Node("DomanialId"), info.DomanialId);
            ZoneModelFormatter.ZoneMapInfoTypeInfo.Write(writer.Node("MapAiInfo"), info.MapAiInfo);
            ObjectType.WriteInt32(writer.Node("ExpRatio"), info.ExpRatio);
            CoreModelFormatter.PL_CostValueTypeInfo.Write(writer.Node("PlCost"), info.PlCost);
            ObjectType.WriteString(writer.Node("LineupId"), info.LineupId);
        }

        /// <summary>
        /// A null source gives a new empty instance when autoNew is set and null otherwise. When a
        /// target is passed it is filled in place, so a caller holding that target sees the new
        /// values.
        /// </summary>
        public static object CloneZoneInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new ZoneInfo() : null;
            }

            ZoneInfo from = (ZoneInfo)source;
            ZoneInfo to = target != null ? (ZoneInfo)target : new ZoneInfo();
            to.Id = from.Id;
            to.Name = from.Name;
            // Target tickets are cleared and replaced with per-item clones, so the target's Ticket
            // list must be non-null.
            to.Ticket.Clear();
            foreach (ZoneItemInfo ticket in from.Ticket)
            {
                to.Ticket.Add((ZoneItemInfo)ZoneModelFormatter.ZoneItemInfoTypeInfo.Clone(ticket, null, autoNew));
            }
            to.RandGroupId = from.RandGroupId;
            to.Monster0 = from.Monster0;
            to.Monster1 = from.Monster1;
            to.Monster2 = from.Monster2;
            to.Monster3 = from.Monster3;
            to.Monster4 = from.Monster4;
            to.Lv = from.Lv;
            to.FirstReward = from.FirstReward;
            to.Reward0 = from.Reward0;
            to.Reward1 = from.Reward1;
            to.Reward2 = from.Reward2;
            to.Reward3 = from.Reward3;
            to.Reward4 = from.Reward4;
            to.Reward5 = from.Reward5;
            to.Count = from.Count;
            to.BgImg = from.BgImg;
            to.ScaleGuaiWu = from.ScaleGuaiWu;
            to.MonsterRes = from.MonsterRes;
            to.MonsterAvatarRes = from.MonsterAvatarRes;
            to.WinDialog = from.WinDialog;
            to.LostDialog = from.LostDialog;
            to.ZoneType = from.ZoneType;
            to.IsChangeMonster = from.IsChangeMonster;
            to.DomanialId = from.DomanialId;
            // Nested objects are cloned with a null target, so the target gets new instances
            // rather than the source's references. The private caches are not copied, so a clone
            // works out its monsters and rewards again on first use.
            to.MapAiInfo = (ZoneMapInfo)ZoneModelFormatter.ZoneMapInfoTypeInfo.Clone(from.MapAiInfo, null, autoNew);
            to.ExpRatio = from.ExpRatio;
            to.PlCost = (PL_CostValue)CoreModelFormatter.PL_CostValueTypeInfo.Clone(from.PlCost, null, autoNew);
            to.LineupId = from.LineupId;
            return to;
        }

        /// <summary>
        /// Two nulls are equal and one null is unequal. Otherwise fields are compared one by one
        /// and the method stops at the first difference. String fields use value equality.
        /// </summary>
        public static bool ObjectEqualsZoneInfo(object obj1, object obj2)
        {
            ZoneInfo left = (ZoneInfo)obj1;
            ZoneInfo right = (ZoneInfo)obj2;
            if (left == null && right == null)
                return true;
            if (left == null || right == null)
                return false;

            if (left.Id != right.Id) return false;
            if (left.Name != right.Name) return false;
            // Tickets are compared by position, so the same items in a different order count as
            // unequal. The private caches are ignored.
            if (left.Ticket.Count != right.Ticket.Count) return false;
            for (int i = 0; i < left.Ticket.Count; i++)
            {
                if (!ZoneModelFormatter.ZoneItemInfoTypeInfo.ObjectEquals(left.Ticket[i], right.Ticket[i])) return false;
            }
            if (left.RandGroupId != right.RandGroupId) return false;
            if (left.Monster0 != right.Monster0) return false;
            if (left.Monster1 != right.Monster1) return false;
            if (left.Monster2 != right.Monster2) return false;
            if (left.Monster3 != right.Monster3) return false;
            if (left.Monster4 != right.Monster4) return false;
            if (left.Lv != right.Lv) return false;
            if (left.FirstReward != right.FirstReward) return false;
            if (left.Reward0 != right.Reward0) return false;
            if (left.Reward1 != right.Reward1) return false;
            if (left.Reward2 != right.Reward2) return false;
            if (left.Reward3 != right.Reward3) return false;
            if (left.Reward4 != right.Reward4) return false;
            if (left.Reward5 != right.Reward5) return false;
            if (left.Count != right.Count) return false;
            if (left.BgImg != right.BgImg) return false;
            if (left.ScaleGuaiWu != right.ScaleGuaiWu) return false;
            if (left.MonsterRes != right.MonsterRes) return false;
            if (left.MonsterAvatarRes != right.MonsterAvatarRes) return false;
            if (left.WinDialog != right.WinDialog) return false;
            if (left.LostDialog != right.LostDialog) return false;
            if (left.ZoneType != right.ZoneType) return false;
            if (left.IsChangeMonster != right.IsChangeMonster) return false;
            if (left.DomanialId != right.DomanialId) return false;
            if (!ZoneModelFormatter.ZoneMapInfoTypeInfo.ObjectEquals(left.MapAiInfo, right.MapAiInfo)) return false;
            if (left.ExpRatio != right.ExpRatio) return false;
            if (!CoreModelFormatter.PL_CostValueTypeInfo.ObjectEquals(left.PlCost, right.PlCost)) return false;
            if (left.LineupId != right.LineupId) return false;
            return true;
        }

        /// <summary>
        /// Each field is passed through ex.Exchange under its own name, and the returned value is
        /// stored back, in the same order as Read and Write. What changes depends on the IExchange
        /// implementation. A null object is left alone.
        /// </summary>
        public static void ExchangeZoneInfo(object obj, IExchange ex)
        {
            ZoneInfo info = (ZoneInfo)obj;
            if (info == null)
            {
                return;
            }

            info.Id = (string)ex.Exchange("Id", info.Id);
            info.Name = (string)ex.Exchange("Name", info.Name);
            info.Ticket = (List<ZoneItemInfo>)ex.Exchange("Ticket", info.Ticket);
            info.RandGroupId = (string)ex.Exchange("RandGroupId", info.RandGroupId);
            info.Monster0 = (string)ex.Exchange("Monster0", info.Monster0);
            info.Monster1 = (string)ex.Exchange("Monster1", info.Monster1);
            info.Monster2 = (string)ex.Exchange("Monster2", info.Monster2);
            info.Monster3 = (string)ex.Exchange("Monster3", info.Monster3);
            info.Monster4 = (string)ex.Exchange("Monster4", info.Monster4);
            info.Lv = (int)ex.Exchange("Lv", info.Lv);
            info.FirstReward = (string)ex.Exchange("FirstReward", info.FirstReward);
            info.Reward0 = (string)ex.Exchange("Reward0", info.Reward0);
            info.Reward1 = (string)ex.Exchange("Reward1", info.Reward1);
            info.Reward2 = (string)ex.Exchange("Reward2", info.Reward2);
            info.Reward3 = (string)ex.Exchange("Reward3", info.Reward3);
            info.Reward4 = (string)ex.Exchange("Reward4", info.Reward4);
            info.Reward5 = (string)ex.Exchange("Reward5", info.Reward5);
            info.Count = (int)ex.Exchange("Count", info.Count);
            info.BgImg = (string)ex.Exchange("BgImg", info.BgImg);
            info.ScaleGuaiWu = (int)ex.Exchange("ScaleGuaiWu", info.ScaleGuaiWu);
            info.MonsterRes = (string)ex.Exchange("MonsterRes", info.MonsterRes);
            info.MonsterAvatarRes = (string)ex.Exchange("MonsterAvatarRes", info.MonsterAvatarRes);
            info.WinDialog = (string)ex.Exchange("WinDialog", info.WinDialog);
            info.LostDialog = (string)ex.Exchange("LostDialog", info.LostDialog);
            info.ZoneType = (ZoneTypeEnum)ex.Exchange("ZoneType", info.ZoneType);
            info.IsChangeMonster = (bool)ex.Exchange("IsChangeMonster", info.IsChangeMonster);
            info.DomanialId = (string)ex.Exchange("DomanialId", info.DomanialId);
            info.MapAiInfo = (ZoneMapInfo)ex.Exchange("MapAiInfo", info.MapAiInfo);
            info.ExpRatio = (int)ex.Exchange("ExpRatio", info.ExpRatio);
            info.PlCost = (PL_CostValue)ex.Exchange("PlCost", info.PlCost);
            info.LineupId = (string)ex.Exchange("LineupId", info.LineupId);
        }

        #endregion
	}
}
