// Stand-in for the game server: the player's characters (the main role and companions) and the
// records the client asks for about them.
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace GameServer
{
    public partial class PlayerState
    {
        /// <summary>
        /// Companions by character id (the main role is Data.Charater).
        /// </summary>
        public readonly Dictionary<string, PlayerCharacterItem> Companions = new Dictionary<string, PlayerCharacterItem>();

        /// <summary>
        /// The destiny skills offered by the last CreateRoleRand (CreateCharacter picks from them).
        /// </summary>
        public List<string> OfferedDestinySkills = new List<string>();

        bool _mainRoleBuilt;

        /// <summary>
        /// The main role, built from its CharacterInfo on first use (level, aptitude, skills, full
        /// HP).
        /// </summary>
        public PlayerCharacterItem MainRole
        {
            get
            {
                if (!_mainRoleBuilt)
                {
                    _mainRoleBuilt = true;
                    var role = Data.Charater;
                    if (role.Lv == 0 && role.GetInfoObject() != null)
                        role.Init(Cache);
                }
                return Data.Charater;
            }
        }

        /// <summary>
        /// The main role or a companion by id; null when the player has no such character.
        /// </summary>
        public PlayerCharacterItem FindRole(string roleId)
        {
            if (string.IsNullOrEmpty(roleId))
                return null;
            if (roleId == Data.Charater?.Info)
                return MainRole;
            return Companions.TryGetValue(roleId, out var role) ? role : null;
        }

        public PlayerCharacterItem RequireRole(string roleId) =>
            FindRole(roleId) ?? throw Refuse(GameStatusCode.NotFindCharater, "No character " + roleId);

        /// <summary>
        /// The fighting party (main role first when the list is empty).
        /// </summary>
        public List<PlayerCharacterItem> PartyRoles()
        {
            var roles = Data.OnBattleRoles.Select(FindRole).Where(r => r != null).ToList();
            if (roles.Count == 0)
                roles.Add(MainRole);
            return roles;
        }

        /// <summary>
        /// Adds a companion built from its CharacterInfo (one who left comes back with her record);
        /// null when there is no such character.
        /// </summary>
        public PlayerCharacterItem AddCompanion(string roleId)
        {
            var role = FindRole(roleId);
            if (role == null)
            {
                if (DataStorage.GetObject<CharacterInfo>(roleId) == null)
                    return null;
                role = new PlayerCharacterItem { Info = roleId };
                role.Init(Cache);
                Companions[roleId] = role;
            }
            if (!Data.PlayerCharacters.Contains(roleId))
                Data.PlayerCharacters.Add(roleId);
            return role;
        }

        /// <summary>
        /// Pushes the role's full record (CharacterUpsertNotify) after its equipment, attributes or
        /// HP changed.
        /// </summary>
        public void PushRole(PlayerCharacterItem role)
        {
            role.NeedReCalcAllAttr();
            Push(new CharacterUpsertNotify { Character = role });
            Push(new CharacterAttrAllNotify { roleAllAttrs = new List<CharacterAttrChanged> { role.GetPlayerAttrAll() } });
        }

        /// <summary>
        /// Heals the role by amount (capped at its max HP); returns what was added.
        /// </summary>
        public HpChanged Heal(PlayerCharacterItem role, int amount)
        {
            var max = role.AllAttr.Hp;
            var before = role.CurHp;
            role.CurHp = Math.Max(0, Math.Min(max, role.CurHp + amount));
            return new HpChanged { RoleId = role.Info, curHp = role.CurHp, addHp = role.CurHp - before };
        }

        /// <summary>
        /// Experience still to gain before the role's next level (0 when at the cap of its level).
        /// </summary>
        public int ExpRoom(PlayerCharacterItem role)
        {
            var next = DataStorage.GetObjects<CharacterLvInfo>().Where(l => l.Character == role.Info && l.Lv > role.Lv)
                .OrderBy(l => l.Lv).FirstOrDefault();
            if (next == null)
                return 0;
            return Math.Max(0, next.LvExp - role.LvExp);
        }

        /// <summary>
        /// Adds experience up to the cap of the role's level; returns the change record.
        /// </summary>
        public ExpChanged AddExp(PlayerCharacterItem role, int amount)
        {
            var add = Math.Min(Math.Max(0, amount), ExpRoom(role));
            role.LvExp += add;
            return new ExpChanged { RoleId = role.Info, LvExp = role.LvExp, AddExp = add, IsFull = ExpRoom(role) == 0 };
        }
    }
}
