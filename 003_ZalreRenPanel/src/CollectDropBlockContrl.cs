/*
 * Shows and picks up a pile of reward items dropped beside a collectible. SetMapBlock places the
 * pile at the source collectible's cell plus the stored U and V offsets, or destroys itself when
 * the block or its collectible is gone, then initDrops keeps one DropContrl per item. Picking up
 * takes two steps: TargetDropBlock marks it pending, and the next PickUpRexes event runs PickUp
 * unless a PathFindStart cleared the mark. PickUpDisplay moves the drop visuals out before this
 * object is destroyed.
 */
using Melvitor.Rex;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen;
using ZalreRen.Models;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;
using IxmeNo;

/// <summary>
/// 采集吸附-道具
/// </summary>
public class CollectDropBlockContrl : BaseMapBlockContrl<CollectDropBlockInfo>
{
    public UnityEngine.GameObject DropObj;

    Action<ActionArgument<Melvitor.Future<Melvitor.EmptyResult>>> action;//话框点击移动回调方法
    Action<ActionArgument<Melvitor.Future<Melvitor.EmptyResult>>> startPathAction;//话框点击移动回调方法
    /// <summary>
    /// Set by TargetDropBlock and cleared by any path start, so only a pickup event after an
    /// uninterrupted move picks up.
    /// </summary>
    bool needEndCheck;

    void Start()
    {
        if (BlockInfo == null)
        {
            gameObject.AddComponent<CollectDropBlockInfo>();
        }

        action = (a) =>
        {
            if (!needEndCheck)
            {
                return;
            }
            PickUp();
        };

        startPathAction = (a) =>
        {
            needEndCheck = false;
        };

        Listeners += Rexes.PathFindStart.AsRexListener().Subscribe(startPathAction);
        Listeners += Rexes.PickUpRexes.AsRexListener().Subscribe(this.action);
    }

    void Update()
    {

    }
    
    public override void SetMapBlock(MapBlockInfo info)
    {
        if(BlockInfo == null)
        {
            gameObject.AddComponent<CollectDropBlockInfo>();
        }

        base.SetMapBlock(info);

        //对应节点无信息
        if(info==null)
        {
            mapSubSystem.dropPointManager.MapBlocks.Remove(this);
            UnityEngine.Object.Destroy(gameObject);
            return;
        }

        var contrl=mapSubSystem.GetMapBlock<CollectContrl, CollectInfo>
            (BlockInfo.ExInfo.TargetPos.LocationType,BlockInfo.ExInfo.TargetPos.LocationIndex);
        // A drop whose source collectible no longer exists cannot be positioned, so it is removed
        // as well.
        if (contrl == null)
        {
            mapSubSystem.dropPointManager.MapBlocks.Remove(this);
            UnityEngine.Object.Destroy(gameObject);
            return;
        }

        // Adds back the offset stored by CollectContrl.ShowReward: (4,7) with U = 1 and V = -1
        // gives cell (5,6).
        transform.position = mapSubSystem.GetLocalToMapCellPos(contrl.mapPos + UnityEngine.Vector3Int.up * BlockInfo.ExInfo.V 
            +UnityEngine.Vector3Int.right*BlockInfo.ExInfo.U);

        initDrops();
    }

    /// <summary>
    /// 初始化地掉显示
    /// </summary>
    private void initDrops()
    {
        var items = BlockInfo.ExInfo.Items;

        if(BlockInfo.drops == null)
        {
            BlockInfo.drops = new List<DropContrl>();
        }

        //销毁多余的
        for (int i = BlockInfo.drops.Count - 1; i >= items.Count; i--)
        {
            if (BlockInfo.drops[i] != null)
            {
                BlockInfo.drops[i].Dispose();
                BlockInfo.drops.RemoveAt(i);
            }
        }

        foreach (var item in items)
        {
            PlayerInventoryItem item2 = null;
            // Drops are matched by item key; when the count differs, the old drop is replaced
            // by a new one with the stored count, e.g. 3 shown and 5 stored shows a drop of 5.
            var drop = BlockInfo.drops.Where(o => o.Keys == item.Item).FirstOrDefault();
            //如果已经存在
            if (drop != null)
            {
                //不用改变数量
                if (drop.Count == item.Count)
                {
                    continue;
                }
                else
                {
                    drop.Dispose();
                    BlockInfo.drops.Remove(drop);
                    item2 = item;
                }
            }
            else
            {
                item2 = item;
            }

            //生成Drop
            var drop2 = UnityEngine.GameObject.Instantiate(DropObj, transform, false).GetComponent<DropContrl>();
            BlockInfo.drops.Add(drop2);
            drop2.SetData(item2);
            
            var cellSize = mapSubSystem.bgTilemap.cellSize;

            // Targets fall within half a cell centred on the pile, e.g. a cell width of 1 gives x
            // between -0.25 and 0.25.
            var cellWidth = cellSize.x / 2f;
            var cellHeight = cellSize.y / 2f;

            var minX = -cellWidth / 2f;
            var minY = -cellHeight / 2f;

            UnityEngine.Vector2 pos = new UnityEngine.Vector2((minX + UnityEngine.Random.Range(0, cellWidth)), minY + UnityEngine.Random.Range(0, cellHeight));

            // The collectible lookup was already checked for null in SetMapBlock, which is the
            // only caller of initDrops.
            drop2.transform.position = mapSubSystem.GetMapBlock<CollectContrl, CollectInfo>(BlockInfo.ExInfo.TargetPos.LocationType, BlockInfo.ExInfo.TargetPos.LocationIndex).transform.position;
            drop2.FlyToPos(pos);
        }
    }

    /// <summary>
    /// 采集对应采集物
    /// </summary>
    public void TargetDropBlock()
    {
        needEndCheck = true;
    }

    private void PickUp()
    {
        var items = BlockInfo.ExInfo.Items;

        var operItems = GlobalData.Inst.ChangeItem2OperItem(items);
        if (Get<DataManager>().NewBag.IsBagEnought(operItems))
        {
            // Experience entries are filtered before the request so their counts, e.g. 10 and 5,
            // sum to 15 for the tip when the reply arrives.
            var Exps = items.FindAll(o => o != null && (o.Item.Equals("ItemConfig.exp_zj")||o.Item.Equals("ItemConfig.exp")));
            Get<MapModelSender>().SendPickMapReward(new PickMapReward() { LocationIndex= BlockInfo.LocationIndex, LocationType= MapLocationType.Drop })
                .OnResult(o => 
                {
                    if (Exps.Count > 0)
                    {
                        var num = 0;
                        for (int i = 0; i < Exps.Count; i++)
                        {
                            num += Exps[i].Count;
                        }
                        TipMgr.ShowMsg(string.Format(Melvitor.DataStorage.GetObject<ZalreRen.Models.ViewModels.MsgTipLogInfo>("MsgConfig.lingqitips").Desc, num));
                    }
                });
        }
        else
        {
            TipMgr.ShowMsg("背包已满~无法拾取物品");
        }
    }

    /// <summary>
    /// 拾取后即可快速删除
    /// </summary>
    public void PickUpDisplay()
    {
        foreach (var item in BlockInfo.drops)
        {
            if (item != null && item.gameObject != null)
            {
                //根据地图偏移量创建
                item.transform.SetParent(transform.parent,true);
                item.AddBag();
            }
        }

        mapSubSystem.dropPointManager.MapBlocks.Remove(this);
        UnityEngine.Object.Destroy(gameObject);
    }
}
