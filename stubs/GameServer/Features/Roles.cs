// Stand-in for the game server: creating the main role and the character records the client asks
// for after GameLogin (the login flow).
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CoreModels;

namespace GameServer.Features
{
    /// <summary>
    /// CreateRoleRand, CreateCharacter, GenCharactersInfo, GetCharactersAllData,
    /// GetCharactersAllAttr.
    /// </summary>
    public static class Roles
    {
        static T NoEmptyLayers<T>(T look) where T : class
        {
            foreach (var f in typeof(T).GetFields())
                if (look != null && f.FieldType == typeof(string) && f.GetValue(look) == null)
                    f.SetValue(look, "");
            return look;
        }

        public static void Register(Server server)
        {
            // Rolls the destiny skills offered for the new main role (weighted from
            // RoleCreateDestinySkillInfo) and remembers them for CreateCharacter.
            server.On<CreateRoleRand>((s, r) =>
            {
                var p = s.Player;
                if (p.Data.IsCharacterActive)
                    throw p.Refuse(GameStatusCode.ExinfError, "The character is already created", false);
                var role = p.FindRole(r.Info) ?? throw p.Refuse(GameStatusCode.NotFindCharater, "No character " + r.Info, false);
                p.OfferedDestinySkills = role.RandomSkill().Distinct().ToList();
                return new CreateRoleRandResult { randSkillStrs = p.OfferedDestinySkills.ToList() };
            });

            // Names the player and fixes the main role's look and destiny skill; the role joins
            // the party. Refused: an active character, an empty name, a destiny skill that was not
            // offered (or none chosen).
            server.On<CreateCharacter>((s, r) =>
            {
                var p = s.Player;
                if (p.Data.IsCharacterActive)
                    throw p.Refuse(GameStatusCode.ExinfError, "The character is already created", false);
                var role = p.FindRole(r.Info) ?? throw p.Refuse(GameStatusCode.NotFindCharater, "No character " + r.Info, false);
                var name = r.PlayerName?.Trim();
                if (string.IsNullOrEmpty(name))
                    throw p.Refuse(GameStatusCode.ExinfError, "No name given", false);
                var destiny = r.DestinySkill ?? new List<string>();
                if (destiny.Count == 0)
                    throw p.Refuse(GameStatusCode.ExinfError, "No destiny skill chosen", false);
                if (destiny.Any(d => !p.OfferedDestinySkills.Contains(d)))
                    throw p.Refuse(GameStatusCode.ExinfError, "Destiny skill not offered: " + string.Join(",", destiny), false);

                p.Data.PlayerName = name;
                p.Data.IsCharacterActive = true;
                role.DestinySkill = destiny.ToList();
                if (r.RoleShape != null)
                    role.RoleShape = r.RoleShape;
                // The client names only the default layer; the other layers are kept empty (the
                // map's figure reads each layer's name).
                role.RoleShapeAvatar = NoEmptyLayers(r.RoleShapeAvatar) ?? role.RoleShapeAvatar;
                role.RoleShapeBmAvatar = NoEmptyLayers(r.RoleShapeBmAvatar) ?? role.RoleShapeBmAvatar;
                role.NeedReCalcAllAttr();
                role.CurHp = role.AllAttr.Hp;
                if (!p.Data.PlayerCharacters.Contains(role.Info))
                    p.Data.PlayerCharacters.Insert(0, role.Info);
                if (!p.Data.OnBattleRoles.Contains(role.Info))
                    p.Data.OnBattleRoles.Insert(0, role.Info);
                p.OfferedDestinySkills.Clear();
                // The created role replaces the client's draft of it (look included); its record has no
                // computed attributes, so they follow (CharacterAttrAllNotify).
                p.Push(new CharactersUpsertNotify { Characters = new List<PlayerCharacterItem> { role } });
                p.Push(new CharacterAttrAllNotify { roleAllAttrs = new List<CharacterAttrChanged> { role.GetPlayerAttrAll() } });
                return new CreateCharacterResult { IsCharacterActive = true, PlayerName = name };
            });

            // Base records (HP, level, look) of the asked roles and of the main role, which the
            // map's player wears even while it rests out of the party, pushed as CharactersUpsertInfoNotify,
            // then their computed attributes (CharacterAttrAllNotify: the login record and the base
            // records carry none, and the client reads them, e.g. the sect's rank-up limits); an
            // empty list means the whole party. As the first request after GameLogin it also
            // brings the player's city records (CitysUpsertNotify), dispatch office and game clock
            // (ActionPointNotify), the main role's full record (its sect: CharactersUpsertNotify, before
            // the attributes that fill it), the sect's quests on offer (SectHasQuestsRefreshNotify)
            // and the day's free rerolls (CommonDayInitNotify), which the login record lacks.
            server.On<GenCharactersInfo>((s, r) =>
            {
                var p = s.Player;
                p.Push(new ActionPointNotify { CurrentAP = p.Data.CurrentAP });
                Growth.NewDay(p, true);
                Cities.PushAll(p);
                OnHook.PushOffice(p);
                Pastimes.PushDates(p, r.Characters);
                var roles = Asked(p, r.Characters).Union(new[] { p.MainRole }).ToList();
                s.Push(new CharactersUpsertNotify { Characters = new List<PlayerCharacterItem> { p.MainRole } });
                p.Push(new ZalreRen.Models.SectModels.SectHasQuestsRefreshNotify { SectHasQuests = p.Data.SectHasQuests.ToList() });
                s.Push(new CharactersUpsertInfoNotify { roleBaseInfos = roles.Select(o => o.GetPlayerAttrInfo()).ToList() });
                s.Push(new CharacterAttrAllNotify { roleAllAttrs = roles.Select(o => o.GetPlayerAttrAll()).ToList() });
                return new GenCharactersInfoResult();
            });

            // Everything the role panels show: attributes, equipment, skills, destiny ...
            server.On<GetCharactersAllData>((s, r) =>
            {
                var p = s.Player;
                var roles = Asked(p, r.Characters);
                return new GetCharactersAllDataResult
                {
                    roleAllAttrs = roles.Select(o => o.GetPlayerAttrAll()).ToList(),
                    roleOtherInfos = roles.Select(o => o.GetPlayerOtherInfo()).ToList(),
                    DeadBackPos = p.Data.DeadBackPos,
                };
            });

            // Full attributes of roles whose partial change the client could not apply, pushed as
            // CharacterAttrAllNotify.
            server.On<GetCharactersAllAttr>((s, r) =>
            {
                var p = s.Player;
                var roles = Asked(p, r.Characters);
                s.Push(new CharacterAttrAllNotify { roleAllAttrs = roles.Select(o => o.GetPlayerAttrAll()).ToList() });
                return new GetCharactersAllAttrResult();
            });
        }

        /// <summary>
        /// The asked roles the player has, or NPCs (the map asks for the NPCs it shows: their
        /// records, made on first ask, carry what the player did with them); unknown ids are
        /// skipped; none asked means the party.
        /// </summary>
        static List<PlayerCharacterItem> Asked(PlayerState p, List<string> ids)
        {
            if (ids == null || ids.Count == 0)
                return p.PartyRoles();
            return ids.Distinct().Select(id => p.FindRole(id) ?? Npc(p, id)).Where(o => o != null).ToList();
        }

        static PlayerCharacterItem Npc(PlayerState p, string id)
        {
            if (Melvitor.DataStorage.GetObject<CharacterInfo>(id)?.ExInfo is not NpcCharacterExInfo)
                return null;
            var npc = p.GetOrMakeCharacter(id);
            npc.ExInfo ??= new PlayerNpcItem();
            return npc;
        }
    }
}
