/*
 * Wraps a list of map blocks with the same layout and routines as MakeMapRewardBlocks, using the
 * node name "blocks" for the list. Read, Write, Clone, ObjectEquals and Exchange are static, take
 * the instance as object and cast it back. Each list element is handed to
 * MapModelFormatter.MapBlockInfoTypeInfo for its own read, write, clone or comparison.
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
    public  class MakeMapRewardBlocksResult
    {
        #region MakeMapRewardBlocksResult

		public static object ReadMakeMapRewardBlocksResult(Melvitor.IDataReader reader)
		{
				// A fresh instance is built before reading, so its list starts empty and only
				// gains the elements found under "blocks".
				MakeMapRewardBlocksResult value = new MakeMapRewardBlocksResult();
						
				foreach (Melvitor.IDataReader reader_blocks in reader.Nodes("blocks"))
				{
						value.blocks.Add((MapModels.MapBlockInfo)MapModels.MapModelFormatter.MapBlockInfoTypeInfo.Read(reader_blocks));
				}
					
			return value;
		}

		public static void WriteMakeMapRewardBlocksResult(Melvitor.IDataWriter writer, object value)
		{
				MakeMapRewardBlocksResult _value = (MakeMapRewardBlocksResult)value;

			// Writing a null object emits no nodes at all. A null list is different: it is emitted
			// below as an empty "blocks" group.
			if (_value == null)
			{
				return;
			}
				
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

		public static object CloneMakeMapRewardBlocksResult(object source, object target, bool autoNew)
		{
			// With no source, autoNew decides between returning a new empty instance and returning
			// null, and any supplied target is left untouched.
			if (source == null)
			{
				if (autoNew)
				{
					return new MakeMapRewardBlocksResult();
				}
				else
				{
					return null;
				}
			}
				
			MakeMapRewardBlocksResult _source = (MakeMapRewardBlocksResult)source;
			MakeMapRewardBlocksResult _target = target != null ? (MakeMapRewardBlocksResult)target : new MakeMapRewardBlocksResult();
				
			// Clearing first means elements already in the target do not survive. Each source
			// element is cloned with a null target, so none of the target's old elements is reused
			// as a clone destination.
			_target.blocks.Clear();
			foreach (MapModels.MapBlockInfo item in _source.blocks)
				{
					_target.blocks.Add((MapModels.MapBlockInfo)MapModels.MapModelFormatter.MapBlockInfoTypeInfo.Clone(item, null, autoNew));
				}

			return _target;
		}

        public static bool ObjectEqualsMakeMapRewardBlocksResult(object obj1, object obj2)
        {
	        MakeMapRewardBlocksResult o1 = (MakeMapRewardBlocksResult)obj1;
	        MakeMapRewardBlocksResult o2 = (MakeMapRewardBlocksResult)obj2;

	        // Two nulls compare equal and a single null compares unequal, before any field is
	        // read.
	        if (o1 == null && o2 == null)
	        {
		        return true;
	        }
		        
	        if (o1 == null || o2 == null)
	        {
		        return false;
	        }
			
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
	        
        public static void ExchangeMakeMapRewardBlocksResult(object obj, Melvitor.IExchange ex)
        {
	        MakeMapRewardBlocksResult value = (MakeMapRewardBlocksResult)obj;

	        if (value == null)
	        {
		        return;
	        }

            // The exchange may hand back a different list instance, which then replaces the field.
            value.blocks = (List<MapModels.MapBlockInfo>)ex.Exchange("blocks", value.blocks);
		}

        #endregion

        /// <summary>
        /// 随机地块信息集合
        /// </summary>
        public List<MapBlockInfo> blocks = new List<MapBlockInfo>();
    };
}
