using ZalreRen.Models.InventoryModels;

namespace ZalreRenPanel.RoleInfoPage
{
    /// <summary>
    /// Element view that also colours the value by whether the character meets an item's need for
    /// that element.
    /// </summary>
    public class NewEleAttrObj : EleAttrObj
    {
        int _colorState;

        /// <summary>
        /// colorState: 0 no need, 1 the need is met (green), -1 it is not (red).
        /// </summary>
        public void SetData(ElementItem item, int maxValue, int colorState, float addValue, bool isShowAdd)
        {
            _colorState = colorState;
            SetData(item, maxValue, addValue, isShowAdd);
        }

        protected override string FormatValue(string text)
        {
            if (_colorState > 0)
            {
                return $"<color=#60cd67>{text}</color>";
            }
            if (_colorState < 0)
            {
                return $"<color=#dd6e67>{text}</color>";
            }
            return text;
        }
    }
}
