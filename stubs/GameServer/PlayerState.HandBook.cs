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
        /// The handbook: found entries (HandBookInfo keys) by kind, and in NewTag the tags
        /// (item id, or ExId for monsters) whose reward waits.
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

        public static string HandBookTag(HandBookInfo info) => info.Type == HandBookType.Monster ? info.ExId : info.Inventory;

        public List<string> HandBookList(HandBookType type)
        {
            var book = HandBook;
            switch (type)
            {
                case HandBookType.Monster: return book.Monsters;
                case HandBookType.Gather: return book.Gather;
                case HandBookType.Equip: return book.Equip;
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
                var key = DataStorage.GetDataId(info);
                var list = HandBookList(info.Type);
                if (key == null || list.Contains(key))
                    continue;
                list.Add(key);
                book.CollectAmount++;
                if (!book.NewTag.Contains(info.Inventory))
                    book.NewTag.Add(info.Inventory);
            }
            Push(new HandBookUpsertNotify { HandBookInfo = book, ItemKeyList = fresh });
        }
    }
}
