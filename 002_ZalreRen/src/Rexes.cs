using Melvitor;
using System.Collections.Generic;
using Melvitor.Rex;
using UnityEngine;
using ZalreRen;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.RecipeModel;
using ZalreRen.Models.ViewModels;

/// <summary>
/// Static hub of global events and observable values, all registered on RexTree.Global when this
/// type is first touched. Every member is bound by the string key passed to its constructor, not by
/// its field name, and a few keys differ from the field name they sit in. Match on the key when
/// wiring a sender to a listener in other code, and keep each key unique, or two fields will share
/// one channel. RexAction members carry a one-off payload, while RexProperty members hold a typed
/// value. The Request and Result pairs below split one exchange across two members, so a listener
/// must be attached to the Result member before the matching Request is set. Changing a key or a
/// payload type breaks every sender and listener using that member, and the compiler will not flag
/// a key mismatch.
/// </summary>
public static class Rexes
{
    /// <summary>
    /// 空返回函数
    /// </summary>
    public static Future<EmptyResult> emptyResult = new();

    /// <summary>
    /// 加载的方法
    /// </summary>
    public static RexAction<Future<EmptyResult>> LoadData = new(RexTree.Global, "LoadData");

    /// <summary>
    /// 数据加载完成
    /// </summary>
    public static RexProperty<bool> LoadDataEnd = new(RexTree.Global, "LoadDataEnd");

    /// <summary>
    /// 行者日常行为初始化
    /// </summary>
    public static RexAction<Future<EmptyResult>> CommonDayInit = new(RexTree.Global, "CommonDayInit");

    /// <summary>
    /// 行者寻路开始
    /// </summary>
    public static RexAction<Future<EmptyResult>> PathFindStart = new(RexTree.Global, "PathFindStart");

    /// <summary>
    /// 行者移动完成 
    /// </summary>
    public static RexAction<Future<EmptyResult>> PosChange = new(RexTree.Global, "PosChange");

    /// <summary>
    /// 行者寻路完全结束
    /// </summary>
    public static RexAction<Future<EmptyResult>> PathFindEnd = new(RexTree.Global, "PathFindEnd");

    /// <summary>
    /// 捡垃圾的行为
    /// </summary>
    public static RexAction<Future<EmptyResult>> PickUpRexes = new(RexTree.Global, "PickUpRexes");

    /// <summary>
    /// 连接游戏服务
    /// </summary>
    public static RexAction<string, Future<EmptyResult>> ConnectGameServer = new(RexTree.Global, "ConnectGameServer");

    /// <summary>
    /// 设置帧率
    /// </summary>
    public static RexProperty<int> TargetFrameRate = new(RexTree.Global, "TargetFrameRate");

    /// <summary>
    /// 系统启动完成
    /// </summary>
    public static RexProperty<bool> SystemStarted = new(RexTree.Global, "SystemStarted");

    /// <summary>
    /// 初始化视野内Tile小地图Tile
    /// </summary>
    public static RexAction<Future<EmptyResult>> InitMapBlocks = new(RexTree.Global, "InitMapBlocks");

    /// <summary>
    /// 初始化ViewController完成
    /// </summary>
    public static RexAction<Future<EmptyResult>> InitSceneComplete = new(RexTree.Global, "InitSceneComplete");

    /// <summary>
    /// 初始化SceneData完成
    /// </summary>
    public static RexAction<Future<EmptyResult>> InitSceneDataComplete = new(RexTree.Global, "InitSceneDataComplete");

    /// <summary>
    /// 地图视图数据更新
    /// </summary>
    public static RexAction<Future<EmptyResult>> MapDemUpdate = new(RexTree.Global, "MapDemUpdate");

    /// <summary>
    /// 切换颜色
    /// </summary>
    public static RexAction<Future<EmptyResult>> ChangeNight = new(RexTree.Global, "ChangeNight");

    /// <summary>
    /// 载入角色数据
    /// </summary>
    public static RexAction<Future<List<PlayerNpcItem>>> LoadNpcData = new(RexTree.Global, "LoadNpcData");

    /// <summary>
    /// 更改当前任务的追踪状态
    /// </summary>
    public static RexAction<PlayerQuest> SelectQuestInfo = new(RexTree.Global, "SelectQuestInfo");
   
    /// <summary>
    /// 更改选中的帮助信息
    /// </summary>
    public static RexAction<HelpManualStep> SelectHelpInfo = new(RexTree.Global, "SelectHelpInfo");

    /// <summary>
    /// 是否开启帮助手册
    /// </summary>
    public static RexAction<bool> IsShowSpecialHelpManual = new(RexTree.Global, "IsShowHelpManual");
    

    /// <summary>
    /// 更新帮助手册数据
    /// </summary>
    public static RexAction<Future<EmptyResult>> UpdateHelpManualInfo = new(RexTree.Global, "UpdateHelpManualInfo");
    

    /// <summary>
    /// 解锁了一些行为之后对应的UI行为
    /// </summary>
    public static RexAction<Future<EmptyResult>> UpdateUnLockQuests = new(RexTree.Global, "UpdateUnLockQuests");

    /// <summary>
    /// 更新行动力时间
    /// </summary>
    public static RexAction<Future<EmptyResult>> APtimeUpdate = new(RexTree.Global, "APtimeUpdate");

    /// <summary>
    /// 更新商店界面
    /// </summary>
    public static RexAction<string> ShopUpdate = new(RexTree.Global, "ShopUpdate");

    /// <summary>
    /// 更新神龙仓库
    /// </summary>
    public static RexAction<Future<EmptyResult>> SoldUpdate = new(RexTree.Global, "SoldUpdate");

    /// <summary>
    /// 更新额外解锁界面的信息
    /// </summary>
    public static RexAction<Future<EmptyResult>> EleJieSuoUpdate = new(RexTree.Global, "EleJieSuoUpdate");

    /// <summary>
    /// 更新角色的状态
    /// </summary>
    public static RexAction<List<PlayerCharacterItem>> CharacterUpdate = new(RexTree.Global, "CharacterUpdate");

    /// <summary>
    /// 角色升级
    /// </summary>
    public static RexProperty<string> CharacterLvUp = new(RexTree.Global, "CharacterLvUp");
    

    /// <summary>
    /// 更新全部角色的状态
    /// </summary>
    public static RexAction<bool> AllCharacterUpdate = new(RexTree.Global, "AllCharacterUpdate");

    /// <summary>
    /// 更新玩家自己(不是目标)到新地点, Name为目的地名称
    /// </summary>
    public static RexAction<Vector3Int> PlayerMoveTo = new(RexTree.Global, "PlayerMoveTo");

    /// <summary>
    /// 更新繁荣度数值
    /// </summary>
    public static RexAction<Future<EmptyResult>> ProsperousUpdate = new(RexTree.Global, "ProsperousUpdate");
    
    /// <summary>
    /// 角色血量变化
    /// </summary>
    public static RexAction<List<HpChanged>> PlayerHpChanged = new(RexTree.Global, "PlayerHpChanged");

    /// <summary>
    /// 角色体力变化
    /// </summary>
    public static RexProperty<int> StaminaUpdate = new(RexTree.Global, "StaminaUpdate");

    /// <summary>
    /// 角色金币变化
    /// </summary>
    public static RexProperty<int> MoneyUpdate = new(RexTree.Global, "MoneyUpdate");

    /// <summary>
    /// 背包数据变动
    /// </summary>
    public static RexProperty<int> ItemCountUpdate = new(RexTree.Global, "ItemCountUpdate");

    /// <summary>
    /// 背包需要重绘
    /// </summary>
    public static RexProperty<int> BagViewUpdateRequest = new(RexTree.Global, "BagViewUpdateRequest");

    /// <summary>
    /// 天赋
    /// </summary>
    public static RexProperty<int> TalentRequest = new(RexTree.Global, "TalentRequest");

    /// <summary>
    /// 氨酒
    /// </summary>
    public static RexProperty<int> AnimaWineRequest = new(RexTree.Global, "AnimaWineRequest");

    /// <summary>
    /// 养蝗虫发送须有打开了哪些养殖UI
    /// </summary>
    public static RexProperty<bool> CollectMove = new(RexTree.Global, "CollectMove");

    /// <summary>
    /// 附加属性发生变化，刷构筑基
    /// </summary>
    public static RexAction<List<PlayerCharacterItem>> CharacterAppendAttrChanged = new(RexTree.Global, "CharacterAppendAttrChanged");

    #region 热更

    /// <summary>
    /// 热更新进度
    /// </summary>
    public static RexProperty<float> HotFixProgress = new(RexTree.Global, "HotFixProgress");

    /// <summary>
    /// 热更新完成
    /// </summary>
    public static RexProperty<bool> HotFixComplete = new(RexTree.Global, "HotFixComplete");

    #endregion

    #region 任务相关

    /// <summary>
    /// 任务追踪改变
    /// </summary>
    public static RexAction<Future<EmptyResult>> QuestTraceUpdate = new(RexTree.Global, "QuestTraceUpdate");

    /// <summary>
    /// 任务有新增变化
    /// </summary>
    public static RexAction<Future<EmptyResult>> QuestUpdate = new(RexTree.Global, "QuestUpdate");

    /// <summary>
    /// 接取新的任务
    /// </summary>
    public static RexAction<PlayerQuest> AddQuest = new(RexTree.Global, "AddQuest");

    #endregion


    #region 相机震动

    /// <summary>
    /// 震动
    /// </summary>
    public static RexAction<Future<EmptyResult>> ShankeCamera = new(RexTree.Global, "ShankeCamera");

    #endregion

    #region 意识流相关

    /// <summary>
    /// 新的流动消息
    /// </summary>
    public static RexAction<Future<EmptyResult>> MsgUpdate = new(RexTree.Global, "MsgUpdate");

    /// <summary>
    /// 广播通关
    /// </summary>
    public static RexAction<Future<EmptyResult>> GamerOverBroadcast = new(RexTree.Global, "GamerOverBroadcast");

    #endregion

    #region 奇遇玩法

    /// <summary>
    /// 刷新奇遇事件点
    /// </summary>
    public static RexAction<Future<EmptyResult>> UpdateAdventureEvents = new(RexTree.Global, "UpdateAdventureEvents");

    /// <summary>
    /// 刷新任务系统
    /// </summary>
    public static RexAction<Future<EmptyResult>> PaopaoEnd = new(RexTree.Global, "PaopaoEnd");

    /// <summary>
    /// 当前选中的玩家门派任务
    /// </summary>
    public static RexAction<string> SelectSectQuestInfo = new(RexTree.Global, "SelectSectQuestInfo");

    /// <summary>
    /// 门派界面有新的任务
    /// </summary>
    public static RexAction<Future<EmptyResult>> SectHasQuestsRefresh = new(RexTree.Global, "SectHasQuestsRefresh");

    #endregion

    #region 主界面地图部分相关
    /// <summary>
    /// 右上角下拉列表的选中项
    /// </summary>
    public static RexProperty<int> DropdownSelectIndex = new(RexTree.Global, "DropdownSelectIndex");

    /// <summary>
    /// 主界面地图部分相关
    /// </summary>
    public static RexAction<Future<EmptyResult>> CityUpdate = new(RexTree.Global, "CityUpdate");

    /// <summary>
    /// 主界面商店部分的更新
    /// </summary>
    public static RexAction<string> UpdateCityShop = new(RexTree.Global, "UpdateCityShop");



    #endregion

    #region 角色相关

    /// <summary>
    /// 角色创建界面选择形体类型数据
    /// </summary>
    public static RexAction<RoleShapeButtonIconInfo> RoleCreateShapeTypeButtonSelected = new(RexTree.Global, "RoleCreateShapeTypeButtonSelected");

    /// <summary>
    /// 角色形体更新
    /// </summary>
    public static RexAction<Future<EmptyResult>> RoleShapeUpdate = new(RexTree.Global, "RoleShapeUpdate");




    #endregion

    #region 图鉴相关

    /// <summary>
    /// 更新图鉴的测试
    /// </summary>
    public static RexAction<HandBookCellData> UpdateHandBook = new(RexTree.Global, "UpdateHandBook");

    /// <summary>
    /// 更新图鉴的测试
    /// </summary>
    public static RexAction<Future<EmptyResult>> UpdatesHandBook = new(RexTree.Global, "UpdatesHandBook");

    #endregion

    #region 挂机日志相关

    /// <summary>
    /// 派遣列表有变动
    /// </summary>
    public static RexAction<Future<EmptyResult>> UpdatesOnHookDispatch = new(RexTree.Global, "UpdatesOnHookDispatch");

    /// <summary>
    /// 收益排序
    /// </summary>
    public static RexAction<Future<EmptyResult>> UpdatesOnHookOrder = new(RexTree.Global, "UpdatesOnHookOrder");

    /// <summary>
    /// 切换派遣信息
    /// </summary>
    public static RexAction<int> UpdateRelevanceChild = new(RexTree.Global, "UpdateRelevanceChild");

    #endregion


    #region 提示相关

    /// <summary>
    /// 刷新挂机提示
    /// </summary>
    public static RexAction<int> UpdateOnhookTxt = new(RexTree.Global, "UpdateOnhookTxt");

    /// <summary>
    /// 获取物品提示
    /// </summary>
    public static RexAction<PlayerInventoryItem> UpdateGetItemTips = new(RexTree.Global, "UpdateGetItemTips");

    /// <summary>
    /// 左下角提示
    /// </summary>
    public static RexAction<string> UpdateInfoLeftTips = new(RexTree.Global, "UpdateInfoLeftTips");

    /// <summary>
    /// 交通灯
    /// </summary>
    public static RexProperty<bool> TrafficUpdate = new(RexTree.Global, "TrafficUpdate");

    /// <summary>
    /// 交通灯变化
    /// </summary>
    public static RexAction<TrafficType> TrafficChange = new(RexTree.Global, "TrafficChange");

    #endregion

    #region 搜刮

    /// <summary>
    /// 搜刮界面的更新
    /// </summary>
    public static RexAction<Future<EmptyResult>> SeachUpdate = new(RexTree.Global, "SeachUpdate");

    #endregion

    #region 网络相关

    /// <summary>
    /// 网络错误界面打开
    /// </summary>
    public static RexProperty<int> NetworkError = new(RexTree.Global, "NetworkError");

    /// <summary>
    /// 重新连接服务器
    /// </summary>
    public static RexProperty<int> Reconnect = new(RexTree.Global, "Reconnect");

    /// <summary>
    /// 进入游戏界面即服务器选择界面
    /// </summary>
    public static RexAction<Future<EmptyResult>> SelectServerUpdate = new(RexTree.Global, "SelectServerUpdate");

    #endregion

    #region 队伍

    /// <summary>
    /// 刷新队伍展示的角色
    /// </summary>
    public static RexAction<PlayerCharacterItem> PlayerTeamUpdate = new(RexTree.Global, "PlayerTeamUpdate");

    /// <summary>
    /// 刷新队伍属性界面
    /// </summary>
    public static RexAction<int> PlayerTeamValueUpdate = new(RexTree.Global, "PlayerTeamValueUpdate");

    #endregion

    #region 炼制相关

    /// <summary>
    /// 通过功能id解锁一个制作栏
    /// </summary>
    public static RexProperty<string> UnlockRecipeByFunId = new(RexTree.Global, "UnlockRecipeByFunId");
    
    /// <summary>
    /// 获取解锁的炼制方案
    /// </summary>
    public static RexProperty<string> UnlockRecipe = new(RexTree.Global, "UnlockRecipe");

    #endregion

    #region 朝夕灯

    /// <summary>
    /// 设置朝夕灯
    /// </summary>
    public static RexAction<Future<EmptyResult>> SetLightPlus = new(RexTree.Global, "SetLightPlus");

    #endregion

    #region Unity
    /// <summary>
    /// 更改相机默认目标的变化
    /// </summary>
    public static RexAction<CameraTargetChangeParam> ChangeCarmeraTargetObj = new(RexTree.Global, "ChangeCarmeraTargetObj");
    #endregion

    #region 技能相关
    /// <summary>
    /// 变更技能后刷新
    /// </summary>
    public static RexAction<Future<EmptyResult>> RoutineSkillDataUpdate = new(RexTree.Global, "RoutineSkillDataUpdate");


    #region 技能连击引导相关
    /// <summary>
    /// 主界面Hp进度条请求
    /// </summary>
    public static RexProperty<int> UiMainHpRequest = new(RexTree.Global, "UiMainHpRequest");
    /// <summary>
    /// 主界面Hp进度条响应
    /// </summary>
    public static RexProperty<Int2> UiMainHpResult = new(RexTree.Global, "UiMainHpResult");
    /// <summary>
    /// 背包大小请求
    /// </summary>
    public static RexProperty<int> UiBagSizeRequest = new(RexTree.Global, "UiBagSizeRequest");//请求id
    /// <summary>
    /// 背包大小响应
    /// </summary>
    public static RexProperty<List<object>> UiBagSizeResult = new(RexTree.Global, "UiBagSizeResult");//返回三个属性：id、宽度、高度
    /// <summary>
    /// 邮件打开请求
    /// </summary>
    public static RexProperty<bool> MailRequest = new(RexTree.Global, "MailRequest");//打开邮箱请求

    /// <summary>
    /// 背包物品摆放请求
    /// </summary>
    public static RexProperty<(string, List<RectInt>)> UiBagItemRequest = new(RexTree.Global, "UiBagItemRequest");//摆放  id、范围列表
    /// <summary>
    /// 设置背包物品响应
    /// </summary>
    public static RexProperty<(string, List<PlayerInventoryItem>)> UiBagSetItemResult = new(RexTree.Global, "UiBagSetItemResult");//响应
    /// <summary>
    /// 添加物品响应
    /// </summary>
    public static RexProperty<List<PlayerInventoryItem>> UiBagAddItemResult = new(RexTree.Global, "UiBagAddItemResult");//响应

    /// <summary>
    /// 更新物品响应
    /// </summary>
    public static RexProperty<List<PlayerInventoryItem>> UiBagUpdateItemResult = new(RexTree.Global, "UiBagUpdateItemResult");//响应
    /// <summary>
    /// 移除响应
    /// </summary>
    public static RexProperty<List<int>> UiBagRemoveItemResult = new(RexTree.Global, "UiBagRemoveItemResult");//响应

    /// <summary>
    /// 仓库大小请求
    /// </summary>
    public static RexProperty<int> UiBagWhSizeRequest = new(RexTree.Global, "UiBagWhSizeRequest");
    /// <summary>
    /// 仓库大小响应
    /// </summary>
    public static RexProperty<RectInt> UiBagWhSizeResult = new(RexTree.Global, "UiBagWhSizeResult");

    /// <summary>
    /// 仓库物品摆放请求
    /// </summary>
    public static RexProperty<List<RectInt>> UiBagWhItemRequest = new(RexTree.Global, "UiBagWhItemRequest");//摆放  id

    /// <summary>
    /// 添加物品响应
    /// </summary>
    public static RexProperty<List<PlayerInventoryItem>> UiBagWhAddItemResult = new(RexTree.Global, "UiBagWhAddItemResult");//响应

    /// <summary>
    /// 更新物品响应
    /// </summary>
    public static RexProperty<List<PlayerInventoryItem>> UiBagWhUpdateItemResult = new(RexTree.Global, "UiBagWhUpdateItemResult");//响应
    /// <summary>
    /// 移除响应
    /// </summary>
    public static RexProperty<List<int>> UiBagWhRemoveItemResult = new(RexTree.Global, "UiBagWhRemoveItemResult");//响应

    /// <summary>
    ///  当怪物碰撞触发器的后续处理
    /// </summary>
    public static RexAction<MapBlockInfo> MonsterBackTriggerEnter = new(RexTree.Global, "MonsterBackTriggerEnter");

    /// <summary>
    ///  当怪物离开触发器的后续处理
    /// </summary>
    public static RexAction<MapBlockInfo> MonsterBackTriggerExit = new(RexTree.Global, "MonsterBackTriggerExit");
    #endregion

    #endregion

    #region 功能开放解锁相关

    #region 经验解锁功能
    /// <summary>
    /// 经验请求
    /// </summary>
    public static RexProperty<ExpChanged> CharacterExpChanged = new(RexTree.Global, "CharacterExpChanged");

    #endregion

    #region 主界面功能解锁切换

    /// <summary>
    /// 功能开放选中点
    /// </summary>
    public static RexProperty<List<Int2>> FuncOpenPointChanged = new(RexTree.Global, "FuncOpenPointChanged");

    #endregion

    #region 功能开放通知

    /// <summary>
    /// 功能开放通知
    /// </summary>
    public static RexAction<bool> FuncOpendAct = new(RexTree.Global, "FuncOpendAct");

    /// <summary>
    /// 一次性功能引导
    /// </summary>
    public static RexAction<GuideFunc> GuideFuncAct = new(RexTree.Global, "GuideFuncAct");
    /// <summary>
    /// Carries the same GuideFunc payload as GuideFuncAct, so a listener can pair a completion with
    /// the guide that was started. It has its own key, so subscribing to GuideFuncAct alone never
    /// receives it.
    /// </summary>
    public static RexAction<GuideFunc> GuideFuncActComplete = new(RexTree.Global, "GuideFuncActComplete");

    #endregion

    #endregion

    #region 标签处理

    /// <summary>
    /// 红点值改变
    /// </summary>
    public static RexProperty<bool> RedPointChanged = new(RexTree.Global, "RedPointChanged");

    #endregion

    #region 物品详情界面

    /// <summary>
    /// 引导背包物品到物品详情界面
    /// </summary>
    public static RexAction<GameObject> GuideBagItem = new(RexTree.Global, "GuideBagItem");
    
    /// <summary>
    /// 心愿引导背包物品详情请求当打开完成之后才处理不然有问题
    /// </summary>
    public static RexAction<Future<EmptyResult>> GuideBagItemWish = new(RexTree.Global, "GuideBagItemWish");

    #endregion

    #region 魔物图鉴逻辑

    /// <summary>
    /// 怪物揭露的更新
    /// </summary>
    public static RexAction<Future<EmptyResult>> MonsterLogbookUpdate = new(RexTree.Global, "MonsterLogbookUpdate");

    #endregion

    #region 精炼

    /// <summary>
    /// 打开精炼界面
    /// </summary>
    public static RexProperty<int> RefineOpenClose = new(RexTree.Global, "RefineOpenClose");

    /// <summary>
    /// 设置炼金配方（任务点击炼金前的配方id）
    /// </summary>
    public static RexProperty<string> RefineSetRecipe = new(RexTree.Global, "RefineSetRecipe"); 

    /// <summary>
    /// 跳转到对应的配方
    /// </summary>
    public static RexProperty<string> OpenRecipeItemTip = new(RexTree.Global, "OpenRecipeItemTip");

    /// <summary>
    ///  仅打开炼金界面由其他UI打开返回是关闭由其他UI打开，不是返回归来时的UI时执行
    /// </summary>
    public static RexProperty<int> OnlyRefineClose = new(RexTree.Global, "OnlyRefineClose");

    /// <summary>
    /// 炼金视图通知
    /// </summary>
    public static RexProperty<int> PlayRefineEffect = new(RexTree.Global, "PlayRefineEffect");

    /// <summary>
    /// 更新炼金进阶物品UI
    /// </summary>
    public static RexProperty<string> UpdateRefineAdvanceItem = new(RexTree.Global, "UpdateRefineAdvanceItem");

    /// <summary>
    /// 更新炼金天赋UI
    /// </summary>
    public static RexProperty<int> UpdateRefineTalent = new(RexTree.Global, "UpdateRefineTalent");

    /// <summary>
    /// 更新炼金取回物品UI
    /// </summary>
    public static RexProperty<string> UpdateFetchRefineItem = new(RexTree.Global, "UpdateFetchRefineItemx");

    /// <summary>
    /// 炼金有配方解锁带出
    /// </summary>
    public static RexProperty<string> UpdateRefineRecipe = new(RexTree.Global, "UpdateRefineRecipe");

    /// <summary>
    /// 角色能力框打开时刷新
    /// </summary>
    public static RexProperty<string> UpdateRoleSkillLoadItems = new(RexTree.Global, "UpdateRoleSkillLoadItems");

    /// <summary>
    /// 额外背包发送作用对象
    /// </summary>
    public static RexProperty<int> ExtendBagSender = new(RexTree.Global, "ExtendBagSender");

    /// <summary>
    /// 解锁配方材料循环
    /// </summary>
    public static RexProperty<UnlockMaterialLoopNotify> UnlockMaterialLoop = new(RexTree.Global, "UnlockMaterialLoop");

    /// <summary>
    /// 发现炼金配方界面返回
    /// </summary>
    public static RexProperty<DiscoverRecipeNotify> UpdateDiscoverRecipe = new(RexTree.Global, "UpdateDiscoverRecipe");

    /// <summary>
    /// 发现炼金配方,切换标签
    /// </summary>
    public static RexProperty<string> DiscoverRecipeTips = new(RexTree.Global, "DiscoverRecipeTips");
    
    /// <summary>
    /// 更新精炼奖励内容
    /// </summary>
    public static RexProperty<RefineItemInfo> UpdateRefineRewardInfo = new(RexTree.Global, "UpdateRefineRewardInfo");
    

    /// <summary>
    /// 更新材料循环界面内容
    /// </summary>
    public static RexProperty<UnlockMaterialLoopInfo> UnlockMaterialLoopInfo = new(RexTree.Global, "UnlockMaterialLoopInfo");

    /// <summary>
    /// 取消材料循环配方选中
    /// </summary>
    public static RexProperty<string> DeselectLoop = new(RexTree.Global, "DeselectLoop");
    #endregion

    #region 任务卡背包界面

    /// <summary>
    /// 任务卡背包界面打开
    /// </summary>
    public static RexAction<Future<EmptyResult>> OpenSelectTaskBagView = new(RexTree.Global, "OpenSelectTaskBagView");

    /// <summary>
    /// 任务卡背包界面关闭
    /// </summary>
    public static RexAction<Future<EmptyResult>> CloseSelectTaskBagView = new(RexTree.Global, "CloseSelectTaskBagView");

    #endregion

    #region 技能界面

    /// <summary>
    /// CMuRoleSkillUI改变右侧页类型
    /// </summary>
    public static RexProperty<int> OnChangeSkillPage = new(RexTree.Global, "OnChangeSkillPage");   

    /// <summary>
    /// 更新装备格子界面
    /// </summary>
    public static RexProperty<string> OnUpdateRoleEquipView = new(RexTree.Global, "OnUpdateRoleEquipView");   

    /// <summary>
    /// 点击技能
    /// </summary>
    public static RexProperty<PlayerInventoryItem> OnClickItemSkill = new(RexTree.Global, "OnClickItemSkill");

    #endregion

    #region 当物数据更新

    /// <summary>
    /// 当务管控相关的打开之后要拉数据
    /// </summary>
    public static RexAction<Future<EmptyResult>> CanwuContrlDataUpdate = new(RexTree.Global, "CanwuContrlDataUpdate");

    #endregion

    #region 经验值更新

    /// <summary>
    /// 学识成就数据界面更新请求
    /// </summary>
    public static RexAction<Future<EmptyResult>> StudyAchievementDataUpdate = new(RexTree.Global, "StudyAchievementDataUpdate");

    #endregion

    #region SDK登陆

    /// <summary>
    /// sdk登陆信息
    /// </summary>
    public static RexAction<string> SdkLoginSucess = new(RexTree.Global, "SdkLoginSucess");

    /// <summary>
    /// sdk登陆失败
    /// </summary>
    public static RexAction<string> SdkLoginFail = new(RexTree.Global, "SdkLoginFail");

    /// <summary>
    /// sdk登出成功
    /// </summary>
    public static RexAction<string> SdkLoginOutSucess = new(RexTree.Global, "SdkLoginOutSucess");

    /// <summary>
    /// sdk切换账号成功
    /// </summary>
    public static RexAction<string> SdkChangeUsnSucess = new(RexTree.Global, "SdkChangeUsnSucess");

    #endregion

    #region 技能连击引导相关

    /// <summary>
    /// 技能连击引导
    /// </summary>
    public static RexProperty<float> OnSkillComboGuide = new(RexTree.Global, "OnSkillComboGuide");

    /// <summary>
    /// 技能连击引导 视图通知
    /// </summary>
    public static RexAction<Future<EmptyResult>> OnTalkEndCall = new(RexTree.Global, "OnTalkEndCall");


    #endregion

    #region 问卷

    /// <summary>
    /// 选中项改变
    /// </summary>
    public static RexAction<Future<EmptyResult>> QuestIIPanelSelectQuestChange = new(RexTree.Global, "QuestIIPanelSelectQuestChange");

    /// <summary>
    /// 菜单选项有变化
    /// </summary>
    public static RexAction<Future<EmptyResult>> QuestIIPanelSelectMenuVoChange = new(RexTree.Global, "QuestIIPanelSelectMenuVoChange");


    /// <summary>
    /// 菜单高度有变化
    /// </summary>
    public static RexAction<Future<EmptyResult>> QuestIIPanelSelectMenuHeight = new(RexTree.Global, "QuestIIPanelSelectMenuHeight");
    #endregion


}
