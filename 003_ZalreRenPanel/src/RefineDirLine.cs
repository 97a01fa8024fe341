/*
 * Draws a connecting line between two points. SetTargetPos sets the slider's height to the
 * distance between them and rotates the object so it points from the first point to the second.
 * ChangeImg tweens the slider full or empty.
 */
using DG.Tweening;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;

public class RefineDirLine : ViewBehaviour
{
	private Vector3 targetPos;
    private Vector3 loaclPos;

    public GameObject ImgObj;

    public Slider slider;
    public Image DirImg;

    private void Start()
    {
    }

    public void ChangeImg(int index,float t=0f)
    {
        slider.DOKill();
        // Index 1 fills the line and any other value empties it. DirImg is shown only for index 0,
        // once the tween ends.
        slider.DOValue(index==1 ?1:0,t).OnComplete(()=> {
            DirImg.gameObject.SetActive(index==0);
        });
    }

    public void SetTargetPos(Vector3 p1,Vector3 p2)
    {
        if (ImgObj == null)
        {
            return;
        }
        loaclPos = p1;
        targetPos = p2;
		Vector3 direction = p2 - p1;//方向
        float length = Vector3.Distance(loaclPos, targetPos);
        var rt = slider.GetComponent<RectTransform>();
        if (rt)
		{
			rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, length);	
		}
        slider.value = 0;
        slider.DOKill();
        transform.up = direction.normalized;
        
    }

    /// <summary>
    /// 两个向量之间的夹角
    /// </summary>
    /// <param name="v1"></param>
    /// <param name="v2"></param>
    /// <param name="n">以n为轴顺时针旋转</param>
    /// <returns></returns>
    public static float AngleSigned(Vector3 v1, Vector3 v2, Vector3 n)
    {
        // The sign comes from the cross product projected on n, so the result ranges from -180 to
        // 180 degrees.
        return Mathf.Atan2(Vector3.Dot(n, Vector3.Cross(v1, v2)), Vector3.Dot(v1, v2)) * Mathf.Rad2Deg;
    }
}
