using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Melvitor;

namespace ZalreRen.Models
{
	public static class CoreFunction
	{
        /// <summary>
        /// 素材收集
        /// </summary>
        public static string MaterialCollected = "ZalreRen.Models.MaterialCollected";

        /// <summary>
        /// 购买物品
        /// </summary>
        public static string ItemBougth = "ZalreRen.Models.ItemBougth";

        /// <summary>
        /// 出售物品
        /// </summary>
        public static string ItemSold = "ZalreRen.Models.ItemSold";

        /// <summary>
        /// 获得物品
        /// </summary>
        public static string ItemGot = "ZalreRen.Models.ItemGot";

        /// <summary>
        /// 使用物品
        /// </summary>
        public static string ItemUsed = "ZalreRen.Models.ItemUsed";

        /// <summary>
        /// 失去物品
        /// </summary>
        public static string ItemTook = "ZalreRen.Models.ItemTook";

        /// <summary>
        /// 解锁天赋
        /// </summary>
        public static string UnlockTalent = "ZalreRen.Models.UnlockTalent";

        /// <summary>
        /// 战斗完成
        /// </summary>
        public static string BattelFinish = "ZalreRen.Models.BattelFinish";

        /// <summary>
        /// 任务完成
        /// </summary>
        public static string QuestFinish = "ZalreRen.Models.QuestFinish";

        /// <summary>
        /// 击杀怪物
        /// </summary>
        public static string KillMonster = "ZalreRen.Models.KillMonster";

		/// <summary>
		/// 怪物奖励
		/// </summary>
		public static string MonsterReward = "ZalreRen.Models.MonsterReward";

		/// <summary>
		/// 角色移动动作
		/// </summary>
		public static string CharacterMoved = "ZalreRen.Models.CharacterMoved";

		/// <summary>
		/// 旅馆睡觉
		/// </summary>
		public static string SleptInHotel = "ZalreRen.Models.SleptInHotel";

        /// <summary>
        /// 旅馆睡觉
        /// </summary>
        public static string SleptInHotel1 = "ZalreRen.Models.SleptInHotel1";

        /// <summary>
        /// 旅馆睡觉
        /// </summary>
        public static string SleptInHotel2 = "ZalreRen.Models.SleptInHotel2";

        /// <summary>
        /// 地图切换
        /// </summary>
        public static string MapChanged = "ZalreRen.Models.MapChanged";

        /// <summary>
        /// 角色任务移动动作
        /// </summary>
        public static string CharacterQuestMoved = "ZalreRen.Models.CharacterQuestMoved";

        /// <summary>
        /// 角色升级
        /// </summary>
        public static string CharacterLvUp = "ZalreRen.Models.CharacterLvUp";

        /// <summary>
        /// 城市等级升级
        /// </summary>
        public static string CityLvUp = "ZalreRen.Models.CityLvUp";

        /// <summary>
        /// 战斗连携
        /// </summary>
        public static string FightCombo = "ZalreRen.Models.FightCombo";

        /// <summary>
        /// Npc对话
        /// </summary>
        public static string QuestNpcTalk = "ZalreRen.Models.QuestNpcTalk";

		/// <summary>
		/// 键值对修改
		/// </summary>
		public static string KeyValueUpdate = "ZalreRen.Models.KeyValueUpdate";

        /// <summary>
        /// 开了一个迷雾点
        /// </summary>
        public static string FogCheckPointGot = "ZalreRen.Models.FogCheckPointGot";
	}


        [GeneratedCode("Melvitor Protocol Formatter", "1.0")]
        public class CoreFunctionFormatter : Melvitor.IInitialize
        {

            public CoreFunctionFormatter()
            {
                Initialize();
            }

            private static bool _init;
            public static void Initialize()
            {
                if (_init)
                    return;
                _init = true;

                var typeFamily = new Melvitor.TypeFamily("31e1af6a-aa61-49de-98c0-99b85001354b", "ZalreRen.Models.CoreFunction");

                Melvitor.ObjectType.RegisterFamily(typeFamily);
                Melvitor.ObjectType.RegisterClassType(typeof(CoreFunction));
            }
        }


}
