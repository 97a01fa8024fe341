/*
 * Points a direction marker from one position to another by turning its up axis, and swaps its
 * frame through an IndexedImage on ImgObj.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ZalreRen;

public class TalentDir : ViewBehaviour
{
    Vector3 targetPos;
    Vector3 loaclPos;
    public GameObject ImgObj;

    public void ChangeImg(int index)
    {
        if (ImgObj == null)
            return;
        var Img = ImgObj.GetComponent<Melvitor.Extensions.Unity.IndexedImage>();
        if (Img != null)
            Img.UpdateIndex(index);
    }

    public void SetTargetPos(Vector3 p1, Vector3 p2)
    {
        loaclPos = p1;
        targetPos = p2;
        Vector3 centerPos = p2 - p1;
        this.transform.up = centerPos.normalized;
    }

}
