// Stand-in for the game server: the GM requests of the debug tools (GmPanel, GmHelper,
// SROptions). The stand-in is a test server, so every player may use them.
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.GM;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RecipeModel;
using ZalreRen.Models.TalentModels;

namespace GameServer.Features
{
    /// <summary>
    /// GmAddInventoryItems, GmAddInventoryItem, GmAddAllRecipe, GmAddAllTalent, GmGameOver
    /// (GmAddSysMail is in Mail).
    /// </summary>
    public static class Gm
    {
        public static void Register(Server server)
        {
            // Items into the bag (unknown items and a full bag are refused, nothing is added).
            server.On<GmAddInventoryItems>((s, r) =>
            {
                AddItems(s.Player, r.Item);
                return null;
            });

            server.On<GmAddInventoryItem>((s, r) =>
            {
                AddItems(s.Player, new List<ItemOperatorAgr> { r.Item });
                return null;
            });

            // Every recipe of the game data, each pushed as UnlockNotifyRecipe.
            server.On<GmAddAllRecipe>((s, r) =>
            {
                var p = s.Player;
                var added = DataStorage.GetObjects<RecipeInfo>().Select(DataStorage.GetDataId).Where(id => id != null && p.Cache.AddRecipes(id)).ToList();
                foreach (var id in added)
                    p.Push(new UnlockNotifyRecipe { Recipe = id, Recipes = new List<string> { id } });
                return null;
            });

            // Every talent of the game data, each pushed as TalentUnlockNotify.
            server.On<GmAddAllTalent>((s, r) =>
            {
                var p = s.Player;
                using (p.Cache.TalentUnlockNotifyUpdated.AddActionListener(n => p.Push(n)))
                {
                    foreach (var id in DataStorage.GetObjects<TalentInfo>().Select(DataStorage.GetDataId).Where(id => id != null))
                    {
                        if (!p.Data.UnlockTalents.Contains(id))
                            p.Data.UnlockTalents.Add(id);
                        p.Cache.AddTalent(id);
                    }
                }
                return null;
            });

            // A defeat as a lost fight ends it: the party back at full health, GameOverNotify and the
            // party's attributes.
            server.On<GmGameOver>((s, r) =>
            {
                s.Player.GameOver(GameOverType.Fight);
                return null;
            });
        }

        static void AddItems(PlayerState p, List<ItemOperatorAgr> items)
        {
            var list = (items ?? new List<ItemOperatorAgr>()).Where(i => i != null).ToList();
            if (list.Count == 0)
                throw p.Refuse(GameStatusCode.ItemError, "No items given", false);
            foreach (var i in list)
                if (DataStorage.GetObject<InventoryItemInfo>(i.Item ?? "") == null || i.Count <= 0)
                    throw p.Refuse(GameStatusCode.DataNotFound, $"No item {i.Item} x{i.Count}", false);
            p.ChangeBag(c => p.AddItems(list.Select(i => new PlayerInventoryItem { Item = i.Item, Count = i.Count }), c));
        }
    }
}
