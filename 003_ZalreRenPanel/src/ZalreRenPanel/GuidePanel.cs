/*
 * Runs guide steps at play time. It cuts a hole in a mask over the target, shows tips and a
 * pointing finger, and advances when the player acts. ShowGuide lays out the current step from
 * Data.Guide. The hole button, GuideFuncActComplete and GuideBagItem lead to Close, which either
 * ends the group or starts NextGuide; that coroutine waits, moves Data.Guide to the next step and
 * calls ShowGuide again. BagItem steps are placed only once GuideBagItemWish is answered through
 * GuideBagItem.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DragonBones;
using DG.Tweening;
using System;
using Melvitor.UnityRex;
using ZalreRen;
using ZalreRen.Helpers;
using ZalreRen.ClientHelper;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.CoreModels;
using Melvitor;
using ZalreRen.Models.ViewModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MonsterModel;
using Melvitor.Rex;
using ZalreRenPanel.Guide;

namespace ZalreRenPanel
{
    /// <summary>
    /// 引导不遮挡操作的提示界面
    /// </summary>
    public class GuidePanel : BasePanel
    {
        public static string Name = "Panel_Guide";

        public RectTransform HoleMask;//实际镂空位置
        public GameObject BgMask;
        public RectTransform TipView;
        public RectTransform Finger;
        public DragonBones.UnityArmatureComponent FingerBones;

        public GameObject[] GuideTipObjs;

        /// <summary>
        /// Set from openParam.isLook on Open. ShowGuide then snaps the finger for the first finger
        /// step instead of tweening it, and clears the flag.
        /// </summary>
        bool isSetFingerPos;
        /// <summary>
        /// Makes Close report the group with state 0 instead of completing it. ShowGuide resets it
        /// for each step.
        /// </summary>
        bool isError;//查找道具时出错了

        public override void AddListeners()
        {
            base.AddListeners();
            Listeners += HoleMask.GetComponent<Button>().AsRexListener()
            .Subscribe(_ =>
            {
                // A step whose Func is NextGuide advances on the click itself. Other steps hand
                // their function to GuideFuncAct and wait for the matching GuideFuncActComplete.
                var curInfo = Data.Guide.GetCurGuide();
                if (curInfo.Func != GuideFunc.NextGuide)
                {
                    Rexes.GuideFuncAct.Invoke(curInfo.Func);
                }
                else
                {
                    Close();
                }
            });

            //监听各个功能的完成
            Listeners += Rexes.GuideFuncActComplete
                .AsRexListener()
                .Subscribe(o =>
            {
                // Completions of any function other than the current step's are ignored.
                if(Data.Guide.GetCurGuide().Func == o.Arg1)
                {
                    Close();
                }
            });

            //监听寻找引导里的道具
            Listeners += Rexes.GuideBagItem.AsRexListener().Subscribe(o =>
            {
                if (o.Arg1 != null)
                {
                    var btn = o.Arg1.GetComponent<RectTransform>();
                    UpdateBagItem(btn);
                }
                else
                {
                    // A null item means the requested item was not found. isError is set before
                    // Close so that Close takes its error branch.
                    var curInfo = Data.Guide.GetCurGuide();
                    Debug.LogError("未找到引导需要道具:" + curInfo?.BagItem);
                    isError = true;
                    Close();
                    TipMgr.ShowMsg("未找到引导需要道具");
                }
            });
        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            if(openParam != null)
            {
                isSetFingerPos = openParam.isLook;
            }
            if (transform.parent == UIManager.Instance.GetUiLayer(LayerType.Common))
            {
                //如果层级是打开了的UI层修改到安全点的情况，显示层级改为引导层，不隐藏
                transform.SetParent(UIManager.Instance.GetUiLayer(LayerType.Guide));
            }
            ShowGuide();
        }

        public override void Close()
        {
            // ShowGuide creates tips fresh for every step, so the previous step's tips are
            // destroyed first.
            for (int i = TipView.childCount - 1; i >= 0; i--)
            {
                Destroy(TipView.GetChild(i).gameObject);
            }
            var curInfo = Data.Guide.GetCurGuide();
            if (curInfo == null)
            {
                Data.Guide.SetCurGuide(null);
                base.Close();
            }
            else if (isError)
            {
                Data.functionOpenMgr.AddPoints(new List<Int2>()
                {
                    new Int2()
                    {
                        // Enum.Parse needs a FunctionOpenType member named after the group and
                        // throws if none exists; for example, GroupID 3 looks up GuideGroupID_3. V
                        // is 0 here and 2 when the group is completed.
                        U = (int)Enum.Parse(typeof (FunctionOpenType), $"GuideGroupID_{curInfo.GroupID}"),
                        V = 0,
                    }
                });
                Data.Guide.SetCurGuide(null);
                base.Close();
            }
            else if (curInfo.GetNextGuideObject() == null)
            {
                var groupIds = new List<Int2>();
                groupIds.Add(new Int2()
                {
                    U = (int)Enum.Parse(typeof (FunctionOpenType), $"GuideGroupID_{curInfo.GroupID}"),
                    V = 2,
                });
                Get<CoreModelSender>().SendSetCompleteGuideGroup(new SetCompleteGuideGroup()
                {
                    GroupId = groupIds,
                })
                .OnResult(o =>
                {
                    Data.Guide.SetCurGuide(null);
                    base.Close();
                });
            }
            else
            {
                // Stopping first keeps a second Close during the delay from running two
                // transitions at once.
                StopCoroutine("NextGuide");
                StartCoroutine("NextGuide");
            }
        }

        IEnumerator NextGuide()
        {
            var curInfo = Data.Guide.GetCurGuide();
            // Listeners are removed for the delay so that clicks and events cannot close the step
            // again before the next one is shown. Meanwhile the mask layer is shown and made
            // clickable.
            RemoveListeners();
            Finger.gameObject.SetActive(false);
            BgMask.SetActive(false);
            maskLayer.interactable = true;
            maskLayer.GetComponent<Image>().enabled = true;

            // An IsEnd step marks the group complete without waiting for the reply, yet still
            // moves on to its NextGuide.
            if (curInfo.IsEnd)
            {
                var groupIds = new List<Int2>();
                groupIds.Add(new Int2()
                {
                    U = (int)Enum.Parse(typeof (FunctionOpenType), $"GuideGroupID_{curInfo.GroupID}"),
                    V = 2,
                });
                Get<CoreModelSender>().SendSetCompleteGuideGroup(new SetCompleteGuideGroup()
                {
                    GroupId = groupIds,
                })
                .OnResult(o =>
                {
                    
                });
            }

            // DelayToNext is in milliseconds, so 1500 waits 1.5 seconds.
            yield return new WaitForSeconds(curInfo.DelayToNext / 1000f);
            Data.Guide.SetCurGuide(curInfo.NextGuide);
            AddListeners();
            ShowGuide();
        }

        void ShowGuide()
        {
            isError = false;
            var curInfo = Data.Guide.GetCurGuide();
            if (curInfo == null)
            {
                Close();
                return;
            }
            // The mask takes clicks only when IsMaskClick is set. Its image shows when either flag
            // is set, and the dark background shows only with IsMask.
            maskLayer.interactable = curInfo.IsMaskClick;
            maskLayer.GetComponent<Image>().enabled = curInfo.IsMaskClick || curInfo.IsMask;
            BgMask.SetActive(curInfo.IsMask);
            Finger.gameObject.SetActive(curInfo.IsShowFinger);

            for (int i = 0; i < curInfo.Tips.Count; i++)
            {
                var tipInfo = curInfo.Tips[i];
                int index = (int)tipInfo.Type;
                // The tip type's integer value indexes GuideTipObjs to pick the prefab. Types with
                // no prefab are skipped.
                if (index < GuideTipObjs.Length)
                {
                    Instantiate(GuideTipObjs[index], TipView, false).GetComponent<GuideTip>().SetData(tipInfo);
                }
            }

            if (curInfo.Type != GuideType.BagItem)
            {
                if (curInfo.IsShowFinger)
                {
                    if (isSetFingerPos)
                    {
                        Finger.anchoredPosition = new Vector2(curInfo.HoleRect[4] / 100f, curInfo.HoleRect[5] / 100f);
                    }
                    else
                    {
                        Finger.anchorMax = new Vector2(curInfo.HoleRect[0] / 100f, curInfo.HoleRect[1] / 100f);
                        Finger.anchorMin = new Vector2(curInfo.HoleRect[2] / 100f, curInfo.HoleRect[3] / 100f);
                        Finger.DOAnchorPos(new Vector2(curInfo.HoleRect[4] / 100f, curInfo.HoleRect[5] / 100f), 1f);
                    }
                    isSetFingerPos = false;
                }
                // HoleRect is read in the eight-slot order that GuideMakerPanel.GetHoleRect
                // writes, divided by 100: 5000 gives 50 units and 50 gives an anchor of 0.5.
                HoleMask.anchorMax = new Vector2(curInfo.HoleRect[0] / 100f, curInfo.HoleRect[1] / 100f);
                HoleMask.anchorMin = new Vector2(curInfo.HoleRect[2] / 100f, curInfo.HoleRect[3] / 100f);
                HoleMask.anchoredPosition = new Vector2(curInfo.HoleRect[4] / 100f, curInfo.HoleRect[5] / 100f);
                HoleMask.sizeDelta = new Vector2(curInfo.HoleRect[6] / 100f, curInfo.HoleRect[7] / 100f);
            }
            else
            {
                //其他需检索所需要的UI，先标记需要的功能
                Rexes.GuideBagItemWish.Invoke(Rexes.emptyResult);
            }
        }

        void UpdateBagItem(RectTransform itemRect)
        {
            // Centre anchors make anchoredPosition an offset from the middle. The item's world
            // position goes to screen space through the main camera, then into local coordinates
            // of the item's parent.
            HoleMask.anchorMax = new Vector2(0.5f, 0.5f);
            HoleMask.anchorMin = new Vector2(0.5f, 0.5f);
            HoleMask.sizeDelta = itemRect.sizeDelta;
            Vector2 vAppPos = new Vector2();
            Vector3 vec3MainCam = Camera.main.WorldToScreenPoint(itemRect.position);
            RectTransformUtility.ScreenPointToLocalPointInRectangle(itemRect.parent as RectTransform, vec3MainCam, 
                                            Camera.main, out vAppPos);
            // The hole is raised by half its height, so an item 100 high moves it up 50.
            HoleMask.anchoredPosition = vAppPos + Vector2.up * HoleMask.sizeDelta.y / 2;
            Finger.anchorMax = new Vector2(0.5f, 0.5f);
            Finger.anchorMin = new Vector2(0.5f, 0.5f);
            Finger.DOAnchorPos(HoleMask.anchoredPosition, 1f);

            // Only the first tip is moved. Its pivot becomes its bottom-right corner, placed 40
            // units above the hole's position.
            if (TipView.childCount > 0)
            {
                var tipObj = TipView.GetChild(0).GetComponent<RectTransform>();
                tipObj.anchorMax = new Vector2(0.5f, 0.5f);
                tipObj.anchorMin = new Vector2(0.5f, 0.5f);
                tipObj.pivot = new Vector2(1, 0);
                tipObj.anchoredPosition = HoleMask.anchoredPosition + new Vector2(0, 40);
            }
        }


    }
}
