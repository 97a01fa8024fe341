/*
 * Drives the appearance step of character creation on RoleIcon before moving on to
 * RoleCreatePanel. The left toggles choose a category page that fills TypeBtns and selects the
 * first button. The review switches choose between half and full body display. Random, template
 * and the default setup on open all push RoleShapeIconInfo entries into RoleIcon, and Next copies
 * RoleIcon's shape and avatar data into the cached character before showing RoleCreatePanel.
 */
using EnumsNET;
using Melvitor;
using Melvitor.UnityRex;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using ZalreRen.System;

namespace ZalreRenPanel
{
    public class RoleCreateShapePanel : BasePanel
    {
        public static string Name = "Panel_RoleCreateShape";
        [Header("RoleCreateShape")]
        public Button ReturnBtn;
        public Toggle[] LeftMainToggle;
        public Toggle[] RoleReviewSwitchs;
        public RoleCreateShapeTypeButtonView[] TypeBtns;
        public RoleShapeIconView RoleIcon;
        public Button TemplateBtn;
        public Button RandomBtn;
        public RoleCreateShapeSelectView SelectView;
        public Button NextBtn;

        public override void AddListeners()
        {
            base.AddListeners();

            for (int i = 0; i < LeftMainToggle.Length; i++)
            {
                // Each handler captures its own copy of the loop index; capturing i itself would
                // give every handler the final value.
                int index = i;
                Listeners += LeftMainToggle[i].AsRexListener().Subscribe(isOn =>
                {
                    if (isOn)
                    {
                        SetBtns(UICommonConfig.Default.RoleShapButtonIcons.GetList(index));
                    }
                });
            }

            for (int i = 0; i < RoleReviewSwitchs.Length; i++)
            {
                int index = i;
                Listeners += RoleReviewSwitchs[i].AsRexListener().Subscribe(isOn =>
                {
                    if (isOn)
                    {
                        // Switch 0 chooses half view and any other switch full view.
                        SwitchAll(index != 0);
                    }
                });
            }

            Listeners += ReturnBtn.AsRexListener().Subscribe(_ => {
                OnClickReturn();
            });

            Listeners += NextBtn.AsRexListener().Subscribe(_ => {
                // The cached character takes the shape and avatar data from RoleIcon at this
                // moment, and RoleCreatePanel reads them later.
                Data.dataCache.Data.Charater.RoleShape = RoleIcon.DisplayedData;
                Data.dataCache.Data.Charater.RoleShapeAvatar = RoleIcon.AvatarInfo;
                Data.dataCache.Data.Charater.RoleShapeBmAvatar = RoleIcon.BmAvatarInfo;
                UIManager.Instance.Show(RoleCreatePanel.Name, null);
            });

            Listeners += RandomBtn.AsRexListener().Subscribe(_ => {
                OnClickRandom();
            });

            Listeners += TemplateBtn.AsRexListener().Subscribe(_ => {
                OnClickTemp();
            });
        }
        /// <summary>
        /// For each RoleShapeSubType that has data, the first matching entry in storage order is
        /// set on RoleIcon.
        /// </summary>
        private void InitDefaultShape()
        {
            foreach (var type in EnumsNET.Enums.GetValues<RoleShapeSubType>())
            {
                var list = DataStorage.GetObjects<RoleShapeIconInfo>().Where(o => o.Type == type).ToList();
                if (list.Count > 0)
                {
                    RoleIcon.SetData(list[0]);
                }
            }
        }
        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            RoleIcon.SetMode(ShapeIconViewType.CreateHalf);

            // The initial shape comes from the first DynamicAttr entry of the character's info,
            // and InitDefaultShape later in Open overwrites it.
            RoleIcon.SetData(Data.dataCache.Data.Charater.GetInfoObject().BaseInfo.DynamicAttr[0].GetRoleShapeObject());

            // Toggle 1 is set on before toggle 0 so that the change on toggle 0 fires; the
            // explicit SetBtns call below fills the buttons even when toggle 0 was already on and
            // no change fires.
            LeftMainToggle[1].isOn = true;
            LeftMainToggle[0].isOn = true;
            SetBtns(UICommonConfig.Default.RoleShapButtonIcons.GetList(0));
            SelectView.SetData(RoleIcon);

            // Likewise switch 1 is set on last, so when these toggles change the view ends up in
            // full mode.
            RoleReviewSwitchs[0].isOn = true;
            RoleReviewSwitchs[1].isOn = true;
            InitDefaultShape();
        }

        /// <summary>
        /// Fills TypeBtns from the list, clears any buttons beyond its length, then selects the
        /// first button and raises the type-selected event with its data; an empty list clears
        /// every button and selects nothing.
        /// </summary>
        private void SetBtns(List<RoleShapeButtonIconInfo> list)
        {
            for (int i = 0; i < TypeBtns.Length; i++)
            {
                if (i < list.Count)
                {
                    TypeBtns[i].SetData(list[i]);
                }
                else
                {
                    TypeBtns[i].SetData(null);
                }
            }
            if (list.Count > 0)
            {
                TypeBtns[0].TypeToggle.isOn = true;
                Rexes.RoleCreateShapeTypeButtonSelected.Invoke(TypeBtns[0].DisplayedData);
            }
        }

        private void OnClickReturn()
        {
            if (Get<NetworkSubSystem>().isConnectLoginServer)
            {
                Get<NetworkSubSystem>().Client.Close("返回登录");
                Get<NetworkSubSystem>().isNeedReConnect = false;
            }
            UIManager.Instance.ShowLogin();
            Close();
        }
        int tempIndex = 0;
        
        private void OnClickTemp()
        {
            var mainPlayerExInfo = Data.dataCache.Data.Charater.GetInfoObject().ExInfo as MainPlayerExInfo;
            if (mainPlayerExInfo == null)
            {
                return;
            }

            // The index moves on before it is used, so the first click shows template 1. Example:
            // with three templates, clicks show 1, 2, 0, 1.
            tempIndex++;
            tempIndex %= mainPlayerExInfo.RoleShapeTemps.Count;
            var tempInfo = mainPlayerExInfo.RoleShapeTemps[tempIndex];
            for (int i = 0; i < tempInfo.Shapes.Count; i++)
            {
                // Shape ids that are not found in storage are skipped, and the other parts of the
                // template are still applied.
                var shapeInfo = DataStorage.GetObject<RoleShapeIconInfo>(tempInfo.Shapes[i]);
                if (shapeInfo!=null)
                RoleIcon.SetData(shapeInfo);
            }
        }
        
        private void OnClickRandom()
        {
            // Each subtype that has data gets one entry chosen at random from its list.
            foreach (RoleShapeSubType type in Enums.GetValues<RoleShapeSubType>())
            {
                var list = DataStorage.GetObjects<RoleShapeIconInfo>().Where(o => o.Type == type).ToList();
                if (list.Count > 0)
                {
                    RoleIcon.SetData(list[UnityEngine.Random.Range(0,list.Count)]);
                }
            }
        }

        private void SwitchAll(bool isOn)
        {
            RoleIcon.SetMode(isOn ? ShapeIconViewType.CreateFull : ShapeIconViewType.CreateHalf);
            // Full view is drawn at 0.9 scale and half view at 1.1.
            RoleIcon.transform.localScale = isOn ? new Vector3(0.9f, 0.9f, 1): new Vector3(1.1f, 1.1f, 1f);
        }
    }
}
