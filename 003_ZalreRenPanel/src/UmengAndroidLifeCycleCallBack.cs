/*
 * Persistent object that forwards app pause, resume and quit events to the analytics lifecycle
 * calls.
 */
using UnityEngine;

public class UmengAndroidLifeCycleCallBack: MonoBehaviour
{
    private void Awake() {
        // Survives scene loads so lifecycle events keep arriving.
        DontDestroyOnLoad (this.transform.gameObject);
    }
    
    void OnApplicationPause (bool isPause)
    {
        if (isPause) {
            Umeng.Analytics.onPause();
        }else {
            Umeng.Analytics.onResume ();
        }   
    }
 
    void OnApplicationQuit ()
    {
        Umeng.Analytics.onKillProcess ();   
    } 
}
