/*
 * Shows the monster logbook as a fixed set of position slots, one per child of ItemLayer, with a
 * countdown to the next refresh. Open fills the slots from cached data, then asks the server to
 * regenerate the logbook. The reply replaces the cached records and fires MonsterLogbookUpdate,
 * whose listener redraws through UpdateInfo. Tapping an unfinished slot opens
 * MonsterLogbookCompassPanel, which fires the same event when it closes.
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

namespace ZalreRenPanel
{
    public class MonsterLogbookPanel : BasePanel
    {
        public static string Name = "Panel_MonsterLogbook";

        [Header("Panel")]
        public UnityEngine.UI.Button HelperBtn;
        public RectTransform ItemLayer;
        public Text RefreshTipTxt;//新记录刷新倒计时(刷新)

        List<MonsterLogbookPosItem> items;//监控指南针位置列表

        protected override void Awake()
        {
            base.Awake();

        }

        public override void AddListeners()
        {
            base.AddListeners();

            // items must already be filled when this runs, because each slot's click is wired
            // here.
            for (int i = 0; i < items.Count; i++)
            {
                var item = items[i];
                Listeners += item.ClickMask.AsRexListener().Subscribe(o =>
                {
                    if (item.DisplayedData.IsFinish)
                    {
                        return;
                    }
                    //点击到未完成的位置时弹出指南针UI
                    UIManager.Instance.Show(MonsterLogbookCompassPanel.Name, new OpenParam()
                    {
                        SelectPlayerMonsterLogbookItem = item.DisplayedData,
                    });
                });
            }

            Listeners += Rexes.MonsterLogbookUpdate
                .AsRexListener()
                .Subscribe(o =>
            {
                UpdateInfo();
            });

        }

        public override void Open(OpenParam openParam = null)
        {
            //初始化位置列表
            if(items == null || items.Count <= 0)
            {
                int childCount = ItemLayer.childCount;
                items = new List<MonsterLogbookPosItem>();
                for (int i = 0; i < childCount; i++)
                {
                    items.Add(ItemLayer.GetChild(i).GetComponent<MonsterLogbookPosItem>());
                }
            }
            base.Open(openParam);
            UpdateInfo();

            Get<CoreModelSender>().SendGenMonsterLogbook(new GenMonsterLogbook())
            .OnResult(o =>
            {
                //刷新数据
                Data.dataCache.Data.MonsterLogbook.Clear();
                for (int i = 0; i < o.MonsterLogbook.Count; i++)
                {
                    Data.dataCache.Data.MonsterLogbook.Add(o.MonsterLogbook[i]);
                }
                Rexes.MonsterLogbookUpdate.Invoke(new Future<EmptyResult>());
            });

            //刷新时间相关
            StopCoroutine("Timer");
            StartCoroutine("Timer");
        }

        void UpdateInfo()
        {
            //根据数据刷新界面
            var datas = Data.dataCache.Data.MonsterLogbook;
            for (int i = 0; i < items.Count; i++)
            {
                // Slot i shows the first record whose ItemIndex is i. Records with an ItemIndex
                // outside 0 to items.Count - 1 never show, and slots without a record are hidden
                // with their data cleared.
                var item = datas.Count > 0 ? datas.Find((o) => { return o.ItemIndex == i; }) : null;
                if(item != null)
                {
                    items[i].gameObject.SetActive(true);
                    items[i].SetData(item);
                }
                else
                {
                    //未激活的位置
                    items[i].gameObject.SetActive(false);
                    items[i].SetData(null);
                }
            }
        }

        public override void Close()
        {
            base.Close();
            StopCoroutine("Timer");
        }

        IEnumerator Timer()
        {
            while (true)
            {
                var span = Data.DayRefreshSpan;
                string hourStr = "";
                // Only the largest non-zero unit is shown: 2 h 30 min gives 2小时, 0 h 5 min gives
                // 5分, and 12 s left gives 12秒.
                if (span.Hours > 0)
                {
                    hourStr = span.Hours.ToString() + "小时";
                }
                else if(span.Minutes > 0)
                {
                    hourStr = span.Minutes.ToString() + "分";
                }
                else
                {
                    hourStr = span.Seconds.ToString() + "秒";
                }
                // Shows the record count against GameConfigInfo.Default.MonsterLogbookMax, such as
                // 3/5. It updates every second until Close stops the coroutine.
                RefreshTipTxt.text = $"{Data.dataCache.Data.MonsterLogbook.Count}/{GameConfigInfo.Default.MonsterLogbookMax}({hourStr}后新魔物出现)";
                
                yield return new WaitForSeconds(1f);
            }
        }



    }
}
