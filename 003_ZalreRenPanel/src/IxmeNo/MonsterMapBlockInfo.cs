/*
 * Decides whether a map monster is still in its death cooldown: CheckDead returns true while the
 * monster counts as dead and false once it may reappear. It reads the monster's zone settings and
 * picks one of three rules by DeadCdType: a game-time delay, a real-time delay after death, or
 * recurring real-time windows.
 */
using UnityEngine;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.ZoneModel;
using ZalreRen.Models.CoreModels;
using Melvitor;
using System;
using ZalreRen.Models;
using ZalreRen.Models.QuestModels;

namespace IxmeNo
{
    public class MonsterMapBlockInfo: MonoMapBlockInfo
    {
        public MapBlockMonsterExInfo ExInfo
        {
            get { return _ExInfo as MapBlockMonsterExInfo; }
        }
        public bool CheckDead()
        {
            // Zone settings come from the monster object or, failing that, from the fight object's
            // zone; without either, a warning is logged and the monster counts as alive.
            MapMonsterZoneInfo zoneInfo = ExInfo.GetMapMonsterObject();
            if (zoneInfo == null)
            {
                zoneInfo = ExInfo.GetFightObject().GetMapMonsterZoneInfo();
            }
            if(zoneInfo == null)
            {
                Debug.LogWarning("MapMonsterZoneInfo not find");
                return false; 
            }
            DataManager dataManager = Get<DataManager>();

            switch (zoneInfo.DeadCdType)
            {
                case MonsterDeadCdType.FixCdTime:
                    // A DeadApTime of zero or less means no death is recorded. Example: a death at
                    // game time 100 with DeadCdTime1 of 20 stays dead until game time 120.
                    if (ExInfo.DeadApTime > 0)
                    {
                        return dataManager.GameTime < (ExInfo.DeadApTime + zoneInfo.DeadCdTime1);
                    }
                    break;
                case MonsterDeadCdType.BattleFinishFixSeconds:
                    // A DeadRealTime left at MinValue means no death is recorded; otherwise the
                    // monster is dead for DeadCdTime2 seconds of server time after it.
                    if (ExInfo.DeadRealTime > DateTime.MinValue)
                    {
                        return dataManager.getServerTime().RemoteNow < ExInfo.DeadRealTime.AddSeconds(zoneInfo.DeadCdTime2);
                    }
                    break;
                case MonsterDeadCdType.DuringTimeReal:
                    if (ExInfo.DeadRealTime > DateTime.MinValue)
                    {
                        bool isLife = false;

                        // Both times get the same eight-hour shift, so the calendar fields read
                        // below come from that offset clock.
                        DateTime deadTime = ExInfo.DeadRealTime.AddHours(8);
                        DateTime serverTime = dataManager.getServerTime().RemoteNow.AddHours(8);

                        // Windows are tried in order and the first one containing the death time
                        // decides; if none does, the monster counts as alive.
                        for (int i = 0; i < zoneInfo.DuringTimeReal.Count; i++)
                        {
                            DateTime duringStart = DateTime.MinValue;
                            DateTime reloadDuringStart = DateTime.MinValue;
                            int dur = zoneInfo.DuringTimeReal[i].DurTime;
                            ApTimeInfo duringStartDate = zoneInfo.DuringTimeReal[i].Start;

                            if (dur > 0)
                            {
                                // Each unit takes the window start's smaller fields from the
                                // configured Start and its larger ones from the death time.
                                // reloadDuringStart is the same start one step earlier, which
                                // catches a death in a window that began in the previous period.
                                switch (zoneInfo.DuringTimeReal[i].LoopUnits)
                                {
                                    case DateType2.Second:
                                        // This unit uses the configured Start as an absolute date
                                        // and has no earlier candidate.
                                        duringStart = new DateTime(duringStartDate.Year, duringStartDate.Month, duringStartDate.Day, duringStartDate.Hour, duringStartDate.Min, duringStartDate.Sec); ;
                                        break;

                                    case DateType2.Minute:
                                        duringStart = new DateTime(deadTime.Year, deadTime.Month, deadTime.Day, deadTime.Hour, deadTime.Minute, deadTime.Second); ;
                                        reloadDuringStart = duringStart.AddSeconds(-1);
                                        break;

                                    case DateType2.Hour:
                                        duringStart = new DateTime(deadTime.Year, deadTime.Month, deadTime.Day, deadTime.Hour, deadTime.Minute, duringStartDate.Sec);
                                        reloadDuringStart = duringStart.AddMinutes(-1);
                                        break;

                                    case DateType2.Day:
                                        duringStart = new DateTime(deadTime.Year, deadTime.Month, deadTime.Day, deadTime.Hour, duringStartDate.Min, duringStartDate.Sec);
                                        reloadDuringStart = duringStart.AddHours(-1);
                                        break;

                                    case DateType2.Month:
                                        // Example: Start 23:00:00 with DurTime 7200 and a death at
                                        // 00:30 on day D. The start on D at 23:00 misses, but the
                                        // one on D-1 at 23:00 runs to 01:00 on D and contains the
                                        // death.
                                        duringStart = new DateTime(deadTime.Year, deadTime.Month, deadTime.Day, duringStartDate.Hour, duringStartDate.Min, duringStartDate.Sec);
                                        reloadDuringStart = duringStart.AddDays(-1);
                                        break;

                                    case DateType2.Year:
                                        duringStart = new DateTime(deadTime.Year, deadTime.Month, duringStartDate.Day, duringStartDate.Hour, duringStartDate.Min, duringStartDate.Sec);
                                        reloadDuringStart = duringStart.AddMonths(-1);
                                        break;

                                    case DateType2.EveryWeek:
                                        duringStart = new DateTime(deadTime.Year, duringStartDate.Month, duringStartDate.Day, duringStartDate.Hour, duringStartDate.Min, duringStartDate.Sec);
                                        reloadDuringStart = duringStart.AddYears(-1);
                                        break;
                                }
                                if (duringStart != DateTime.MinValue && deadTime >= duringStart && deadTime < duringStart.AddSeconds(dur))
                                {
                                    // The monster stays dead only while server time is still
                                    // inside the very window that held the death.
                                    isLife = serverTime >= duringStart && serverTime < duringStart.AddSeconds(dur);
                                    break;
                                }
                                else if (reloadDuringStart != DateTime.MinValue && deadTime >= reloadDuringStart && deadTime < reloadDuringStart.AddSeconds(dur))
                                {
                                    isLife = serverTime >= reloadDuringStart && serverTime < reloadDuringStart.AddSeconds(dur);
                                    break;
                                }
                            }
                        }
                        return isLife;
                    }
                    break;
            }
            // Unknown cooldown types and unrecorded deaths fall through to alive.
            return false;
        }
    }
}
