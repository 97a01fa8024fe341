/*
 * Shows the detail card for one talent and sends its unlock request. Open stores the talent id and
 * calls UpdateView, which reads the TalentInfo and the player's state from DataManager. From these
 * it fills the texts and decides which of the lock tips, confirm button and active marker appear.
 * The confirm listener repeats the ownership, precondition and realm checks, compares talent
 * points with CostSp and sends UnlockTalent through TalentModelSender. TalentPanel calls Init,
 * AddListeners and RemoveListeners and reopens this card on every cell click.
 */
using UnityEngine;
using UnityEngine.UI;
using Melvitor.UnityRex;
using ZalreRen.ClientHelper;
using ZalreRen.Models.TalentModels;
using Melvitor;
using Melvitor.Networking;

public class TalentTipsPanel : ViewBehaviour
{
    public Text title;
    public Text Name;
    public Text desc;
    public Text cost;
    public Button okBtn;
    public Button closeBtn;
    public RectTransform CostImg;
    public RectTransform activateImg;
    public Image btnImg;
    public Material Gray;

    public Text lockTips;
    public RectTransform DescImg;
    private string talent;
    private bool isClickShow;
    private float openTime;

    /// <summary>
    /// Fetched through Get on first use, then cached.
    /// </summary>
    private DataManager _data;
    public DataManager Data
    {
        get
        {
            if (_data == null)
            {
                _data = Get<DataManager>();
            }
            return _data;
        }
    }

    public void AddListeners()
    {
        Listeners += okBtn.AsRexListener().Subscribe(_ =>
        {
            // An unlock needs the talent to be unowned, its precondition met and the realm
            // reached. With too few talent points a tip is shown and nothing is sent.
            if (!Data.ContainsTalent(talent) && Data.ContainsTalentPrecondition(talent) && Data.IsTalentRealm(talent))
            {
                if (Data.NewBag.GetBagItemCountByItemId("ItemConfig.talentPoint") < GetInfo().CostSp)
                {
                    TipMgr.ShowMsg("天赋点不足");
                }
                else
                {
                    var sender = Get<TalentModelSender>();
                    if (sender != null)
                        sender.SendUnlockTalent(new UnlockTalent()
                        {
                            CostSp = GetInfo().CostSp,
                            Talent = talent
                        });
                }
            }
            else
            {
                // Reasons are checked in order: precondition, then realm. Otherwise the talent is
                // already owned, and TalentRequest is set; TalentPanel subscribes to it and
                // refreshes.
                if (!Data.ContainsTalentPrecondition(talent))
                {
                    TipMgr.ShowMsg("前置天赋未激活");
                }
                else if (!Data.IsTalentRealm(talent))
                {
                    TipMgr.ShowMsg("人物境界不足");
                }
                else
                {
                    TipMgr.ShowMsg("天赋已激活");
                    Rexes.TalentRequest.Value = 1;
                }
            }
        });

        Listeners += closeBtn.AsRexListener().Subscribe(_ =>
        {
            if (!gameObject.activeSelf)
                return;
            gameObject.SetActive(false);
        });
    }

    public void RemoveListeners()
    {
        Listeners?.Dispose();
    }

    /// <summary>
    /// Each frame hands TickMgr a check. Once the card has been open over 0.5 s, a first touch that
    /// ends or is cancelled, or a left mouse release, hides it. isClickShow, set by Open, skips one
    /// pass of the check and is cleared at the end of every pass.
    /// </summary>
    void Update()
    {
        Get<TickMgr>().AddTick(() =>
        {
            if (!gameObject.activeSelf)
                return;

            if (!isClickShow && Time.time - openTime > 0.5f)
            {
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                    {
                        Hide(); isClickShow = false; return;
                    }
                }
                if (Input.GetMouseButtonUp(0))
                {
                    Hide();
                }
            }
            isClickShow = false;
        });
    }

    private void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Init()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// An empty id, or an id with no TalentInfo, hides the card instead of showing it.
    /// </summary>
    public void Open(string talentId)
    {
        if (string.IsNullOrEmpty(talentId))
        {
            gameObject.SetActive(false);
            return;
        }
        talent = talentId;
        if (GetInfo() == null)
        {
            gameObject.SetActive(false);
            return;
        }
        UpdateView();
        openTime = Time.time;
        isClickShow = true;
    }

    public void UpdateView()
    {
        var info = GetInfo();
        if (info == null)
        {
            gameObject.SetActive(false);
            return;
        }
        title.text = "习得天赋";
        Name.text = (info.Name);
        desc.text = (info.Desc);
        cost.text = (info.CostSp.ToString());

        bool isActive = Data.ContainsTalent(talent);
        bool isPre = Data.ContainsTalentPrecondition(talent);
        int mainRoleRealm = Data.GetMainRoleRealm();

        string display = "";
        bool isCanActive = true;
        // Lock reasons are gathered only for unowned talents, in this order: realm, unopened
        // function, missing precondition, joined by newlines. Any one of them blocks activation.
        // Example: a low realm plus a missing precondition gives two lines.
        if (mainRoleRealm < info.RealmLimit && !isActive)
        {
            display += info.RealmLimitDesc;
            isCanActive = false;
        }
        if (!isActive && !string.IsNullOrEmpty(info.FunId) && !Data.functionOpenMgr.GetFuncOpenPointState(info.FunId))
        {
            if (!string.IsNullOrEmpty(display))
            {
                display += "\n";
            }
            display += info.FunDesc;
            isCanActive = false;
        }
        if (!isPre && !isActive)
        {
            if (!string.IsNullOrEmpty(display))
            {
                display += "\n";
            }
            display += info.PreviewDesc;
            isCanActive = false;
        }
        lockTips.gameObject.SetActive(!isCanActive);
        lockTips.gameObject.SetActive(!string.IsNullOrEmpty(display));
        lockTips.text = (StringHelper.GetRyanTextLine(display));
        DescImg.gameObject.SetActive(isCanActive);
        // The button is greyed only when the precondition is missing. The confirm button shows for
        // unowned talents that can be unlocked, the active marker for owned ones, and the cost
        // only before ownership.
        btnImg.material = isPre ? null : Gray;
        okBtn.gameObject.SetActive(!isActive & isCanActive);
        activateImg.gameObject.SetActive(isActive & isCanActive);
        CostImg.gameObject.SetActive(!isActive);

        gameObject.SetActive(true);
    }

    /// <summary>
    /// Looked up again from the stored id on each call.
    /// </summary>
    public TalentInfo GetInfo()
    {
        return Melvitor.DataStorage.GetObject<TalentInfo>(talent);
    }
}
