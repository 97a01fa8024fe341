/*
 * Drives an on-screen combo prompt. Frame images fly in toward a skill icon, the player's tap is
 * graded against per-skill timing windows, a coloured result animation plays, and then the view
 * hides itself. Data enters through SetData, and UpdateDisplay then calls UpdateView, which picks
 * sprite paths and target scales. OnPlay starts one tween sequence per frame and records each
 * frame's timing window. OnTouch or Timeout grades the tap and schedules OnDefaultHide, which
 * leads to OnHide. The methods share HitTime, timeInfos, sequences, _framePaths and _FrameScales,
 * so UpdateView has to run before OnPlay, and OnPlay before OnTouch.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Melvitor;
using Melvitor.Collections;
using Melvitor.Extensions.Unity;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Features;
using Object = System.Object;


using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;

namespace ZalreRen
{
    /// <summary>
    /// Raised by the button with the first displayed skill id, so a listener receives one id per
    /// click.
    /// </summary>
    public delegate void OnComboTouchSkill(string SkillId);
    /// <summary>
    /// 连击界面提示 如果需要改动 参考 文档
    /// </summary>
    public class FightComboFrame : ViewBehaviour<List<string>>
    {
        /// <summary>
        /// Shown only when ClickMax is above 1. UpdateDisplay sets ClickMax to 1, so this group
        /// stays hidden on every normal show.
        /// </summary>
        public RectTransform ClicksGroup;
        /// <summary>
        /// Walked together with ClickIcons by the same index, so ClickIcons must hold at least as
        /// many entries as this list.
        /// </summary>
        public List<Image> ClickImgs;
        public List<Image> ClickIcons;
        public Material material;
        /// <summary>
        /// The flying frames. Their count sets how many frames play outside the all-purpose mode,
        /// and UpdateView indexes this list by _framePaths, so it must be at least as long as that
        /// list.
        /// </summary>
        [Header("连击飞框")] public List<Image> imgs = new List<Image>();

        [Header("连击提示")] public List<Image> comboTipImgs = new List<Image>();
        /// <summary>
        /// Indexed in step with comboTipImgs in SetTipImg, so it needs at least as many entries.
        /// </summary>
        public List<Text> comboTipTxs = new List<Text>();
        
        /// <summary>
        /// Maps a skill type, as text, to its guide line image. OnPlay looks lines up by
        /// SkillInfo.Type.ToString(), so a type outside the keys added in Init makes the indexer
        /// throw.
        /// </summary>
        private Dictionary<string, Image> LineImgDic = new Dictionary<string, Image>();
        public Image IconImg;
        public Image WhiteImg;
        public Image FrameImg;
        public Text SkillName;
        public Image NameBg;
        public Button btn;
        public List<Image> Lines;

        /// <summary>
        /// Base target scale for the flying frames. Limit skills use 1.2 times this value, which is
        /// 2.4.
        /// </summary>
        private float _FrameScale = 2.0f;

        /// <summary>
        /// Holds the Time.time mark set in UpdateView until OnTouch turns it into elapsed
        /// milliseconds.
        /// </summary>
        private float HitTime;

        //记得销毁
        private List<Sequence> sequences = new List<Sequence>();
        private Color orange = new Color(0.9529412f, 0.47058824f, 0f);
        private bool isPlay = false;
        private bool isInit = false;

        private Color StartColor;
        private Color EndColor;
        private Color IconStartColor;
        private Color IconEndColor;
        private Color NameEndColor;
        private Color NameStartColor;

        private SkillInfo info;
        private int ClickNum = 0;
        private int ClickMax = 0;
        private int waitTime = 0;
        public OnComboTouchSkill onComboTouchSkill;

        /// <summary>
        /// One timing window per played frame, filled by OnPlay. OnTouch grades only entry 0.
        /// </summary>
        private List<ComboTimeInfo> timeInfos = new List<ComboTimeInfo>(); //连击命中的几率区间
        private int ImgIndex = 0;
        HashSet<string> PlayKey = new HashSet<string>();

        private bool _AllPurpose;
        List<String> _framePaths = new List<string>();
        List<float> _FrameScales = new List<float>();

        private List<ComboTipTouch> _comboTips;
        // Start is called before the first frame update
        void Start()
        {
            // Init returns early after its first run, so this call and the one in SetData never
            // repeat the setup.
            Init();
        }

        // Update is called once per frame
        void Update()
        {
        }

        public void Init()
        {
            // Without this guard a second run would throw on the duplicate LineImgDic keys and
            // would subscribe the button a second time.
            if(isInit)
                return;
            StartColor = ColorHelper.HtmlToColor("#57ffaa");
            EndColor = ColorHelper.HtmlToColor("#fffbcb");
            IconStartColor = new Color(1f, 1f, 1f, 0);
            IconEndColor = new Color(1f, 1f, 1f, 0.8f);
            NameEndColor = new Color(0f, 0f, 0f, 1f);
            NameStartColor = new Color(0f, 0f, 0f, 0f);

            // The root and every animated part start hidden. OnPlay activates the root, and the
            // sequences reveal each frame.
            gameObject.SetActive(false);
            foreach (var img in imgs)
            {
                img.gameObject.SetActive(false);
            }

            WhiteImg.gameObject.SetActive(false);
            FrameImg.gameObject.SetActive(false);
            IconImg.gameObject.SetActive(false);
            Listeners += btn.AsRexListener().Subscribe((_) =>
            {
                // Reads DisplayedData[0], so the button must only be clickable while data is
                // present.
                onComboTouchSkill?.Invoke(DisplayedData[0]);
            });
            // The keys are the text forms of skill type values that OnPlay will look up. Each key
            // selects one entry of Lines, so Lines needs at least three items.
            LineImgDic.Add("1", Lines[0]);
            LineImgDic.Add("21", Lines[1]);
            LineImgDic.Add("22", Lines[2]);
            isInit = true;
            isPlay = false;
        }

        public override void SetData(List<string> SkillId)
        {
            Init();
            base.SetData(SkillId);
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            // Kills tweens left over from the previous display, so old frames cannot finish on top
            // of the new ones.
            foreach (var sequence in sequences)
            {
                sequence.Kill();
            }

            sequences.Clear();
            // Empty data means nothing to show, so the view hides instead of laying out frames.
            if (DisplayedData.Count <= 0)
            {
                OnHide();
                return;
            }

            // Allows exactly one successful tap. The result handlers schedule the hide once
            // ClickNum reaches this value.
            ClickMax = 1;
            UpdateView();
            isPlay = true;
        }


        /// <summary>
        /// Picks the centre icon sprite by skill category. Limit and scene skills get their own
        /// sprites, and every other type falls back to the first path.
        /// </summary>
        private string GetIconPath(int type)
        {
            string framePath = "ZD_LJK21";
            if (type == (int) SkillCategory.LimitSkill)
            {
                framePath = "ZD_LJK01";
            }
            else if (type == (int) SkillCategory.SceneSkill)
            {
                framePath = "ZD_LJK31";
            }

            return framePath;
        }

        /// <summary>
        /// Same category split as GetIconPath, but for the flying frame sprite.
        /// </summary>
        private String GetFramePath(int type)
        {
            string framePath = "ZD_LJK22";
            if (type == (int) SkillCategory.LimitSkill)
            {
                framePath = "ZD_LJK03";
            }
            else if (type == (int) SkillCategory.SceneSkill)
            {
                framePath = "ZD_LJK32";
            }

            return framePath;
        }

        /// <summary>
        /// Frame sprites for all-purpose mode, again split three ways by category.
        /// </summary>
        private String GetAllPurpose(int type)
        {
            string framePath = "ZD_WNK01";
            if (type == (int) SkillCategory.LimitSkill)
            {
                framePath = "ZD_WNK02";
            }
            else if (type == (int) SkillCategory.SceneSkill)
            {
                framePath = "ZD_WNK03";
            }

            return framePath;
        }

        /// <summary>
        /// Only read by UpdateView, so it must be set before SetData to affect that display.
        /// </summary>
        public void SetAllPurpose(bool b)
        {
            _AllPurpose = b;
        }

        public void UpdateView()
        {
            // Marks the start of the timing window. OnTouch measures the tap against this instant.
            HitTime = Time.time;
            string Iconpath = "ZD_LJK21";
            //先清理
            _framePaths.Clear();
            _FrameScales.Clear();
            // All-purpose mode plays one frame per skill. Normal mode plays one frame per entry in
            // imgs, all taken from the first skill.
            if (_AllPurpose)
            {
                //万能展示形态
                Iconpath = "ZD_LJK41";
                //2个及2个以上技能
                if (DisplayedData.Count > 1)
                {
                    // The loop adds to _FrameScales, which is cleared above together with
                    // _framePaths. Scales are read by frame index in PlayImg.
                    for (var i = 0; i < DisplayedData.Count; i++)
                    {
                        // Each skill id must resolve through DataStorage, because info.Type is
                        // read without a null check.
                        SkillInfo info = DataStorage.GetObject<SkillInfo>(DisplayedData[i]);
                        _framePaths.Add(GetAllPurpose(info.Type));
                        _FrameScales.Add(_FrameScale);
                    }
                }
                else if (DisplayedData.Count > 0)
                {
                    SkillInfo info = DataStorage.GetObject<SkillInfo>(DisplayedData[0]);
                    _framePaths.Add(GetAllPurpose(info.Type));
                    _FrameScales.Add(_FrameScale);
                }
                else
                {
                    //没有生成技能
                    for (var i = 0; i < imgs.Count; i++)
                    {
                        _framePaths.Add("ZD_WNK01");
                        _FrameScales.Add(_FrameScale);
                    }
                }

            }
            else
            {
                // Assigns the field, not a local, so the info != null check below sees this skill.
                info = DataStorage.GetObject<SkillInfo>(DisplayedData[0]);
                Iconpath = GetIconPath(info.Type);
                for (var i = 0; i < imgs.Count; i++)
                {
                    _framePaths.Add(GetFramePath(info.Type));
                    if (info.Type == (int) SkillCategory.LimitSkill)
                    {
                        // Limit skill frames fly in from a larger scale, for example 2.0 × 1.2 =
                        // 2.4.
                        _FrameScales.Add(_FrameScale*1.2f);
                    }
                    else
                    {
                        _FrameScales.Add(_FrameScale);
                    }
                }
            }


            TextureLoadHelper.SetSprite(IconImg,Iconpath);
            // Resets colours and visibility that the previous result animation may have changed
            // before the new play starts.
            WhiteImg.DOKill();
            WhiteImg.color = Color.white;
            WhiteImg.gameObject.SetActive(false);
            FrameImg.gameObject.SetActive(false);
            FrameImg.color = Color.white;
            SkillName.color = Color.white;
            IconImg.color = Color.white;
            NameBg.color = Color.black;
            IconImg.gameObject.SetActive(true);
            ClicksGroup.gameObject.SetActive(ClickMax > 1);
            // Only the first _framePaths.Count frames get a new sprite. The remaining frames keep
            // whatever sprite they had.
            for (int i = 0; i < _framePaths.Count; i++)
            {
                TextureLoadHelper.SetSprite(imgs[i],_framePaths[i]);
            }

            for (int i = 0; i < ClickImgs.Count; i++)
            {
                // Slots below ClickMax are shown, and icons are filled for taps already counted in
                // ClickNum.
                ClickImgs[i].gameObject.SetActive(i < ClickMax);
                ClickIcons[i].gameObject.SetActive(i < ClickNum);
            }

            if (info != null)
            {
                SkillName.text = "";
            }
            else
            {
                SkillName.text = "";
            }
        }


        /// <summary>
        /// Tips marked isTick use the "L" sprite set and the others use "B", each suffixed with the
        /// tip's Type. All slots are hidden first, so only slots up to comboTips.Count are shown.
        /// </summary>
        public void SetTipImg(List<ComboTipTouch> comboTips)
        {
            for (var i = 0; i < comboTipImgs.Count; i++)
            {
                comboTipImgs[i].gameObject.SetActive(false);
                comboTipTxs[i].gameObject.SetActive(false);
            }

            // Kept so SetTouchTip can update the same tip slots after a tap.
            _comboTips = comboTips;
            for (var i = 0; i < comboTips.Count; i++)
            {
                ComboTipTouch comboTip = comboTips[i];
                string path = "";
                if (comboTip.isTick)
                    path = "LZ_TIP_L" + comboTip.Type;
                else
                    path = "LZ_TIP_B" + comboTip.Type;
                comboTipImgs[i].gameObject.SetActive(true);
                TextureLoadHelper.SetSprite(comboTipImgs[i],path);
                // Looked up with i-1 and null-checked, so a slot with no text is simply skipped.
                Text num = comboTipTxs.GetIListItemMinMax(i-1);
                if (num != null)
                {
                    num.gameObject.SetActive(true);
                }
            }

        }

        /// <summary>
        /// 设置是小提示图片
        /// </summary>
        private void SetTouchTip(string SkillId,int type)
        {
            // Only the first unticked tip changes. If all tips are ticked, nothing is updated.
            int index = _comboTips.FindIndex((t) => { return !t.isTick; });
            if (index >= 0)
            {
                ComboTipTouch comboTip = _comboTips[index];
                string path = "";
                // type is the hit grade from OnTouch. A miss (0) on the matching skill, or on a
                // Type-0 tip, shows "H", and any hit shows "L". A tip for a different skill always
                // shows "H".
                if (comboTip.SkillId == SkillId || comboTip.Type == 0)
                {
                    if (type == 0)
                        path = "LZ_TIP_H" + comboTip.Type;
                    else
                        path = "LZ_TIP_L" + comboTip.Type;
                }
                else
                    path = "LZ_TIP_H" + comboTip.Type;
  
                TextureLoadHelper.SetSprite(comboTipImgs[index],path);
            }

        }

        /// <summary>
        /// touchIndex gives, per skill, which combo step is being played. It is clamped to the
        /// skill's combo count, so an index past the end uses the last step.
        /// </summary>
        public void OnPlay(List<SkillInfo> infoList,List<int> touchIndex)
        {
            int index = 0;
            var infoListCount = infoList.Count;
            // Frame count comes from UpdateView, so the number of frames played matches the paths
            // chosen there, not infoList.Count.
            var PlayImgCount = _framePaths.Count;

            //清理计时器
            timeInfos.Clear();
            // Old windows are dropped first, so timeInfos[0] always belongs to this play.
            PlayKey.Clear();
            foreach (var img in imgs)
            {
                img.DOKill();
                img.gameObject.SetActive(false);
            }
            float ColorTime = 0f;
            //修改播放 技能为几就播放几个飞框 插件唯一下标 技能播放 运行时播放 
            for (int i = 0; i < PlayImgCount; i++)
            {
                //这是防止多播
                if (infoListCount > 1)
                {
                    // Extra frames reuse the last skill. For example, 2 skills and 3 frames map
                    // the frames to skills 0, 1, 1.
                    index = Math.Min(i, infoListCount-1);
                }
                else
                {
                    //技能只有一个
                    index = 0;
                }
                SkillInfo SkillInfo = infoList[index];
                LogHelperClient.LogError($"连击显示类型{SkillInfo.Type}");
                // Example: a skill with 3 combo steps and touchIndex 5 gives min(2, 5) = 2, the
                // last step.
                int index2 = Mathf.Min(SkillInfo.GetComboCount() - 1, touchIndex[index]);
                //计时器
                timeInfos.Add(SkillInfo.GetComboTimeList()[index2]);
                gameObject.SetActive(true);
                // Arrival and cooldown values are in milliseconds, which is why they are divided
                // by 1000 below.
                ColorTime = SkillInfo.GetFrameArrivalList()[index2];
                int ScaleTime = SkillInfo.GetComboCdTimeList()[index2];
                // The first float parameter of PlayImg sets the shrink and rotate duration and the
                // second sets the colour fade, so the arrival time drives the shrink here.
                PlayImg(i, ColorTime / 1000f, ScaleTime / 1000f);
                if (PlayKey.Contains(SkillInfo.Type.ToString()) == false)
                {
                    // The guide line fills over the same arrival time, so it completes as the
                    // frame lands.
                    LineImgDic[SkillInfo.Type.ToString()].DOFillAmount(1f, ColorTime / 1000f);
                    LineImgDic[SkillInfo.Type.ToString()].gameObject.SetActive(true);
                }
            }


            IconImg.DOKill();
            IconImg.color = IconStartColor;
            // ColorTime now holds the last frame's arrival time, so the icon and name fades end
            // with that frame.
            IconImg.DOColor(IconEndColor, ColorTime / 1000f);
            NameBg.DOKill();
            NameBg.color = NameStartColor;
            NameBg.DOColor(NameEndColor, ColorTime / 1000f);
            SkillName.color = Color.white;
            // Publishes the arrival time in seconds for other listeners of this value.
            Rexes.OnSkillComboGuide.Value = ColorTime / 1000f;
        }

        private void PlayImg(int index, float ScaleTime, float ColorTime)
        {
            // Frames beyond the available images are skipped, so surplus skills simply play fewer
            // frames.
            if (index >= imgs.Count)
                return;
            Sequence sequence = DOTween.Sequence();
            Image image = imgs[index];
            image.gameObject.SetActive(false);
            sequence.SetId(index);
            // Config stagger in milliseconds. Frame n spends Interval × n in its first phase, for
            // example 100 ms and frame 2 give 0.2 s, while frame 0 has a zero-length phase.
            int Interval = GameConfigInfo.Default.ComboView.RearEndIntervalm;
             sequence.Append(image.GetComponent<RectTransform>().DOScale(_FrameScales[index], Interval / 1000f * index));
             // The 810° spin and scale-up happen while the image is still hidden, and they set the
             // start pose it shrinks from after it appears.
             sequence.Join(image.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 810), Interval / 1000f * index,RotateMode.Fast));
            // Config percentage turned into 0–1. Every frame except the first uses this alpha, and
            // frame 0 stays fully opaque.
            float Alpha = GameConfigInfo.Default.ComboView.RearEndAlpha / 100f;
            if (index != 0)
                sequence.Join(image.DOColor(new Color(StartColor.r, StartColor.g, StartColor.b, Alpha), Interval/ 1000f * index));
            else
                sequence.Join(image.DOColor(new Color(StartColor.r, StartColor.g, StartColor.b,1), Interval/ 1000f * index));
            // The frame becomes visible only after its stagger delay, which makes later frames
            // appear one after another.
            sequence.AppendCallback(() =>
            {
                //延迟后显示节点
                image.gameObject.SetActive(true);
            });
            // Shrinks to 0.3 and unwinds to zero rotation over the first duration argument, which
            // OnPlay fills with the arrival time.
            sequence.Append(image.GetComponent<RectTransform>().DOScale(0.3f, ScaleTime));
            sequence.Join(image.transform.DORotate(Vector3.zero, ScaleTime));
            if (index != 0)
                sequence.Join(image.DOColor(new Color(EndColor.r, EndColor.g, EndColor.b, Alpha), ColorTime));
            else
                sequence.Join(image.DOColor(EndColor,ColorTime));
            // Restores the base scale and hides the frame, so a later play starts from a clean
            // state.
            sequence.OnComplete(() =>
            {
                image.GetComponent<RectTransform>().DOScale(_FrameScale, 0f);
                image.transform.Rotate(Vector3.zero);
                image.gameObject.SetActive(false);
            });
            // Tracked so UpdateDisplay and OnHide can kill it early.
            sequences.Add(sequence);
        }

        /// <summary>
        /// Milliseconds of the last result animation, set by whichever result handler ran most
        /// recently.
        /// </summary>
        public int GetWaitTime()
        {
            return waitTime;
        }

        /// <summary>
        /// 点击屏幕 
        /// </summary>
        /// <param name="SkillId">SkillId</param>
        /// <returns></returns>
        public int OnTouch(string SkillId = "")
        {
            // Returns -1 when OnPlay has not run since the last hide, meaning there is nothing to
            // grade.
            if (timeInfos.Count <= 0)
            {
                return -1;
            }
         
            //只判断第一个就可以了
            ComboTimeInfo info = timeInfos[0];
            if (info != null)
            {
                int HitNum = 0;
                // Converts the start mark into elapsed milliseconds. Example: UpdateView at 10.00
                // s and a tap at 10.35 s give 350. With a perfect window of 300–400 this returns
                // 2.
                HitTime = (Time.time - HitTime) * 1000f;
                
                // Perfect is checked first, so a time inside both windows counts as perfect. A
                // time outside both stays 0, which is a miss.
                if (HitTime >= info.Perfect.Minm && HitTime <= info.Perfect.Maxm)
                {
                    //完美命中
                    HitNum = 2;
                }
                else if (HitTime >= info.Succ.Minm && HitTime <= info.Succ.Maxm)
                {
                    //成功命中
                    HitNum = 1;
                }

				
                // Frames and guide lines stop at the moment of the tap, before the result colours
                // are applied.
                foreach (var img in imgs)
                {
                    img.DOKill();
                    img.gameObject.SetActive(false);
                }
                foreach (var img in LineImgDic.Values)
                {
                    img.DOKill();
                    img.fillAmount = 0;
                    img.gameObject.SetActive(false);
                }
                //设置提示
                SetTouchTip(SkillId,HitNum);
                //显示命中 显示类型 
                if (HitNum == 2)
                {
                    OnTouchPerfect();
                }
                else if (HitNum == 1)
                {
                    OnTouchSucc();
                }
                else if (HitNum == 0)
                {
                    OnTouchFail();
                }

                return HitNum;
            }

            return -1;
        }


        /// <summary>
        /// Stops every tween, hides all parts and clears the per-play lists, then passes null data.
        /// It also drops onComboTouchSkill, so callers must subscribe again for each show.
        /// </summary>
        public void OnHide()
        {
            HitTime = Time.time - HitTime;
            gameObject.SetActive(false);
            WhiteImg.DOKill();
            WhiteImg.gameObject.SetActive(false);
            FrameImg.gameObject.SetActive(false);
            IconImg.gameObject.SetActive(false);
            foreach (var img in imgs)
            {
                img.DOKill();
                img.gameObject.SetActive(false);
            }
            foreach (var sequence in sequences)
            {
                sequence.Kill();
            }

            onComboTouchSkill = null;
            sequences.Clear();
            _framePaths.Clear();
            foreach (var img in LineImgDic.Values)
            {
                img.DOKill();
                img.fillAmount = 0;
                img.gameObject.SetActive(false);
            }

            timeInfos.Clear();
            SetData(null);
            isPlay = false;
        }

        /// <summary>
        /// Pauses only tweens whose target is a frame image. Guide lines, icon and flash sequences
        /// are not paused here.
        /// </summary>
        public void OnStop()
        {
            foreach (var img in imgs)
            {
                img.DOPause();
            }
        }

        /// <summary>
        /// Switches frames and overlays to variant 1 when the skill has more than one combo timing,
        /// otherwise to variant 0, and resets their scale and colour.
        /// </summary>
        private void ChangeModelImg(SkillInfo info)
        {
            bool isNext = info.GetComboTimeList().Count > 1;
            foreach (var img in imgs)
            {
                ChangeImgIndex(img, isNext ? 1 : 0);
                img.GetComponent<RectTransform>().localScale = new Vector2(_FrameScale, _FrameScale);
                img.color = StartColor;
            }
            ChangeImgIndex(WhiteImg, isNext ? 1 : 0);
            ChangeImgIndex(FrameImg, isNext ? 1 : 0);
            SkillName.text = info.FloatName;
        }

        private void ChangeImgIndex(Image img, int index)
        {
            // Images without an IndexedImage component are left unchanged.
            var item = img.GetComponent<IndexedImage>();
            if (item)
                item.UpdateIndex(index);
        }

        private void OnTouchPerfect()
        {
            // With ClickMax at 1, the first perfect tap reaches the limit and schedules the hide.
            ClickNum++;
            var color = ColorHelper.HtmlToColor("#FFCF5D");
            SkillComboFrameConfig frameConfig = GameConfigInfo.Default.ComboView.PerfectComboFrameConfig;
            // The hide delay equals the longest duration in this config, so it does not cut the
            // result animation short.
            waitTime = GameConfigInfo.Default.ComboView.PerfectComboFrameConfig.GetMaxTime();
            SetViewColor(Color.white, color, color, frameConfig.FlyFrameTimem,frameConfig.FrameTimem, frameConfig.NameTimem, frameConfig.IconTimem, frameConfig.AlphaValue);
            PlayFlash(NameBg,1);
            PlayFlash(IconImg,1);
            if (ClickNum >= ClickMax)
            {
                // Delay is in milliseconds from config, converted to seconds for DOTween.
                DOVirtual.DelayedCall(waitTime / 1000f, OnDefaultHide);
            }
        }

        private void OnTouchSucc()
        {
            // Same counting as the perfect case, but with the success colour and config, plus
            // flashes on the frame and the white overlay.
            ClickNum++;
            var color = ColorHelper.HtmlToColor("#82E0D6");
            SkillComboFrameConfig frameConfig = GameConfigInfo.Default.ComboView.SuccComboFrameConfig1;
            waitTime = GameConfigInfo.Default.ComboView.SuccComboFrameConfig1.GetMaxTime();
            SetViewColor(Color.white, color, color, frameConfig.FlyFrameTimem,frameConfig.FrameTimem, frameConfig.NameTimem, frameConfig.IconTimem, frameConfig.AlphaValue);
            DOTween.Sequence();
            PlayFlash(NameBg,1);
            PlayFlash(IconImg,1);
            PlayFlash(FrameImg,1);
            // The white overlay flashes twice, which takes 0.48 s.
            PlayFlash(WhiteImg,2);
            if (ClickNum >= ClickMax)
            {
                DOVirtual.DelayedCall(waitTime / 1000f, OnDefaultHide);
            }
        }

        public void OnTouchFail()
        {
            // A miss resets both counters, so the next show starts from zero taps.
            ClickNum = 0;
            ClickMax = 0;
            var color = ColorHelper.HtmlToColor("#6F1A19");
            SkillComboFrameConfig frameConfig = GameConfigInfo.Default.ComboView.FailComboFrameConfig2;
            waitTime = GameConfigInfo.Default.ComboView.FailComboFrameConfig2.GetMaxTime();
            // The last argument also fades the name background and text, which the hit results
            // leave untouched.
            SetViewColor(color, color, color, frameConfig.FlyFrameTimem,frameConfig.FrameTimem, frameConfig.NameTimem, frameConfig.IconTimem, frameConfig.AlphaValue,true);

            ClicksGroup.gameObject.SetActive(false);
            DOVirtual.DelayedCall(waitTime / 1000f, OnDefaultHide);
        }

        /// <summary>
        /// Handles the case where no tap arrives in time. It acts like a miss with a grey colour,
        /// and also clears the guide lines, since OnTouch is not called on this path.
        /// </summary>
        public void Timeout()
        {
            ClickNum = 0;
            ClickMax = 0;
            var color = ColorHelper.HtmlToColor("#828282");
            SkillComboFrameConfig frameConfig = GameConfigInfo.Default.ComboView.TimeoutComboFrameConfig3;
            waitTime = GameConfigInfo.Default.ComboView.TimeoutComboFrameConfig3.GetMaxTime();
            SetViewColor(color, color, color, frameConfig.FlyFrameTimem,frameConfig.FrameTimem, frameConfig.NameTimem, frameConfig.IconTimem, frameConfig.AlphaValue,true);
            foreach (var img in LineImgDic.Values)
            {
                img.DOKill();
                img.fillAmount = 0;
                img.gameObject.SetActive(false);
            }

            ClicksGroup.gameObject.SetActive(false);
            // The hide is always scheduled, because a timeout ends the combo no matter what
            // ClickNum holds.
            DOVirtual.DelayedCall(waitTime / 1000f, OnDefaultHide);
        }

        /// <summary>
        /// Target of the delayed calls. It clears the counters before the full teardown in OnHide.
        /// </summary>
        void OnDefaultHide()
        {
            ClickNum = 0;
            ClickMax = 0;
            OnHide();
        }


        /// <summary>
        /// Durations are in milliseconds and Alpha is a percentage. Each part snaps to the start
        /// colour, then fades toward the same colour at the given alpha.
        /// </summary>
        private void SetViewColor(Color IconColor, Color FrameColor, Color NameColor,int FlyFrameTimem, int FrameTimem,
            int NameTimem, int IconTimem, int Alpha, bool ShowName = false)
        {
            foreach (var img in imgs)
            {
                img.color = IconColor;
                img.DOColor(new Color(IconColor.r, IconColor.g, IconColor.b, Alpha / 100f),FlyFrameTimem/1000f);
            }
            IconImg.DOKill();
            IconImg.color = IconColor;
            IconImg.DOColor(new Color(IconColor.r, IconColor.g, IconColor.b, Alpha / 100f), IconTimem / 1000f);
            FrameImg.DOKill();
            FrameImg.color = IconColor;
            FrameImg.DOColor(new Color(IconColor.r, IconColor.g, IconColor.b, Alpha / 100f), FrameTimem / 1000f);
            // Only miss and timeout pass true, so only they fade the name. SkillName keeps its
            // current colour as the tween start.
            if (ShowName)
            {
                NameBg.DOKill();
                NameBg.color = IconColor;
                NameBg.DOColor(new Color(IconColor.r, IconColor.g, IconColor.b, Alpha / 100f), NameTimem / 1000f);
                SkillName.DOKill();
                SkillName.DOColor(new Color(1,1,1, Alpha / 100f), NameTimem / 1000f);
            }
        }

        /// <summary>
        /// Each pass fades to opaque white and then to transparent, 0.12 s each, so one pass takes
        /// 0.24 s.
        /// </summary>
        private void PlayFlash(Image img,int Count)
        {
            Sequence sequence = DOTween.Sequence();
            for (int i = 0; i < Count; i++)
            {
                sequence.Append(img.DOColor(Color.white, 0.12f));
                sequence.Append(img.DOColor(new Color(1,1,1, 0f), 0.12f));
            }
            // Added to sequences, so a new display or a hide kills any flash still running.
            sequences.Add(sequence);
        }
    }
}
