using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.RefineEffectModel;

namespace ZalreRen
{
    /// <summary>
    /// Vertical effect row: name as title, description below.
    /// </summary>
    public class EffectTextCellV : ViewBehaviour<EffectInfo>
    {
        public Text title;
        public Text desc;

        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            title.text = DisplayedData.Name;
            desc.text = DisplayedData.Desc;
        }

    }
}
