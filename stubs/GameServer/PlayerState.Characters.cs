// Stand-in for the game server: characters met outside the party, the party's HP, experience
// and game over.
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
        /// Characters the player has dealt with outside the party (NPCs one studies with, people
        /// one dates), by character id; party members are Companions.
        /// </summary>
        public readonly Dictionary<string, PlayerCharacterItem> MetCharacters = new Dictionary<string, PlayerCharacterItem>();

        /// <summary>
        /// The main character, a companion or a character met, by id (null when unknown).
        /// </summary>
        public PlayerCharacterItem GetCharacter(string id)
            => FindRole(id) ?? (id != null && MetCharacters.TryGetValue(id, out var c) ? c : null);

        /// <summary>
        /// The character, made from its character config on first use (level, skills, equipment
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
            MetCharacters[id] = c;
            return c;
        }

        /// <summary>
        /// The character joins the party (a character met before keeps its record).
        /// </summary>
        public PlayerCharacterItem JoinParty(string id)
        {
            if (MetCharacters.TryGetValue(id, out var met))
            {
                MetCharacters.Remove(id);
                Companions[id] = met;
            }
            return AddCompanion(id) ?? throw Loot.Error(GameStatusCode.NotFindCharater, "No character " + id);
        }

        /// <summary>
        /// The main character and the recruited party members.
        /// </summary>
        public IEnumerable<PlayerCharacterItem> PartyCharacters()
        {
            var main = MainRole;
            if (main != null)
                yield return main;
            foreach (var id in Data.PlayerCharacters.Distinct())
            {
                var c = FindRole(id);
                if (c != null && c != main)
                    yield return c;
            }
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
                Data.Stamina.Value = Math.Max(Data.Stamina.Value, MaxStamina / 2);
                PushStamina();
            }
            var hotel = DataStorage.GetObject<HotelInfo>(Data.DeadBackPos);
            if (hotel?.BackPos?.Map != null && DataStorage.GetObject<MapConfigInfo>(hotel.BackPos.Map) != null)
                Data.CurrentMap = hotel.BackPos.Map;
            Push(new GameOverNotify { Type = type, Characters = PartyCharacters().ToList() });
            // The records carry no computed attributes, which the client reads its stamina cap from.
            Push(new CharacterAttrAllNotify { roleAllAttrs = PartyCharacters().Select(c => c.GetPlayerAttrAll()).ToList() });
        }

        /// <summary>
        /// Adds experience to characters (up to what their level's breakthrough needs) and pushes
        /// the changes.
        /// </summary>
        public void GiveExp(IEnumerable<PlayerCharacterItem> characters, int exp)
        {
            if (exp <= 0)
                return;
            var changes = new List<ExpChanged>();
            foreach (var c in characters.Where(c => c != null).Distinct())
            {
                // The breakthrough (RoleLvUp) needs the current level's LvExp, as the client
                // checks it; experience stops there.
                var need = c.GetLvInfo()?.LvExp ?? 0;
                var before = c.LvExp;
                c.LvExp = need > 0 ? Math.Max(before, Math.Min(need, before + exp)) : before + exp;
                changes.Add(new ExpChanged { RoleId = c.Info, LvExp = c.LvExp, AddExp = c.LvExp - before, IsFull = need > 0 && c.LvExp >= need });
            }
            if (changes.Count > 0)
                Push(new CharactersUpsertExpNotify { ExpChangeds = changes });
        }
    }
}
