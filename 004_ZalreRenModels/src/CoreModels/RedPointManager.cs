/*
 * Keeps a player's lit red points as Int2 pairs whose U is a role-scoped key and V a value, and
 * pushes changes to PlayerDataCache as a RedPointsNotify. Setting a point also lights every
 * missing ancestor up the configured parent chain. Clearing a point removes it and may continue to
 * its parent. The parent chain comes from a static dictionary built once from all RedPointInfo
 * objects and shared by every manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using Melvitor.Rex;
namespace ZalreRen.Models.CoreModels
{
	public class RedPointManager
	{
		/// <summary>
		/// Each Int2 pairs a key in U with a state in V; lookups take the first entry whose U
		/// matches.
		/// </summary>
		public List<Int2> m_redPointDatas = new List<Int2>();

		/// <summary>
		/// RedPointFatherId is the configured parent type, while RedPointChilds and RedPointFather
		/// are links filled in by the second pass of GetRedPointsDict.
		/// </summary>
		public class RedPointCell
		{
			public RedPointType SelfRedPoint;
			public RedPointType RedPointFatherId;
			public List<RedPointCell> RedPointChilds = new List<RedPointCell>();
			public RedPointCell RedPointFather;
		}

		//根据角色将红点的ID分割开。
		public static int ROLE_INDEX_INTERVAL =  100;

		/// <summary>
		/// Replaces a null list and null entries with empty ones, because the Find predicates read
		/// o.U on every entry.
		/// </summary>
		public void FixData()
		{
			if (m_redPointDatas == null)
				m_redPointDatas = new List<Int2>();
			for (int i = 0; i < m_redPointDatas.Count; i++)
			{
				if (m_redPointDatas[i] == null)
					m_redPointDatas[i] = new Int2();
			}
		}

		//获取服务器缓存中的红点值
		public int GetRedPointStateInt(RedPointType redType)
        {
			// Uses the bare type value as the key, with no role offset, and reports 0 when no
			// entry exists.
			int redKey = (int)redType;
			var redPoint = m_redPointDatas.Find(o => o.U == redKey);
			if (redPoint == null)
            {
				return 0;
			}
			return redPoint.V;
		}

		//设置红点值
		public void SetRedPointState(PlayerDataCache cache,RedPointType redType,int value)
        {
			int redKey = (int)redType;
			var redPoint = m_redPointDatas.Find(o => o.U == redKey);
			if (redPoint == null)
			{
                redPoint = new Int2() { U = redKey,V = value };
                m_redPointDatas.Add(redPoint);
			}
            else
            {
				redPoint.V = value;
			}
			// Only the entry just set is sent, and the notify goes out even when the value did not
			// change.
			List<Int2> redPoints = new List<Int2>();
			redPoints.Add(redPoint);
			cache.UpdateRedPointsNotify(new RedPointsNotify() { redPoints = redPoints });
		}

		//激活某个红点
		public void SetRedPoint(PlayerDataCache cache,int openKey)
		{
			// The inline walk collects every entry it creates so the whole chain goes out as one
			// notify; nothing is sent if all were already lit.
			List<Int2> changedPointDatas = new List<Int2>();
			SetRedPointInline(cache, openKey, changedPointDatas);
			if (changedPointDatas.Count > 0)
			{
				cache.UpdateRedPointsNotify(new RedPointsNotify() { redPoints = changedPointDatas });
			}
		}
		
		//激活红点内部实现
		public void SetRedPointInline(PlayerDataCache cache ,int openKey,List<Int2> changedPointDatas)
		{
			var pointsDict = GetRedPointsDict();
			
            int roleId = openKey / ROLE_INDEX_INTERVAL;
			int redKey = openKey % ROLE_INDEX_INTERVAL;
			RedPointCell cellInfo = null;
			// A type missing from the configured tree stops the walk without touching the list.
			if (!pointsDict.TryGetValue((RedPointType)redKey,out cellInfo))
            {
				return;
            }

			// An existing entry is left as it is, but the walk still moves on to the parent so
			// that missing ancestors get lit.
			if (m_redPointDatas.Find(o => o.U == openKey) == null)
            {
				Int2 redPoint = new Int2() { U = openKey ,V = 1 };
				m_redPointDatas.Add(redPoint);
				changedPointDatas.Add(redPoint);
			}

			if (cellInfo.RedPointFatherId != 0)
            {
				// The parent key keeps the same role: 305 whose parent type is 2 recurses with
				// 302, and a parent id of 0 ends the chain.
				SetRedPointInline(cache,roleId * ROLE_INDEX_INTERVAL + (int)cellInfo.RedPointFatherId, changedPointDatas);
			}
		}

		//清除某个红点
		public void ClearRedPoint(PlayerDataCache cache, int openKey)
		{
			List<Int2> changedPointDatas = new List<Int2>();
			ClearRedPointInline(cache, openKey, changedPointDatas);
			if (changedPointDatas.Count > 0)
			{
				cache.UpdateRedPointsNotify(new RedPointsNotify() { redPoints = changedPointDatas });
			}
		}

		//清除某个红点
		public void ClearRedPointInline(PlayerDataCache cache, int openKey,List<Int2> changedPointDatas)
		{
			var pointsDict = GetRedPointsDict();

            int roleId = openKey / ROLE_INDEX_INTERVAL;
			int redKey = openKey % ROLE_INDEX_INTERVAL;
            RedPointCell cellInfo = null;
            if (!pointsDict.TryGetValue((RedPointType)redKey, out cellInfo))
            {
                return;
            }

            // A point that is not lit stops the clear here, so its parents keep their state.
            bool canClearFather = true;
            if(m_redPointDatas.Find(o => o.U == openKey) == null)
			{
				canClearFather = false;
			}

			if (canClearFather)
			{
				for (int i = 0; i < m_redPointDatas.Count; i++)
				{
					var curPoint = m_redPointDatas[i];
					if (curPoint.U == openKey)
					{
						m_redPointDatas.RemoveAt(i);
						// The removed entry is reported with V set to 0, so the notify carries 0
						// for that key.
						curPoint.V = 0;
						changedPointDatas.Add(curPoint);
						break;
					}
				}

                // The parent is cleared only when none of its other children are still lit.
                if (cellInfo.RedPointFatherId != 0 && (cellInfo.RedPointFather == null ||
                    !cellInfo.RedPointFather.RedPointChilds.Any(c => m_redPointDatas.Exists(o => o.U == roleId * ROLE_INDEX_INTERVAL + (int)c.SelfRedPoint))))
                {
                    // When RedPointFather is null, the parent type is not a dictionary key, so
                    // this call returns at its lookup; the sibling check above uses the same role
                    // offset as the cleared key.
                    ClearRedPointInline(cache,roleId * ROLE_INDEX_INTERVAL + (int)cellInfo.RedPointFatherId, changedPointDatas);
                }
            }
		}
		
		/// <summary>
		/// Shared by all managers and built only on a call that finds it null; later calls return
		/// the same instance.
		/// </summary>
		public static Dictionary<RedPointType,RedPointCell> m_redPointsDict = null;
		public static Dictionary<RedPointType ,RedPointCell> GetRedPointsDict()
		{
			if (m_redPointsDict != null)
				return m_redPointsDict;

			m_redPointsDict = new Dictionary<RedPointType, RedPointCell>();
			var standardRandomEvents = DataStorage.GetObjects<RedPointInfo>();
			foreach (var cell in standardRandomEvents)
			{
				RedPointCell redPointCell = new RedPointCell();
				redPointCell.SelfRedPoint = cell.SelfRedPoint;
				redPointCell.RedPointFatherId = cell.FatherRedPoint;
				// Dictionary.Add throws if two RedPointInfo objects have the same SelfRedPoint.
				m_redPointsDict.Add(redPointCell.SelfRedPoint,redPointCell);
			}

			// Linking runs only after every cell exists, so a child can find a parent listed
			// later; a cell whose parent type is not a key stays a root.
			foreach(var cell in m_redPointsDict.Values)
            {
				RedPointCell outPoint = null;
                if (m_redPointsDict.TryGetValue(cell.RedPointFatherId,out outPoint))
				{
                    outPoint.RedPointChilds.Add(cell);
					cell.RedPointFather = outPoint;
				}
            }

			return m_redPointsDict;
		}

		public static object ReadRedPointManager(IDataReader reader)
		{
			RedPointManager dataNode = new RedPointManager();
			foreach (IDataReader node in reader.Nodes("m_redPointDatas"))
			{
				dataNode.m_redPointDatas.Add((Int2)CoreModelFormatter.Int2TypeInfo.Read(node));
			}
			return dataNode;
		}
		public static void WriteRedPointManager(IDataWriter writer, object value)
		{
			RedPointManager dataNode = (RedPointManager)value;
			if (dataNode == null)
				return;
			if (dataNode.m_redPointDatas != null)
			{
				IDataArrayWriter w1 = writer.Nodes("m_redPointDatas", dataNode.m_redPointDatas.Count);
				foreach (Int2 item in dataNode.m_redPointDatas)
				{
					CoreModelFormatter.Int2TypeInfo.Write(w1.Item(), item);
				}
				w1.Finish(); 
			}
			else
			{
				// A null list is written as an empty array, so the node is still present.
				writer.Nodes("m_redPointDatas", 0).Finish();
			}
		}
		public static object CloneRedPointManager(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew) return new RedPointManager();
				else return null;
			}
			RedPointManager src = (RedPointManager)source;
			RedPointManager dest = (target != null) ? (RedPointManager)target : new RedPointManager();
			// The destination list is cleared first, then each Int2 is passed through
			// Int2TypeInfo.Clone with a null target.
			dest.m_redPointDatas.Clear();
			foreach (Int2 item in src.m_redPointDatas)
			{
				dest.m_redPointDatas.Add((Int2)CoreModelFormatter.Int2TypeInfo.Clone(item, null, autoNew));
			}
			return dest; 
		}
		public static bool ObjectEqualsRedPointManager(object obj1, object obj2)
		{
			RedPointManager a = (RedPointManager)obj1;
			RedPointManager b = (RedPointManager)obj2;
			if (a == null && b == null) return true;
			if (a == null || b == null) return false;
			// Equality is order-sensitive: it needs the same count and an equal Int2 at each
			// index.
			if (a.m_redPointDatas.Count != b.m_redPointDatas.Count) return false;
			for (int i = 0; i < a.m_redPointDatas.Count; i++)
			{
				if (!CoreModelFormatter.Int2TypeInfo.ObjectEquals(a.m_redPointDatas[i], b.m_redPointDatas[i])) return false;
			}
			return true; 
		}
		public static void ExchangeRedPointManager(object obj, IExchange ex)
		{
			RedPointManager dataNode = (RedPointManager)obj;
			if (dataNode == null)
				return;
			dataNode.m_redPointDatas = (List<Int2>)ex.Exchange("m_redPointDatas", dataNode.m_redPointDatas);
		}
	}

    /// <summary>
    /// Change payload handed to UpdateRedPointsNotify; its routines mirror the manager's list
    /// handling under the node name "redPoints".
    /// </summary>
    public class RedPointsNotify
    {
		public List<Int2> redPoints = new List<Int2>();


		public static object ReadRedPointsNotify(IDataReader reader)
		{
			RedPointsNotify dataNode = new RedPointsNotify();
			foreach (IDataReader node in reader.Nodes("redPoints"))
			{
				dataNode.redPoints.Add((Int2)CoreModelFormatter.Int2TypeInfo.Read(node));
			}
			return dataNode;
		}
		public static void WriteRedPointsNotify(IDataWriter writer, object value)
		{
			RedPointsNotify dataNode = (RedPointsNotify)value;
			if (dataNode == null)
				return;
			if (dataNode.redPoints != null)
			{
				IDataArrayWriter w1 = writer.Nodes("redPoints", dataNode.redPoints.Count);
				foreach (Int2 item in dataNode.redPoints)
				{
					CoreModelFormatter.Int2TypeInfo.Write(w1.Item(), item);
				}
				w1.Finish(); 
			}
			else
			{
				writer.Nodes("redPoints", 0).Finish();
			}
		}
		public static object CloneRedPointsNotify(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew) return new RedPointsNotify();
				else return null;
			}
			RedPointsNotify src = (RedPointsNotify)source;
			RedPointsNotify dest = (target != null) ? (RedPointsNotify)target : new RedPointsNotify();
			dest.redPoints.Clear();
			foreach (Int2 item in src.redPoints)
			{
				dest.redPoints.Add((Int2)CoreModelFormatter.Int2TypeInfo.Clone(item, null, autoNew));
			}
			return dest; 
		}
		public static bool ObjectEqualsRedPointsNotify(object obj1, object obj2)
		{
			RedPointsNotify a = (RedPointsNotify)obj1;
			RedPointsNotify b = (RedPointsNotify)obj2;
			if (a == null && b == null) return true;
			if (a == null || b == null) return false;
			if (a.redPoints.Count != b.redPoints.Count) return false;
			for (int i = 0; i < a.redPoints.Count; i++)
			{
				if (!CoreModelFormatter.Int2TypeInfo.ObjectEquals(a.redPoints[i], b.redPoints[i])) return false;
			}
			return true; 
		}
		public static void ExchangeRedPointsNotify(object obj, IExchange ex)
		{
			RedPointsNotify dataNode = (RedPointsNotify)obj;
			if (dataNode == null)
				return;
			dataNode.redPoints = (List<Int2>)ex.Exchange("redPoints", dataNode.redPoints);
		}
	}
}
