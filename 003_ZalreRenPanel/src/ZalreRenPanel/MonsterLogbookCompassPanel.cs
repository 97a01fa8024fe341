/*
 * Shows the compass for one monster logbook slot chosen in MonsterLogbookPanel. Open passes the
 * slot's record to CompassView, first initialising the view for inactive records. Close sends the
 * record to the server when it is active and fires MonsterLogbookUpdate so the list panel redraws.
 */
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
    /// <summary>
    /// 怪物指南针界面
    /// </summary>
    public class MonsterLogbookCompassPanel : BasePanel
    {
        public static string Name = "Panel_MonsterLogbookCompass";

        [Header("Panel")]
        public MonsterLogbookCompassView CompassView;

        PlayerMonsterLogbookItem currItem;

        protected override void TestOpen()
        {
            base.TestOpen();
            // Test path: opens with a fixed test record once the LoadData request reports
            // LoadDataEnd.
            var TestParam = new OpenParam()
            {
                SelectPlayerMonsterLogbookItem = new PlayerMonsterLogbookItem(){
                    Info = "MonsterLogbookConfig.MonsterLogbook_Test01",
                    ItemIndex = 0,
                    PosIndex = 0,
                    IsActive = false,
                    IsFinish = false,
                }
            };
            Listeners += Rexes.LoadDataEnd.AsRexListener().Subscribe( o => {
                Open(TestParam);
            });
            Rexes.LoadData.Invoke(new Future<EmptyResult>());
        }

        public override void AddListeners()
        {
            base.AddListeners();
        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);

            if(openParam == null || openParam.SelectPlayerMonsterLogbookItem == null)
            {
                Close();
                return;
            }

            currItem = openParam.SelectPlayerMonsterLogbookItem;
            // Only records that are not yet active reset the compass view before their data is
            // set.
            if (!currItem.IsActive)
            {
                CompassView.Init();
            }
            CompassView.SetData(currItem);
        }

        public override void Close()
        {
            base.Close();
            // currItem stays null if the panel was never opened with a record, so nothing is sent
            // or refreshed in that case.
            if(currItem != null)
            {
                if (currItem.IsActive)
                {
                    //如果是激活的指南针要发送拖动的记录
                    Get<CoreModelSender>().SendSetMonsterLogbookActive(new SetMonsterLogbookActive()
                    {
                        MonsterLogbook = new List<PlayerMonsterLogbookItem>(){currItem},
                    });
                }
                //刷新列表
                Rexes.MonsterLogbookUpdate.Invoke(new Future<EmptyResult>());
                // The view is given null only after the record has been sent and the list refresh
                // fired.
                CompassView.SetData(null);
            }
        }
    }
}
