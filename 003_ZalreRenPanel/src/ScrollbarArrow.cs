/*
 * Fades a scrollbar's up and down arrow images in or out according to whether the scrollbar sits
 * at either end.
 */
using UnityEngine;
using UnityEngine.UI;
using Melvitor.UnityRex;

public class ScrollbarArrow : ViewBehaviour
{
    public Image UpArrow;
    public Image DownArrow;

    Scrollbar scrollbar;
    protected override void Awake()
    {
        base.Awake();
        scrollbar = GetComponent<Scrollbar>();
        scrollbar.onValueChanged.AddListener(v =>
        {
            // Alpha 0 hides the up arrow at value 1 and the down arrow at value 0; any value in
            // between shows both.
            UpArrow.color = new Color(1, 1, 1, v < 1 ? 1 : 0);
            DownArrow.color = new Color(1, 1, 1, v > 0 ? 1 : 0);

        }); 

    }

}
