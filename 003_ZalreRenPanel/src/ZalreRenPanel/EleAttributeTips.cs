using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Helpers;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.CoreModels;

namespace ZalreRenPanel
{
    /// <summary>
    /// Result tip of the pill-taking game: one row per element attribute the pill raises, with the
    /// character's current value and the gain.
    /// </summary>
    public class EleAttributeTips : MonoBehaviour
    {
        public GameObject[] AttrObjs;
        public Text[] AttrNameTxts;
        public Text[] AttrValueTxts;
        public Text[] AttrAddTxts;

        /// <summary>
        /// Fills one row per attribute (rows past the list are hidden) and shows the tip.
        /// </summary>
        public void SetAttributeData(PlayerCharacterItem characterItem, List<AttrItem> attrs)
        {
            for (int i = 0; i < AttrObjs.Length; i++)
            {
                if (attrs != null && i < attrs.Count)
                {
                    var attr = attrs[i];
                    AttrObjs[i].SetActive(true);
                    AttrNameTxts[i].text = CharacterAttrHelper.GetAttrInfo(attr.Type)?.Name ?? attr.Type.ToString();
                    int current = characterItem != null ? characterItem.AllAttr.GetValue(attr.Type) : 0;
                    AttrValueTxts[i].text = CharacterAttrHelper.GetAttributeShow(new AttrItem { Type = attr.Type, Value = current });
                    AttrAddTxts[i].text = "+" + CharacterAttrHelper.GetAttributeShow(attr);
                }
                else
                {
                    AttrObjs[i].SetActive(false);
                }
            }
            gameObject.SetActive(true);
        }
    }
}
