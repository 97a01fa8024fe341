/*
 * Sends client reports and requests through senders fetched from RexMapper.Global: tracking logs
 * through CoreModelSender, battle results through BattleModelSender and talent unlocks through
 * TalentModelSender. When a sender is not registered, its message is dropped without error.
 * BattleResult and UnlockTalent2 also file a tracking log after their request.
 */
using Melvitor.Rex.Mapping;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

using ZalreRen.System;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.TalentModels;

namespace ZalreRen.ClientHelper
{
    public static class SendMsgHelper
    {
        /// <summary>
        /// 上报埋点记录
        /// </summary>
        public static void SendServerStateLog(ServerStateLogType logType, int logAgrs0 = 0, int logAgrs1 = 0, int logAgrs2 = 0, int logAgrs3 = 0, int logAgrs4 = 0, int logAgrs5 = 0, string appendStr = "")
        {
            var sender = RexMapper.Global.Get<CoreModelSender>();

            if (sender != null)
            {
                sender.SendAddServerStateLog(new AddServerStateLog()
                {
                    logType = (int)logType,
                    logAgrs0 = logAgrs0,
                    logAgrs1 = logAgrs1,
                    logAgrs2 = logAgrs2,
                    logAgrs3 = logAgrs3,
                    logAgrs4 = logAgrs4,
                    logAgrs5 = logAgrs5,
                    appendStr = appendStr,
                });
            }
        }

        /// <summary>
        /// 上报埋点记录
        /// </summary>
        public static void SendServerStateLog(ServerStateLogType logType, string appendStr = "", int logAgrs0 = 0, int logAgrs1 = 0, int logAgrs2 = 0, int logAgrs3 = 0, int logAgrs4 = 0, int logAgrs5 = 0)
        {
            // The same log with appendStr placed before the numbers, so callers can pass text plus
            // only the leading numeric arguments. It reorders them and forwards to the overload
            // above.
            SendServerStateLog(logType, logAgrs0, logAgrs1, logAgrs2, logAgrs3, logAgrs4, logAgrs5, appendStr);
        }

        /// <summary>
        /// 上报埋点记录
        /// </summary>
        public static void SendServerStateLog(ServerStateInfo stateInfo)
        {
            // The stored int logType is cast back to ServerStateLogType, and all six numbers and
            // the text are sent again as one log.
            SendServerStateLog((ServerStateLogType)stateInfo.logType, stateInfo.logAgrs0, stateInfo.logAgrs1, stateInfo.logAgrs2, stateInfo.logAgrs3, stateInfo.logAgrs4, stateInfo.logAgrs5, stateInfo.appendStr);
        }

        /// <summary>
        /// 上报埋点记录
        /// </summary>
        public static void SendServerStateLogs(List<ServerStateInfo> stateList)
        {
            var sender = RexMapper.Global.Get<CoreModelSender>();

            if (sender != null)
            {
                // The list is sent as given in one message, with no per-entry conversion.
                sender.SendAddServerStateLogs(new AddServerStateLogs()
                {
                    stateList = stateList,
                });
            }
        }

        /// <summary>
        /// 战斗结果上报
        /// </summary>
        public static void BattleResult(BattleResultInfo resultInfo, bool isWin, bool isGameOver, bool isDemItem,
            string MonsterInfoId , int actCount, bool isInvalidBattle, UnityAction<List<RewardInfo>> rewardCall = null)
        {
            var sender = RexMapper.Global.Get<BattleModelSender>();

            if (sender != null)
            {
                sender.SendOnGetChallengeReward(new OnGetChallengeReward
                {
                    ResultInfo = resultInfo,
                    IsWin = isWin,
                    IsGameOver =isGameOver,
                    BeDemFight = isDemItem,
                    MonsterInfoId = MonsterInfoId
                }).OnResult(o =>
                {
                    // The reward callback is optional and runs from OnResult with the reply's
                    // Rewards list.
                    if (rewardCall != null)
                    {
                        rewardCall(o.Rewards);

                    }
                });
                // actCount and isInvalidBattle reach the server only through this log. For
                // example, a valid win after 3 actions logs 3, 1, 0, 0, 0, 0 with the FbId as
                // text.
                SendServerStateLog(ServerStateLogType.ChallengeFb,actCount,isWin?1:0,isWin?0:1,isInvalidBattle?1:0,0,0, resultInfo.FbId);
            }
            // Called even when no BattleModelSender is registered, with the win flag as 1 or 0.
            GSdk.Statistic.DungeonResult(resultInfo.FbId,actCount,isWin?1:0);
        }

        /// <summary>
        /// 解锁第二天赋
        /// </summary>
        public static void UnlockTalent2(string talent)
        {
            var sender = RexMapper.Global.Get<TalentModelSender>();

            if (sender != null)
            {
                sender.SendUnlockTalent2(new UnlockTalent2
                {
                    Talent = talent
                });
            }
            // This log is sent even if no TalentModelSender is registered, because
            // SendServerStateLog looks up its own sender.
            SendServerStateLog(ServerStateLogType.TalentUnlock, 0, 0, 0, 0, 0, 0, talent);
        }
    }
}
