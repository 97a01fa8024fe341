/*
 * Unity component whose Start and Update methods are both empty, so it does no work each frame.
 */
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.Events;
using ZalreRen.Models.ViewModels;

public class MainStorySubSystem : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
