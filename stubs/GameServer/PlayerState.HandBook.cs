// Stand-in for the game server: the player's handbook (entries found, rewards waiting).
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace GameServer
{
    public partial class PlayerState
    {
        /// <summary>
        /// The handbook: found entries by kind (their tags, as the client reads them), in
        /// NewTag the tags whose reward waits, and in Temporary the found entries' tags and item
        /// ids (the entry shows its details, which the client's panels look up by either).
        /// </summary>
        public PlayerHandBook HandBook
        {
            get
            {
                var book = Data.HandBook ??= new PlayerHandBook();
                book.Monsters ??= new List<string>();
                book.Gather ??= new List<string>();
                book.Produce ??= new List<string>();
                book.Equip ??= new List<string>();
                book.Temporary ??= new List<string>();
                book.NewTag ??= new List<string>();
                book.CollectPlace ??= new List<CollectPlace>();
                book.ItemKeyList ??= new List<string>();
                return book;
            }
        }

        /// <summary>
        /// An entry's tag as the client keys it: the item id for equipment, the ExId otherwise.
        /// </summary>
        public static string HandBookTag(HandBookInfo info) => info.Type == HandBookType.Equip ? info.Inventory : info.ExId;

        public List<string> HandBookList(HandBookType type)
        {
            var book = HandBook;
            switch (type)
            {
                case HandBookType.Monster: return book.Monsters;
                case HandBookType.Gather: return book.Gather;
                // The client reads found equipment from the Produce list.
                case HandBookType.Equip: return book.Produce;
                default: return book.Produce;
            }
        }

        /// <summary>
        /// Items got for the first time open their handbook entries (pushed as
        /// HandBookUpsertNotify).
        /// </summary>
        public void NoteItemsGot(IEnumerable<string> itemIds)
        {
            var book = HandBook;
            var fresh = itemIds.Where(i => i != null && !book.ItemKeyList.Contains(i)).Distinct().ToList();
            if (fresh.Count == 0)
                return;
            book.ItemKeyList.AddRange(fresh);
            foreach (var info in DataStorage.GetObjects<HandBookInfo>().Where(h => h.Type != HandBookType.Monster && fresh.Contains(h.Inventory)))
            {
                var key = HandBookTag(info);
                var list = HandBookList(info.Type);
                if (key == null || list.Contains(key))
                    continue;
                list.Add(key);
                book.Temporary.AddRange(new[] { key, info.Inventory }.Distinct());
                book.CollectAmount++;
                if (!book.NewTag.Contains(key))
                    book.NewTag.Add(key);
            }
            Push(new HandBookUpsertNotify { HandBookInfo = book, ItemKeyList = fresh });
        }
    }
}
