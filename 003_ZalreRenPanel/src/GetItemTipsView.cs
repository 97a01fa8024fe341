/*
 * Shows item-obtained notifications as two separate animated displays, timed by DOTween delayed
 * calls. Each UpdateGetItemTips event is handled one second later. Items the DataManager reports
 * as new are queued for the single highlighted FirstCell and, half a second after that, for the
 * stacked list as well. Other items go straight to the stacked list. Each display drains its own
 * queue through a chain of delayed callbacks that reschedules itself, and a flag lets only one
 * chain per display run at a time.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZalreRen.Models.InventoryModels;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine.UI;

public class GetItemTipsView : ViewBehaviour
{
    /// <summary>
    /// Cell used only for first-time items; it shows one queued item per ShowFirstTip pass.
    /// </summary>
    public GetItemMsgCell FirstCell;

    /// <summary>
    /// True while the PlayAction chain runs; while set, ShowTip only relies on the running chain to
    /// read dataList.
    /// </summary>
    private bool isPlay;
    /// <summary>
    /// Guards the ShowFirstTip chain; reset 1.5 s after firstDataList is found empty, as the
    /// fade-out begins.
    /// </summary>
    private bool isFirstPlay;
    /// <summary>
    /// Pool of stacked cells. They are taken by index while fewer than limit are shown, and
    /// afterwards by the first one not on screen, so recycling needs more than limit cells here.
    /// </summary>
    public List<GetItemMsgCell> itemList = new List<GetItemMsgCell>();

    /// <summary>
    /// Cells currently on screen, oldest first; index 0 is faded out when the list is full.
    /// </summary>
    public List<GetItemMsgCell> moveItemList = new List<GetItemMsgCell>();

    private Queue<PlayerInventoryItem> dataList = new Queue<PlayerInventoryItem>();
    private Queue<PlayerInventoryItem> firstDataList = new Queue<PlayerInventoryItem>();
    /// <summary>
    /// Once this many cells are shown, each new item adds one cell and removes the oldest, so the
    /// count stays at this value.
    /// </summary>
    private int limit = 3;

    protected override void Awake()
    {
        base.Awake();

        {
            Listeners += Rexes.UpdateGetItemTips.AsRexListener().Subscribe((o) =>
            {
                DOVirtual.DelayedCall(1f, () =>
                {
                    //是第一次获得该道具
                    if (Get<DataManager>().IsNewItem(o.Arg1.GetItemObject().ExId))
                    {
                        // The id is removed from the new-item set at once, so a later event for
                        // the same id takes the ordinary branch.
                        Get<DataManager>().RemoveNewItem(o.Arg1.GetItemObject().ExId);

                        firstDataList.Enqueue(o.Arg1);
                        // A running chain re-checks firstDataList after each item, so this item is
                        // picked up without a second call.
                        if (!isFirstPlay)
                        {
                            isFirstPlay = true;
                            ShowFirstTip();
                        }
                        // New items enter the stacked list 0.5 s after being queued for the
                        // highlight.
                        DOVirtual.DelayedCall(0.5f, () =>
                        {
                            dataList.Enqueue(o.Arg1);
                            ShowTip();
                        });
                    }
                    else
                    {
                        dataList.Enqueue(o.Arg1);
                        ShowTip();
                    }

                });
            });
        }
    }

    private void ShowTip()
    {
        if (!isPlay)
        {
            isPlay = true;
            PlayAction(0);
        }
    }

    /// <summary>
    /// Each pass takes about 0.4 + 0.3 + 0.3 + 0.2 = 1.2 s before calling itself again.
    /// </summary>
    void ShowFirstTip()
    {
        if (firstDataList.Count > 0)
        {
            FirstCell.SetData(firstDataList.Dequeue());
            FirstCell.FirstResetView();
            // The OnComplete chain makes the cell fade, the icon and root slide-in, and the
            // background flash play one after another.
            FirstCell.transform.GetComponent<CanvasGroup>().DOFade(1, 0.4f).OnComplete(() =>
            {

                FirstCell.icon.transform.DOLocalMoveY(0, 0.3f);
                FirstCell.canvasRoot.transform.DOLocalMoveY(0, 0.3f);
                FirstCell.icon.transform.GetComponent<CanvasGroup>().DOFade(1, 0.3f);
                FirstCell.canvasRoot.GetComponent<CanvasGroup>().DOFade(1, 0.3f).OnComplete(() =>
                {
                    FirstCell.firstBg.gameObject.SetActive(true);
                    FirstCell.effect_bg.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.3f);
                    FirstCell.effect_bg.GetComponent<CanvasGroup>().DOFade(0.5f, 0.3f).OnComplete(() =>
                    {
                        // The effect is snapped to zero after reaching half alpha, so the next
                        // pass's flash starts from nothing.
                        FirstCell.effect_bg.GetComponent<CanvasGroup>().alpha = 0;
                        DOVirtual.DelayedCall(0.2f, () =>
                        {
                            ShowFirstTip();
                        });
                    });

                });

            });
        }
        else
        {
            // Empty queue: the cell stays 1.5 s, then its root fades over 1.5 s, and only after
            // that does the whole cell fade over 1.5 s.
            DOVirtual.DelayedCall(1.5f, () =>
            {
                FirstCell.root.DOFade(0, 1.5f).OnComplete(() =>
                {
                    FirstCell.transform.GetComponent<CanvasGroup>().DOFade(0, 1.5f);
                });
                isFirstPlay = false;
            });
        }
    }

    /// <summary>
    /// Steps are 1 s apart (0.8 s slide-in plus 0.2 s). index counts steps since the chain started
    /// and selects the cell only while the list is below limit.
    /// </summary>
    void PlayAction(int index)
    {
        if (dataList.Count > 0)
        {
            // Each shown cell is retargeted so the last one lands at y 0 and each older one 84
            // below it. With two cells, i = 0 goes to 84 - 84*2 = -84 and i = 1 goes to 0. DOKill
            // stops a previous move toward an older target.
            for (int i = 0; i < moveItemList.Count; i++)
            {
                moveItemList[i].transform.DOKill();
                moveItemList[i].transform.DOLocalMoveY(84 - 84 * (moveItemList.Count - i), 0.8f);
            }

            if (moveItemList.Count >= limit)
            {
                for (int j = 0; j < itemList.Count; j++)
                {
                    // The break keeps only the first free cell, and the next PlayAction is
                    // scheduled only from a cell found here.
                    if (!moveItemList.Contains(itemList[j]))
                    {
                        var item = itemList[j];
                        moveItemList.Add(item);
                        item.SetData(dataList.Dequeue());
                        item.ResetView();
                        // Only x is animated on entry; the loop above first moves y on the next
                        // step, to 0.
                        item.transform.DOLocalMoveX(128, 0.8f);
                        item.transform.GetComponent<CanvasGroup>().DOFade(1, 0.8f);
                        item.canvasRoot.GetComponent<CanvasGroup>().alpha = 1;
                        DOVirtual.DelayedCall(0.8f, () =>
                        {
                            float delay = 0.2f;
                            TweenCallback t_callback = () => PlayAction(index + 1); ;

                            //设置表现
                            DOVirtual.DelayedCall(delay, t_callback);

                            item.icon.transform.GetComponent<CanvasGroup>().DOFade(1, 0.2f);
                            item.iconBg.GetComponent<CanvasGroup>().DOFade(1, 0.2f);

                            // The icon and its background pulse 0.8 → 1.1 → 1 over 1.2 s, which is
                            // longer than the 1 s step interval.
                            Sequence myIconSequence = DOTween.Sequence();
                            myIconSequence.Append(item.icon.transform.DOScale(new Vector3(0.8F, 0.8F, 0.8F), 0.4f))
                                .Append(item.icon.transform.DOScale(new Vector3(1.1F, 1.1F, 1.1F), 0.4f))
                                .Append(item.icon.transform.DOScale(new Vector3(1F, 1F, 1F), 0.4f));
                            myIconSequence.OnComplete(() =>
                            {
                                if (myIconSequence != null)
                                {
                                    myIconSequence.Kill();
                                }
                            });
                            Sequence myBgSequence = DOTween.Sequence();
                            myBgSequence.Append(item.iconBg.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.4f))
                                .Append(item.iconBg.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.4f))
                                .Append(item.iconBg.transform.DOScale(new Vector3(1f, 1f, 1f), 0.4f));
                            myBgSequence.OnComplete(() =>
                            {
                                if (myBgSequence != null)
                                {
                                    myBgSequence.Kill();
                                }
                            });

                            item.effect_bg.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.5f);

                            item.effect_bg.transform.GetComponent<CanvasGroup>().DOFade(0.5f, 0.5f);

                            DOVirtual.DelayedCall(0.5f, () =>
                            {
                                item.effect_bg.transform.GetComponent<CanvasGroup>().alpha = 0;
                            });
                        });
                        break;
                    }
                }

                // The oldest cell's root fades during the new cell's 0.8 s entry, and then the
                // whole cell fades over 0.2 s.
                moveItemList[0].root.DOFade(0, 0.8f);

                var item0 = moveItemList[0];
                DOVirtual.DelayedCall(0.8f, () =>
                {
                    item0.transform.GetComponent<CanvasGroup>().DOFade(0, 0.2f);
                });
                // It leaves the list before its 1 s of fading ends, so the next step no longer
                // moves it and the pool search may pick it again.
                moveItemList.RemoveAt(0);
            }
            else
            {
                // Below limit, index equals the number of cells already shown, because the chain
                // starts at 0 with an empty list and each step here adds one. So
                // moveItemList[index] is the cell just appended; the first step uses itemList[0].
                moveItemList.Add(itemList[index]);
                var item = moveItemList[index];
                item.SetData(dataList.Dequeue());
                item.ResetView();
                item.transform.DOLocalMoveX(128, 0.8f);
                item.transform.GetComponent<CanvasGroup>().DOFade(1, 0.8f);
                item.canvasRoot.GetComponent<CanvasGroup>().alpha = 1;
                DOVirtual.DelayedCall(0.8f, () =>
                {
                    float delay = 0.2f;
                    TweenCallback t_callback = () => PlayAction(index + 1);

                    //设置表现
                    DOVirtual.DelayedCall(delay, t_callback);

                    item.icon.transform.GetComponent<CanvasGroup>().DOFade(1, 0.2f);
                    item.iconBg.GetComponent<CanvasGroup>().DOFade(1, 0.2f);

                    Sequence myIconSequence = DOTween.Sequence();
                    myIconSequence.Append(item.icon.transform.DOScale(new Vector3(0.8F, 0.8F, 0.8F), 0.4f))
                        .Append(item.icon.transform.DOScale(new Vector3(1.1F, 1.1F, 1.1F), 0.4f))
                        .Append(item.icon.transform.DOScale(new Vector3(1F, 1F, 1F), 0.4f));
                    myIconSequence.OnComplete(() =>
                    {
                        if (myIconSequence != null)
                        {
                            myIconSequence.Kill();
                        }
                    });
                    Sequence myBgSequence = DOTween.Sequence();
                    myBgSequence.Append(item.iconBg.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.4f))
                        .Append(item.iconBg.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.4f))
                        .Append(item.iconBg.transform.DOScale(new Vector3(1f, 1f, 1f), 0.4f));
                    myBgSequence.OnComplete(() =>
                    {
                        if (myBgSequence != null)
                        {
                            myBgSequence.Kill();
                        }
                    });

                    item.effect_bg.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.5f);

                    item.effect_bg.transform.GetComponent<CanvasGroup>().DOFade(0.5f, 0.5f);

                    DOVirtual.DelayedCall(0.5f, () =>
                    {
                        item.effect_bg.transform.GetComponent<CanvasGroup>().alpha = 0;
                    });
                });
            }

        }
        else
        {
            // After 1.5 s each cell fades its root over 1.5 s and, from 1 s in, the whole cell
            // over 0.5 s, so both fades end together.
            DOVirtual.DelayedCall(1.5f, () =>
            {
                for (int i = 0; i < moveItemList.Count; i++)
                {
                    var item = moveItemList[i];
                    item.root.DOFade(0, 1.5f);
                    DOVirtual.DelayedCall(1f, () =>
                    {
                        item.transform.GetComponent<CanvasGroup>().DOFade(0, 0.5f);
                    });
                }
                // Clearing here restores the empty list that the index rule below limit depends on
                // for the next chain.
                isPlay = false;
                moveItemList.Clear();
            });
        }
    }
}
