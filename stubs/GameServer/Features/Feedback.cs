// Stand-in for the game server: bug reports and the questionnaire.
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MailModel;

namespace GameServer.Features
{
    /// <summary>
    /// SendBug, SendAnswerQuest, GetAnswerReward. The questionnaire's state is the AnswerReward
    /// red point: 0 not answered, 1 answered, 2 reward taken.
    /// </summary>
    public static class Feedback
    {
        /// <summary>
        /// The reward pool mailed for a finished questionnaire.
        /// </summary>
        public const string AnswerReward = "RewardPoolConfig.Questionnaire";

        public const int MaxMessage = 500;

        public static void Register(Server server)
        {
            server.On<SendBug>((s, r) =>
            {
                var p = s.Player;
                var msg = r.msg?.Trim();
                if (string.IsNullOrEmpty(msg))
                    throw p.Refuse(GameStatusCode.ExinfError, "Empty report", false);
                if (msg.Length > MaxMessage)
                    throw p.Refuse(GameStatusCode.ExinfError, "Report too long", false);
                p.World.Reports.Add(new Report { PlayerId = p.Id, Time = p.World.Now, Kind = "bug", Text = msg });
                s.Server.Log($"Bug report from {p.Id}: {msg}");
                return new SendBugResult();
            });

            // Every question (FeedBackInfo) needs an answer; a second answer is refused.
            server.On<SendAnswerQuest>((s, r) =>
            {
                var p = s.Player;
                var questions = DataStorage.GetObjects<FeedBackInfo>().Count();
                var answers = r.answers ?? new List<int>();
                if (answers.Count < questions)
                    throw p.Refuse(GameStatusCode.ExinfError, $"{answers.Count} of {questions} questions answered", false);
                if (State(p) != 0)
                    throw p.Refuse(GameStatusCode.ExinfError, "The questionnaire is already answered", false);
                p.World.Reports.Add(new Report { PlayerId = p.Id, Time = p.World.Now, Kind = "questionnaire", Text = string.Join(",", answers) + " | " + r.msg });
                SetState(p, 1);
                return new SendAnswerQuestResult();
            });

            // The questionnaire's reward goes out by mail, once.
            server.On<GetAnswerReward>((s, r) =>
            {
                var p = s.Player;
                var state = State(p);
                if (state == 0)
                    throw p.Refuse(GameStatusCode.ExinfError, "The questionnaire is not answered", false);
                if (state == 2)
                    throw p.Refuse(GameStatusCode.ExinfError, "The reward was already taken", false);
                var gifts = Rewards.Pool(AnswerReward).Select(i => new ItemOperatorAgr { Item = i.Item, Count = i.Count });
                p.SendMail("问卷奖励", "感谢少侠填写问卷，奖励请查收。", gifts);
                SetState(p, 2);
                return new GetAnswerRewardResult { succed = true };
            });
        }

        static int State(PlayerState p) => (p.Data.m_redPointMgr ??= new RedPointManager()).GetRedPointStateInt(RedPointType.AnswerReward);

        static void SetState(PlayerState p, int value)
        {
            using (p.Cache.RedPointsNotifyUpdated.AddActionListener(n => p.Push(n)))
                p.Data.m_redPointMgr.SetRedPointState(p.Cache, RedPointType.AnswerReward, value);
        }
    }
}
