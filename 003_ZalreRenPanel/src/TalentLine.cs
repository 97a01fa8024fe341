/*
 * Connector between two talent nodes: SetTargetPos stretches the background and fill images to the
 * distance and turns the line from p1 toward p2, and ChangeImg tweens the fill to full or empty.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TalentLine : ViewBehaviour
{
    Vector3 targetPos;
    Vector3 loaclPos;
    public GameObject ImgObj;
    public Image ActImg;
    public void ChangeImg(int index,float t = 0f)
    {
        // Stops a running tween first; index 1 fills, any other empties, over t seconds.
        ActImg.DOKill();
        ActImg.DOFillAmount(index ==1?1f:0f,t);
    }
   
    public void SetTargetPos(Vector3 p1, Vector3 p2)
    {
        // Without ImgObj nothing is set, rotation included.
        if (ImgObj == null)
            return;

        loaclPos = p1;
        targetPos = p2;
        Vector3 centerPos = p2 - p1;
        float dis = Vector3.Distance(loaclPos, targetPos);
        var rect = ImgObj.GetComponent<RectTransform>();
        if (rect)
        {
            rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, dis);
        }
        rect = ActImg.GetComponent<RectTransform>();
        if (rect)
        {
            rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, dis);
        }
        ActImg.fillAmount = 0;
        ActImg.DOKill();
        this.transform.up = centerPos.normalized;
    }
    public static float AngleSigned(Vector3 v1, Vector3 v2, Vector3 n)
    {
        // Signed angle in degrees: v1 right, v2 up and n forward give atan2(1, 0) = 90.
        return Mathf.Atan2(Vector3.Dot(n, Vector3.Cross(v1, v2)), Vector3.Dot(v1, v2)) * Mathf.Rad2Deg;
    }
}
