/*
 * Two enums for dialog: an owner kind, where PlayerSelf shares Me's value 1, and an icon kind.
 */
using Melvitor.Helpers;
using Melvitor;

namespace ZalreRen.Models.ViewModels
{
    public enum DialogOwerType
    {
        None,
        Me,
        OtherPeople,
        PlayerSelf = Me,
    }

    public enum DialogIconType
    {
        Normal,  //正常
        Happy,   //高兴
        Angry,   //生气
        Sad,     //伤心
        Joy,     //大笑
        Other    //其他
    }
}
