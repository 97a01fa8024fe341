/*
 * Spawns and recycles floating popups. Each Add method takes an instance of the matching prefab
 * from ObjectPool, parents it to a layer, adds it to FTxList and starts it. Update then subtracts
 * the frame time from each tracked RemoveCd and returns expired instances to the pool. Plain and
 * skill text spawned within 0.4s of each other are stacked further down through offSetY.
 */
using System.Collections.Generic;
using DG.Tweening;
using Melvitor.UnityRex;
using UnityEngine;

public class FloatingTextManage: ViewBehaviour
{
    /// <summary>
    /// The downward step, in hundredths of a world unit, applied on each plain or skill text spawn.
    /// </summary>
    private int FloatY = 30;
    
    public RectTransform TextLayer;
    public RectTransform WarningLayer;

    [Header("飘字预设")]
    public FloatingText FtxPrefab;
    public FloatingText SkillFtxPrefab;
    public FloatingText ApFtxPrefab;

    public FloatingText ImgFtxPrefab;
    
    private List<FloatingText> FTxList = new List<FloatingText>();

    private float lastTime = 0;
    /// <summary>
    /// The running offset in hundredths of a unit, added to the spawn position. Only
    /// GetFloatingText changes it.
    /// </summary>
    private int offSetY = 0;

    private void Update()
    {
        RecycleFloatingText();
    }

    public void AddFloatingTx(string value, Vector3 pos, bool isSkill = false, Transform layer = null)
    {
        // GetFloatingText also updates offSetY and adds the text to FTxList.
        FloatingText text = GetFloatingText(isSkill);
        if(layer != null)
            text.transform.SetParent(layer, false);
        else
            text.transform.SetParent(TextLayer, false);
        text.gameObject.SetActive(true);

        var tx = value;
        if (isSkill)
        {
            // Skill text is wrapped in rich-text bold tags.
            tx = "<b>" + value + "</b>";
        }
        // For example, offSetY -45 lifts pos.y by -0.45.
        pos.y += (offSetY) / 100f;
        text.SetData(tx, pos);
    }

    public void AddApFloatText(string value, Vector3 pos)
    {
        // AP text uses the current offset without changing it.
        FloatingText text = ObjectPool.Instance.GetObj<FloatingText>(ApFtxPrefab.gameObject, TextLayer);
        FTxList.Add(text);
        text.transform.SetParent(TextLayer, false);
        text.gameObject.SetActive(true);
        
        pos.y += (offSetY)/100f;
        text.SetData(value, pos);
    }

    public void AddFloatingImg(string Name, Vector3 pos)
    {
        // The pool parents the instance under TextLayer, and it is then moved to WarningLayer.
        FloatingText text = ObjectPool.Instance.GetObj<FloatingText>(ImgFtxPrefab.gameObject, TextLayer);
        FTxList.Add(text);
        text.transform.SetParent(WarningLayer, false);
        text.gameObject.SetActive(true);
        
        pos.y += (offSetY)/100f;
        text.SetBgImg(Name, pos);
    }
    public void AddFloatImgAndText(string MsgTx, string ImgStr, Vector3 pos)
    {
        FloatingText text = ObjectPool.Instance.GetObj<FloatingText>(ImgFtxPrefab.gameObject, TextLayer);
        text.transform.SetParent(WarningLayer, false);
        text.gameObject.SetActive(true);
        
        pos.y += (offSetY)/100f;
        text.SetBgImgAndTx(MsgTx,ImgStr, pos);
        FTxList.Add(text);
    }
    
    /// <summary>
    /// A call with three arguments binds to the other overload, so this one runs only when a layer
    /// is passed. It shifts x rather than y by the offset.
    /// </summary>
    public void AddFloatImgAndText(string MsgTx, string ImgStr, Vector3 pos, Transform layer = null)
    {
        FloatingText text = ObjectPool.Instance.GetObj<FloatingText>(ImgFtxPrefab.gameObject, TextLayer);
        FTxList.Add(text);
        if(layer != null)
            text.transform.SetParent(layer, false);
        else
            text.transform.SetParent(WarningLayer, false);
        text.gameObject.SetActive(true);
        
        pos.x += (offSetY)/100f;
        text.SetBgImgAndTx(MsgTx,ImgStr, pos);
    }

    private FloatingText GetFloatingText(bool isSkill)
    {
        FloatingText text = null;
        if (isSkill)
        {
            text = ObjectPool.Instance.GetObj<FloatingText>(SkillFtxPrefab.gameObject, TextLayer);
        }
        else
        {
            text = ObjectPool.Instance.GetObj<FloatingText>(FtxPrefab.gameObject, TextLayer);
        }

        // Within 0.4s of the last spawn, the offset drops by a further 15. Trace: first spawn 0 −
        // 30 = -30, next quick spawn -30 − 15 − 30 = -75, and after a pause it resets to -30.
        var time = Time.time;
        if (time -lastTime < 0.4f)
        {
            offSetY -= 15;
        }
        else
        {
            offSetY = 0;
        }

        offSetY -= FloatY;
        lastTime = time;
        
        FTxList.Add(text);

        return text;
    }

    private void RecycleFloatingText()
    {
        // Expired entries are removed in place, and i-- keeps the next element from being skipped.
        for (int i = 0; i < FTxList.Count; i++)
        {
            var dtime = Time.deltaTime;
            var text = FTxList[i];
            text.RemoveCd -= dtime;
            if (text.RemoveCd <= 0)
            {
                // The instance is returned to the pool, then unparented from its layer.
                ObjectPool.Instance.RecycleObj(text.gameObject);
                text.transform.SetParent(null);
                FTxList.RemoveAt(i);
                i--;
            }
        }
    }
}
