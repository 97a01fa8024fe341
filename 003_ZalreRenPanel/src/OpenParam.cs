/*
 * Carries arguments into a panel's Open as one shared class with fields for every kind of panel.
 * Each panel reads only the fields it uses and ignores the rest. Fields keep their type defaults
 * except fontSize, isShowClose and isShowCancel. BasePanel stores the instance it receives in its
 * param field.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using ZalreRen;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.MonsterModel;
using ZalreRen.Models.SectModels;
using ZalreRen.Models.ViewModels;

public class OpenParam
{
    public object obj;
    public int index;
   public string keyStr;
    public bool isTaskBag;
    public SelectTaskBagNode SelectTaskBagParam;
   public int OpenBagType;
   public int OpenActType;
    public string talentId;

    public PlayerInventoryItem item;
    public string RoleId;
    public PlayerInventoryItem itemData;
    /// <summary>
    /// Set by BasePanel.CheckGuide from its finger-position flag when it shows the guide panel.
    /// </summary>
    public bool isLook;

    public DialogBase dialogBase;
    /// <summary>
    /// 炼丹成功
    /// </summary>
    public RecipeCellData recipe;
    public SelectCountParam selectCountParam;

    public string ShopKey;

    public PlayerCharacterItem characterItem;
    
    /// <summary>
    /// Defaults differ from the type defaults: a font size of 24, and close and cancel are shown
    /// unless a caller turns them off.
    /// </summary>
    public int fontSize=24;
    public bool isShowClose = true;
    
    public bool isShowCancel = true;
    public int roleIndex;
    
    public int GroupID;

    /// <summary>
    /// OnHookTips.Open reads this order and its cell index; when the order is null it fills nothing
    /// in.
    /// </summary>
    public OnHookDispatchOrderInfo onHookOrderItem;
    
    public int onHookOrderIndex;

    public SkillInfo skillInfo;

    public string SceneName;
    public LoadSceneMode sceneMode;
    
    public string Title;
    public string msgStr;
    public string msgStr2;
    public System.Action<string> actionCall;
    public System.Action callBack;
    public string ActionParam;

    
    public string confirmText;
    
    public string imagePath;
    
    public string imageTitlePath;
    public HotelInfo Hotel;
  
    public CharactEventInfo CharactEventInfo;
    
    public MeditationPlaceInfo meditationPlace;

    public string CityKey;
    
    public int toggleIndex;

    public BigMapInfo MapConfig;
    
    public Vector3 MapStartPos;
    
    public Vector3 MapTargetPos;
    
    public HandBookCellData handBookCellData;
    
    public MapLocationType LocationType;
    public int LocationIndex;
    public CollectActionType CollectAction;
    
    public ConfirmParams ConfirmParams;
    
    public PlayerMonsterLogbookItem SelectPlayerMonsterLogbookItem;
    
    public FightEndParams FightEnd;
    
    public GetCanwuRewardResult CanwuResult;
}
