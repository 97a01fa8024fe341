/*
 * Applies app settings when the subsystem wakes: it copies FrameRete into
 * Application.targetFrameRate and, when IsTest is set, overwrites Notice with "Test".
 */
using UnityEngine;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using ZalreRen.Models.InventoryModels;
using UnityEngine.SceneManagement;
using Melvitor.Helpers;

namespace ZalreRen.System
{
    public class AppSubSystem : RexSubSystem
    {
        public string Notice;
        public bool IsTest;
        /// <summary>
        /// This is read once, in OnSystemAwake, so changing it afterwards does not alter the frame
        /// rate.
        /// </summary>
        public int FrameRete = 60;
        public int ScreenWidth = 1280;
        public int ScreenHeight = 720;

        protected override void OnSystemAwake()
        {
            base.OnSystemAwake();
            Application.targetFrameRate = FrameRete;
            if (IsTest)
            {
                Notice = "Test";
            }
        }
        protected override void OnSystemStart()
        {
            Debug.Log("AppSubSystem  OnSystemStart");
            base.OnSystemStart();
        }
    }

}
