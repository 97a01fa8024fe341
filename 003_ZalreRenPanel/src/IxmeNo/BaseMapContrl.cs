/*
 * Base behaviour for objects placed on the map grid: it converts the transform position, raised by
 * 0.3 units, into a map cell, lists the adjacent cells, and drives an optional Light2D from a
 * LightConfigInfo. Setting LightInfo applies intensity, inner radius and color at once and tweens
 * the outer radius over one second. ShowLight then decides whether the light is on: only at night
 * or while the morning light shows, and never when intensity is zero or below. Subclasses call
 * AddListeners so time updates and scene-init completion re-run ShowLight; OnDestroy stops any
 * running tween.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using Melvitor.UnityRex;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;
using ZalreRen.ClientHelper;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.ViewModels;

namespace IxmeNo
{
    public class BaseMapContrl : RexBehaviour
    {
        /// <summary>
        /// A single list is reused by every call, so callers all hold the same instance and its
        /// contents are replaced on the next call.
        /// </summary>
        private List<Vector3Int> neighbors = new List<Vector3Int>();

        /// <summary>
        /// 取当级附近8格
        /// </summary>
        /// <returns></returns>
        public List<Vector3Int> GetNeighbors(float size = 1f)// size 1 上下左右   size 1.5 包括4个角
        {
            // A size below 1 returns an empty list; size 1 gives 4 cells, size 1.5 or more gives
            // 8.
            neighbors.Clear();

            if (size >= 1f)
            {
                //上下左右
                up = mapPos + Vector3Int.up;
                right = mapPos + Vector3Int.right;
                left = mapPos - Vector3Int.right;
                down = mapPos - Vector3Int.up;

                neighbors.Add(up);
                neighbors.Add(right);
                neighbors.Add(left);
                neighbors.Add(down);
            }

            // Corners are appended after the four sides, so the order is always up, right, left,
            // down, then the corners.
            if (size >= 1.5f)
            {
                //4个角
                upLeft = mapPos + Vector3Int.up - Vector3Int.right;
                upRight = mapPos + Vector3Int.up + Vector3Int.right;
                downLeft = mapPos - Vector3Int.up - Vector3Int.right;
                downRight = mapPos - Vector3Int.up + Vector3Int.right;

                neighbors.Add(upLeft);
                neighbors.Add(upRight);
                neighbors.Add(downLeft);
                neighbors.Add(downRight);
            }

            return neighbors;
        }

        public Light2D light2D;
        public virtual LightConfigInfo LightInfo
        {
            get => lightInfo;
            set
            {
                lightInfo = value;
                {
                    if (light2D != null)
                    {
                        if (lightInfo != null)
                        {
                            // Config values are stored in hundredths: an Intensity of 80 becomes
                            // 0.8, an InnerRadius of 150 becomes 1.5.
                            light2D.intensity = lightInfo.Intensity / 100f;
                            light2D.pointLightInnerRadius
                                 = lightInfo.InnerRadius / 100f;
                            light2D.color = ColorHelper.HtmlToColor("#" + lightInfo.ColorStr);
                            // The radius is only tweened when it actually changes, and any earlier
                            // tween is killed first so two tweens never write the radius at once.
                            if (light2D.pointLightOuterRadius != lightInfo.OuterRadius / 100f)
                            {
                                if (lightTween != null)
                                    lightTween.Kill();
                                lightTween = DOTween.To(a =>
                                {
                                    light2D.pointLightOuterRadius = a;
                                }, light2D.pointLightOuterRadius, lightInfo.OuterRadius / 100f, 1)
                                .SetEase(Ease.Linear);
                            }
                        }
                        else
                        {
                            // With no config the intensity drops to 0, which makes ShowLight
                            // disable the light.
                            light2D.intensity = 0;
                        }
                    }
                };

                ShowLight();
            }
        }

        protected Tweener lightTween;

        /// <summary>
        /// Both managers are resolved through Get on every access rather than being cached.
        /// </summary>
        protected MapManager mapSubSystem => Get<MapManager>();
        protected DataManager dataManager => Get<DataManager>();

        protected MapAreaInfo onLightSpecArea;

        /// <summary>
        /// 映射坐标
        /// </summary>
        public Vector3Int mapPos => mapSubSystem.GetMapPos(transform.position + Vector3.up * 0.3f);

        /// <summary>
        /// Written by GetNeighbors and holding the cells from its most recent call.
        /// </summary>
        private Vector3Int up, right, left, down, upLeft, upRight, downLeft, downRight;

        private LightConfigInfo lightInfo;

        protected virtual void AddListeners()
        {
            var data = Get<DataManager>().dataCache;
            Listeners += Rexes.APtimeUpdate.AsRexListener().Subscribe(a =>
            {
                ShowLight();
            });
            Listeners += Rexes.InitSceneComplete.AsRexListener().Subscribe(a =>
            {
                ShowLight();
            });
            ShowLight();
        }
        protected virtual void ShowLight()
        {
            if (light2D == null)
                return;

            // Zero intensity wins over the time of day: the light stays off whatever isNight says.
            if (light2D.intensity <= 0)
            {
                light2D.enabled = false;
                return;
            }

            // The enabled flag is only changed when the day/night state disagrees with it.
            if (light2D.enabled)
            {
                if (!Get<DataManager>().isNight && !mapSubSystem.IsMorningLightShow)
                    light2D.enabled = false;
            }
            else
            {
                if (Get<DataManager>().isNight || mapSubSystem.IsMorningLightShow)
                    light2D.enabled = true;
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Killing the tween on destroy stops it writing to the radius of a destroyed light.
            if (lightTween != null)
                lightTween.Kill();
        }
    }
}
