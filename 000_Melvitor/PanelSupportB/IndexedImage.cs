using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Melvitor.Extensions.Unity
{
    /// <summary>
    /// An Image that shows one of a fixed list of sprites, picked by index (element icons, quality
    /// frames, on/off states ...). The sprites are set on the prefab.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class IndexedImage : MonoBehaviour
    {
        public List<Sprite> Sprites = new List<Sprite>();

        /// <summary>
        /// The index last shown.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Shows the sprite at index on this object's Image; an index outside the list leaves the
        /// picture as it is.
        /// </summary>
        public void UpdateIndex(int index)
        {
            Index = index;
            var image = GetComponent<Image>();
            if (image != null && Sprites != null && index >= 0 && index < Sprites.Count)
                image.sprite = Sprites[index];
        }
    }
}
