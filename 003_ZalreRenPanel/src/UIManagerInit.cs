/*
 * Bootstraps a scene's UI on Awake. It reads the loading scene's name from DataManager, registers
 * this object's UIManager for that name when UIManager.Instance finds none, initialises it, then
 * opens the scene's entry panel: DownloadScene opens hot fix, LoginScene login and FightScene
 * fight. SampleScene and LoadScene open nothing; any other name opens the main UI.
 */
using Melvitor.UnityRex;
using UnityEngine;
using ZalreRen.ClientHelper;

public class UIManagerInit : ViewBehaviour
{
    private int SceneIndex = 0;
    protected override void Awake() {
        base.Awake();
        Init();
    }
    private void Init()
    {
        string sceneName = "";
        DataManager Data = Get<DataManager>();
        if(Data!=null){
            sceneName = Data.GetLoadSceneMode().Name;
            UIManager uiMr = GetComponent<UIManager>(); 
            if(uiMr!=null && UIManager.Instance==null){//不为空且 场景集合没有初始化 添加进去 这个可能会有重复添加
                Data.AddSceneUIManager(uiMr,sceneName);
                uiMr.Init();
            }
            

        }
        switch (sceneName)
        {
            case "SampleScene":
            case "LoadScene":
                break;
            case "DownloadScene":
                UIManager.Instance.ShowHotFix();
                break;
            case "LoginScene":
                UIManager.Instance.ShowLogin();
                break;
            case "FightScene":
                UIManager.Instance.ShowFight();
                break;
            default:
                UIManager.Instance.ShowMainUI();
                break;
        }
    }
}
