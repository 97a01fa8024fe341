/*
 * Two plain data holders: AttrNode pairs an attribute type with a base value and an added value,
 * and AttrInfoParam groups a title with a list of such nodes plus three display flags, HasTips
 * defaulting to true.
 */
using System.Collections.Generic;
using Melvitor;
using UnityEngine;
using UnityEngine.UI;
using Melvitor.Rex;
using Melvitor.UnityRex;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.AttributeModel;

namespace ZalreRenPanel.RoleInfoPage
{
    public class AttrNode
    {
        public AttrTypes type;
        public int Value;
        public int AddValue;
    }

    public class AttrInfoParam
    {
        public string Title;
        public List<AttrNode> nodes;
        public bool isEleAttr = false;
        public bool isInfoAttr = false;
        public bool HasTips = true;

    }
}
