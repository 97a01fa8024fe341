/*
 * Drives one monster cell on the map. SetMapBlock decides whether the cell is shown, picks the
 * fight zone that matches the player's level, loads either a Spine avatar or a front/back sprite
 * pair, and sets the dem effect and the light. AddListeners wires the path-finding events, the
 * back-trigger events and the assassination button. TargetMonsterBlock arms a check, so that when
 * the next path ends beside the monster, Fight starts a challenge and moves the AI state machine
 * into its fight cool-down. GetViewPosList turns the zone's view box into the cells around the
 * monster for its current facing, and drops cells hidden behind ground obstacles.
 */
using UnityEngine;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using System.Collections;
using ZalreRen.Models.ViewModels;
using System.Collections.Generic;
using ZalreRen.Models.MapModels;
using Melvitor.Rex;
using ZalreRen.Models.ZoneModel;
using UnityEngine.UI;
using Melvitor.UnityRex;
using Share.IxmeNo;

namespace IxmeNo
{
    public class MonsterMapBlockContrl:CharacterMapBlockContrl<MonsterMapBlockInfo>
    {
        /// <summary>
        /// Static image used when the zone has no avatar resource; SetDir swaps its sprite between
        /// forwardSprite and behindSprite.
        /// </summary>
        public SpriteRenderer sprite;

        /// <summary>
        /// SetMapBlock drives this with the triggers "After", "Before" and "None" to show the
        /// cell's dem status.
        /// </summary>
        public Animator DemEff;
        /// <summary>
        /// 行动提示
        /// </summary>
        public SpriteRenderer ActionTip;

        /// <summary>
        /// PursuitSpr, RunSpr and BackSpr are the three icons that SetActionTip puts on ActionTip
        /// for the pursuit, run-out and default AI states.
        /// </summary>
        public Sprite PursuitSpr;
        public Sprite RunSpr;
        public Sprite BackSpr;
        /// <summary>
        /// 暗杀Ctrl
        /// </summary>
        public Transform AssCollider;
        /// <summary>
        /// Every full rebuild in SetMapBlock hides this button, the back-trigger events show and
        /// hide it, and a click calls Fight(true).
        /// </summary>
        public Button AssBtn;

        /// <summary>
        /// Null when characterSpine is not a CharacterSpine, because of the as cast.
        /// </summary>
        public CharacterSpine monsterCharacterSpine
        {
            get
            {
                return characterSpine as CharacterSpine;
            }
        }

        private MonsterAiStateMachine characterAiStateMachine;
        /// <summary>
        /// Looked up with GetComponent on first read and then cached; FightCdState and DeadCdState
        /// below use the same lazy lookup.
        /// </summary>
        public MonsterAiStateMachine AiStateMachine
        {
            get
            {
                if (characterAiStateMachine == null)
                {
                    characterAiStateMachine = this.GetComponent<MonsterAiStateMachine>();
                }

                return characterAiStateMachine;
            }
        }

        private MapMonsterFightCdState mapMonsterFightCdState;
        public MapMonsterFightCdState FightCdState
        {
            get
            {
                if (mapMonsterFightCdState == null)
                {
                    mapMonsterFightCdState = this.GetComponent<MapMonsterFightCdState>();
                }

                return mapMonsterFightCdState;
            }
        }

        private MapMonsterDeadCdState mapMonsterDeadCdState;
        public MapMonsterDeadCdState DeadCdState
        {
            get
            {
                if (mapMonsterDeadCdState == null)
                {
                    mapMonsterDeadCdState = this.GetComponent<MapMonsterDeadCdState>();
                }

                return mapMonsterDeadCdState;
            }
        }

        /// <summary>
        /// True in any state except the fight cool-down, so Fight is ignored while the monster
        /// cools down after a challenge.
        /// </summary>
        public bool CanFight
        {
            get
            {
                return AiStateMachine.currentState != FightCdState;
            }
        }

        public bool IsDead
        {
            get
            {
                // Compares with DeadCdState, so the component is fetched on first use.
                return DeadCdState != null && AiStateMachine.currentState == DeadCdState;
            }
        }

        /// <summary>
        /// Re-initialises the AI state machine after the base sets the birth position; the
        /// null-conditional skips this when no MonsterAiStateMachine is attached.
        /// </summary>
        public override void SetBrithPos(Vector3Int pos)
        {
            base.SetBrithPos(pos);
            AiStateMachine?.Init();
        }

        /// <summary>
        /// 遇怪事件
        /// </summary>
        private System.Action<ActionArgument<Melvitor.Future<Melvitor.EmptyResult>>> action;
        /// <summary>
        /// 步入怪物任务的前置事件
        /// </summary>
        private System.Action<ActionArgument<Melvitor.Future<Melvitor.EmptyResult>>> startPathAction;

        /// <summary>
        /// Set only while the cell is shown; when false, the PathFindStart handler does nothing.
        /// </summary>
        private bool needStartCheck;

        /// <summary>
        /// Armed by TargetMonsterBlock and cleared when a path starts or ends; a pending fight
        /// fires only if this is still set when the path ends.
        /// </summary>
        private bool needEndCheck;

        //是否已经加载了立绘
        private bool isSetSprite;

        /// <summary>
        /// Keeps the previous ex-info from before the base call replaces BlockInfo, so the method
        /// can tell whether the fight zone changed and the display must be rebuilt.
        /// </summary>
        public override void SetMapBlock(MapBlockInfo mapBlock)
        {
            MapBlockMonsterExInfo priorExInfo = BlockInfo.ExInfo;
            base.SetMapBlock(mapBlock);
            var info = BlockInfo?.ExInfo;
            // The cell is hidden and both path checks are turned off when there is no ex-info, no
            // fight or map-monster id, or neither id resolves to an object.
            if (info == null|| (info.Fight == null && info.MapMonster == null) || (info.GetFightObject() == null && info.GetMapMonsterObject() == null))
            {
                gameObject.SetActive(false);
                needStartCheck = false;
                needEndCheck = false;
            }
            else
            {
                gameObject.SetActive(true);
                needStartCheck = true;
                if (info.GetMapMonsterObject() != null)
                {
                    var list = info.GetMapMonsterObject().ZoneList;
                    // Picks the zone whose LvLimit range holds the player's level, with both
                    // bounds inclusive; with ranges 1-10 and 11-20, a level-15 player gets the
                    // second ZoneID. If several ranges match, the last one in the list wins; if
                    // none match, Fight keeps its earlier value.
                    for (int i = 0; i < list.Count; i++)
                    {
                        var d = list[i];
                        if (d.LvLimit.Value <= dataManager.dataCache.Data.Charater.Lv && d.LvLimit.MaxValue >= dataManager.dataCache.Data.Charater.Lv)
                        {
                            info.Fight = d.ZoneID;
                        }
                    }
                }
                // Same fight zone and a sprite already loaded: only the light and the dem effect
                // are refreshed, and the avatar, the listeners and the assassination button stay
                // as they are.
                if (priorExInfo != null && priorExInfo.Fight == info.Fight &&isSetSprite)
                {
                    if (priorExInfo.Light != info.Light)
                    {
                        LightInfo = BlockInfo.ExInfo.GetLightObject();
                    }                    
                    
                    // The dem effect goes to "After" while dem is active and to "Before"
                    // otherwise; a cell that is not a dem item gets "None".
                    if (mapSubSystem.IsDemItem(BlockInfo.LocationType, BlockInfo.LocationIndex))
                    {
                        LogHelperClient.Log("魔化前:" + mapPos.ToString());
                        if (mapSubSystem.IsOnDem())
                        {
                            DemEff.SetTrigger("After");
                            var blockInfo = this.dataManager.dataCache.CurrentMapData.FindDemBlock(BlockInfo.LocationType, BlockInfo.LocationIndex);
                            var exinfo = blockInfo?.ExInfo as MapBlockDemExInfo;

                            // During dem, the cell is hidden when the dem block's
                            // BeforeMapBlockInfo is this cell's own block info.
                            gameObject.SetActive(exinfo?.BeforeMapBlockInfo == BlockInfo.mapBlockInfo ? false : true);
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
                }
                else
                {
                    //针对同一个预制体改变立绘
                    isSetSprite = false;

                    Listeners?.Dispose();//不清除监听会导致改变立绘的时候没有改变名称
                    this.AssBtn.gameObject.SetActive(false);
                    AddListeners();//监听事件必须新监听事件

                    ZoneInfo zoneZidObject = info.GetFightObject();
                    if (zoneZidObject == null)
                    {
                        // When there is no fight zone, the zone is taken from the map-monster
                        // object.
                        zoneZidObject = info.GetMapMonsterObject().GetZoneIDObject();
                    }
                    var monsterRes = zoneZidObject.MonsterRes;
                    var monsterAvatarRes = zoneZidObject.MonsterAvatarRes;
                    // A non-empty avatar resource plus a spine component shows the avatar and
                    // hides the static sprite; otherwise the static sprite is loaded below.
                    if (( monsterAvatarRes != null&&monsterAvatarRes.Length>0)&& characterSpine != null)
                    {
                        // Every part except Default is an empty string, so only the avatar
                        // resource is displayed.
                        monsterCharacterSpine.SetData(new RoleShapeInfo() {  Default = monsterAvatarRes, MZ01_2 = "", TF01_2 = "", ST01 = "", LX01 = "", ZB01 = "", HZ01 = "", STSP01 = "", YJ01 = "", MM01 ="", TF01 = "", LS01 = "", MZ01 = "", BZ01 = "" },0);
                        monsterCharacterSpine.isNotSpine = false;
                        sprite.gameObject.SetActive(false);
                        isSetSprite = true;
                    }
                    else
                    {
                        if (sprite != null)
                        {
                            TextureLoadHelper.SetSprite(sprite, monsterRes);
                            ResHelper.LoadAssetAsyncSprite(monsterRes, (Sprite Result) =>
                            {
                                forwardSprite = Result;
                            });
                            // The back-facing sprite's name is the front name with "_B" inserted
                            // before its last two characters, so "slime01" becomes "slime_B01".
                            // Both loads are asynchronous, so SetDir keeps the current sprite
                            // until each one arrives.
                            ResHelper.LoadAssetAsyncSprite(monsterRes.Insert(monsterRes.Length - 2, "_B"), (Sprite Result) =>
                            {
                                behindSprite = Result;
                            });

                            // ScaleGuaiWu is read as a percentage: 150 gives a local scale of 1.5.
                            sprite.transform.localScale = Vector3.one * ((float)zoneZidObject.ScaleGuaiWu / 100);

                            if (monsterCharacterSpine != null)
                            {
                                monsterCharacterSpine.isNotSpine = true;
                                monsterCharacterSpine.ClearDisplay();
                            }
                            sprite.gameObject.SetActive(true);
                            isSetSprite = true;
                        }
                    }
                    if (mapSubSystem.IsDemItem(BlockInfo.LocationType, BlockInfo.LocationIndex))
                    {
                        LogHelperClient.Log("魔化前:" + mapPos.ToString());
                        if (mapSubSystem.IsOnDem())
                        {
                            DemEff.SetTrigger("After");
                            var blockInfo = this.dataManager.dataCache.CurrentMapData.FindDemBlock(BlockInfo.LocationType, BlockInfo.LocationIndex);
                            var exinfo = blockInfo?.ExInfo as MapBlockDemExInfo;

                            gameObject.SetActive(exinfo?.BeforeMapBlockInfo == BlockInfo.mapBlockInfo ? false : true);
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
                    // A full rebuild always sets the light, and a cell whose block reports dead
                    // starts in the dead cool-down state.
                    LightInfo = BlockInfo.ExInfo.GetLightObject();
                    if (BlockInfo.CheckDead())
                    {
                        AiStateMachine.SetState(DeadCdState);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the two path handlers and subscribes them, along with the back-trigger and button
        /// events, into Listeners; SetMapBlock disposes the previous Listeners before calling this.
        /// </summary>
        protected override void AddListeners()
        {
            base.AddListeners();

            //上一个监听的任务结束后，触发
            action = (_) =>
            {
                // Runs when a path ends. It acts only if TargetMonsterBlock armed it, and every
                // exit clears the flag, so one path end triggers at most one fight.
                if (!needEndCheck)
                {
                    return;
                }

                PlayerContrl player = mapSubSystem.Player.GetComponent<PlayerContrl>();
                if (player == null)
                {
                    needEndCheck = false;
                    return;
                }

                // The fight starts only if the monster's cell is among the cells that
                // GetNeighbors(1.5f) returns for the player; otherwise the armed check is dropped
                // without fighting.
                if (!player.GetNeighbors(1.5f).Contains(mapPos))
                {
                    needEndCheck = false;
                    return;
                }

                needEndCheck = false;

                Fight();
            };

            startPathAction = (_) =>
             {
                 if (!needStartCheck)
                 {
                     return;
                 }

                 // A new path starting clears any armed fight check.
                 needEndCheck = false;
             };

            Listeners += Rexes.PathFindStart.AsRexListener().Subscribe(startPathAction);
            Listeners += Rexes.PathFindEnd.AsRexListener().Subscribe(action);
            Listeners += Rexes.MonsterBackTriggerEnter.AsRexListener().Subscribe(
                (ActionArgument<MapBlockInfo> arg) =>
                {
                    // Only the cell whose block info came with the event reacts. The opposite
                    // coroutine is stopped first, so a quick enter/exit pair ends with the button
                    // matching the last event.
                    if (arg.Arg1 != BlockInfo.mapBlockInfo)
                    {
                        return;
                    }
                    StopCoroutine("HidAssBtn");
                    StartCoroutine("ShowAssBtn");
                });
            Listeners += Rexes.MonsterBackTriggerExit.AsRexListener().Subscribe(
                (ActionArgument<MapBlockInfo> arg) =>
                {
                    if (arg.Arg1 != BlockInfo.mapBlockInfo)
                    {
                        return;
                    }
                    StopCoroutine("ShowAssBtn");
                    StartCoroutine("HidAssBtn");
                });

            Listeners += AssBtn.AsRexListener().Subscribe((object o) =>
            {
                OnClickAssBtn();
            });
        }

        /// <summary>
        /// 针对单一的资源通过两张图切换方向变化的方案
        /// </summary>
        public Vector3 AssBasePos;

        private Sprite forwardSprite;
        private Sprite behindSprite;
        /// <summary>
        /// Dir.x picks the sprite first, and Dir.y then overrides it when nonzero: facing +x or -y
        /// shows the front sprite, and facing -x or +y shows the back one. AssCollider sits 0.62
        /// below AssBasePos for +x and +y, and at AssBasePos for -x and -y; a zero Dir changes
        /// nothing.
        /// </summary>
        public override void SetDir(Vector3 targetPos)
        {
            base.SetDir(targetPos);

            if (Dir.x >= 1)
            {
                AssCollider.localPosition = new Vector3(AssBasePos.x, AssBasePos.y - 0.62f);
                if (forwardSprite != null)
                {
                    sprite.sprite = forwardSprite;
                }
            }
            else if (Dir.x <= -1)
            {
                AssCollider.localPosition = new Vector3(AssBasePos.x, AssBasePos.y);
                if (behindSprite != null)
                {
                    sprite.sprite = behindSprite;
                }
            }

            // Runs after the x checks, so a diagonal such as (1,1) ends with the back sprite and
            // the lowered collider.
            if (Dir.y >= 1)
            {
                AssCollider.localPosition = new Vector3(AssBasePos.x, AssBasePos.y - 0.62f);
                if (behindSprite != null)
                {
                    sprite.sprite = behindSprite;
                }
            }
            else if (Dir.y <= -1)
            {
                AssCollider.localPosition = new Vector3(AssBasePos.x, AssBasePos.y);
                if (forwardSprite != null)
                {
                    sprite.sprite = forwardSprite;
                }
            }
        }

        /// <summary>
        /// 主角获得前往该怪物格子的路径后触发
        /// </summary>
        public void TargetMonsterBlock()
        {
            // Read by the PathFindEnd handler, which fights only when the monster is next to the
            // player.
            needEndCheck = true;
        }

        /// <summary>
        /// 攻击怪物
        /// </summary>
        /// <param name="isAss">是否暗杀</param>
        public void Fight(bool isAss = false)
        {
            // Ignored during the fight cool-down; both branches below enter that state, so a
            // second call made before the state changes does nothing.
            if (!CanFight)
            {
                return;
            }

            // On a dem cell while dem is active, the challenge carries the dem block's Skills and
            // passes 1 for an assassination or 0 otherwise.
            if (mapSubSystem.IsDemItem(BlockInfo.LocationType, BlockInfo.LocationIndex) && mapSubSystem.IsOnDem())
            {
                var blockInfo = this.dataManager.dataCache.CurrentMapData.FindDemBlock(BlockInfo.LocationType, BlockInfo.LocationIndex);
                var exinfo = blockInfo?.ExInfo as MapBlockDemExInfo;
                Get<DataManager>().Fight.SetFightMonsterBlock(this);
                Get<DataManager>().Fight.OnChallengeFb(BlockInfo?.ExInfo?.Fight, exinfo?.Skills, isAss ? 1 : 0);

                GetComponent<MonsterAiStateMachine>().SetState(GetComponent<MapMonsterFightCdState>());
            }
            else
            {
                Get<DataManager>().Fight.SetFightMonsterBlock(this);

                if (isAss)
                {
                    // The tactics level comes from ToolItem4's assassinate refine effect and is
                    // passed as the third argument in place of 0.
                    int tacticsLv = dataManager.dataCache.Data.ToolItems.ToolItem4.GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.AssassinateToolEffectExInfo>().TacticsLv;
                    Get<DataManager>().Fight.OnChallengeFb(BlockInfo?.ExInfo?.Fight, null, tacticsLv);
                }
                else
                {
                    Get<DataManager>().Fight.OnChallengeFb(BlockInfo?.ExInfo?.Fight, null, 0);
                }

                GetComponent<MonsterAiStateMachine>().SetState(GetComponent<MapMonsterFightCdState>());
            }


        }

        /// <summary>
        /// Caches the rotated view box for each facing, so each direction is computed once and
        /// reused on later calls.
        /// </summary>
        private Dictionary<Vector3Int, ViewSizeInfo> ViewPosDic = new Dictionary<Vector3Int, ViewSizeInfo>();

        /// <summary>
        /// Returned to callers and cleared on the next call, so a caller that keeps it sees its
        /// contents replaced.
        /// </summary>
        private List<Vector3Int> ViewPosList = new List<Vector3Int>();

        /// <summary>
        /// Scratch list of obstacle cells found in the view box, refilled on each call.
        /// </summary>
        private List<Vector3Int> obs = new List<Vector3Int>();

        /// <summary>
        /// Returns an empty list when the fight zone is missing or has no view; otherwise returns
        /// the visible, non-obstacle cells around the monster.
        /// </summary>
        public List<Vector3Int> GetViewPosList()
        {
            ViewPosList.Clear();

            var info = BlockInfo?.ExInfo?.GetFightObject();

            if (info == null || !info.MapAiInfo.HasView)
            {
                return ViewPosList;
            }

            ViewSizeInfo viewSize = info.MapAiInfo.ViewSize;

            ViewSizeInfo val = null;
            if (ViewPosDic.ContainsKey(Dir))
            {
                var temp = ViewPosDic[Dir];
                val = temp;
            }
            else
            {
                // Rotates the zone's box from the up-facing frame. Facing right, the right extent
                // is Forward, the left is Back, ahead (+y) is Left and behind is Right.
                val = new ViewSizeInfo();
                if (Dir.Equals(Vector3Int.up))
                {
                    val.Forward = viewSize.Forward;
                    val.Back = viewSize.Back;
                    val.Left = viewSize.Left;
                    val.Right = viewSize.Right;
                }
                else if (Dir.Equals(Vector3Int.down))
                {
                    val.Back = viewSize.Forward;
                    val.Forward = viewSize.Back;
                    val.Right = viewSize.Left;
                    val.Left = viewSize.Right;
                }
                else if (Dir.Equals(Vector3Int.left))
                {
                    val.Left = viewSize.Forward;
                    val.Right = viewSize.Back;
                    val.Back = viewSize.Left;
                    val.Forward = viewSize.Right;
                }
                else if (Dir.Equals(Vector3Int.right))
                {
                    val.Right = viewSize.Forward;
                    val.Left = viewSize.Back;
                    val.Forward = viewSize.Left;
                    val.Back = viewSize.Right;
                }

                ViewPosDic.Add(Dir, val);
            }

            obs.Clear();
            var pos = mapPos;
            // Scans the rectangle around mapPos and skips the monster's own cell. At (5,5) facing
            // up with Forward 2, Back 0, Left 1 and Right 1, x runs 4..6 and y runs 5..7: nine
            // cells, eight kept.
            for (int x = pos.x - val.Left; x <= pos.x + val.Right; x++)
            {
                for (int y = pos.y - val.Back; y <= pos.y + val.Forward; y++)
                {
                    var p = new Vector3Int(x, y, pos.z);
                    if (p.Equals(pos))
                    {
                        continue;
                    }

                    if (mapSubSystem.isObstacle(p, MapLocationType.Ground))
                    {
                        obs.Add(p);
                    }
                    else
                    {
                        ViewPosList.Add(p);
                    }
                }
            }

            List<Vector3Int> lis = new List<Vector3Int>();
            ///根据裁剪数据去掉无法看见的怪物视角
            if (obs.Count > 0)
            {
                // Mathf.Cos treats LookAtNum as radians; the cosine is recomputed only when that
                // value changes.
                if (curLookNum != info.MapAiInfo.LookAtNum)
                {
                    cosNum = Mathf.Cos(info.MapAiInfo.LookAtNum);
                    curLookNum = info.MapAiInfo.LookAtNum;
                }

                for (int i = 0; i < ViewPosList.Count; i++)
                {
                    var vo = ViewPosList[i];
                    var dis = Vector3Int.Distance(pos, vo);

                    for (int j = 0; j < obs.Count; j++)
                    {
                        var obvo = obs[j];
                        var desobs = Vector3Int.Distance(pos, obvo);
                        // A cell is hidden when it lies farther away than some obstacle and the
                        // cosine of the angle between their directions is above the threshold.
                        var cosAngle = Vector3.Dot(obvo - pos, vo - pos) / (desobs * dis);
                        // For a monster at (5,5), an obstacle at (5,6) and a cell at (5,7): dis 2
                        // is greater than 1 and cosAngle is 1, so the cell is hidden whenever
                        // cosNum is below 1. A cell is added once for each obstacle that hides it.
                        if (dis > desobs && cosAngle > cosNum)
                        {
                            lis.Add(vo);
                        }
                    }
                }
            }

            // Walks backwards so RemoveAt does not shift the cells still to be checked.
            for (int i = ViewPosList.Count - 1; i >= 0; i--)
            {
                if (lis.Contains(ViewPosList[i]))
                {
                    ViewPosList.RemoveAt(i);
                    continue;
                }
            }

            return ViewPosList;
        }

        /// <summary>
        /// Any other state, including null, makes ActionTip transparent instead of switching the
        /// sprite.
        /// </summary>
        public void SetActionTip(CharacterAiBaseState aiState)
        {
            if (aiState is MapMonsterPursuitState)
            {
                ActionTip.sprite = PursuitSpr;
                ActionTip.color = Color.white;
                return;
            }
            if (aiState is MapMonsterRunOutState)
            {
                ActionTip.sprite = RunSpr;
                ActionTip.color = Color.white;
                return;
            }
            if (aiState is MapMonsterDefaultState)
            {
                ActionTip.sprite = BackSpr;
                ActionTip.color = Color.white;
                return;
            }

            ActionTip.color = Color.clear;
        }

        /// <summary>
        /// Last LookAtNum used to compute cosNum; its starting value of 0 matches cosNum = 1, the
        /// cosine of 0.
        /// </summary>
        private int curLookNum;
        private float cosNum = 1f;

        /// <summary>
        /// 显示暗杀按钮
        /// </summary>
        /// <returns></returns>
        private IEnumerator ShowAssBtn()
        {
            // Started by name from the back-trigger handler; the button turns on in the first
            // step, and the coroutine ends one frame later.
            this.AssBtn.gameObject.SetActive(true);
            yield return null;
        }

        /// <summary>
        /// 隐藏暗杀按钮
        /// </summary>
        /// <returns></returns>
        private IEnumerator HidAssBtn()
        {
            this.AssBtn.gameObject.SetActive(false);
            yield return null;
        }

        /// <summary>
        /// Button handler for AssBtn; starts the challenge as an assassination.
        /// </summary>
        private void OnClickAssBtn()
        {
            //暗杀怪物
            Fight(true);
        }
    }
}
