/*
 * Opens a city map by passing the panel's city key to every position marker, then uses the marker
 * whose configured city matches that key as the shared start point. The first loop has to run
 * first, because each marker loads its config inside Open.
 */
using MapPoint;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using ZalreRen.Models;
using ZalreRen.Models.QuestModels;

public class CityMapPanel : BasePanel
{
    public GameObject[] posObj;
    private string cityKey;

    public override void AddListeners()
    {
        base.AddListeners();
    }

    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        cityKey = openParam.CityKey;
        CreatPosItem();
    }

    public void CreatPosItem()
    {
        for (int i = 0; i < posObj.Length; i++)
        {
            posObj[i].gameObject.GetComponent<PosItem>().Open(cityKey);
        }

        for (int i = 0; i < posObj.Length; i++)
        {
            // If several markers match, the last one in posObj sets startPos for all of them; if
            // none match, every startPos keeps its earlier value.
            if (cityKey == posObj[i].gameObject.GetComponent<PosItem>().config.City)
            {
                for (int j = 0; j < posObj.Length; j++)
                {
                    posObj[j].gameObject.GetComponent<PosItem>().startPos = posObj[i].transform.localPosition;
                }
            }
        }
    }
}
