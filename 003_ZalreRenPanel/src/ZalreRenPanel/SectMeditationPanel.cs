/*
 * Lets the player spend items to meditate one of their characters at a chosen meditation place,
 * first previewing the level experience and then granting it. Open needs a meditation place in the
 * OpenParam; it resets to the first character and fetches today's use log. UpdateDisplay fills the
 * sliders, the cost list and a new paopao controller for the selected character, and UpdateCount
 * gates Start by the daily use count. OnClickStart hands the controller to PaopaoView. When
 * PaopaoEnd fires, the panel sends the selected character, the accumulated currAddExp and currCost
 * to the server, then reloads the use log.
 */
using Melvitor;
using Melvitor.UnityRex;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.SectModels;

namespace ZalreRenPanel
{
    public class SectMeditationPanel : BasePanel
    {
        public static new string Name = "Panel_SectMeditation";

        [Header("SectMeditationPanel")]
        public Text CharacterNameTxt;
        public Text CharacterLvTxt;
        public Slider Slider1;
        public Slider Slider2;
        public Text SliderTxt;
        public CostItemList CostItemList;
        public SectMeditationPaopaoView PaopaoView;
        public Button StartBtn;
        public Button LeftBtn;
        public Button RightBtn;
        public Text LimitTxt;

        /// <summary>
        /// Index into Data.dataCache.Data.PlayerCharacters; the arrow buttons keep it within that
        /// list's bounds.
        /// </summary>
        int currSelectCharacterIndex = 0;
        MeditationPlaceInfo CurrInfo;
        SectMeditationPaopaoContrl currPaopaoContrl;

        /// <summary>
        /// Experience earned by the current paopao run, written by the controller callback and sent
        /// on PaopaoEnd; UpdateDisplay resets it to 0.
        /// </summary>
        int currAddExp;
        List<PlayerInventoryItem> currCost;
        int curCharactUseCount;


        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            // Without a meditation place there is nothing to show, so the panel closes before
            // CurrInfo is read.
            if (openParam?.meditationPlace == null)
            {
                Close();
                return;
            }
            CurrInfo = openParam.meditationPlace;
            currSelectCharacterIndex = 0;
            UpdateDisplay();
            // UpdateDisplay has already counted uses from the cached log; this request refreshes
            // the count once the server answers.
            Get<SectModelSender>().SendGetMeditationUseLog(new GetMeditationUseLog()).OnResult(o =>
            {
                Data.dataCache.Data.MeditationDaliyLog = o.MeditationDaliyLog;
                UpdateCount();
            });
        }
        public override void AddListeners()
        {
            base.AddListeners();
            Listeners += Rexes.PaopaoEnd.AsRexListener().Subscribe(_ =>
            {
                PaopaoView.SetData(null);

                List<ItemOperatorAgr> items = new List<ItemOperatorAgr>();
                // currCost is the cost list set by the last UpdateDisplay, converted here into the
                // item and count pairs the message carries.
                foreach (var io in currCost)
                {
                    items.Add(new ItemOperatorAgr()
                    {
                        Item = io.Item,
                        Count = io.Count
                    });
                }

                Get<SectModelSender>().SendMeditationComplete(new MeditationComplete()
                {
                    Character = Data.dataCache.Data.PlayerCharacters[currSelectCharacterIndex],
                    AddExp=currAddExp,
                    Cost = items,
                }).OnResult(o =>
                {
                    Get<SectModelSender>().SendGetMeditationUseLog(new GetMeditationUseLog()).OnResult(logResult =>
                    {
                        Data.dataCache.Data.MeditationDaliyLog = logResult.MeditationDaliyLog;
                        UpdateCount();
                    });
                });
                // Start is shown again at once, without waiting for the reply. The arrow buttons
                // stay hidden until UpdateDisplay runs again, for example on CharacterUpdate.
                StartBtn.gameObject.SetActive(true);
            });
            Listeners += Rexes.CharacterUpdate.AsRexListener().Subscribe(_ =>
            {
                UpdateDisplay();
            });

            Listeners += StartBtn.AsRexListener().Subscribe(_ =>
            {
                OnClickStart();
            });
            Listeners += LeftBtn.AsRexListener().Subscribe(_ =>
            {
                OnClickLeft();
            });
            Listeners += RightBtn.AsRexListener().Subscribe(_ =>
            {
                OnClickRight();
            });
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            PlayerCharacterItem item = Data.GetPlayerCharacter(Data.dataCache.Data.PlayerCharacters[currSelectCharacterIndex]);
            PaopaoView.SetData(null);
            // Meditation settings are chosen by break level minus one cast to
            // CharacterBreakLvType, so break level 1 maps to the enum value 0.
            MeditationInfo meditationInfo = CurrInfo.LvInfo.GetMeditationInfo((CharacterBreakLvType)(item.BreakLv - 1));

            //显示进度条
            Slider1.maxValue = item.GetLvInfo().LvExp;
            // Power is read as parts per ten thousand of the level's required experience: with
            // LvExp 2000 and Power 1500, v is 300. Slider1 previews current experience plus that
            // full gain, while Slider2 shows current experience only.
            float v = Slider1.maxValue * meditationInfo.Power / 10000f;
            Slider1.value = item.LvExp + v;
            Slider2.maxValue = item.GetLvInfo().LvExp;
            Slider2.value = item.LvExp;
            SliderTxt.text = Slider2.value + "/" + Slider2.maxValue;

            currAddExp = 0;
            currCost = meditationInfo.Cost;

            // The player's own main character shows the player name; other characters show their
            // configured base name.
            CharacterNameTxt.text = item.Info.Equals(Data.dataCache.Data.Charater.Info) ? Data.dataCache.Data.PlayerName : item.GetInfoObject().BaseInfo.Name;
            CharacterLvTxt.text = item.GetLvInfo().TypeName + item.GetLvInfo().Name;
            CostItemList.SetData(currCost);
            currPaopaoContrl = new SectMeditationPaopaoContrl(item.AllAttr.Lucky, num =>
            {
                // num is taken as a percentage of v: with v at 300 and num at 50, currAddExp is
                // 150 and Slider2 moves forward by that much.
                currAddExp = (int)(v * num / 100f);
                Slider2.value = item.LvExp + currAddExp;
                SliderTxt.text = Slider2.value + "/" + Slider2.maxValue;
            });
            LeftBtn.gameObject.SetActive(currSelectCharacterIndex > 0);
            RightBtn.gameObject.SetActive(currSelectCharacterIndex < Data.dataCache.Data.PlayerCharacters.Count - 1);

            UpdateCount();
        }

        void UpdateCount()
        {
            curCharactUseCount = 0;
            // Each log entry records one use today by one character, so counting the matches gives
            // the selected character's uses.
            for (int i = 0; i < Data.dataCache.Data.MeditationDaliyLog.Count; i++)
            {
                if (Data.dataCache.Data.MeditationDaliyLog[i].Equals(Data.dataCache.Data.PlayerCharacters[currSelectCharacterIndex]))
                {
                    curCharactUseCount++;
                }
            }
            // With MeditationMaxCount 3 and one use, the text reads 2/3 and Start stays clickable;
            // at three uses it reads 0/3 and Start is disabled.
            string color = GameConfigInfo.Default.MeditationMaxCount <= curCharactUseCount ? "#FF0000" : "#00FF14";
            LimitTxt.text = $"当前角色剩余次数: <color={color}>{GameConfigInfo.Default.MeditationMaxCount - curCharactUseCount}/{GameConfigInfo.Default.MeditationMaxCount}</color>";
            StartBtn.interactable = GameConfigInfo.Default.MeditationMaxCount > curCharactUseCount;
        }

        public void OnClickStart()
        {
            // The bag must cover the cost first; a failed check only shows a message and starts
            // nothing.
            if (Data.NewBag.CheckCost(currCost))
            {
                PaopaoView.SetData(currPaopaoContrl);
                // Hiding the arrows keeps currSelectCharacterIndex fixed during the run. Switching
                // would call UpdateDisplay, which replaces the controller and resets currAddExp
                // before PaopaoEnd reads them.
                StartBtn.gameObject.SetActive(false);
                LeftBtn.gameObject.SetActive(false);
                RightBtn.gameObject.SetActive(false);
            }
            else
            {
                TipMgr.ShowMsg($"消耗不足");
            }
        }

        public void OnClickLeft()
        {
            if (currSelectCharacterIndex > 0)
            {
                currSelectCharacterIndex--;
                UpdateDisplay();
            }
        }

        public void OnClickRight()
        {
            if (currSelectCharacterIndex < Data.dataCache.Data.PlayerCharacters.Count - 1)
            {
                currSelectCharacterIndex++;
                UpdateDisplay();
            }
        }
    }
}
