// Stand-in for the game server: the handbook.
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace GameServer.Features
{
    /// <summary>
    /// GenHandBooks, HandBookRewar.
    /// </summary>
    public static class HandBook
    {
        public static void Register(Server server)
        {
            server.On<GenHandBooks>((s, r) => new GenHandBooksResult { HandBookInfo = s.Player.HandBook });

            // The reward of a found entry, once (its tag leaves NewTag). Refused: no such entry,
            // an entry not found yet or already rewarded, a full bag.
            server.On<HandBookRewar>((s, r) =>
            {
                var p = s.Player;
                var info = DataStorage.GetObject<HandBookInfo>(r.Cell ?? "") ?? throw p.Refuse(GameStatusCode.DataNotFound, "No handbook entry " + r.Cell);
                var tag = PlayerState.HandBookTag(info);
                var book = p.HandBook;
                if (!p.HandBookList(info.Type).Contains(tag) || !book.NewTag.Contains(tag))
                    throw p.Refuse(GameStatusCode.RewardInfoError, "No reward waits for " + r.Cell);
                p.ChangeBag(c => p.AddItems(info.Reward.Select(i => new PlayerInventoryItem { Item = i.Item, Count = i.Count }), c));
                book.NewTag.Remove(tag);
                p.Push(new HandBookUpsertNotify { HandBookInfo = book, ItemKeyList = new System.Collections.Generic.List<string>() });
                return new HandBookRewardResult();
            });
        }
    }
}
