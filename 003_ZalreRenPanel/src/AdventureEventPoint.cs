/*
 * Places an adventure event marker on the current map from a config key. SetData reads the config
 * through Info and hides the object when the config is missing or belongs to another map. When the
 * trigger point has no anchor on the map, it opens the event's dialog instead. Otherwise it moves
 * to the anchor, loads the icon and fires an animator trigger.
 */
using Melvitor.UnityRex;
using Melvitor;
using UnityEngine;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.ZoneModel;
using ZalreRen.ClientHelper;
using IxmeNo;
/// <summary>
/// 奇遇事件
/// </summary>
public class AdventureEventPoint : RexBehaviour
{
    public SpriteRenderer Spr;
    
    public Animator Anim;
    
    /// <summary>
    /// Config key stored by SetData and used by Info on every access.
    /// </summary>
    private string infoKey = "";
    public string InfoKey
    {
        get { return infoKey; }
    }
    
    /// <summary>
    /// 配置信息
    /// </summary>
    public AdventureEventInfo Info
    {
        get
        {
            // Looks up storage again on each read, and SetData reads it several times.
            return DataStorage.GetObject<AdventureEventInfo>(infoKey);
        }
    }

    protected override void Awake() {
        base.Awake();
    }

    /// <summary>
    /// 塞入数据
    /// </summary>
    public void SetData(string key)
    {
        infoKey = key;
        if (Info == null)
        {
            gameObject.SetActive(false);
            return;
        }
        var data = Info;
        var mapManager = Get<MapManager>();

        // The marker only shows on the map the trigger point names, matched against the map
        // manager's current map key.
        if (!data.TriggerPoint.Map.Equals(mapManager.mapKey))
        {
            gameObject.SetActive(false);
            return;
        }
        var contrl = mapManager.mapKeyPosManager.GetTargetPos(data.TriggerPoint.Key);
        // An empty trigger key or an anchor that can't be found means the event has no spot on the
        // map, so its dialog opens at once and the marker stays hidden.
        if (data.TriggerPoint.Key == null || data.TriggerPoint.Key.Length <= 0 || contrl == null)
        {
            //打开对话
            UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name, new OpenParam(){ dialogBase = Info.GetEventDialogObject()});
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);
        transform.position = contrl.transform.position;
        
        // The sprite is set in a callback, so it may arrive after SetData returns.
        ResHelper.GetItemIconRes(data.PointIcon, o => Spr.sprite = o);

        // Fallback trigger name when the config gives none; it is assigned onto the config object
        // that Info returned.
        if (data.PointEff == null || data.PointEff.Length <= 0)
            data.PointEff = "Eff01";
        
        Anim.SetTrigger(data.PointEff);
    }
}
