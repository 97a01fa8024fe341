/*
 * A key-position block that destroys all its child objects whenever it is given a null block or
 * one without ExInfo; because RemoveMapBlock clears ExInfo first, a removal always empties it.
 */
using UnityEngine;
using ZalreRen.ClientHelper;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.ViewModels;

namespace IxmeNo
{
    public class MapKeyPosContrl : BaseMapBlockContrl<MapKeyPosInfo>
    {
        public override void SetMapBlock(MapBlockInfo mapBlock)
        {
            base.SetMapBlock(mapBlock);
            if (mapBlock == null|| mapBlock.ExInfo == null)
            {
                Clear();
                return;
            }
        }


        public void Clear()
        {
            // Children are destroyed from last to first.
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                Destroy(transform.GetChild(i).gameObject);
            }
        }
    }
}
