/*
 * Holds a list of map block descriptions and supplies static read, write, clone, equality and
 * exchange routines for it. Every routine passes each list element to
 * MapModelFormatter.MapBlockInfoTypeInfo, so the format of a single block is defined there, and
 * this class only handles the list shape under the node name "blocks". Read and Write use the same
 * node name, so a written object reads back with its blocks in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor.Rex;

namespace ZalreRen.Models.MapModels
{
    /// <summary>
    /// 制作地图随机产生的地块摘要对象
    /// </summary>
    public  class MakeMapRewardBlocks
    {
        #region MakeMapRewardBlocks

		public static object ReadMakeMapRewardBlocks(Melvitor.IDataReader reader)
		{
				MakeMapRewardBlocks value = new MakeMapRewardBlocks();
						
				// Each child node under "blocks" becomes one element, appended in reader order.
				// With no such children, the list stays the empty one created by the field
				// initializer.
				foreach (Melvitor.IDataReader reader_blocks in reader.Nodes("blocks"))
				{
						value.blocks.Add((MapModels.MapBlockInfo)MapModels.MapModelFormatter.MapBlockInfoTypeInfo.Read(reader_blocks));
				}
					
			return value;
		}

		public static void WriteMakeMapRewardBlocks(Melvitor.IDataWriter writer, object value)
		{
				MakeMapRewardBlocks _value = (MakeMapRewardBlocks)value;

			if (_value == null)
			{
				return;
			}
				
			// A null list is still written as a "blocks" group with a count of zero. The stored
			// shape therefore matches an empty list and reads back as an empty list rather than
			// null.
			if (_value.blocks != null)
			{
                var blocks = writer.Nodes("blocks", _value.blocks.Count);
                foreach (MapModels.MapBlockInfo item in _value.blocks)
                {
						MapModels.MapModelFormatter.MapBlockInfoTypeInfo.Write(blocks.Item(), item);
				}
                blocks.Finish();
            }
			else
			{
				writer.Nodes("blocks", 0).Finish();
			}

		}

		public static object CloneMakeMapRewardBlocks(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new MakeMapRewardBlocks();
				}
				else
				{
					return null;
				}
			}
				
			MakeMapRewardBlocks _source = (MakeMapRewardBlocks)source;
			MakeMapRewardBlocks _target = target != null ? (MakeMapRewardBlocks)target : new MakeMapRewardBlocks();
				
			// The target's existing list object is cleared and reused rather than replaced. A
			// target holding 3 blocks, cloned from a source holding 2, ends with exactly those 2.
			_target.blocks.Clear();
			foreach (MapModels.MapBlockInfo item in _source.blocks)
				{
					_target.blocks.Add((MapModels.MapBlockInfo)MapModels.MapModelFormatter.MapBlockInfoTypeInfo.Clone(item, null, autoNew));
				}

			return _target;
		}

        public static bool ObjectEqualsMakeMapRewardBlocks(object obj1, object obj2)
        {
	        MakeMapRewardBlocks o1 = (MakeMapRewardBlocks)obj1;
	        MakeMapRewardBlocks o2 = (MakeMapRewardBlocks)obj2;

	        if (o1 == null && o2 == null)
	        {
		        return true;
	        }
		        
	        if (o1 == null || o2 == null)
	        {
		        return false;
	        }
			
	        // The comparison depends on order: lists [A, B] and [B, A] have equal counts but fail
	        // at index 0.
	        if (o1.blocks.Count != o2.blocks.Count)
	        {
		        return false;
	        }

	        for (int i = 0; i < o1.blocks.Count; i++)
	        {
		        if (!MapModels.MapModelFormatter.MapBlockInfoTypeInfo.ObjectEquals(o1.blocks[i], o2.blocks[i]))
		        {
			        return false;
		        }
		    }
				
            return true;
        }
	        
        public static void ExchangeMakeMapRewardBlocks(object obj, Melvitor.IExchange ex)
        {
	        MakeMapRewardBlocks value = (MakeMapRewardBlocks)obj;

	        if (value == null)
	        {
		        return;
	        }

            value.blocks = (List<MapModels.MapBlockInfo>)ex.Exchange("blocks", value.blocks);
		}

        #endregion

        /// <summary>
        /// 随机地块信息集合
        /// </summary>
        public List<MapBlockInfo> blocks = new List<MapBlockInfo>();
};
}
