/*
 * Pairs a scene name with the LoadSceneMode used to load it.
 */
using UnityEngine.SceneManagement;
using ZalreRen.Models.CoreModels;

public class LoadSceneObj
{
    public string Name = "";
    public LoadSceneMode SceneMode;
}
