/*
 * Runs a timed dial minigame for taking a drug item. Open resets state, checks that the role and
 * item qualify, then setViewData reads tuning values for the drug's quality and builds a
 * random-scaled arc width for each element. After a five-second countdown, Update spins the
 * pointer; each button press (onClick) finds the nearest element, grades the press, tallies it and
 * changes the spin speed. When the press count reaches the limit, GameEndConfirm shows the capped
 * attribute gains; the confirm button then calls SendTakingDrugs, which sends the tallies and a
 * stats log before the panel closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Linq;
using DG.Tweening;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using ZalreRen.ClientHelper;
using ZalreRen.Models;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;
using ZalreRen.Helpers;

namespace ZalreRenPanel
{
    /// <summary>
    /// The dial has five element sectors whose base angles are 72 degrees apart, in typeSort order
    /// starting at 0.
    /// </summary>
    internal class TakingDrugsPanel : BasePanel
    {
        public static new string Name = "Panel_TakingDrugs";

        /// <summary>
        /// Countdown in seconds before the pointer starts; Open and Close both put it back to 5.
        /// </summary>
        private float cdTime = 5;
        /// <summary>
        /// Spin speed in degrees per second, multiplied by frame time in GetSpeed; each graded
        /// press raises it from DefaultSpeed upward.
        /// </summary>
        private float Speed = 360;
        private float DefaultSpeed = 360;
        private Vector3 rote = Vector3.zero;

        public List<Image> Ratios;
        public List<Image> TipImgs;
        public Image pointer;
        public Slider bar;
        public List<Button> btns;//元素增益按钮
        public List<Button> EleBtns;//元素炼化按钮
        public Text cdTimeTx;

        private List<AttrTypes> typeSort = new List<AttrTypes> { AttrTypes.EleWater, AttrTypes.EleGold, AttrTypes.EleSoil, AttrTypes.EleFire, AttrTypes.EleWood };
        /// <summary>
        /// Filled once by Init with each element's base angle: index times 72, so Water 0, Gold 72,
        /// Soil 144, Fire 216, Wood 288.
        /// </summary>
        private List<AttrItem> attrAngle = new List<AttrItem>();
        public EleAttributeTips eleAttributeTips;
        public Button attributebtn;
        public Button ElesSkillTipsMaskBtn;
        PlayerInventoryItem drugItem;
        PlayerCharacterItem characterItem;

        /// <summary>
        /// Arc width per element in units where 10000 is the full circle; it sets both the drawn
        /// fill and the Succ tolerance.
        /// </summary>
        private List<AttrItem> typeScopeList = new List<AttrItem>();//某种元素增益剩余的计数
        /// <summary>
        /// Press tallies per element for Succ (O_), BigSucc (OO_) and Fail (X_), added lazily by
        /// SaveTouchCount and sent to the server as they are.
        /// </summary>
        private List<AttrItem> O_Count = new List<AttrItem>();
        private List<AttrItem> OO_Count = new List<AttrItem>();
        private List<AttrItem> X_Count = new List<AttrItem>();
        public ElesSkillTips elesSkillTips;

        private string RoleId;
        private float TouchTime = 0;
        private float TouchTimeCd = 0;//点击间隔时间
        private float X_AddSpeed = 0;//速度增加
        private float O_AddSpeed = 0;
        private float OO_AddSpeed = 0;
        private float ScopeMin = 0;//随机值最小值
        private float ScopeMax = 0;//随机值最大值
        private float OO_Scope = 0;//特死大成功范围值

        private int MaxGameCount = 0;//点击进度条次数
        private int GameCount = 0;//当前游戏点击次数记录

        /// <summary>
        /// Ready during the countdown, Gameing while presses count, GameEnd once the limit is
        /// reached; Update and onClick both gate on it.
        /// </summary>
        private TakingDrugsStatus GameStatus = TakingDrugsStatus.Ready;//游戏状态

        /// <summary>
        /// Sum of the Matrix and OO_Matrix values over all effect infos on the drug; it is zeroed
        /// on reset and then sent with the tallies.
        /// </summary>
        private AddMatrix addMatrix = new AddMatrix();
        private int O_AddSpeedRate = 0;
        private int OO_AddSpeedRate = 0;
        /// <summary>
        /// Indexed by the numeric value of TakingDrugsTouchType in PlayTouchAmin.
        /// </summary>
        private List<string> tipTypeImg = new List<string> { "xsdy_10", "xsdy_09", "xsdy_08" };

        protected override void Awake()
        {
            base.Awake();
            NAME = "Panel_TakingDrugs";
            Init();
        }

        private void Init()
        {
            if (isInit)
                return;
            // With 5 elements, 72 degrees each spreads them evenly over 360.
            var amplify = 72;
            for (int i = 0; i < typeSort.Count; i++)
            {
                AttrItem attrItem = new AttrItem();
                attrItem.Type = typeSort[i];
                attrItem.Value = i * amplify;
                attrAngle.Add(attrItem);
            }
            isInit = true;
        }

        public override void AddListeners()
        {
            base.AddListeners();
            // Both buttons share one handler, so either one counts as a press.
            this.Listeners += btns[0].AsRexListener().Subscribe(_ => onClick());
            this.Listeners += btns[1].AsRexListener().Subscribe(_ => onClick());

            // Only shown after the game ends; confirming sends the result and closes.
            this.Listeners += attributebtn.AsRexListener().Subscribe(_ => 
            {
                eleAttributeTips.gameObject.SetActive(false);
                SendTakingDrugs();
                Close();
            });

            this.Listeners += Rexes.EleJieSuoUpdate.AsRexListener().Subscribe(_ => { });

            // Dismissing the skill tips closes the whole panel as well.
            this.Listeners += ElesSkillTipsMaskBtn.AsRexListener().Subscribe(_ =>
            {
                elesSkillTips.gameObject.SetActive(false);
                Close();
            });
        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            Init();
            // Reset runs before the new item is read, so the effect rates and matrix that
            // setViewData adds to start from zero.
            ResetDataAndView();


            drugItem = openParam.item;
            RoleId = openParam.RoleId;
            characterItem = openParam.characterItem;
            // A failed check closes at once, before setViewData, so no game starts for an invalid
            // role or item.
            if (drugItem == null || string.IsNullOrEmpty(RoleId)||!IsCanTakingDrugs())
            {
                Close();
                return;
            }

            // The dial cannot be drawn until setViewData has filled typeScopeList.
            GameStatus = TakingDrugsStatus.Ready;
            setViewData();
            UpdateDisplay();
            elesSkillTips.SetData(null);
            elesSkillTips.SetCharacterItem(characterItem);
            eleAttributeTips.gameObject.SetActive(false);
        }

        /// <summary>
        /// Loads per-quality tuning, then builds the element arc widths from the drug's effect
        /// infos.
        /// </summary>
        private void setViewData()
        {
            var quality = drugItem.GetTakingDrugsQuality();
            var data = DataStorage.GetObject<TakingDrugsInfo>(quality.ToString());
            X_AddSpeed = data.X_AddSpeed;
            O_AddSpeed = data.O_AddSpeed;
            OO_AddSpeed = data.OO_AddSpeed;
            this.DefaultSpeed = this.Speed = data.DefaultSpeed;
            this.bar.maxValue = this.MaxGameCount = data.GameCount;       //进度条最大值 = 最大的游戏次数
            GameCount = 0;//当前游戏次数
            OO_Scope = data.OO_Scope;
            TouchTimeCd = data.TouchCd / 1000f;

            // With fewer than two minmax entries both bounds stay at 10000, which leaves the arc
            // widths unscaled.
            ScopeMin = 10000;
            ScopeMax = 10000;
            if (data.minmax.Count >= 2)
            {
                ScopeMin = data.minmax[0];
                ScopeMax = data.minmax[1];
            }

            typeScopeList.Clear();
            // Walks the enum from EleGold to EleSoil in declaration order; each effect's Ratio
            // list is matched to this list by position, so Ratio must follow that order and be no
            // longer.
            for (var type = AttrTypes.EleGold; type <= AttrTypes.EleSoil; type++)//添加五行增益（1.0f = 10000）
            {
                AttrItem attrItem = new AttrItem();
                attrItem.Type = type;
                attrItem.Value = 0;
                typeScopeList.Add(attrItem);
            }

            // Several effect infos stack: ratios, matrix values and speed rates are all summed.
            var tz_LQData = drugItem.GetPropertiesExInfos<AttrPotionEffectExInfo>();
            for (int i = 0; i < tz_LQData.Count; i++)
            {
                var LianQi = tz_LQData[i];
                for (int index = 0; index < LianQi.Ratio.Count; index++)
                {
                    typeScopeList[index].Value += LianQi.Ratio[index];
                }
                addMatrix.Matrix += LianQi.Matrix;
                addMatrix.OO_Matrix += LianQi.OO_Matrix;
                O_AddSpeedRate += LianQi.O_AddSpeed;
                OO_AddSpeedRate += LianQi.OO_AddSpeed;
            }
            // The rates are in ten-thousandths: an O_AddSpeed of 30 with a rate of 5000 gives 30 +
            // 30 × 5000 / 10000 = 45.
            O_AddSpeed += O_AddSpeed * O_AddSpeedRate / 10000;
            OO_AddSpeed += OO_AddSpeed * OO_AddSpeedRate / 10000;

            for (int i = 0; i < typeScopeList.Count; i++)
            {
                var val = typeScopeList[i].Value;
                // Each element gets its own random factor: a width of 2500 with a scope of 8000
                // becomes (int)(2500 × 0.8) = 2000.
                var scope = MathfHelper.GetRandInt(this.ScopeMin, this.ScopeMax);
                val = (int)(val * (scope / 10000f));

                typeScopeList[i].Value = val;
            }
        }

        public override void Close()
        {
            base.Close();
            // Putting the countdown back means the next Open waits the full five seconds again.
            cdTime = 5f;
        }

        /// <summary>
        /// Per frame: count down, switch to Gameing, turn the pointer, and end the game once the
        /// press limit is reached.
        /// </summary>
        private void Update()
        {
            if (!isOpen)
                return;

            if (GameStatus == TakingDrugsStatus.GameEnd)
                return;

            // The text shows the ceiling, so 4.2 seconds left displays "5".
            cdTime -= Time.deltaTime;
            if (cdTime > 0) 
            {
                cdTimeTx.text = Mathf.Ceil(cdTime).ToString(); 
                return;
            }
            if (GameStatus == TakingDrugsStatus.Ready)
            {
                GameStatus = TakingDrugsStatus.Gameing;
                cdTimeTx.text = "";
            }

            // The negative z turns the pointer clockwise by Speed × deltaTime degrees this frame.
            rote.z = -GetSpeed();
            // A frame step of 359 degrees or more is set to zero, so that frame does not turn the
            // pointer.
            if (rote.z <= -359) rote.z = 0;
            pointer.transform.Rotate(rote);

            // This runs only on the first frame that reaches the limit, because GameEnd makes
            // later frames return early. A MaxGameCount of 0 ends the game on the first playing
            // frame.
            if (GameCount >= MaxGameCount)
            {
                cdTimeTx.text = "游戏结束";
                GameStatus = TakingDrugsStatus.GameEnd;
                GameEndConfirm();
            }
            GetInputKeyDown();
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();

            for (int i = 0; i < Ratios.Count; i++)
            {
                Ratios[i].fillAmount = 0;
            }

            for (int i = 0; i < typeScopeList.Count; i++)
            {
                var _item = typeScopeList[i];
                var type = _item.Type;
                var index = typeSort.FindIndex(t => t == type);
                var angel = attrAngle.Find(o => o.Type == type);

                // A width of 2500 fills 0.25 of the image and spans 90 degrees; for Gold the image
                // is turned to 72 + 45 = 117.
                Ratios[index].fillAmount = _item.Value / 10000f;
                var val = 360 * (_item.Value / 10000f);
                Ratios[index].transform.localEulerAngles = new Vector3(0, 0, angel.Value + val * .5f);

                // Elements with no width have their refine button hidden.
                EleBtns[index].gameObject.SetActive(_item.Value > 0 ? true : false); //此类型大于0才显示
            }
        }

        private float GetSpeed()
        {
            return Speed * Time.deltaTime;
        }

        private void GetInputKeyDown()
        {
        }

        /// <summary>
        /// Presses closer together than TouchTimeCd are refused with a message and count for
        /// nothing.
        /// </summary>
        private void onClick()
        {
            if (GameStatus != TakingDrugsStatus.Gameing)
                return;

            float time = Time.time;
            if ((time - TouchTime) > TouchTimeCd)
            {
                TouchTime = time;
                Vector3 rota = pointer.transform.localEulerAngles;
                LogHelperClient.Log("pointer rota Z:" + rota.z);
                // The bar and GameCount move together; bar.maxValue was set to MaxGameCount in
                // setViewData.
                bar.value++;
                GameCount++;
                onTouchHandle(rota.z);
            }
            else
            {
                TipMgr.ShowMsg("操作过快");
            }
        }

        /// <summary>
        /// The pointer's local z angle, from 0 to 360, picks the element, grades the press and
        /// records it. Speed then goes up by the amount for that grade.
        /// </summary>
        private void onTouchHandle(float Angles)
        {
            AttrTypes type = GetTouchAngleType(Angles);//点击位置对应的类型
            var item = attrAngle.Find(o => o.Type == type);
            var index = typeSort.FindIndex(t => t == type);
            var result = GetTouchCountResult(Angles,item);
            SaveTouchCount(type, result);

            if (result == TakingDrugsTouchType.BigSucc)
            {
                Speed += OO_AddSpeed;
            }
            else if (result == TakingDrugsTouchType.Succ)
            {
                Speed += O_AddSpeed;
            }
            else
            {
                // A fail adds X_AddSpeed but never leaves Speed below DefaultSpeed.
                Speed += X_AddSpeed;
                if (Speed < DefaultSpeed)
                {
                    Speed = DefaultSpeed;
                }
            }
            PlayTouchAmin(index, (int)result);
        }

        /// <summary>
        /// 视角映射 获得点击的属性类型
        /// </summary>
        /// <param name="Angles"></param>
        /// <returns></returns>
        private AttrTypes GetTouchAngleType(float Angles)
        {
            // Every difference is below 360, so the first element always replaces this default. On
            // a tie the element earlier in attrAngle wins, because the test is strict.
            AttrTypes type = 0;
            float differ = 360f;
            for (int i = 0; i < attrAngle.Count; i++)
            {
                var item = attrAngle[i]; //视角的属性类型

                //属性角度 和 点击角度的落差
                float D_Angle = Mathf.Abs(item.Value - Angles);

                //水属性的角度 在0和360的中间，需处理
                if (item.Type == AttrTypes.EleWater)
                {
                    // Water sits at 0 and so also at 360; at 350 degrees its difference is
                    // min(350, 10) = 10, beating Wood's 62.
                    D_Angle = Mathf.Min(Mathf.Abs(item.Value - Angles), Mathf.Abs(360 - Angles));
                }

                //取落差值 最小的属性类型
                if (differ > D_Angle)
                {
                    differ = D_Angle;
                    type = item.Type;
                }
            }

            return type;
        }

        /// <summary>
        /// 获得点击结果 失败 成功 大成功
        /// </summary>
        /// <param name="Angles"></param>
        /// <param name="AngleType"></param>
        /// <returns></returns>
        private TakingDrugsTouchType GetTouchCountResult(float Angles, AttrItem AngleType)
        {
            //属性角度 和 点击角度的落差
            float D_Angle = Mathf.Abs(AngleType.Value - Angles);

            //该属性类型的剩余计数
            var item = typeScopeList.Find(o => o.Type == AngleType.Type);

            //水属性的角度 在0和360的中间，需处理
            if (AngleType.Type == AttrTypes.EleWater)
            {
                D_Angle = Mathf.Min(Mathf.Abs(AngleType.Value - Angles), Mathf.Abs(360 - Angles));
            }

            //点击角度落差比大成功更小，即大成功
            if (D_Angle < this.OO_Scope / 2)
            {
                // The BigSucc window is tested first and ignores the element's width, so it can
                // hit even an element whose width is zero.
                return TakingDrugsTouchType.BigSucc;
            }

            //点击角度落差比属性的剩余计数更小，即成功
            if (D_Angle < 360 * (item.Value / 10000f) / 2)
            {
                // The Succ window is half the arc span: a width of 2000 is 72 degrees, so presses
                // within 36 degrees pass. With an OO_Scope of 10, a press 8 degrees off is Succ
                // rather than BigSucc.
                return TakingDrugsTouchType.Succ;
            }

            //其它情况 即失败
            return TakingDrugsTouchType.Fail;
        }

        /// <summary>
        /// Shows the grade sprite over the pressed element's tip image, then pops it to 1.3 scale
        /// in 0.2 s and shrinks it to nothing in 0.5 s.
        /// </summary>
        private void PlayTouchAmin(int index, int type)
        {
            var image = TipImgs[index];
            if (image != null)
            {
                TextureLoadHelper.SetSprite(image, tipTypeImg[type]);
                image.gameObject.SetActive(true);
                image.transform.localScale = Vector3.one;

                image.DOKill();
                var sequence = DOTween.Sequence();
                sequence.SetId(image.name);
                sequence.Append(image.transform.DOScale(1.3f, .2f));
                sequence.Append(image.transform.DOScale(0f, .5f));
            }
        }

        /// <summary>
        /// 计数
        /// </summary>
        private void SaveTouchCount(AttrTypes type, TakingDrugsTouchType ResultType)
        {
            //大成功
            if (ResultType == TakingDrugsTouchType.BigSucc)
            {
                // An element's tally entry is created on its first press of that grade, so
                // elements never pressed are absent from the lists.
                var item = OO_Count.Find(o => o.Type == type);
                if (item == null)
                {
                    item = new AttrItem() { Type = type };
                    OO_Count.Add(item);
                }
                item.Value++;
            }
            //成功
            else if (ResultType == TakingDrugsTouchType.Succ)
            {
                var item = O_Count.Find(o => o.Type == type);
                if (item == null)
                {
                    item = new AttrItem() { Type = type };
                    O_Count.Add(item);
                }
                item.Value++;
            }
            else
            {
                var item = X_Count.Find(o => o.Type == type);
                if (item == null)
                {
                    item = new AttrItem() { Type = type };
                    X_Count.Add(item);
                }
                item.Value++;
            }
        }

        /// <summary>
        /// 重置数据和显示
        /// </summary>
        private void ResetDataAndView()
        {
            cdTime = 5f;
            // The start offset is random, and it is applied with Rotate, so it is added to
            // whatever angle the pointer already had.
            int startIndex = MathfHelper.GetRandInt(0, 360);
            rote.z = -startIndex;
            pointer.transform.Rotate(rote);

            for (int i = 0; i < TipImgs.Count; i++)
            {
                TipImgs[i].gameObject.SetActive(false);
            }
            O_Count.Clear();
            OO_Count.Clear();
            X_Count.Clear();
            bar.value = 0;

            // This value is overwritten by DefaultSpeed in setViewData once the item passes its
            // checks.
            Speed = 360;

            addMatrix.Matrix = 0;
            addMatrix.OO_Matrix = 0;
            O_AddSpeedRate = 0;
            OO_AddSpeedRate = 0;
        }

        /// <summary>
        /// Requires an existing role, at least one effect info on the item, a role BreakLv no lower
        /// than the item's RealmLv, and tuning data for the item's quality.
        /// </summary>
        private bool IsCanTakingDrugs()
        {
            var RoleItem = Data.GetPlayerCharacter(RoleId);
            if (RoleItem == null)
            {
                TipMgr.ShowMsg("找不到人物");
                return false;
            }

            var BaseAttr = RoleItem.BaseAttr;
            var tz_LQData = drugItem.GetPropertiesExInfos<AttrPotionEffectExInfo>();

            if (tz_LQData.Count <= 0)
            {
                LogHelperClient.Log("道具效果不对");
                return false;
            }

            if (RoleItem.BreakLv < drugItem.GetItemObject().RealmLv)
            {
                TipMgr.ShowMsg("人物的境界不足");
                return false;
            }

            var data = DataStorage.GetObject<TakingDrugsInfo>(drugItem.GetTakingDrugsQuality().ToString());
            if (data == null)
            {
                LogHelperClient.Log("道具的品质错误");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Converts the tallies and matrix into attribute gains and caps them for this character
        /// before showing them.
        /// </summary>
        private void GameEndConfirm()
        {
            var data = DataStorage.GetObject<TakingDrugsInfo>(drugItem.GetTakingDrugsQuality().ToString());
            var attrList = data.GetDrugMaxLimitByRole(data.GetTakingElementAttr(O_Count, OO_Count, X_Count, addMatrix), characterItem);
            var str = "";
            for (int i = 0; i < attrList.Count; i++)
            {
                var item = attrList[i];
                // Values are logged divided by 100, so 250 logs as 2.5.
                str += GetBaseAttrName(item.Type) + ":" + (item.Value / 100f).ToString() + " ";
            }
            LogHelperClient.Log("提升五行值如下:" + str);

            eleAttributeTips.SetAttributeData(characterItem, attrList);
        }

        private void TipViewConfirm(string s)
        {
            SendTakingDrugs();
            Close();
        }

        /// <summary>
        /// Sends the tallies and matrix with the item and role ids, then reports play counts and
        /// gains to the server statistics log.
        /// </summary>
        private void SendTakingDrugs()
        {
            var data = new TakingDrugs()
            {
                NumRid = drugItem.NumRid,
                OO_Count = OO_Count,
                O_Count = O_Count,
                X_Count = X_Count,
                RoleId = RoleId,
                Matrix = addMatrix,
            }; 
            // The result and error handlers are empty, so the panel closes without waiting for the
            // reply.
            var future = Get<CoreModelSender>().SendTakingDrugs(data);
            future.OnResult(result =>
            {

            }).OnError(error =>
            {

            });

            // This list is built without the per-role cap that GameEndConfirm applies.
            var attrList = DataStorage.GetObject<TakingDrugsInfo>(drugItem.GetTakingDrugsQuality().ToString()).GetTakingElementAttr(O_Count, OO_Count, X_Count, addMatrix);

            string splitStr = ",";
            string attrValueStr = "";
            for (int i = 0; i < attrList.Count; i++)
            {
                var item = attrList[i];
                if (!string.IsNullOrEmpty(attrValueStr))
                    attrValueStr += splitStr;
                // Values are joined with commas after dividing by 100: 150 and 200 give "1.5,2".
                attrValueStr += (item.Value / 100f).ToString();
            }

            var RoleItem = Data.GetPlayerCharacter(RoleId);
            // Each tally list is summed over all elements to give the totals for each grade.
            int bigSuccCount = 0;
            for (int i = 0; i < OO_Count.Count; i++)
            {
                var item = OO_Count[i];
                bigSuccCount += item.Value;
            }

            int succCount = 0;
            for (int i = 0; i < O_Count.Count; i++)
            {
                var item = O_Count[i];
                succCount += item.Value;
            }

            int failCount = 0;
            for (int i = 0; i < X_Count.Count; i++)
            {
                var item = X_Count[i];
                failCount += item.Value;
            }

            //发送服务器数值统计日志
            SendMsgHelper.SendServerStateLog(ServerStateLogType.TakingDrugs, Data.GetPlayerCharacterIdNoById(RoleId), RoleItem.Lv, 1, succCount, bigSuccCount, failCount, attrValueStr);
        }

        /// <summary>
        /// Looks up the display name of the attribute type in the base attribute table.
        /// </summary>
        private string GetBaseAttrName(AttrTypes type)
        {
            var data = EnumDataHelper.GetDataByEnumValue<BaseAttrInfo>(type);
            return data.Name;
        }
    }
}
