/*
 * Drives one collectible map object: it turns map block data into a sprite, a frame animation and
 * state triggers, shows a button panel or a bubble, and runs the collect sequence. SetMapBlock and
 * SetData register or unregister the object with mapSubSystem and rebuild the event subscriptions
 * whenever the data changes. A collect starts when buttonModel.OnCollecting fires, which sets
 * needEndCheck. The next PathFindEnd then calls OnCollect, and a PathFindStart in between clears
 * the flag and cancels it. OnCollect checks tool and stamina, fills a two-second slider and sends
 * the collect request; the reply goes back into SetMapBlock, and ShowReward places the reward
 * drops.
 */
using DG.Tweening;
using EnumsNET;
using Melvitor;
using Melvitor.Networking;
using Melvitor.Rex;
using Melvitor.UnityRex;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.ViewModels;
using IxmeNo;

/// <summary>
/// 采集物
/// </summary>
public class CollectContrl : BaseMapBlockContrl<CollectInfo>
{
    public const int MaxActionType = 5;

    public GameObject IconGp;//生成奖励物品的父物体
    public Canvas canvas;
    public SpriteRenderer sprite;
    public SpriteRenderer animSprite;
    public CollectButtonModel buttonModel;
    public CollectBubbleModel bubbleModel;
    public Slider slider;
    public Animator effAnim;
    public Animator actionAnim;
    public Animator actionEffAnim;
    public Animator DemEff;
    Action<ActionArgument<Future<EmptyResult>>> action;//话框点击移动回调方法
    Action<ActionArgument<Future<EmptyResult>>> startPathAction;//话框点击移动回调方法

    public bool isTestMode;

    /// <summary>
    /// Set when this object first registers with mapSubSystem; only then does a path start cancel a
    /// pending collect and reset the UI.
    /// </summary>
    private bool needStartCheck;
    /// <summary>
    /// True from a collect button press until the request is sent; a path start, a missing tool,
    /// low stamina and fishing each clear it.
    /// </summary>
    private bool needEndCheck;
    /// <summary>
    /// Cleared while the button panel is shown so ShowBubble cannot cover it, and set again
    /// whenever the panel is hidden.
    /// </summary>
    private bool isShowBubble = true;

    public override void SetMapBlock(MapBlockInfo mapBlock)
    {
        // The old extra info is read before base.SetMapBlock replaces it, so an unchanged area and
        // count can skip the whole rebuild below.
        var exInfoOld = BlockInfo.ExInfo;
        base.SetMapBlock(mapBlock);
        var exInfoNew=BlockInfo.ExInfo;
        if(exInfoNew == null)
        {
            SetData(null, 0);
            return;
        }

        // Same area and same count means nothing visible changed; returning here avoids reloading
        // sprites and resubscribing listeners.
        if(exInfoOld!=null && exInfoOld.Area== exInfoNew.Area && exInfoOld.Count== exInfoNew.Count)
        {
            return;
        }

        var info = exInfoNew?.GetAreaObject()?.GetMaterialObject();
        var count = exInfoNew.Count;

        SetData(info, count);
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="info"></param>
    public void SetData(MaterialInfo info, int count)
    {
        BlockInfo.SetData(info, count);

        //对应节点无信息
        if (info == null||count==0)
        {
            gameObject.SetActive(false);
            mapSubSystem.RemoveCollect(this);
            needStartCheck=false;
            needEndCheck=false;
            return;
        }

        // Registration happens once; later updates for an object already in the list leave
        // needStartCheck as it was.
        if (!mapSubSystem.collectContrls.Contains(this))
        {
            gameObject.SetActive(true);
            mapSubSystem.AddCollect(this);
            needStartCheck=true;
        }

        buttonModel.Hide();
        bubbleModel.Hide();
        Rexes.CollectMove.Value = false;

        buttonModel.SetData(info);
        bubbleModel.SetData(info);
        // Old subscriptions are disposed before init adds new ones, so repeated SetData calls do
        // not stack duplicate handlers.
        Listeners?.Dispose();
        init();

        if (info.ResourcePath != null&&info.ResourcePath.Length>0)
        {
            // The sprite loads through a callback and its colour turns white only there, so it
            // stays as before until the load returns.
            ResHelper.GetMaterial(info.ResourcePath, Result =>
            {
                if (sprite.sprite != Result)
                {
                    sprite.sprite = Result;
                }

                sprite.color = Color.white;
            });
        }
        else
        {
            sprite.color = Color.clear;
        }

        // The animation layer starts transparent on every call; only material with AnimResCount
        // above zero gets frame keys.
        animSprite.color = Color.clear;
        if(info.AnimResCount > 0)
        {
            List<string> animRes = new List<string>();

            // Frame names are AnimRes plus a 1-based index padded to two digits: i = 0 gives 01, i
            // = 8 gives 09, i = 9 gives 10; line breaks in the name are stripped after appending.
            for (int i = 0; i < info.AnimResCount; i++)
            {
                string res = info.AnimRes;
                if(i < 9)
                {
                    res += 0.ToString();
                }

                res += (i + 1).ToString();

                res = res.Replace("\r", "");
                res = res.Replace("\n", "");

                animRes.Add(res);
            }

            TextureLoadHelper.SetSprite(animSprite, animRes[0]);
            animSprite.GetComponent<SpriteAnimation>().SetKeys(animRes, new Color(0X56 / 255f, 0X56 / 255f, 0X84 / 255f));
        }

        effAnim.GetComponent<SpriteRenderer>().enabled = !info.IsAlphaCanEff;

        // DemEff gets one of three triggers: None when this location is not a Dem item, Before
        // when it is and IsOnDem is false, After otherwise.
        if (mapSubSystem.IsDemItem(BlockInfo.LocationType, BlockInfo.LocationIndex))
        {
            LogHelperClient.Log("魔化前:" + mapPos);
            if (mapSubSystem.IsOnDem())
            {
                DemEff.SetTrigger("After");

                var demNode = dataManager.dataCache.CurrentMapData.FindDemBlock(BlockInfo.LocationType, BlockInfo.LocationIndex)?.ExInfo as MapBlockDemExInfo;
                var beforeNode = demNode?.BeforeMapBlockInfo?.ExInfo as MapBlockMaterialExInfo;
                // Under After, the object hides when the stored before-block's material is the
                // same object as info, and shows otherwise.
                if (beforeNode != null && beforeNode.GetAreaObject().GetMaterialObject() == info)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    gameObject.SetActive(true);
                }
            }
            else
            {
                DemEff.SetTrigger("Before");
            }
        }
        else
        {
            DemEff.SetTrigger("None");
        }

        LightInfo=info.GetLightObject();
    }

    /// <summary>
    /// 初始化态功能
    /// </summary>
    private void init()
    {
        // Runs on PathFindEnd; it acts only after a collect button press and uses the action type
        // the button last reported.
        action = (a) =>
        {
            if (!needEndCheck)
            {
                return;
            }
            Rexes.CollectMove.Value = false;
            OnCollect(buttonModel.OnCollecting.Value);
        };

        // Runs on PathFindStart; a new path abandons any pending collect and returns the UI to the
        // bubble state.
        startPathAction = (a) =>
        {
            if(!needStartCheck)
            {
                return;
            }

            needEndCheck = false;
            canvas.gameObject.SetActive(false);
            isShowBubble = true;
            buttonModel.Hide();
            bubbleModel.Hide();
        };

        Listeners += Rexes.UpdateGetItemTips.AsRexListener().Subscribe(
          o =>
          {
              bubbleModel.UpdateDisplay();
              bubbleModel.Hide();
              isShowBubble = true;
              buttonModel.UpdateDisplay();
          });

        Listeners += Rexes.PathFindStart.AsRexListener().Subscribe(startPathAction);
        Listeners += Rexes.PathFindEnd.AsRexListener().Subscribe(this.action);
        // A button press only marks the collect as pending; the collect itself runs from the
        // PathFindEnd handler above.
        Listeners += buttonModel.OnCollecting.AsRexListener().Subscribe(
            type =>
            {
                needEndCheck = true;
                Rexes.CollectMove.Value = true;
            });
    }

    void Start()
    {
        slider.gameObject.SetActive(false);
        canvas.gameObject.SetActive(false);//隐藏UI

        // Test mode builds its own data from the CollectInfo default; the int overload of
        // Random.Range excludes MaxCount, so MinCount 1 and MaxCount 4 yield 1 to 3.
        if (isTestMode)
        {
            var info = GetComponent<CollectInfo>().GetDefault();
            int count=UnityEngine.Random.Range(info.MinCount, info.MaxCount);
            SetData(info, count);
        }
        else
        {
            // Without block data the object hides and unregisters when it starts.
            if (BlockInfo.ExInfo == null)
            {
                SetData(null, 0);
            }
        }
    }

    /// <summary>
    /// 点击采集物执行的动作
    /// </summary>
    public bool TargetCollect()
    {
        // Opens the button panel and always reports true.
        ShowUI();//显示采集UI
        return true;
    }

    public void ShowBubble()
    {
        //避免穿帮
        if (isShowBubble)
        {
            canvas.gameObject.SetActive(true);
            bubbleModel.Show();
            slider.gameObject.SetActive(false);
        }
    }

    private void ShowUI()
    {   
        isShowBubble = false;
        canvas.gameObject.SetActive(true);//显示UI
        buttonModel.Show();
        bubbleModel.Hide();
        slider.gameObject.SetActive(false);

        // Only one first-click check runs: Pick rewards take priority, and Hand is checked only
        // when there is no Pick reward.
        if (BlockInfo.MaterialInfo.ActionRewards.HasReward(CollectActionType.Pick))
        {
            dataManager.HelpManualData.CheckFristClickCollect(RewardClientHelper.GetAllReward(BlockInfo.MaterialInfo.ActionRewards.GetValue(CollectActionType.Pick)), CollectActionType.Pick);
        }
        else if (BlockInfo.MaterialInfo.ActionRewards.HasReward(CollectActionType.Hand))
        {
            dataManager.HelpManualData.CheckFristClickCollect(RewardClientHelper.GetAllReward(BlockInfo.MaterialInfo.ActionRewards.GetValue(CollectActionType.Hand)), CollectActionType.Hand);
        }
    }

    
    /// <summary>
    /// 是否有采集对应工具
    /// </summary>
    private bool HasTool(CollectActionType act)
    {
        return Get<DataManager>().dataCache.Data.ToolItems.HasCollectTool(act);
    }

    //点击使用工具采集
    public void OnCollect(CollectActionType act = CollectActionType.Hand)
    {
        // Hand needs no tool; any other action without its tool ends the pending collect with a
        // message.
        if (act!= CollectActionType.Hand &&!HasTool(act))
        {
            TipMgr.ShowMsg("未装备对应采集工具");
            needEndCheck = false;
            return;
        }

        bubbleModel.Hide();
        buttonModel.Hide();
        isShowBubble = true;

        bool isEnough=false;

        // Each action type costs one unit of its own stamina kind; a value outside these five
        // cases leaves isEnough false and returns below.
        switch (act)
        {
            case CollectActionType.Hand:
                isEnough=Get<DataManager>().StaminaEnough(StaminaCostType.HandCollect, 1);
                break;
            case CollectActionType.Pick:
                isEnough= Get<DataManager>().StaminaEnough(StaminaCostType.PickCollect, 1);
                break;
            case CollectActionType.Hoe:
                isEnough = Get<DataManager>().StaminaEnough(StaminaCostType.HoeCollect, 1);
                break;
            case CollectActionType.Axe:
                isEnough = Get<DataManager>().StaminaEnough(StaminaCostType.AxeCollect, 1);
                break;
            case CollectActionType.Fishing:
                isEnough= Get<DataManager>().StaminaEnough(StaminaCostType.FishingCollect, 1);
                break;
        }

        if (!isEnough)
        {
            needEndCheck = false;
            return;
        }

        // Marks the map as busy collecting; the slider completion and the success reply below
        // reset it.
        mapSubSystem.IsOnCollect=true;

        // Fishing skips the slider and the request here and passes location and action to the
        // fishing panel instead.
        if (act == CollectActionType.Fishing)
        {
            needEndCheck = false;
            UIManager.Instance.Show("Panel_Fishing", new OpenParam() { LocationIndex=BlockInfo.LocationIndex, LocationType=BlockInfo.LocationType,CollectAction= act});
            return;
        }

        slider.gameObject.SetActive(true);
        slider.value = 0;
        // Animator triggers use the enum name, e.g. Axe, and are reset with none when the collect
        // ends.
        actionAnim.SetTrigger(act.ToString());
        actionEffAnim.SetTrigger(act.ToString());

        // The bar fills in 2 seconds; if a new path clears needEndCheck in the meantime, no
        // request is sent and the collect ends here.
        slider.DOValue(1, 2f).OnComplete(() =>
        {
            if (!needEndCheck)
            {
                actionAnim.SetTrigger("none");
                actionEffAnim.SetTrigger("none");
                mapSubSystem.IsOnCollect=false;
                return;
            }
            // Cleared before sending so a later PathFindEnd does not start another collect while
            // this request is in flight.
            needEndCheck = false;
            var result = Get<MapModelSender>().SendCollectMapMaterial(new CollectMapMaterial() { LocationIndex = BlockInfo.LocationIndex, LocationType = BlockInfo.LocationType, CollectAction= act });
            // On success the reply block goes through SetMapBlock, which hides this object if its
            // count reached zero, and every CollectActionType level is copied from the reply into
            // CollectLv.
            result.OnResult(a =>
            {
                actionAnim.SetTrigger("none");
                actionEffAnim.SetTrigger("none");

                //采集表现
                effAnim.SetTrigger("show");

                //更新节点信息
                SetMapBlock(a.MapBlock);

                //采集奖励表现
                ShowReward(a.Reward);
                canvas.gameObject.SetActive(false);

                mapSubSystem.IsOnCollect=false;

                foreach (var item in EnumsNET.Enums.GetValues<CollectActionType>())
                {
                    dataManager.dataCache.Data.CollectLv.SetValue(item, a.CollectValue.GetValue(item));
                }

            }).OnError(a => Mapper.Handle(a));
        });
    }

    /// <summary>
    /// 展示奖励
    /// </summary>
    /// <param name="reward"></param>
    private void ShowReward(RewardInfo reward)
    {
        if (reward == null)
            return;

        // Only item rewards become drops; other reward kinds are not placed here.
        var list = reward.Reward.FindAll(o => o is RewardInfoItem);

        List<MapBlockInfo> blocks = new List<MapBlockInfo>();
        // Candidate cells are neighbours within 1.5 that are not drop obstacles and not the
        // player's cell, sampled half a unit above the player's position.
        var positions = GetNeighbors(1.5f).Where(o => !mapSubSystem.isObstacle(o,MapLocationType.Drop) 
        && !o.Equals(mapSubSystem.GetMapPos(mapSubSystem.Player.transform.position + new Vector3(0, 0.5f, 0)))).ToList();
        var dorpTp = mapSubSystem.dropPointManager.MapBlocks;
        Dictionary<Vector3Int,MapBlockInfo> targetPosBlock= new Dictionary<Vector3Int, MapBlockInfo>();

        // With no free cell nothing is placed and no item is added to rewardExInfoList.
        if (positions.Count <= 0)
            return;

        foreach (var item in list)
        {
            Get<DataManager>().rewardExInfoList.Add(item);

            // Each item picks a random cell, so several items can land in one cell; a cell already
            // used in this call gets the item appended to its block.
            var pos = positions[UnityEngine.Random.Range(0, positions.Count)];

            //有地掉可以吸
            if(!targetPosBlock.ContainsKey(pos) && dorpTp != null && dorpTp.FindIndex(o => o.mapPos.Equals(pos)) >= 0)
            {
                var blockInfo = dorpTp.Find(o => o.mapPos.Equals(pos)).BlockInfo.mapBlockInfo;
                (blockInfo.ExInfo as MapBlockRewardItemExInfo).Items.Add((item as RewardInfoItem).InventoryItem);
                targetPosBlock.Add(pos, blockInfo);
                blocks.Add(blockInfo);
            }
            else if (!targetPosBlock.ContainsKey(pos))
            {
                // A new drop block takes the lowest LocationIndex free among blocks made here and
                // existing drops, e.g. existing 0 and 1 plus a new 2 give 3.
                int index = 0;
                while(blocks.Where(o=>o.LocationIndex==index).FirstOrDefault()!=null|| (dorpTp !=null && dorpTp.Where(o=>o.LocationIndex==index).FirstOrDefault()!=null))
                {
                    index++;
                }

                // U and V hold the cell offset from this collectible, e.g. collectible at (4,7)
                // and cell (5,6) give U = 1, V = -1.
                MapBlockInfo info = new MapBlockInfo()
                {
                    LocationIndex = index,
                    LocationType = MapLocationType.Drop,
                    ExInfo = new MapBlockRewardItemExInfo()
                    {
                        TargetPos = BlockInfo.mapBlockInfo,
                        U = pos.x - mapPos.x,
                        V = pos.y - mapPos.y,
                        Items = new List<PlayerInventoryItem>() { (item as RewardInfoItem).InventoryItem }
                    },
                };
                targetPosBlock.Add(pos, info);
                blocks.Add(info);
            }
            else
            {
                (targetPosBlock[pos].ExInfo as MapBlockRewardItemExInfo).Items.Add((item as RewardInfoItem).InventoryItem);
            }
        }

        var sender = Get<MapModelSender>();

        //延迟发送，避免事件未绑定
        DOVirtual.DelayedCall(0.2f, () => 
        {
            // Every block, existing ones with appended items and new ones, goes out in this single
            // request.
            sender.SendMakeMapRewardBlocks(new MakeMapRewardBlocks() { blocks = blocks } );
        });
    }

    private void ShowInfo()
    {
        UIManager.Instance.Show(ZalreRenPanel.MaterialTips.PanelName, new OpenParam { obj= BlockInfo.MaterialInfo});
    }
}
