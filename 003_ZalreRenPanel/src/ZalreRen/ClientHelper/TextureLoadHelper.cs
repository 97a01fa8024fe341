/*
 * Extension methods that load a sprite by path through ResHelper and apply it to a UI Image or a
 * SpriteRenderer, plus a grey toggle for Images. Each loader first hides the target with a clear
 * color. In the load callback it skips targets destroyed in the meantime, clears the sprite when
 * the load returned nothing, and otherwise assigns the sprite and restores a visible color.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace ZalreRen.ClientHelper
{
    public static class TextureLoadHelper
    {
        /// <summary>
        /// Paths are rewritten first: "ui/" becomes "UI/" and any "UI/item/" is removed, so
        /// "ui/item/sword" loads "sword".
        /// </summary>
        public static void SetSprite(this Image image, string path ,bool isSetNativeSize = true)
        {
            path = path.Replace("ui/", "UI/");
            path = path.Replace("UI/item/", "");
            // The Image stays invisible until the callback runs, so the previous sprite is not
            // shown while the new one loads.
            image.color = Color.clear;
            ResHelper.LoadAssetAsyncSprite(path, (Sprite Result) =>
            {
                // Unity's == treats destroyed objects as null, so an Image destroyed before the
                // load finishes is left alone.
                if (image == null)
                    return;
                if (Result == null)
                {
                    image.color = Color.clear;
                    image.sprite = null;
                    return;
                }
                if (image != null)
                {
                    if (image.sprite != Result)
                        image.sprite = Result;
                    image.color = Color.white;
                  
                    if (isSetNativeSize)
                        image.SetNativeSize();
                }
            });
        }
        /// <summary>
        /// Same as the overload above, except the loaded sprite is tinted with color instead of
        /// white.
        /// </summary>
        public static void SetSprite(this Image image, string path, Color color, bool isSetNativeSize = true)
        {
            path = path.Replace("ui/", "UI/");
            path = path.Replace("UI/item/", "");
            image.color = Color.clear;
            ResHelper.LoadAssetAsyncSprite(path, (Sprite Result) =>
            {
                if (image == null)
                    return;
                if (Result == null)
                {
                    image.color = Color.clear;
                    image.sprite = null;
                    return;
                }
                if (image.sprite != Result)
                    image.sprite = Result;
                image.color = color;

                if (isSetNativeSize)
                    image.SetNativeSize();
            });
        }

        /// <summary>
        /// 设置灰化
        /// </summary>
        /// <param name="image"></param>
        /// <param name="isGray"></param>
        public static void SetGray(this Image image, bool isGray)
        {
            // Adds ImageGray on first use and reuses it afterwards.
            var gray = image.GetComponent<ImageGray>();

            if(gray ==null)
            {
                gray = image.gameObject.AddComponent<ImageGray>();
            }

            gray.SetGray(isGray);
        }

        /// <summary>
        /// This overload does no path rewriting and no native sizing; the path goes to ResHelper
        /// unchanged.
        /// </summary>
        public static void SetSprite(this SpriteRenderer image, string path)
        {
            image.color = Color.clear;
            ResHelper.LoadAssetAsyncSprite(path, (Sprite Result) =>
            {
                if (image == null)
                    return;
                if (Result == null)
                {
                    image.color = Color.clear;
                    image.sprite = null;
                    return;
                }
                if (image.sprite != Result)
                    image.sprite = Result;
                image.color = Color.white;
            });
        }
    }
}
