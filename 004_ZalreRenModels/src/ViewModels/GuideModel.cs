/*
 * Enums for the guide flow: a guide kind, the list of guide functions, and the side a tip is
 * placed on. No member has an explicit value, so each one's number is its position counted from
 * zero. Inserting, removing or reordering members shifts every value after it and changes the
 * meaning of any number saved before.
 */
using Melvitor.Helpers;

namespace ZalreRen.Models.ViewModels
{
    /// <summary>
    /// Normal is 0, so it is also the value a GuideType field holds before anything is assigned.
    /// </summary>
    public enum GuideType  //指引类型
    {
        Normal, //普通
        BagItem,  //背包中的物品   
    }

    /// <summary>
    /// Numbers follow declaration order with NextGuide as 0; for example ClickHecheng is 3 and
    /// ShowBag is 12, the index written beside it.
    /// </summary>
    public enum GuideFunc
    {
        NextGuide,                  //进入下一个引导
        ClickGuideItem,             //激活引导物品
        SelectPotato,               //选中红薯物品

        ClickHecheng,               //合成
        ClickGufen,                 //点击骨粉
        SelectGufenItem,            //选中骨粉

        ClickTudou,                 //选中土豆
        SelectTudouItem,            //点击土豆
        CloseHechengSelect,         //合成装备关闭

        ClickPutup,                 //点击穿戴
        ClickHechengFinish,         //合成完成
        ClickHechengTip,            //合成装备UI中的左上角tip
        /// <summary>
        /// The index 12 in the note only stays true while the twelve members above keep their
        /// order.
        /// </summary>
        ShowBag,                   //展示背包(下标：12)
        ClickItemUse,               //点击使用
        ShowTianfu,                 //展示天赋界面

        ClickQianlixiangTianfu,     //点击前李向天赋
        ClickTianfuStudy,           //学习天赋
        battle_attck1,              //战斗点击攻击 battle_attck1
        battle_select,          //选择目标  battle_select

        battle_select2,             //battle_select2
        battle_attckEnd,            //battle_attckEnd
        battle_attck2,              //battle_attck2
        battle_attck3,              //battle_attck3

        battle_select3,             //battle_select3
        battle_attckEnd2,           //battle_attckEnd2
        battle_ComboStart,          //battle_ComboStart阶段：连击开始
        battle_ComboIng,            //battle_ComboIng阶段：按键切换位置

        battle_ComboEnd,            //battle_ComboEnd
        battle_Breakout,            //battle_Breakout阶段：突破开始
        battle_Breakout1,           //battle_Breakout1阶段：选择突破角色预览突破效果
        battle_Breakout2,           //battle_Breakout2阶段：确认使用风灵（需要二次确认）

        battle_Breakout3,           //battle_Breakout3阶段：启动战技跳转突破动画
        battle_Breakout4,           //battle_Breakout4
        battle_BreakoutEnd,         //battle_BreakoutEnd
        battle_TacticsLvUp,         //battle_TacticsLvUp
        Battle_info,                //Battle_info

        show_jiaose,                //show_jiaose
        click_equip_0,              //runlu装备强化
        click_equip_1,              //qining装备强化
        click_equip_2,              //jupao装备强化
        click_equip_3,              //wuqi装备强化

        battle_attck_yao,
        SelectTuduowanItem,
        use_yaopin_Item,
        Meet_monster_huapo,
        Select_huofu_Item,
        usual_use,
        Shengji_tips1,
        Click_linggen,
        ClickLevelup,
        ClickWashEle,

        click_secondpage,
        click_role_gongfa,
        click_role_Newgongfa,
        click_role_NewGF_study,
        Clickianfu_shifu,
        Clickianfu_wuqisan,
        Clickianfu_SkillSetting,
        OpenPackage,                //打开背包
        GetTalent,                  //打开天赋界面
        OpenPartner,                //打开角色界面
        AddCCTY,
        BtnFun5,
        BtnFun6,
        BtnFun7,
        BtnFun8,
        BtnFun9,
        BtnFun10,
        BtnFun11,
        LearnTalent1,
        LearnTalent2,
        LearnTalent3,
        LearnTalent4,
        /// <summary>
        /// This is the last member, so new functions added below it leave every earlier number
        /// unchanged.
        /// </summary>
        GuideFunctionFinish1,
    }

    /// <summary>
    /// Bottom is 0 and is the default for an unassigned GuideTipType.
    /// </summary>
    public enum GuideTipType
    {
        Bottom,
        Top,
        Right,
        Left,
    }
}
