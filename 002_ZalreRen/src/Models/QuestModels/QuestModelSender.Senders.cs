/*
 * Client-side gateway for quest messages. The constructor maps each of 24 incoming message types
 * to a C# event, and 16 Send methods post requests and return an IFuture typed to each request's
 * result. For each type, RegisterReceiver gets a lambda that casts the untyped payload and raises
 * the matching event, so code can either use the future from a Send call or subscribe to the
 * event. Eight of the types are notifies that no Send method here returns; the other sixteen are
 * the result types of the Send methods. Every Send method rejects a null request before calling
 * Request.Send, and defaults to the zero NetworkDeliveryMethods value and channel 1.
 */
using System;
using Melvitor;
using Melvitor.Networking;

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// QuestModelSender。由工具自动生成，请勿手动修改。
    /// </summary>
    public class QuestModelSender : NetworkSender
    {
        /// <summary>
        /// 解锁任务通知事件。
        /// </summary>
        public event Action<UnlockQuestNotify> UnlockQuestNotifyNotify;
        /// <summary>
        /// 任务接到的时候通知事件。
        /// </summary>
        public event Action<QuestGetNotify> QuestGetNotifyNotify;
        /// <summary>
        /// 任务完成的时候通知事件。
        /// </summary>
        public event Action<QuestFinishNotify> QuestFinishNotifyNotify;
        /// <summary>
        /// 任务插入通知通知事件。
        /// </summary>
        public event Action<QuestUpsertNotify> QuestUpsertNotifyNotify;
        /// <summary>
        /// 任务插入通知批量事件。
        /// </summary>
        public event Action<QuestsUpsertNotify> QuestsUpsertNotifyNotify;
        /// <summary>
        /// 任务区状态发生变更事件。
        /// </summary>
        public event Action<QuestsUpdateNotify> QuestsUpdateNotifyNotify;
        /// <summary>
        /// 任务发布事件。
        /// </summary>
        public event Action<QuestsCanUpdateNotify> QuestsCanUpdateNotifyNotify;
        /// <summary>
        /// 冒险事件更新事件。
        /// </summary>
        public event Action<AdventureEventsUpdateNotify> AdventureEventsUpdateNotifyNotify;
        /// <summary>
        /// 生成随机任务事件。
        /// </summary>
        public event Action<GenQuestsResult> GenQuestsResultNotify;
        /// <summary>
        /// 公会悬赏任务生成事件。
        /// </summary>
        public event Action<GenCommunityBoardQuestsResult> GenCommunityBoardQuestsResultNotify;
        /// <summary>
        /// 接取任务事件。
        /// </summary>
        public event Action<GetQuestResult> GetQuestResultNotify;
        /// <summary>
        /// 取出任务道具物品事件。
        /// </summary>
        public event Action<TakeQuestItemsResult> TakeQuestItemsResultNotify;
        /// <summary>
        /// 获取涌现任务事件。
        /// </summary>
        public event Action<GetCityQuestResult> GetCityQuestResultNotify;
        /// <summary>
        /// 结束涌现任务事件。
        /// </summary>
        public event Action<CityQuestTimeOutResult> CityQuestTimeOutResultNotify;
        /// <summary>
        /// 完成任务移动事件。
        /// </summary>
        public event Action<FinishQuestMoveResult> FinishQuestMoveResultNotify;
        /// <summary>
        /// 完成任务用对话事件。
        /// </summary>
        public event Action<FinishQuestTalkToNpcResult> FinishQuestTalkToNpcResultNotify;
        /// <summary>
        /// 领取任务奖励事件。
        /// </summary>
        public event Action<GetQuestRewardResult> GetQuestRewardResultNotify;
        /// <summary>
        /// 领取四倍任务奖励事件。
        /// </summary>
        public event Action<GetComminityWeekRewardResult> GetComminityWeekRewardResultNotify;
        /// <summary>
        /// 放弃任务事件。
        /// </summary>
        public event Action<AbortQuestResult> AbortQuestResultNotify;
        /// <summary>
        /// 开始追踪任务事件。
        /// </summary>
        public event Action<SetQuestTraceResult> SetQuestTraceResultNotify;
        /// <summary>
        /// 放弃公会悬赏任务事件。
        /// </summary>
        public event Action<AbortCommunityBoradQuestResult> AbortCommunityBoradQuestResultNotify;
        /// <summary>
        /// 刷新公会悬赏事件。
        /// </summary>
        public event Action<RefreshCommunityBoradQuestResult> RefreshCommunityBoradQuestResultNotify;
        /// <summary>
        /// 查询能否接受任务事件。
        /// </summary>
        public event Action<CheckQuestCanResult> CheckQuestCanResultNotify;
        /// <summary>
        /// 任务前置事件结果事件。
        /// </summary>
        public event Action<RemoveAdventureEventsResult> RemoveAdventureEventsResultNotify;

        /// <summary>
        /// 创建QuestModelSender对象。
        /// </summary>
        public QuestModelSender()
        {
            // Receivers are registered once per instance, in the constructor. Each lambda casts
            // the object payload to the registered type. A null payload casts to null and reaches
            // handlers as null, while a payload of another type would throw InvalidCastException.
            RegisterReceiver(typeof(UnlockQuestNotify), o =>
            {
                // No Send method in this class returns UnlockQuestNotify, so this event is its
                // only route to subscribers of the sender. The ?.Invoke reads the delegate once
                // and does nothing when no handler is attached.
                UnlockQuestNotifyNotify?.Invoke((UnlockQuestNotify)o);

            });
            // QuestGetNotify is pushed rather than requested, as are the notifies that follow it
            // up to AdventureEventsUpdateNotify; no Send method returns any of them.
            RegisterReceiver(typeof(QuestGetNotify), o =>
            {
                QuestGetNotifyNotify?.Invoke((QuestGetNotify)o);

            });
            RegisterReceiver(typeof(QuestFinishNotify), o =>
            {
                // Handlers run synchronously inside the receiver callback, in subscription order.
                // An exception from one handler stops the remaining handlers and propagates to
                // whatever invoked the callback.
                QuestFinishNotifyNotify?.Invoke((QuestFinishNotify)o);

            });
            RegisterReceiver(typeof(QuestUpsertNotify), o =>
            {
                // QuestUpsertNotify is also handled by QuestUpsertNotifyUpdater, which writes it
                // into the client DataCache. This event is a separate path for code that
                // subscribes to the sender directly.
                QuestUpsertNotifyNotify?.Invoke((QuestUpsertNotify)o);

            });
            RegisterReceiver(typeof(QuestsUpsertNotify), o =>
            {
                // QuestsUpsertNotifyUpdater also routes this type to
                // DataCache.UpdateQuestsUpsertNotify.
                QuestsUpsertNotifyNotify?.Invoke((QuestsUpsertNotify)o);

            });
            RegisterReceiver(typeof(QuestsUpdateNotify), o =>
            {
                // QuestsUpdateNotify likewise has an updater that forwards it to
                // DataCache.UpdateQuestsUpdateNotify.
                QuestsUpdateNotifyNotify?.Invoke((QuestsUpdateNotify)o);

            });
            RegisterReceiver(typeof(QuestsCanUpdateNotify), o =>
            {
                // QuestsCanUpdateNotifyUpdater sends this type to UpdateQuestsCanUpdateNotify as
                // well.
                QuestsCanUpdateNotifyNotify?.Invoke((QuestsCanUpdateNotify)o);

            });
            RegisterReceiver(typeof(AdventureEventsUpdateNotify), o =>
            {
                // This is the last of the eight pushed notifies. Every receiver after it handles
                // the result type of one of the Send methods below.
                AdventureEventsUpdateNotifyNotify?.Invoke((AdventureEventsUpdateNotify)o);

            });
            RegisterReceiver(typeof(GenQuestsResult), o =>
            {
                // This event carries the same type that the IFuture returned by SendGenQuests
                // yields.
                GenQuestsResultNotify?.Invoke((GenQuestsResult)o);

            });
            RegisterReceiver(typeof(GenCommunityBoardQuestsResult), o =>
            {
                GenCommunityBoardQuestsResultNotify?.Invoke((GenCommunityBoardQuestsResult)o);

            });
            RegisterReceiver(typeof(GetQuestResult), o =>
            {
                // GetQuestResult pairs with SendGetQuest. The lambda receives only the payload, so
                // subscribers get the result object without any reference to the request that
                // produced it.
                GetQuestResultNotify?.Invoke((GetQuestResult)o);

            });
            RegisterReceiver(typeof(TakeQuestItemsResult), o =>
            {
                TakeQuestItemsResultNotify?.Invoke((TakeQuestItemsResult)o);

            });
            RegisterReceiver(typeof(GetCityQuestResult), o =>
            {
                GetCityQuestResultNotify?.Invoke((GetCityQuestResult)o);

            });
            RegisterReceiver(typeof(CityQuestTimeOutResult), o =>
            {
                // CityQuestTimeOutResult pairs with SendCityQuestTimeOut.
                CityQuestTimeOutResultNotify?.Invoke((CityQuestTimeOutResult)o);

            });
            RegisterReceiver(typeof(FinishQuestMoveResult), o =>
            {
                FinishQuestMoveResultNotify?.Invoke((FinishQuestMoveResult)o);

            });
            RegisterReceiver(typeof(FinishQuestTalkToNpcResult), o =>
            {
                FinishQuestTalkToNpcResultNotify?.Invoke((FinishQuestTalkToNpcResult)o);

            });
            RegisterReceiver(typeof(GetQuestRewardResult), o =>
            {
                GetQuestRewardResultNotify?.Invoke((GetQuestRewardResult)o);

            });
            RegisterReceiver(typeof(GetComminityWeekRewardResult), o =>
            {
                GetComminityWeekRewardResultNotify?.Invoke((GetComminityWeekRewardResult)o);

            });
            RegisterReceiver(typeof(AbortQuestResult), o =>
            {
                // AbortQuestResult pairs with SendAbortQuest. Like every receiver here, the lambda
                // raises the event and returns nothing.
                AbortQuestResultNotify?.Invoke((AbortQuestResult)o);

            });
            RegisterReceiver(typeof(SetQuestTraceResult), o =>
            {
                SetQuestTraceResultNotify?.Invoke((SetQuestTraceResult)o);

            });
            RegisterReceiver(typeof(AbortCommunityBoradQuestResult), o =>
            {
                AbortCommunityBoradQuestResultNotify?.Invoke((AbortCommunityBoradQuestResult)o);

            });
            RegisterReceiver(typeof(RefreshCommunityBoradQuestResult), o =>
            {
                RefreshCommunityBoradQuestResultNotify?.Invoke((RefreshCommunityBoradQuestResult)o);

            });
            RegisterReceiver(typeof(CheckQuestCanResult), o =>
            {
                CheckQuestCanResultNotify?.Invoke((CheckQuestCanResult)o);

            });
            RegisterReceiver(typeof(RemoveAdventureEventsResult), o =>
            {
                // RemoveAdventureEventsResult is the last of the 24 registrations, and it matches
                // the last updater registered in QuestModelUpdaterFamily.
                RemoveAdventureEventsResultNotify?.Invoke((RemoveAdventureEventsResult)o);

            });

        }
        /// <summary>
        /// 生成随机任务。
        /// </summary>
        /// <param name="request">请求对象</param>
        /// <param name="method">传送方法</param>
        /// <param name="channel">网络通道</param>
        /// <returns>GenQuestsResult</returns>
        public IFuture<GenQuestsResult> SendGenQuests(GenQuests request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            // The null check runs before Request.Send, so a null request throws
            // ArgumentNullException synchronously instead of producing a future.
            if (request is null)
            {
                throw new ArgumentNullException();
            }

            // method defaults to default(NetworkDeliveryMethods), which is the enum's zero value,
            // and channel defaults to 1 unless the caller passes other values. Request.Send is
            // typed by both the request and the expected result, here GenQuests and
            // GenQuestsResult.
            return Request.Send<GenQuests, GenQuestsResult>(request, method, channel);
        }
        /// <summary>
        /// 公会悬赏任务生成。
        /// </summary>
        /// <param name="request">请求对象</param>
        /// <param name="method">传送方法</param>
        /// <param name="channel">网络通道</param>
        /// <returns>GenCommunityBoardQuestsResult</returns>
        public IFuture<GenCommunityBoardQuestsResult> SendGenCommunityBoardQuests(GenCommunityBoardQuests request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request is null)
            {
                throw new ArgumentNullException();
            }

            // Same shape as SendGenQuests: a GenCommunityBoardQuests request goes in, an
            // IFuture<GenCommunityBoardQuestsResult> comes out, and the arguments pass straight
            // through.
            return Request.Send<GenCommunityBoardQuests, GenCommunityBoardQuestsResult>(request, method, channel);
        }
        /// <summary>
        /// 接取任务。
        /// </summary>
        /// <param name="request">请求对象</param>
        /// <param name="method">传送方法</param>
        /// <param name="channel">网络通道</param>
        /// <returns>GetQuestResult</returns>
        public IFuture<GetQuestResult> SendGetQuest(GetQuest request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request is null)
            {
                throw new ArgumentNullException();
            }

            // The returned IFuture is not awaited here, so SendGetQuest returns as soon as
            // Request.Send does, and completion is observed through the future.
            return Request.Send<GetQuest, GetQuestResult>(request, method, channel);
        }
        /// <summary>
        /// 取出任务道具物品。
        /// </summary>
        /// <param name="request">请求对象</param>
        /// <param name="method">传送方法</param>
        /// <param name="channel">网络通道</param>
        /// <returns>TakeQuestItemsResult</returns>
        public IFuture<TakeQuestItemsResult> SendTakeQuestItems(TakeQuestItems request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request is null)
            {
                throw new ArgumentNullException();
            }

            // TakeQuestItemsResultUpdater has an empty Execute. This future and
            // TakeQuestItemsResultNotify are where this class exposes the result.
            return Request.Send<TakeQuestItems, TakeQuestItemsResult>(request, method, channel);
        }
        /// <summary>
        /// 获取涌现任务。
        /// </summary>
        /// <param name="request">请求对象</param>
        /// <param name="method">传送方法</param>
        /// <param name="channel">网络通道</param>
        /// <returns>GetCityQuestResult</returns>
        public IFuture<GetCityQuestResult> SendGetCityQuest(GetCityQuest request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request is null)
            {
                throw new ArgumentNullException();
            }

            // The future is typed to GetCityQuestResult; SendCityQuestTimeOut below uses its own
            // request and result types.
            return Request.Send<GetCityQuest, GetCityQuestResult>(request, method, channel);
        }
        /// <summary>
        /// 结束涌现任务。
        /// </summary>
        /// <param name="request">请求对象</param>
        /// <param name="method">传送方法</param>
        /// <param name="channel">网络通道</param>
        /// <returns>CityQuestTimeOutResult</returns>
        public IFuture<CityQuestTimeOutResult> SendCityQuestTimeOut(CityQuestTimeOut request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request is null)
            {
                throw new ArgumentNullException();
            }

            // CityQuestTimeOut in, CityQuestTimeOutResult out, which is the same type that raises
            // CityQuestTimeOutResultNotify.
            return Request.Send<CityQuestTimeOut, CityQuestTimeOutResult>(request, method, channel);
        }
        /// <summary>
        /// 完成任务移动。
        /// </summary>
        /// <param name="request">请求对象</param>
        /// <param name="method">传送方法</param>
        /// <param name="channel">网络通道</param>
        /// <returns>FinishQuestMoveResult</returns>
        public IFuture<FinishQuestMoveResult> SendFinishQuestMove(FinishQuestMove request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request is null)
            {
                throw new ArgumentNullException();
            }

            // FinishQuestMoveResult is also the type wired to FinishQuestMoveResultNotify in the
            // constructor.
            return Request.Send<FinishQuestMove, FinishQuestMoveResult>(request, method, channel);
        }
        /// <summary>
        /// 完成任务用对话。
        /// </summary>
        /// <param name="request">请求对象</param>
        /// <param name="method">传送方法</param>
        /// <param name="channel">网络通道</param>
        /// <returns>FinishQuestTalkToNpcResult</returns>
        public IFuture<FinishQuestTalkToNpcResult> SendFinishQuestTalkToNpc(FinishQuestTalkToNpc request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request is null)
            {
                throw new ArgumentNullException();
            }

            // FinishQuestTalkToNpc and FinishQuestMove are separate requests, and each future
            // carries only its own result type.
            return Request.Send<FinishQuestTalkToNpc, FinishQuestTalkToNpcResult>(request, method, channel);
        }
        /// <summary>
        /// 领取任务奖励。
        /// </summary>
        /// <param name="request">请求对象</param>
        /// <param name="method">传送方法</param>
        /// <param name="channel">网络通道</param>
        /// <returns>GetQuestRewardResult</returns>
        public IFuture<GetQuestRewardResult> SendGetQuestReward(GetQuestReward request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request is null)
            {
                throw new ArgumentNullException();
            }

            // Passing a different channel sends on that network channel. Every Send method here
            // defaults to 1, so any other channel has to be passed on each call.
            return Request.Send<GetQuestReward, GetQuestRewardResult>(request, method, channel);
        }
        /// <summary>
        /// 领取四倍任务奖励。
        /// </summary>
        /// <param name="request">请求对象</param>
        /// <param name="method">传送方法</param>
        /// <param name="channel">网络通道</param>
        /// <returns>GetComminityWeekRewardResult</returns>
        public IFuture<GetComminityWeekRewardResult> SendGetComminityWeekReward(GetComminityWeekReward request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request is null)
            {
                throw new ArgumentNullException();
            }

            return Request.Send<GetComminityWeekReward, GetComminityWeekRewardResult>(request, method, channel);
        }
        /// <summary>
        /// 放弃任务。
        /// </summary>
        /// <param name="request">请求对象</param>
        /// <param name="method">传送方法</param>
        /// <param name="channel">网络通道</param>
        /// <returns>AbortQuestResult</returns>
        public IFuture<AbortQuestResult> SendAbortQuest(AbortQuest request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request is null)
            {
                throw new ArgumentNullException();
            }

            // AbortQuest is sent as given; this method neither reads nor changes the request's
            // contents.
            return Request.Send<AbortQuest, AbortQuestResult>(request, method, channel);
        }
        /// <summary>
        /// 开始追踪任务通知。
        /// </summary>
        /// <param name="request">请求对象</param>
        /// <param name="method">传送方法</param>
        /// <param name="channel">网络通道</param>
        /// <returns>SetQuestTraceResult</returns>
        public IFuture<SetQuestTraceResult> SendSetQuestTrace(SetQuestTrace request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request is null)
            {
                throw new ArgumentNullException();
            }

            // SetQuestTraceResultUpdater's Execute is empty, so callers see the outcome through
            // this future or SetQuestTraceResultNotify.
            return Request.Send<SetQuestTrace, SetQuestTraceResult>(request, method, channel);
        }
        /// <summary>
        /// 放弃公会悬赏任务。
        /// </summary>
        /// <param name="request">请求对象</param>
        /// <param name="method">传送方法</param>
        /// <param name="channel">网络通道</param>
        /// <returns>AbortCommunityBoradQuestResult</returns>
        public IFuture<AbortCommunityBoradQuestResult> SendAbortCommunityBoradQuest(AbortCommunityBoradQuest request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request is null)
            {
                throw new ArgumentNullException();
            }

            // AbortCommunityBoradQuestResult pairs with the AbortCommunityBoradQuestResultNotify
            // event registered above.
            return Request.Send<AbortCommunityBoradQuest, AbortCommunityBoradQuestResult>(request, method, channel);
        }
        /// <summary>
        /// 刷新公会悬赏。
        /// </summary>
        /// <param name="request">请求对象</param>
        /// <param name="method">传送方法</param>
        /// <param name="channel">网络通道</param>
        /// <returns>RefreshCommunityBoradQuestResult</returns>
        public IFuture<RefreshCommunityBoradQuestResult> SendRefreshCommunityBoradQuest(RefreshCommunityBoradQuest request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request is null)
            {
                throw new ArgumentNullException();
            }

            // RefreshCommunityBoradQuestResult is another result whose updater has an empty
            // Execute, so the future and its event carry it to callers.
            return Request.Send<RefreshCommunityBoradQuest, RefreshCommunityBoradQuestResult>(request, method, channel);
        }
        /// <summary>
        /// 查询能否接受任务。
        /// </summary>
        /// <param name="request">请求对象</param>
        /// <param name="method">传送方法</param>
        /// <param name="channel">网络通道</param>
        /// <returns>CheckQuestCanResult</returns>
        public IFuture<CheckQuestCanResult> SendCheckQuestCan(CheckQuestCan request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request is null)
            {
                throw new ArgumentNullException();
            }

            // CheckQuestCanResult is typed end to end: request type, future type and event type
            // all match the generic arguments passed here.
            return Request.Send<CheckQuestCan, CheckQuestCanResult>(request, method, channel);
        }
        /// <summary>
        /// 删除任务前置事件。
        /// </summary>
        /// <param name="request">请求对象</param>
        /// <param name="method">传送方法</param>
        /// <param name="channel">网络通道</param>
        /// <returns>RemoveAdventureEventsResult</returns>
        public IFuture<RemoveAdventureEventsResult> SendRemoveAdventureEvents(RemoveAdventureEvents request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request is null)
            {
                throw new ArgumentNullException();
            }

            // This is the last Send method. Like the others, it adds nothing to the request and
            // returns the future from Request.Send directly.
            return Request.Send<RemoveAdventureEvents, RemoveAdventureEventsResult>(request, method, channel);
        }

    }
}
