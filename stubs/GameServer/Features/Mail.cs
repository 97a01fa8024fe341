// Stand-in for the game server: mail and the GM mail request.
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.GM;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MailModel;

namespace GameServer.Features
{
    /// <summary>
    /// GetMails, SetMailsState, GetMailsReward, DelMails, CheckHasNewMail, GmAddSysMail. A mail id
    /// of -1 means every mail.
    /// </summary>
    public static class Mail
    {
        /// <summary>
        /// The reward pool a new player's welcome mail carries.
        /// </summary>
        public const string WelcomeReward = "RewardPoolConfig.Mail_Welcome";

        public static void Register(Server server)
        {
            // Mails newer than the last one the client has.
            server.On<GetMails>((s, r) =>
            {
                var p = s.Player;
                p.DropExpiredMails();
                return new GetMailsResult { mails = p.Mailbox.Where(m => m.mailId > r.lastGetMailId).ToList() };
            });

            server.On<SetMailsState>((s, r) =>
            {
                var p = s.Player;
                var mails = Pick(p, r.mailId);
                foreach (var m in mails)
                    m.mailState = PlayerState.MailRead;
                return new SetMailsStateResult { mailIds = mails.Select(m => m.mailId).ToList(), retMsg = 0 };
            });

            // Attachments into the bag, mail by mail; a mail whose attachments do not fit stays
            // as it is (a single mail is refused with NotEnoughBagSpace, the all-mails request
            // stops there and says so in retMsg).
            server.On<GetMailsReward>((s, r) =>
            {
                var p = s.Player;
                var mails = Pick(p, r.mailId).Where(m => m.mailRewards.Count > 0 && m.mailRewardState == PlayerState.RewardWaiting).ToList();
                if (r.mailId != -1 && mails.Count == 0)
                    throw p.Refuse(GameStatusCode.RewardInfoError, "Mail " + r.mailId + " has nothing to take", false);
                var taken = new List<int>();
                var ret = 0;
                foreach (var m in mails)
                {
                    var items = m.mailRewards.Select(a => new PlayerInventoryItem { Item = a.Item, Count = a.Count }).ToList();
                    if (!p.CanAddItems(items))
                    {
                        if (r.mailId != -1)
                            throw p.Refuse(GameStatusCode.NotEnoughBagSpace, "No room for the attachments");
                        p.Push(new GameStatusCodeNotify { ErrorCode = GameStatusCode.NotEnoughBagSpace });
                        ret = (int)GameStatusCode.NotEnoughBagSpace;
                        break;
                    }
                    p.ChangeBag(c => p.AddItems(items, c));
                    m.mailRewardState = PlayerState.RewardTaken;
                    m.mailState = PlayerState.MailRead;
                    taken.Add(m.mailId);
                }
                return new GetMailsRewardResult { mailIds = taken, retMsg = ret };
            });

            // Deleting; mails with attachments not yet taken stay (a single one is refused).
            server.On<DelMails>((s, r) =>
            {
                var p = s.Player;
                var mails = Pick(p, r.mailId);
                if (r.mailId != -1 && mails.Count == 0)
                    throw p.Refuse(GameStatusCode.DataNotFound, "No mail " + r.mailId, false);
                var blocked = mails.Where(m => m.mailRewards.Count > 0 && m.mailRewardState == PlayerState.RewardWaiting).ToList();
                if (r.mailId != -1 && blocked.Count > 0)
                    throw p.Refuse(GameStatusCode.RewardInfoError, "Take the attachments first", false);
                var gone = mails.Except(blocked).ToList();
                foreach (var m in gone)
                    p.Mails.Remove(m);
                return new DelMailResult { mailIds = gone.Select(m => m.mailId).ToList(), retMsg = 0 };
            });

            // Unread mail or attachments waiting.
            server.On<CheckHasNewMail>((s, r) =>
            {
                var p = s.Player;
                p.DropExpiredMails();
                return new CheckHasNewMailResult { hasNew = p.Mailbox.Any(m => m.mailState == PlayerState.MailUnread || (m.mailRewards.Count > 0 && m.mailRewardState == PlayerState.RewardWaiting)) };
            });

            // GM mail: roleid -1 to every player, 0 to oneself, else to that player; attachments
            // as "ItemConfig.a,ItemConfig.b" with counts "1,2" (unknown items are refused).
            server.On<GmAddSysMail>((s, r) =>
            {
                var p = s.Player;
                var ids = Split(r.mailRewardsStr);
                var counts = Split(r.mailRewardCountsStr);
                var rewards = new List<ItemOperatorAgr>();
                for (int i = 0; i < ids.Count; i++)
                {
                    if (DataStorage.GetObject<InventoryItemInfo>(ids[i]) == null)
                        throw p.Refuse(GameStatusCode.DataNotFound, "No item " + ids[i], false);
                    var count = i < counts.Count && int.TryParse(counts[i], out var n) ? n : 1;
                    rewards.Add(new ItemOperatorAgr { Item = ids[i], Count = count });
                }
                var world = s.Server.World;
                IEnumerable<PlayerState> to;
                if (r.roleid == -1)
                    to = world.Players.Values.ToList();
                else if (r.roleid == 0 || r.roleid == p.Id)
                    to = new[] { p };
                else if (world.Players.TryGetValue(r.roleid, out var other))
                    to = new[] { other };
                else
                    throw p.Refuse(GameStatusCode.NotFindCharater, "No player " + r.roleid, false);
                foreach (var player in to)
                    player.SendMail(r.mailName, r.mailDesc, rewards.Select(a => new ItemOperatorAgr { Item = a.Item, Count = a.Count }), "GM", p.Id, r.mailTime);
                return null;
            });
        }

        /// <summary>
        /// The welcome mails of a new player: a greeting with the WelcomeReward items and a
        /// notice without attachments.
        /// </summary>
        public static void SendWelcome(PlayerState p)
        {
            var gifts = Rewards.Pool(WelcomeReward).Select(i => new ItemOperatorAgr { Item = i.Item, Count = i.Count }).ToList();
            p.SendMail("初入江湖", "少侠初入江湖，略备薄礼，望笑纳。", gifts);
            p.SendMail("江湖告示", "各城商铺每日进货有限，出售物品前请留意商铺库存。");
        }

        static List<MailObj> Pick(PlayerState p, int mailId) =>
            mailId == -1 ? p.Mailbox.ToList() : p.Mailbox.Where(m => m.mailId == mailId).ToList();

        static List<string> Split(string s) =>
            string.IsNullOrWhiteSpace(s) ? new List<string>() : s.Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
    }
}
