using System;
using System.Linq;
using GameServer;

namespace Tests.Game
{
    public sealed partial class GameSession
    {
        /// <summary>
        /// The player's state on the server, with the main role already created (this stands for
        /// role creation so that login goes straight to the map).
        /// </summary>
        public PlayerState CreatedPlayer(string user, string name = "Hero")
        {
            lock (Host.World.Lock)
            {
                var p = Host.World.GetOrCreatePlayer(Host.World.GetOrCreateAccount(user), user);
                p.Data.PlayerName = name;
                p.Data.IsCharacterActive = true;
                var role = p.Data.Charater.Info;
                // The look chosen in role creation.
                p.MainRole.RoleShapeAvatar ??= Look<ZalreRen.Models.CoreModels.RoleShapeAvatarInfo>();
                p.MainRole.RoleShapeBmAvatar ??= Look<ZalreRen.Models.CoreModels.RoleShapeBmAvatarInfo>();
                if (!p.Data.PlayerCharacters.Contains(role))
                    p.Data.PlayerCharacters.Insert(0, role);
                if (!p.Data.OnBattleRoles.Contains(role))
                    p.Data.OnBattleRoles.Insert(0, role);
                return p;
            }
        }

        static T Look<T>() where T : new()
        {
            var look = new T();
            foreach (var f in typeof(T).GetFields())
                if (f.FieldType == typeof(string))
                    f.SetValue(look, "");
            typeof(T).GetField("Default")?.SetValue(look, "RoleAvatar_01");
            return look;
        }

        /// <summary>
        /// Logs a player with a created role in and waits until the map scene shows its main panel.
        /// </summary>
        public PlayerState EnterMap(string user)
        {
            var p = CreatedPlayer(user);
            if (!RunUntil(() => IsVisible("inputName")))
                throw new InvalidOperationException("no login panel\n" + Screen);
            Type("inputName", user);
            Click("loginBtn");
            // The server list has come when its name shows.
            if (!WaitFor("Test Server 1"))
                throw new InvalidOperationException("login did not reach the server choice\n" + Screen);
            Click("enterBtn");
            // The main panel shows as the map starts loading; the map is ready when it leaves IsInit.
            if (!RunUntil(() => IsVisible("Panel_MainUI") && MapManager.Instance != null && !MapManager.Instance.IsInit, 30))
                throw new InvalidOperationException("the map did not open\n" + Screen);
            return p;
        }

        /// <summary>
        /// A player with a created role (set up on the server before login) on the map, past the
        /// story's opening line.
        /// </summary>
        public PlayerState EnterPastThePrologue(string user, Action<PlayerState> setUp = null)
        {
            var p = CreatedPlayer(user);
            lock (Host.World.Lock)
                setUp?.Invoke(p);
            EnterMap(user);
            if (!WaitFor("你背着行囊来到了青石镇外。"))
                throw new InvalidOperationException("no prologue\n" + Screen);
            TalkThrough();
            return p;
        }

        /// <summary>
        /// Takes the coin purse from the well's crevice (its 古井 event): 30 coins, once.
        /// </summary>
        public void TakeTheWellsPurse(PlayerState p)
        {
            var well = MapManager.Instance.mapNormalManager.MapBlocks.First(b => b.BlockInfo.ExInfo?.Event.Any(e => e.Name == "古井") == true);
            TapCell(well.mapPos);
            UnityEngine.UI.Button look = null;
            if (!RunUntil(() => (look = well.GetComponentsInChildren<UnityEngine.UI.Button>().FirstOrDefault(b => b.isActiveAndEnabled && b.GetComponentInChildren<UnityEngine.UI.Text>()?.text == "古井")) != null, 15))
                throw new InvalidOperationException("no well event\n" + Screen);
            Click(UnityEngine.ConsoleScreen.PathOf(look.gameObject));
            if (!WaitFor("井底似乎有什么在闪光。"))
                throw new InvalidOperationException("no well talk\n" + Screen);
            TalkThrough();
            if (!RunUntil(() => { lock (Host.World.Lock) return p.CountItem("ItemConfig.moneny") >= 30; }))
                throw new InvalidOperationException("no purse\n" + Screen);
        }
    }
}
