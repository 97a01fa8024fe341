/*
 * Holds the player's mail by id, remembers the highest id received, and updates each mail's reward
 * and read flags in place.
 */
using DG.Tweening;
using System.Collections.Generic;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MailModel;
using ZalreRen.Models.ViewModels;

public class MailBagData
{
    /// <summary>
    /// Highest mailId ever added; DelMails does not lower it.
    /// </summary>
    public int lastGetMailId;

    private static int MAIL_NO_GET = 0;
    private static int MAIL_HAD_GET = 1;
    //邮件背包
    public Dictionary<int, MailObj> allMails = new Dictionary<int, MailObj>();

    /// <summary>
    /// A mail whose id is already stored replaces the earlier object.
    /// </summary>
    public void AddMails(List<MailObj> mailObjs)
    {
        foreach (var item in mailObjs)
        {
            if (lastGetMailId < item.mailId)
            {
                lastGetMailId = item.mailId;
            }
            allMails[item.mailId] = item;
        }

    }
    public void AddMails(MailObj mailObj)
    {
        if (lastGetMailId < mailObj.mailId)
        {
            lastGetMailId = mailObj.mailId;
        }
        allMails[mailObj.mailId] = mailObj;
    }
    public MailObj GetNewMailData(int mailId)
    {
        MailObj mailObj = null;
        if (allMails.TryGetValue(mailId, out mailObj))
        {
            return mailObj;
        }
        return null;
    }
    /// <summary>
    /// Unknown ids are skipped, and known ones get MAIL_HAD_GET, which is 1.
    /// </summary>
    public void SetMailsRewardFlag(List<int> mailIds)
    {
        MailObj mailObj = null;
        foreach (var mailId in mailIds)
        {
            if (allMails.TryGetValue(mailId, out mailObj))
            {
                mailObj.mailRewardState = MAIL_HAD_GET;
            }
        }
    }
    /// <summary>
    /// Ids not in the bag are ignored, and found mails get mailState 1.
    /// </summary>
    public void SetMailStatesFlag(List<int> mailIds)
    {
        MailObj mailObj = null;
        foreach (var mailId in mailIds)
        {
            if (allMails.TryGetValue(mailId, out mailObj))
            {
                mailObj.mailState = 1;
            }
        }
    }
    /// <summary>
    /// Removing an id that is not stored does nothing.
    /// </summary>
    public void DelMails(List<int> mailIds)
    {
        foreach (var mailId in mailIds)
        {
            allMails.Remove(mailId);
        }
    }
}
