// Stand-in for the game server: the player's mailbox.
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MailModel;

namespace GameServer
{
    public partial class PlayerState
    {
        /// <summary>
        /// Mail state values of MailObj (mailState: read; mailRewardState: attachments taken).
        /// </summary>
        public const int MailUnread = 0, MailRead = 1, RewardWaiting = 0, RewardTaken = 1;

        public readonly List<MailObj> Mails = new List<MailObj>();
        int _nextMailId = 1;
        bool _welcomeSent;

        /// <summary>
        /// The mailbox; a new player finds the welcome mails (see Features.Mail) in it.
        /// </summary>
        public List<MailObj> Mailbox
        {
            get
            {
                if (!_welcomeSent)
                {
                    _welcomeSent = true;
                    Features.Mail.SendWelcome(this);
                }
                return Mails;
            }
        }

        /// <summary>
        /// Delivers a mail (attachments: item id and count each) and tells the client with
        /// HasNewMailNotify.
        /// </summary>
        public MailObj SendMail(string name, string desc, IEnumerable<ItemOperatorAgr> rewards = null, string sender = "系统", long senderId = 0, int days = 0)
        {
            // The welcome mails come first.
            if (!_welcomeSent)
                _ = Mailbox;
            var mail = new MailObj
            {
                roleId = Id,
                mailId = _nextMailId++,
                mailName = name,
                mailDesc = desc,
                mailIcon = rewards != null && rewards.Any() ? 1 : 0,
                mailSendid = senderId,
                mailSendname = sender,
                mailRewards = (rewards ?? Enumerable.Empty<ItemOperatorAgr>()).Where(r => r != null && r.Count > 0).ToList(),
                mailRewardState = RewardWaiting,
                mailState = MailUnread,
                mailTime = days,
                mailStartTime = World.Now.Ticks,
                mailUuid = System.Guid.NewGuid().ToString("N"),
            };
            Mails.Add(mail);
            Push(new HasNewMailNotify { newMailId = mail.mailId });
            return mail;
        }

        /// <summary>
        /// Mails whose time (mailTime days from mailStartTime) is up are dropped.
        /// </summary>
        public void DropExpiredMails()
        {
            var now = World.Now.Ticks;
            Mails.RemoveAll(m => m.mailTime > 0 && m.mailStartTime + System.TimeSpan.FromDays(m.mailTime).Ticks <= now);
        }
    }
}
