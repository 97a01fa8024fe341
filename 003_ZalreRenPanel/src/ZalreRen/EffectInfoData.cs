using System.Collections.Generic;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;

namespace ZalreRen
{
    /// <summary>
    /// One refining effect of a material loop: the effect, the element it needs, the element the
    /// loop holds, and the needs of the effects before it, which use up that element first.
    /// </summary>
    public class EffectInfoData
    {
        public string EffectId;
        /// <summary>
        /// All the element the loop's materials give.
        /// </summary>
        public AllElementValue AllElement;

        private ElementItem _needElement;
        private List<ElementItem> _lastElementItems = new List<ElementItem>();

        public EffectInfoData(string effectId, ElementItem needElement, AllElementValue allElement)
        {
            EffectId = effectId;
            _needElement = needElement;
            AllElement = allElement;
        }

        public EffectInfo EffectInfo => Melvitor.DataStorage.GetObject<EffectInfo>(EffectId);

        /// <summary>
        /// The element (type and amount) this effect needs.
        /// </summary>
        public ElementItem GetEffectElement()
        {
            return _needElement;
        }

        /// <summary>
        /// Adds the need of an effect before this one.
        /// </summary>
        public void AddLastElementItem(ElementItem item)
        {
            if (item != null)
            {
                _lastElementItems.Add(item);
            }
        }

        /// <summary>
        /// How much of the element type the effects before this one need.
        /// </summary>
        public int GetLastElementItemByValue(ItemElementTypes type)
        {
            int value = 0;
            foreach (var item in _lastElementItems)
            {
                if (item.Type == type)
                {
                    value += item.Value;
                }
            }
            return value;
        }

        /// <summary>
        /// How much of the needed element is left for this effect after the effects before it.
        /// </summary>
        public int ElementValue
        {
            get
            {
                if (_needElement == null || AllElement == null)
                {
                    return 0;
                }
                return AllElement.GetValue(_needElement.Type) - GetLastElementItemByValue(_needElement.Type);
            }
        }
    }
}
