/*
 * Displays one row of a mail list. It shows a MailObj's name, a red point while rewards are
 * unclaimed, an icon chosen from the reward and read state, and a highlighted background when its
 * mailId matches DataManager.mailSelectedIndex. Clicking records this mail as selected, redraws
 * the row and sets Rexes.MailRequest to false.
 */
using Melvitor.Rex.Mapping;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.MailModel;
using Melvitor.Extensions.Unity;

public class MailItem : ViewBehaviour
{
    public Text txtTitle;
    public Image icon;
    public Image highImage;
    public GameObject redPoint;

    /// <summary>
    /// Index 0 is used for unclaimed rewards; index 1 is used for claimed rewards or for a read
    /// mail without rewards.
    /// </summary>
    private string[] Pics = new string[] { "YJ_YFuJian", "TY_BQ_yidu" };

    private int itemIndex = 0;

    /// <summary>
    /// Filled only through SetData. UpdateDisplay and OnClickItem do nothing while it is null.
    /// </summary>
    private MailObj DisplayedData;

    private DataManager _dataManager;

    private DataManager DataManager
    {
        get
        {
            if (_dataManager == null)
            {
                _dataManager = RexMapper.Global.Get<DataManager>();
            }

            return _dataManager;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        // Subscribed once in Awake, so the same handler serves every MailObj later passed to
        // SetData.
        Listeners += GetComponent<Button>().AsRexListener().Subscribe(_ =>
        {
            OnClickItem();
        });
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        if (DisplayedData == null)
        {
            return;
        }

        txtTitle.text = DisplayedData.mailName;
        // The red point shows only when rewards exist and mailRewardState is 0.
        redPoint.SetActive(DisplayedData.mailRewardState == 0 && DisplayedData.mailRewards.Count > 0);
        string pic = "";
        // Example: no rewards with mailState 1 gives Pics[1]; no rewards with any other state
        // gives no icon; rewards with state 0 give Pics[0], otherwise Pics[1].
        if (DisplayedData.mailRewards.Count <= 0)
        {
            pic = DisplayedData.mailState == 1 ? Pics[1] : "";
        }
        else
        {
            pic = DisplayedData.mailRewardState == 0 ? Pics[0] : Pics[1];
        }

        // An empty pic hides the icon.
        icon.gameObject.SetActive(pic.Length > 0);
        TextureLoadHelper.SetSprite(icon, pic, true);

        // Only the row whose mailId equals the stored selection gets sprite 1. Other rows keep
        // whatever they last drew until their own UpdateDisplay runs.
        var isSelected = this.DataManager.mailSelectedIndex == DisplayedData.mailId;
        ChangBtnImgIndex(isSelected ? 1 : 0);
    }

    public void SetData(MailObj data)
    {
        DisplayedData = data;
        UpdateDisplay();
    }

    public MailObj GetData()
    {
        if (DisplayedData != null)
        {
            return DisplayedData;
        }

        return null;
    }


    //点击当前Item  弹出邮件详情
    public void OnClickItem()
    {
        if (DisplayedData == null)
        {
            return;
        }

        // Only this row is redrawn here; a previously selected row keeps its highlight until it is
        // redrawn.
        this.DataManager.mailSelectedIndex = DisplayedData.mailId;
        UpdateDisplay();
        Rexes.MailRequest.Value = false;
    }


    /// <summary>
    /// 变更按钮图片显示（多张）
    /// </summary>
    /// <param name="index">按钮属性的Sprites[]数组里对应的第index位的图</param>
    public void ChangBtnImgIndex(int index)
    {
        // Does nothing when highImage has no IndexedImage component.
        var indexedImage = highImage.GetComponent<IndexedImage>();
        if (indexedImage != null)
        {
            indexedImage.UpdateIndex(index);
        }
    }
}
