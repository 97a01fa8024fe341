// Stand-in for the game server: the player's companions beside the main character, party HP,
// experience and game over.
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MapModels;

namespace GameServer
{
    public partial class PlayerState
    {
        /// <summary>
        /// Every character the player has met and recruited (party members and assistants), by
        /// character id; the main character is PlayerData.Charater.
        /// </summary>
        public readonly Dictionary<string, PlayerCharacterItem> Companions = new Dictionary<string, PlayerCharacterItem>();

        /// <summary>
        /// The main character or a companion by character id (null when unknown).
        /// </summary>
        public PlayerCharacterItem GetCharacter(string id)
        {
            if (id == null)
                return null;
            if (Data.Charater != null && Data.Charater.Info == id)
                return Data.Charater;
            return Companions.TryGetValue(id, out var c) ? c : null;
        }

        /// <summary>
        /// The companion, made from its character config on first use (level, skills, equipment
        /// and full HP, by PlayerCharacterItem.Init as the client does).
        /// </summary>
        public PlayerCharacterItem GetOrMakeCharacter(string id)
        {
            var c = GetCharacter(id);
            if (c != null)
                return c;
            if (DataStorage.GetObject<CharacterInfo>(id) == null)
                throw Loot.Error(GameStatusCode.NotFindCharater, "No character " + id);
            c = new PlayerCharacterItem { Info = id };
            c.Init(Cache);
            Companions[id] = c;
            return c;
        }

        /// <summary>
        /// The main character and the recruited party members.
        /// </summary>
        public IEnumerable<PlayerCharacterItem> PartyCharacters()
        {
            if (Data.Charater != null)
                yield return Data.Charater;
            foreach (var id in Data.PlayerCharacters.Distinct())
            {
                var c = GetCharacter(id);
                if (c != null && c != Data.Charater)
                    yield return c;
            }
        }

        /// <summary>
        /// The fighters: OnBattleRoles, or the main character alone when none is chosen.
        /// </summary>
        public List<PlayerCharacterItem> Fighters()
        {
            var list = Data.OnBattleRoles.Select(GetCharacter).Where(c => c != null).ToList();
            if (list.Count == 0 && Data.Charater != null)
                list.Add(Data.Charater);
            return list;
        }

        public int MaxHp(PlayerCharacterItem c)
        {
            int max;
            try { max = c.AllAttr.Hp; }
            catch (Exception) { max = 0; }
            return Math.Max(max, Math.Max(c.CurHp, 1));
        }

        /// <summary>
        /// The player is knocked out (lost fight, no stamina): the party wakes with full HP at the
        /// inn bound as return point, with half stamina after fainting from exhaustion, and the
        /// client is told (GameOverNotify; it walks the player to the inn).
        /// </summary>
        public void GameOver(GameOverType type)
        {
            foreach (var c in PartyCharacters())
                c.CurHp = MaxHp(c);
            if (type == GameOverType.Stamin)
            {
                Data.Stamina.Value = Math.Max(Data.Stamina.Value, Data.Stamina.MaxValue / 2);
                PushStamina();
            }
            var hotel = DataStorage.GetObject<HotelInfo>(Data.DeadBackPos);
            if (hotel?.BackPos?.Map != null && DataStorage.GetObject<MapConfigInfo>(hotel.BackPos.Map) != null)
                Data.CurrentMap = hotel.BackPos.Map;
            Push(new GameOverNotify { Type = type, Characters = PartyCharacters().ToList() });
        }

        /// <summary>
        /// Adds experience to characters (capped at the level's need, which RoleLvUp then spends)
        /// and pushes the changes.
        /// </summary>
        public void AddExp(IEnumerable<PlayerCharacterItem> characters, int exp)
        {
            if (exp <= 0)
                return;
            var changes = new List<ExpChanged>();
            foreach (var c in characters.Where(c => c != null).Distinct())
            {
                var need = c.GetLvInfo()?.LvExp ?? 0;
                var before = c.LvExp;
                c.LvExp = need > 0 ? Math.Min(need, c.LvExp + exp) : c.LvExp + exp;
                changes.Add(new ExpChanged { RoleId = c.Info, LvExp = c.LvExp, AddExp = c.LvExp - before, IsFull = need > 0 && c.LvExp >= need });
            }
            if (changes.Count > 0)
                Push(new CharactersUpsertExpNotify { ExpChangeds = changes });
        }
    }
}
