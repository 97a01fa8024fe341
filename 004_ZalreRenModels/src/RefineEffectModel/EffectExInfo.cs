/*
 * Defines the base for effect payloads as pairs of virtual methods: a getter that exposes one kind
 * of data and an adder that merges the same kind in. EffectInfo.AddEffectInfo calls every pair to
 * combine two payloads. Base getters return 0 or null and base adders do nothing, so a subclass
 * takes part in one kind of merging by overriding that pair.
 */
using Melvitor;
using System.Collections.Generic;
using System.Reflection.Emit;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.RefineEffectModel
{
    public abstract class EffectExInfo
    {
        public virtual int GetValue()
        {
            return 0;
        }

        public virtual void AddValue(int v)
        {
            
        }

        public virtual AllAttrValue GetAttr()
        {
            return null;
        }

        /// <summary>
        /// Because the base getters return null, an overriding adder can receive null whenever the
        /// other payload does not override the matching getter.
        /// </summary>
        public virtual void AddAttr(AllAttrValue attr)
        {
         
        }
        public virtual List<AttrItem> GetAttrPlus()
        {
            return null;
        }

        public virtual void AddAttrPlus(List<AttrItem> attrs)
        {
            
        }

        public virtual int GetQuality()
        {
            return 0;
        }
        public virtual void AddQuality(int quality)
        {
            
        }

        public virtual List<ItemType> GetItemTypes()
        {
            return null;
        }

        public virtual void AddItemType(List<ItemType> list)
        {
            
        }

        public virtual List<ElementItem> GetElementItem()
        {
            return null;
        }
        public virtual void AddElementItem(List<ElementItem> item)
        {

        }

        public virtual void AddAnimeWineValue(AddAnimWine add)
        {

        }

        public virtual AddAnimWine GetAddAnimWine()
        {
            return null;
        }
    }
}
