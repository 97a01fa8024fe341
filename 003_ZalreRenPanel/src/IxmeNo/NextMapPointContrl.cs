/*
 * Shows a map cell that leads to another map. The cell is hidden unless its ex-info names a target
 * Map; otherwise it shows PointName and re-subscribes to path-finding start and end on each
 * SetMapBlock. After TargetMapBlock arms the check, the next path end sends the player to the
 * target map if the player stands on this cell, and a new path start clears the armed check.
 */
using UnityEngine;
using ZalreRen.Models.MapModels;
using System;
using ZalreRen.ClientHelper;
using Melvitor.Rex;
using ZalreRen.Models.ViewModels;
using UnityEngine.UI;

namespace IxmeNo
{
    public class NextMapPointContrl:BaseMapBlockContrl<NextMapPointInfo>
    {
        public Text NameTxt;

        public override void SetMapBlock(MapBlockInfo mapBlock)
        {
            base.SetMapBlock(mapBlock);

            var info = BlockInfo.ExInfo;
            // A missing or empty Map leaves nowhere to go, so the cell is hidden and both checks
            // are turned off.
            if (info == null || info.Map == null || info.Map.Length <= 0)
            {
                gameObject.SetActive(false);
                needStartCheck = false;
                needEndCheck = false;
            }
            else
            {
                gameObject.SetActive(true);
                needStartCheck = true;

                if (NameTxt != null)
                {
                    NameTxt.text = info.PointName;
                }

                // Old subscriptions are disposed before new ones are added.
                Listeners?.Dispose();

                AddListeners();//监听事件必须新监听事件
            }
        }

        protected override void AddListeners()
        {
            base.AddListeners();

            // Subscribes the handlers that Start builds; the field values are read at the moment
            // of subscribing.
            Listeners += Rexes.PathFindStart.AsRexListener().Subscribe(startPathAction);
            Listeners += Rexes.PathFindEnd.AsRexListener().Subscribe(action);
        }

        /// <summary>
        /// 到达传送点事件
        /// </summary>
        private System.Action<ActionArgument<Melvitor.Future<Melvitor.EmptyResult>>> action;
        /// <summary>
        /// 步入传送点任务的前置事件
        /// </summary>
        private System.Action<ActionArgument<Melvitor.Future<Melvitor.EmptyResult>>> startPathAction;

        private bool needStartCheck;

        private bool needEndCheck;


        private void Start()
        {
            //上一个监听的任务结束后，触发
            action = (_) =>
            {

                if (!needEndCheck)
                {
                    return;
                }

                // The player must stand on this exact cell, not just beside it; this handler does
                // not clear needEndCheck.
                if (MapManager.Instance.Player.GetComponent<PlayerContrl>().mapPos.Equals(mapPos))
                {
                    GotoMap();
                }
            };

            startPathAction = (_) =>
            {
                if (!needStartCheck)
                {
                    return;
                }

                needEndCheck = false;
            };
        }

        /// <summary>
        /// 主角获得前往该传送点格子的路径后触发
        /// </summary>
        public void TargetMapBlock()
        {
            needEndCheck = true;
        }


        public void GotoMap()
        {
            // Only records the target map and its Key location in PlayerMoveEvent.
            Get<DataManager>().PlayerMoveEvent = new MoveToEvent()
            {
                TargetMap = BlockInfo.ExInfo.Map,
                TargetPos = new MapKeyLocation() { Key = BlockInfo.ExInfo.Key }
            };
        }
    }
}
