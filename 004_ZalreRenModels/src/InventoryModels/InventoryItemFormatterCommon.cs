/*
 * Declares the fields of the partial model classes whose formatter methods live alongside, and
 * gives ElementItem its constructors plus Add and Reduce for accumulating values by element type.
 * List fields are created by their initializers, so Read and Clone can append to them without a
 * null check.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.InventoryModels
{
    public partial class ElementItem
    {
        /// <summary>
        /// Remembers the last value reached for each element type. The formatter methods never
        /// read, write, clone or compare it, so read or cloned items start with it empty.
        /// </summary>
        private List<ElementItem> eleList;

        void _init()
        {
            if (eleList == null)
                eleList = new List<ElementItem>();
        }
        public ElementItem(int v = 0)
        {
            _init();
            Type = ItemElementTypes.Node;
            Value = v;
        }
        /// <summary>
        /// new ElementItem() binds here rather than to ElementItem(int v = 0), since an overload
        /// that needs no default arguments is preferred.
        /// </summary>
        public ElementItem()
        {
            _init();
            Type = ItemElementTypes.Node;
            Value = 0;
        }
        /// <summary>
        /// An item of element type t holding v. A literal 0 still binds to ElementItem(int), since
        /// int is a better match for it than the enum.
        /// </summary>
        public ElementItem(ItemElementTypes t, int v = 0)
        {
            _init();
            Type = t;
            Value = v;
        }
        public void Add(ItemElementTypes t, int v)
        {
           
            _init();
            ElementItem bi = eleList.Find(o => o.Type == t);//找到上一次的数值
            if (bi == null)
            {
                bi = new ElementItem();
                eleList.Add(bi);
                bi.Type = t;
                bi.Value = 0;
            }
            if (Type == ItemElementTypes.Node)
            {
                Type = t;
                Value = v;
                bi.Value = Value;
                return;
            }
            if (Type == t)
            {
                Value += v;
                bi.Value = Value;
                return;
            }
            // Switching to another type resumes from that type's remembered value: Add(HP,200)
            // gives HP 200, Add(Durability,100) gives Durability 100, then Add(HP,50) gives HP
            // 250.
            Type = t;
            Value = v + bi.Value;//为什么加回上次的值呢？ 比如：在add t=HP 200，则type=hp 200，之后调用add t=Durability 100则进this if
            bi.Value = Value;
           
        }
        public void Add(ElementItem v)
        {
            Add(v.Type, v.Value);
        }
        public void Reduce(ItemElementTypes t, int v)
        {
            // Only the current type is reduced, and the history entry is left as it is: from HP
            // 250, Reduce(HP,30) gives 220, but a later switch back to HP resumes from 250.
            if (Type == t)
            {
                Value -= v;
            }
        }
        public void Reduce(ElementItem v)
        {
            Reduce(v.Type, v.Value);
        }

        public ItemElementTypes Type;
        public int Value;
    }

    public partial class ExtendInventorySlot
    {
        public int NumRid;
        public int Index;
    }

    public partial class ExtendInventorySlotResult
    {
        public List<string> UnlockInventoryItemIds = new List<string>();
        public int MaxInventorySlot;
    }

    public abstract class InventoryExInfo
    {
    }

    public partial class InventoryGridRect
    {
        public int U;
        public int V;
        public int W;
        public int H;
    }

    public partial class InventoryItemAddNotify
    {
        public List<PlayerInventoryItem> Items = new List<PlayerInventoryItem>();
        public bool IsIgnore;
    }

    public partial class InventoryItemAddWhNotify
    {
        public List<PlayerInventoryItem> Items = new List<PlayerInventoryItem>();
    }
}
