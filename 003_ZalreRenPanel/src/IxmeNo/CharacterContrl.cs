/*
 * Walks a character cell by cell along a path of grid positions, turning and animating it, and
 * swaps its look when it stands on a house cell. SetPath stores the path and the map's tilemap and
 * aims at the first cell. Update then queues a tick each frame that moves the transform toward the
 * current target cell, advances findIndex on arrival, and at the last cell clears the path, zeroes
 * the animation speed and calls MoveEndCall. Movement pauses while isMoveStopToTalk is set, until
 * the map manager reports the talk has ended. SetAnim loads per-model clips into an override
 * controller.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;
using ZalreRen.ClientHelper;
using ZalreRen.Models.MapModels;

namespace IxmeNo
{
    public class CharacterContrl : BaseMapContrl
    {
        [Range(0.1f, 10)]
        public float speed = 3;
        private Vector3Int dir = Vector3Int.right;      //方向

        public GameObject IconGp;
        public Animator animator;
        public CharacterSpineBase characterSpine;
        public SpriteRenderer InIcon;

        //路径数据
        protected List<Vector3Int> currentPath;
        protected Tilemap walkMap;

        /// <summary>
        /// Index into currentPath of the cell being walked to; it only increases until the final
        /// cell is reached.
        /// </summary>
        public int findIndex;

        protected Vector3Int target;
        protected Vector3Int brithPos;
        protected bool isMoving;
        protected bool isMoveStopToTalk;

        protected string AnimationPrePath = "Anim/";
        protected string m_modelName = "";


        /// <summary>
        /// Prefix of the clip names in the base controller; the overrides below replace keys such
        /// as "zhu01_run01".
        /// </summary>
        private readonly string playConst = "zhu01";

        /// <summary>
        /// 动作名字相同的clip will overwrite the original clip
        /// </summary>
        private readonly string[] ActionNameList = new string[] { "run01", "run02", "wait01", "wait02"};

        private AnimatorOverrideController animatorOverrideController;

        /// <summary>
        /// 不受地图控制器的控制，可独立初始化
        /// </summary>
        public bool IsInit = true;

        [ShowInInspector]
        [ReadOnly]
        public Vector3Int BrithPos => brithPos;
        [ShowInInspector]
        [ReadOnly]
        public bool IsMoving => isMoving;
        [ShowInInspector]
        [ReadOnly]
        public Vector3Int Dir => dir;

        /// <summary>
        /// Scales that mirror IconGp horizontally so the character faces left or right.
        /// </summary>
        Vector3 VecLeft = new Vector3(-1, 1, 1);
        Vector3 VecRight = new Vector3(1, 1, 1);

        /// <summary>
        /// 设置角色出生位置---设置初始化位置前先设置角色包含的物体OnDisable,角色物体是Preafab第一次生成必须设置为OnDisable。
        /// </summary>
        /// <param name="pos"></param>
        public virtual void SetBrithPos(Vector3Int pos)
        {
            // Target starts at the birth cell; Update only moves the character once SetPath
            // supplies a path.
            brithPos = pos;
            target = pos;
        }

        private void Start()
        {
            AddListeners();
        }

        protected override void AddListeners()
        {
            base.AddListeners();

            Listeners += Rexes.InitSceneComplete.AsRexListener().Subscribe(_ =>
            {
                UpdatePlayerDisplay();
            });
        }

        void Update()
        {
            // With no path the frame is skipped, unless isMoving is still true, in which case the
            // tick below runs to reset it.
            if (walkMap == null || currentPath == null)
            {
                if (!isMoving)
                    return;
            }

            // While stopped to talk nothing moves; the flag is cleared once the talk ends, and
            // movement resumes on the next frame.
            if (isMoveStopToTalk)
            {
                if (!MapManager.Instance.IsOnTalk)
                {
                    isMoveStopToTalk = false;
                }
                return;
            }
           
            // The tick re-checks walkMap and currentPath itself when it runs instead of relying on
            // the checks above.
            Get<TickMgr>().AddTick(() =>
            {
                if (walkMap != null && currentPath != null)
                {
                   
                    Vector3 targetPos = walkMap.CellToWorld(target);

                    UpdatePlayerDisplay();

                    // A target counts as reached within 0.05 world units.
                    if (Vector2.Distance(targetPos, transform.position) < 0.05f)
                    {
                        // With a 3-cell path this ends the walk when findIndex is 2.
                        if (findIndex >= currentPath.Count - 1)
                        {
                            currentPath = null;
                            animator.SetFloat("speed", 0);
                            characterSpine?.SetSpeed(0);
                             isMoving = false;
                            if (MoveEndCall != null)
                                MoveEndCall();
                            return;
                        }

                        // Only the target changes here; the step toward the new cell happens on
                        // the next frame.
                        findIndex += 1;
                        target = currentPath[findIndex];
                    }
                    else
                    {
                        isMoving = true;
                        // With speed 3 and a 0.02 s frame the character moves 0.06 units, never
                        // overshooting because MoveTowards clamps to the target.
                        var distance = speed * Time.deltaTime;
                        transform.position = Vector2.MoveTowards(transform.position,
                            targetPos, distance);
                        animator.SetFloat("speed", 1);
                        characterSpine?.SetSpeed(1);

                        SetDir(targetPos);

                        // Lighting is only refreshed when the character enters a different
                        // special-light area.
                        var lightIns = mapSubSystem.GetPosChangeLightSpecAreaInfo(mapPos);
                        if (onLightSpecArea != lightIns)
                        {
                            onLightSpecArea = lightIns;
                            ShowLight();
                        }
                    }
                }
                else
                {
                    if (isMoving)
                        isMoving = false;
                }
            });
        }

        protected UnityEngine.Events.UnityAction MoveEndCall;

        /// <summary>
        /// Facing is skipped when the world offset is tiny (squared length under 0.05). Any x
        /// offset below 0.05, including almost none, counts as left. A vertical offset of at least
        /// 0.05 overrides dir with up or down and sets the animator's "dir" to 1 for up or 0 for
        /// down.
        /// </summary>
        public virtual void SetDir(Vector3 targetPos)
        {
            Vector3Int startPos = mapPos;
            Vector3Int targetMapPos = target - startPos;

            Vector3 dis = targetPos - transform.position;
            if (targetMapPos.Equals(Vector3.zero) || dis.sqrMagnitude < 0.05f)
                return;

            if (dis.x < 0.05f)
            {
                IconGp.transform.localScale = VecLeft;
                dir = Vector3Int.left;
            }
            else
            {
                IconGp.transform.localScale = VecRight;
                dir = Vector3Int.right;
            }
           
            if (Mathf.Abs(dis.y) >= 0.05f)
            {
                animator.SetInteger("dir", dis.y > 0 ? 1 : 0);
                dir = dis.y > 0 ? Vector3Int.up : Vector3Int.down;
            }

           
            characterSpine?.SetDir(dir);
        }

        public virtual void SetPath(List<Vector3Int> path, Tilemap tilemap, bool isAutoMove = false)
        {
            currentPath = path;
            // walkMap always comes from the map manager's own tilemap.
            walkMap = mapSubSystem.Behaviour.tilemap;


            findIndex = 0;
            // A null or empty path resets findIndex but leaves target at its previous cell.
            if (currentPath == null || currentPath.Count <= 0)
            {
                return;
            }

            target = currentPath[findIndex];
        }

        /// <summary>
        /// 换动作
        /// </summary>
        /// <returns></returns>
        AnimatorOverrideController GetAnimator()
        {
            if (animator != null)
            {
                // An existing override controller is reused, and the base controller is copied
                // only the first time, so the override is never pointed at itself.
                AnimatorOverrideController animOverrideController = animatorOverrideController ?? new AnimatorOverrideController();
                //先拿到原来的动画控制器
                if (animatorOverrideController == null)
                    animOverrideController.runtimeAnimatorController = animator.runtimeAnimatorController;
                //遍历一遍我们需要替换的动画动作

                foreach (var item in ActionNameList)
                {
                    string iconName = item;
                    // Clips load asynchronously; until each callback fires the original clip keeps
                    // playing. iconName holds this iteration's action name for the callback.
                    ResHelper.LoadAssetAsyncAnimationClip(AnimationPrePath + m_modelName + "_" + item, (Result) =>
                    {
                        animOverrideController[playConst + "_" + iconName] = Result;
                    });
                }

                //重新设置
                animator.runtimeAnimatorController = animOverrideController;
                return animOverrideController;
            }
            return null;
        }

        /// <summary>
        /// 设置目标动动画
        /// </summary>
        protected void SetAnim(string PrePath, string ModelName)
        {
            AnimationPrePath = PrePath;
            m_modelName = ModelName;
            animatorOverrideController = GetAnimator();
        }

        /// <summary>
        /// 根据Action判断显示Icon
        /// </summary>
        protected virtual void UpdatePlayerDisplay()
        {
            // On a house cell the character is hidden: the spine is deactivated, the sprite is
            // made transparent and InIcon is shown instead.
            if (mapSubSystem.IsHousePos(mapPos))
            {
                characterSpine?.gameObject.SetActive(false);
                animator.GetComponent<SpriteRenderer>().color = Color.clear;
                InIcon.color = Color.white;
                return;
            }

            characterSpine?.gameObject.SetActive(true);
            animator.GetComponent<SpriteRenderer>().color = Color.white;
            // The sprite renderer is visible only when there is no spine or the spine reports
            // isNotSpine.
            animator.GetComponent<SpriteRenderer>().enabled = characterSpine == null || characterSpine.isNotSpine;
            InIcon.color = Color.clear;
        }
    }
}
