/*
 * Holds an NPC block's data, adds a show flag and an optional AI info key, and resolves the NPC's
 * current dynamic attributes from the player's current AP.
 */
using UnityEngine;
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.ViewModels;

namespace IxmeNo
{
    public class NpcMapBlockInfo:MonoMapBlockInfo
    {
        public MapBlockNpcExInfo ExInfo
        {
            get { return _ExInfo as MapBlockNpcExInfo; }
        }

        private string aiInfoKey = "";
        public NpcAiInfo CurrAiInfo
        {
            get
            {
                // A null or empty key means there is no AI info; otherwise the info is fetched
                // from DataStorage on each read.
                if (aiInfoKey == null || aiInfoKey.Length <= 0)
                {
                    return null;
                }
                return DataStorage.GetObject<NpcAiInfo>(aiInfoKey);
            }
        }
        public void SetAiInfo(string infoKey)
        {
            aiInfoKey = infoKey;
        }


        public bool IsShow = true;

        public CharacterDynamicAttr GetCurrAttrInfo()
        {
            if (ExInfo != null && ExInfo.GetNpcObject() != null)
            {
                NpcCharacterExInfo npcExInfo = ExInfo.GetNpcObject().ExInfo as NpcCharacterExInfo;
                int AP = Get<DataManager>().dataCache.Data.CurrentAP;
                // With no attributes for this AP, an empty CharacterDynamicAttr is returned, so
                // only a missing NPC yields null.
                return npcExInfo.GetCurrCharacterDynamicAttr(ExInfo.GetNpcObject().BaseInfo, AP)??new CharacterDynamicAttr();
            }
            return null;
        }
    }
}
