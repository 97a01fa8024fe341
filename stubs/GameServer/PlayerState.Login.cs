// Stand-in for the game server: what GameLogin sends about a player.
using System.Linq;
using ZalreRen.Models.CoreModels;

namespace GameServer
{
    public partial class PlayerState
    {
        /// <summary>
        /// The currencies the player holds, as inventory items (sent at login apart from the bag).
        /// </summary>
        public readonly System.Collections.Generic.List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> MoneyItems = new System.Collections.Generic.List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();

        public LoginBaseAttr LoginBaseAttr()
        {
            var d = Data;
            return new LoginBaseAttr
            {
                playerId = Id,
                playerName = d.PlayerName,
                mainRoleInfo = d.Charater?.Info,
                stamina = d.Stamina?.Value ?? 0,
                maxStamina = d.Stamina?.MaxValue ?? 0,
                todayStamina = d.TodayStamina,
                MaxInventorySlot = d.MaxInventorySlot,
                InventoryExtensionMax = d.InventoryExtensionMax,
                TimberPileCount = d.TimberPileCount,
                onBattleRoles = d.OnBattleRoles.ToList(),
                moneyItem = MoneyItems.ToList(),
                toolItems = Features.Equipment.Slots(this),
                isCharacterActive = d.IsCharacterActive,
                PlayerCharacters = d.PlayerCharacters.ToList(),
                RoutineBag = d.RoutineBag.ToList(),
                CollectLv = d.CollectLv,
                LastMainNode = d.LastMainNode,
                CurrMainNode = d.CurrMainNode,
                AdventureEvents = d.AdventureEvents.ToList(),
                AdventureEventStaminaLog = d.AdventureEventStaminaLog,
                CurrAdventureEvent = d.CurrAdventureEvent.ToList(),
                // No quests: the client files the login record's quests before any map is loaded,
                // and a walk-to quest needs the map (TaskData.UpdateQuest); the map asks for them
                // all once it is in (GenQuests).
                openPointDatas = d.m_functionOpenMgr?.m_openPointDatas.ToList() ?? new System.Collections.Generic.List<ZalreRen.Models.CoreModels.Int2>(),
                succeedOpen = d.m_functionOpenMgr?.m_succeedOpen.ToList() ?? new System.Collections.Generic.List<string>(),
                redPointDatas = d.m_redPointMgr?.m_redPointDatas.ToList() ?? new System.Collections.Generic.List<ZalreRen.Models.CoreModels.Int2>(),
            };
        }

        public LoginBaseMap LoginBaseMap()
        {
            return new LoginBaseMap
            {
                playerId = Id,
                currentMap = Data.CurrentMap,
                currentMapData = Cache.CurrentMapData,
                deadBackPos = Data.DeadBackPos,
            };
        }
    }
}
