// Stand-in for the game server: role equipment and the collecting / assassination tools.
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.EquipModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;

namespace GameServer.Features
{
    /// <summary>
    /// WearEquipment, UnloadEquipment, WornToolEquipment, UnloadToolEquipment.
    /// </summary>
    public static class Equipment
    {
        /// <summary>
        /// Tool item types in the order of the tool slots (Pos_0 .. Pos_4).
        /// </summary>
        static readonly ItemType[] ToolTypes = { ItemType.lzlx_38, ItemType.lzlx_39, ItemType.lzlx_40, ItemType.lzlx_41, ItemType.lzlx_48 };

        public static void Register(Server server)
        {
            // One piece of equipment from the bag onto a role; what the role wore in that place
            // goes back to the bag. The role's new attributes follow as CharacterAttrAllNotify.
            server.On<WearEquipment>((s, r) =>
            {
                var p = s.Player;
                var role = p.RequireRole(r.Character);
                var item = p.RequireBagItem(r.NumRid);
                var pos = item.GetEquipPos();
                if (pos == EquipLocation.None)
                    throw p.Refuse(GameStatusCode.ItemError, item.Item + " is not equipment");
                var old = role.Equips.FirstOrDefault(e => e != null && e.GetEquipPos() == pos);
                p.ChangeBag(c =>
                {
                    p.TakeFromStack(item, 1, c);
                    if (old != null)
                        p.AddItems(new[] { Single(old) }, c);
                });
                if (old != null)
                    role.Equips.Remove(old);
                role.Equips.Add(Single(item));
                PushAttrs(p, role);
                p.Push(new EquipmentItemNotify { Items = role.Equips.ToList() });
                return new WearEquipmentResult();
            });

            // The role's equipment in that place back to the bag (refused when nothing is worn
            // there or the bag is full).
            server.On<UnloadEquipment>((s, r) =>
            {
                var p = s.Player;
                var role = p.RequireRole(r.Character);
                var worn = role.Equips.FirstOrDefault(e => e != null && e.GetEquipPos() == r.Pos)
                    ?? throw p.Refuse(GameStatusCode.InventoryItemInvalid, "Nothing worn at " + r.Pos);
                p.ChangeBag(c => p.AddItems(new[] { Single(worn) }, c));
                role.Equips.Remove(worn);
                PushAttrs(p, role);
                p.Push(new EquipmentItemNotify { Items = role.Equips.ToList() });
                return new UnloadEquipmentResult();
            });

            // A tool from the bag into its tool slot; the tool that was there goes back to the bag.
            server.On<WornToolEquipment>((s, r) =>
            {
                var p = s.Player;
                var item = p.RequireBagItem(r.NumRid);
                if (item.GetPropertiesExInfo<EquipmentInventoryExInfo>() == null && item.GetPropertiesExInfo<AssassinateToolEffectExInfo>() == null)
                    throw p.Refuse(GameStatusCode.ToolItemInvalid, item.Item + " is not a tool");
                var pos = ToolSlot(item, r.Pos);
                if (pos == EquipLocation.None)
                    throw p.Refuse(GameStatusCode.ToolItemInvalid, item.Item + " fits no tool slot");
                Slots(p);
                var old = p.Cache.GetToolItem(pos);
                p.ChangeBag(c =>
                {
                    p.TakeFromStack(item, 1, c);
                    if (!string.IsNullOrEmpty(old?.Item))
                        p.AddItems(new[] { Single(old) }, c);
                });
                p.Cache.SetToolItem(pos, Single(item));
                return new WornToolEquipmentResult { ToolItems = p.Data.ToolItems };
            });

            server.On<UnloadToolEquipment>((s, r) =>
            {
                var p = s.Player;
                Slots(p);
                var old = p.Cache.GetToolItem(r.Pos);
                if (string.IsNullOrEmpty(old?.Item))
                    throw p.Refuse(GameStatusCode.ToolItemInvalid, "No tool at " + r.Pos);
                p.ChangeBag(c => p.AddItems(new[] { Single(old) }, c));
                p.Cache.SetToolItem(r.Pos, new PlayerInventoryItem());
                return new UnloadToolEquipmentResult { ToolItems = p.Data.ToolItems };
            });
        }

        /// <summary>
        /// The player's tool slots as the host sends them: an empty slot holds an empty item (the
        /// main panel reads slots 1 to 3 without a null check).
        /// </summary>
        public static ToolItems Slots(PlayerState p)
        {
            var t = p.Data.ToolItems ??= new ToolItems();
            t.ToolItem0 ??= new PlayerInventoryItem();
            t.ToolItem1 ??= new PlayerInventoryItem();
            t.ToolItem2 ??= new PlayerInventoryItem();
            t.ToolItem3 ??= new PlayerInventoryItem();
            t.ToolItem4 ??= new PlayerInventoryItem();
            return t;
        }

        /// <summary>
        /// One of the item with its own properties (a new bag stack gets a new id).
        /// </summary>
        static PlayerInventoryItem Single(PlayerInventoryItem item)
        {
            var one = new PlayerInventoryItem();
            PlayerInventoryItem.ClonePlayerInventoryItem(item, one, true);
            one.Count = 1;
            one.Rid = null;
            one.NumRid = 0;
            one.U = one.V = -1;
            return one;
        }

        /// <summary>
        /// The tool slot: the client asks for tool slot n as Pos_(n+1) (ItemTipView: the four
        /// collecting tools Pos_1..Pos_4 for ToolItem0..3, the assassination tool Pos_5 for
        /// ToolItem4); else the slot of the item's tool type.
        /// </summary>
        static EquipLocation ToolSlot(PlayerInventoryItem item, EquipLocation asked)
        {
            if (asked >= EquipLocation.Pos_1 && asked <= EquipLocation.Pos_5)
                return asked - 1;
            var type = item.GetItemToolType();
            var index = System.Array.IndexOf(ToolTypes, type);
            return index >= 0 ? (EquipLocation)index : EquipLocation.None;
        }

        static void PushAttrs(PlayerState p, PlayerCharacterItem role)
        {
            role.NeedReCalcAllAttr();
            role.CurHp = System.Math.Min(role.CurHp, role.AllAttr.Hp);
            p.Push(new CharacterAttrAllNotify { roleAllAttrs = new List<CharacterAttrChanged> { role.GetPlayerAttrAll() } });
        }
    }
}
