/*
 * Shows the latest login announcement and a per-role toggle whose state is stored in PlayerPrefs
 * under "GongGaoToggle" plus the role id. Open reads the saved value and the toggle listener
 * writes it back.
 */
using LanneVik.LoginModel;
using UnityEngine;
using UnityEngine.UI;
using Melvitor.UnityRex;
using DG.Tweening;

/// <summary>
/// 登录公告界面脚本
/// </summary>
public class LoginGongGaoPanel : BasePanel
{
    public Toggle Toggle;
    private string roleId;
    public Text introduce;
    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        roleId = openParam.RoleId;
        // The toggle is on only when the key exists and holds 1; a missing key counts as off.
        Toggle.isOn = PlayerPrefs.HasKey("GongGaoToggle" + roleId) && PlayerPrefs.GetInt("GongGaoToggle" + roleId) == 1 ? true : false;


        var l = Data.GonggaoInfos;
        // Shows only the last announcement; before signing in there is none.
        introduce.text = l.Count > 0 ? l[l.Count-1].msgStr : "";

    }
    public override void AddListeners()
    {
        base.AddListeners();
        Listeners += Toggle.AsRexListener().Subscribe(is_on =>
        {
            int flagInt = 1;
            if (!is_on)
                flagInt = 0;
            PlayerPrefs.SetInt("GongGaoToggle"+ roleId, flagInt);
            PlayerPrefs.Save();
        });
    }
}
