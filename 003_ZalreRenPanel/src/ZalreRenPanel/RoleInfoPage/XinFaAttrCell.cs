/*
 * Shows one attribute line, with the attribute's name from BaseAttrInfo followed by a colon, and
 * its display value prefixed with '+' in a rich-text colour tag. A next-level value is coloured
 * #aa4f2f and a current value is coloured #31a064. For example, a next-level value of 12 produces
 * " <color=#aa4f2f>+12</color>".
 */
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Helpers;

namespace ZalreRenPanel.RoleInfoPage
{
    public class XinFaAttrCell : MonoBehaviour
    {
        public Text TypeTx;
        public Text VarTx;

        public void SetData(AttrItem attr, bool isNext)
        {
            var attrInfo = EnumDataHelper.GetDataByEnumValue<BaseAttrInfo>(attr.Type);
            TypeTx.text = attrInfo.Name + ":";

            var val = CharacterAttrHelper.GetAttributeShow(attr, true);

            if (isNext)
            {
                VarTx.text = " <color=#aa4f2f>" + "+" + val + "</color>";
            }
            else
            {
                VarTx.text = " <color=#31a064>" + "+" + val + "</color>";
            }
        }
    }
}
