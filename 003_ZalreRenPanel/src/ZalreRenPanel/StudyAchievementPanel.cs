/*
 * Runs a study-achievement group chosen by OpenParam.index and switches among three views for its
 * Start, Ing and End states. The views share one StudyAchievementContrl, which holds the GroupId
 * and the current state. UpdateState picks the state from the cached player items and the server
 * time. On confirm, the panel checks the cost item count, sends the start request, and stores the
 * returned items. It then schedules a tip for the finish time and raises
 * StudyAchievementDataUpdate, whose listener here calls UpdateState again.
 */
using System;
using DG.Tweening;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models;
using ZalreRen.Models.ViewModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Protocols;
using ZalreRen.Models.CityModel;

namespace ZalreRenPanel
{
    public class StudyAchievementPanel : BasePanel
    {
        public static new string Name = "Panel_StudyAchievement";

        public StudyAchievementStartView StartView;
        public StudyAchievementIngView IngView;
        public StudyAchievementEndView EndView;

        private StudyAchievementContrl contrl;

        public override void AddListeners()
        {
            base.AddListeners();
            Listeners += StartView.SureBtn.AsRexListener().Subscribe(_ => 
            {
                // The slider value is a float. It is compared directly with the bag count and
                // truncated to int for the request; 3.0 sends Count 3.
                var getNum = StartView.NumSlider.value;
                //判断材料是否足够
                if (Data.NewBag.GetBagItemCountByItemId(contrl.GetPlace().CostItem) < getNum)
                {
                    TipMgr.ShowMsg(contrl.GetPlace().GetCostItemObject().Name + "不足");
                    return;
                }

                Get<CoreModelSender>().SendStartStudyAchievement(new StartStudyAchievement() 
                {
                    CostItem = new ItemOperatorAgr() { Item = contrl.GetPlace().CostItem, Count = (int)getNum},
                    GroupId = contrl.GroupId
                }).OnResult((StartStudyAchievementResult o) => 
                {
                    // The server's list replaces the whole cached list, which UpdateState reads.
                    Data.dataCache.Data.StudyAchievementItems = o.StudyAchievementItems;
                    var logInfo = Melvitor.DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.StudyAchievement_PlayGameFirstLog");
                    // The finish tip is only scheduled when this config entry exists; its Desc is
                    // formatted with the place name.
                    if(logInfo != null)
                    {
                        //开始提示
                        var nowTime = Data.getServerTime().RemoteNow;
                        var place = contrl.GetPlace();
                        var txt = string.Format(logInfo.Desc, place.PlaceName);
                        var dataInfo = o.StudyAchievementItems.Find((PlayerStudyAchievementItem obj) => { return obj.GroupId == contrl.GroupId; });
                        // The delay passed is the finish time (StartTime plus WaitTime seconds)
                        // minus the server time at the result, in milliseconds. A group started
                        // now with WaitTime 600 gives about 600000.
                        TimerHelper.CallLater((args) =>
                        {
                            TipMgr.ShowLogMsg(txt);
                            TipMgr.ShowMsg(txt);
                        }, (float)((dataInfo.StartTime.AddSeconds(dataInfo.WaitTime) - nowTime).TotalMilliseconds), 1, null);
                    }
                    // This invoke reaches the listener below, so the panel switches to the Ing
                    // view without being reopened.
                    Rexes.StudyAchievementDataUpdate.Invoke(new Melvitor.Future<Melvitor.EmptyResult>());
                });
            });
            Listeners += StartView.CancelBtn.AsRexListener().Subscribe(_ =>
            {
                Close();
            });
            Listeners += Rexes.StudyAchievementDataUpdate.AsRexListener().Subscribe(_ => 
            {
                UpdateState();
            });
        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            // index is the GroupId; values of zero or below close the panel.
            if(openParam.index <= 0)
            {
                Close();
                return;
            }
            // The controller is created once and handed to all three views, so later opens only
            // change its GroupId.
            if(contrl == null)
            {
                InitContrl();
            }
            contrl.GroupId = openParam.index;
            UpdateState();
        }

        private void InitContrl()
        {
            contrl = new StudyAchievementContrl();
            StartView.contrl = contrl;
            IngView.contrl = contrl;
            EndView.contrl = contrl;
        }

        private void UpdateState()
        {
            // No cached entry means Start. Before StartTime plus WaitTime the state is Ing, and
            // from that moment on it is End. For example, WaitTime 300 stays Ing for 300 seconds
            // after the start.
            var find = Data.dataCache.Data.StudyAchievementItems.Find(o => { return o.GroupId == contrl.GroupId; });
            if (find == null)
            {
                contrl.StudyState = StudyAchievementContrl.State.Start;
            }
            else
            {
                if(Data.getServerTime().RemoteNow < find.StartTime.AddSeconds(find.WaitTime))
                {
                    contrl.StudyState = StudyAchievementContrl.State.Ing;
                }
                else
                {
                    contrl.StudyState = StudyAchievementContrl.State.End;
                }
            }

            // Exactly one of the three views is shown for each state.
            switch (contrl.StudyState)
            {
                case StudyAchievementContrl.State.Start:
                    StartView.Show();
                    IngView.Hide();
                    EndView.Hide();
                    break;
                case StudyAchievementContrl.State.Ing:
                    StartView.Hide();
                    IngView.Show();
                    EndView.Hide();
                    break;
                case StudyAchievementContrl.State.End:
                    StartView.Hide();
                    IngView.Hide();
                    EndView.Show();
                    break;
                default: 
                    break;
            }
            
        }
    }
}
