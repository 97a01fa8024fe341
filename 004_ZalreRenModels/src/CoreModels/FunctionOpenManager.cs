/*
 * Tracks which game functions a player has unlocked and the state of each open point. The event
 * entry points for level-up, quest acceptance, quest completion and item pickup scan every
 * FuncOpenInfo in DataStorage and pass each match to checkAddData. checkAddData records the
 * function id once, grants its rewards through the cache callback, adds any new open points with
 * value 1, and then notifies the cache. AddPointsFromClient instead writes client-supplied values
 * straight into the point list. FixData needs to run on loaded state before these methods, because
 * they dereference both lists and every list entry.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.InventoryModels;


namespace ZalreRen.Models.CoreModels
{
	public class FunctionOpenManager 
	{
	
		/// <summary>
		/// Each Int2 pairs an open point key U, the integer value of a FunctionOpenType, with a
		/// value V; both add paths keep the keys unique.
		/// </summary>
		public List<Int2> m_openPointDatas = new List<Int2>();
		/// <summary>
		/// Data ids of the FuncOpenInfo records already processed, used so each function unlocks
		/// and grants rewards only once.
		/// </summary>
		public List<string> m_succeedOpen = new List<string>();
		 
		public void FixData()
		{ 
			if( m_openPointDatas == null )
			{
				m_openPointDatas = new List<Int2>();
			}
	
			
			// Null entries are replaced because the Find lookups in checkAddData and
			// AddPointsFromClient read o.U on every entry.
			for (int i = 0; i < m_openPointDatas.Count; i++)
			{
				if( m_openPointDatas[i] == null )
				{
					m_openPointDatas[i] = new Int2(); 
				}
			} 
	
			if( m_succeedOpen == null )
			{
				m_succeedOpen = new List<string>();
			}
		}
		
		
		
		/// <summary>
		///  检查升级
		/// </summary>
		public void checkLvUp(PlayerDataCache cache,int level)
		{
			var func_datas = DataStorage.GetObjects<FuncOpenInfo>();
			foreach(FuncOpenInfo func in func_datas)
			{
				// Every function with a nonzero requirement at or below the new level matches, not
				// only those equal to it, so functions missed earlier are picked up and
				// already-opened ones are skipped by checkAddData. For example, conditions 3, 5
				// and 9 at level 6 pass 3 and 5.
				if(  func.LevelCondition != 0  && func.LevelCondition <= level )
				{
					checkAddData(cache,func);
				}
			}
		}
		/// <summary>
		/// 检查接任务
		/// </summary>
		public void checkAcceptTask(PlayerDataCache cache,string taskId)
		{
			var func_datas = DataStorage.GetObjects<FuncOpenInfo>();
			foreach(FuncOpenInfo func in func_datas)
			{
				if( func.ReceiveTaskCondition!= null && func.ReceiveTaskCondition.Equals(taskId)  )
				{
					checkAddData(cache,func);
				}
			}
		}
		/// <summary>
		/// 检查完成任务
		/// </summary>
		public void checkSucceedTask(PlayerDataCache cache,string taskId)
		{
			var func_datas = DataStorage.GetObjects<FuncOpenInfo>();
			foreach(FuncOpenInfo func in func_datas)
			{
				if( func.TaskCondition != null && func.TaskCondition.Equals(taskId) )
				{
					checkAddData(cache,func);
				}
			}
		}
		/// <summary>
		/// 物品
		/// </summary>
		public void checkItemGet(PlayerDataCache cache,string ItemExId)
		{
			var func_datas = DataStorage.GetObjects<FuncOpenInfo>();
			foreach(FuncOpenInfo func in func_datas)
			{
				// The match uses the resolved item record's ExId, so an ItemGetCondition that
				// points at a missing or non-item record never matches.
				if( func.GetItemGetConditionObject() != null  &&  func.GetItemGetConditionObject().ExId.Equals(ItemExId)   )
				{
					checkAddData(cache,func);
				}
			}
		}
		
		public void checkAddData(PlayerDataCache cache,FuncOpenInfo func)
		{
			string func_str =  DataStorage.GetDataId(func); 
			// The id is added before rewards are built, which makes this check the single guard
			// against granting the same function's rewards twice.
			if( m_succeedOpen.IndexOf(func_str) != -1 )
			{
				return;
			} 
			
			//开放方法
			m_succeedOpen.Add(func_str);
			
			RewardInfo reward_date = new RewardInfo();
			bool add_reward = false;
			foreach(var item in func.RewardItems)
			{
				reward_date.AddInventoryItem(new RewardInfoItem() {InventoryItem = item});
				add_reward = true;
			}
			
			// The callback is invoked only when at least one reward item exists, and it must be
			// set on the cache whenever a rewarding function opens.
			if(add_reward)
				cache.AddFuncOpenRewardHandler.Invoke(reward_date);
				
 
			
			List<Int2> AddPoints = new List<Int2>();
			foreach(FunctionOpenType type in func.OpenPoints)
			{
				//开放点
				var openKey =  (int)type;
				// Points already present keep their current V, and only missing keys are added
				// with V set to 1. For example, OpenPoints [2, 5] with key 2 already stored adds
				// only {5, 1} and sends a notify with that one pair.
				if( m_openPointDatas.Find( o => o.U == openKey) == null )
				{
					var value = new Int2()
					{
						U = openKey,
						V = 1,
					};
					m_openPointDatas.Add(value);
					AddPoints.Add(value);
				}
			}
			 
			// No notify is sent when every point was already open, even though the function itself
			// was just recorded.
			if(AddPoints.Count > 0)
			{
				cache.UpdateFuncOpenPointsNotify(new FuncOpenPointsNotify() { funcOpenId = func_str ,funcPoints = AddPoints} ); 
			}
 
		}
		
		
		public void AddPointsFromClient(PlayerDataCache cache, List<Int2> changedPointDatas)
		{
			var AddPoints = new List<Int2>();
			foreach(var value in changedPointDatas)
			{
				//开放点
				var openKey = value.U;
				// Known keys get their V overwritten and new keys are appended, so every incoming
				// pair ends up in the notify. For example, stored {3,1} with input {3,2},{7,1}
				// leaves {3,2},{7,1} stored and sends both pairs.
				if( m_openPointDatas.Find(o => o.U == openKey) == null )
				{
					var newValue = new Int2()
					{
						U = openKey,
						V = value.V,
					};
					m_openPointDatas.Add(newValue);
					AddPoints.Add(value);
				}
				else
				{
					m_openPointDatas.Find(o => o.U == openKey).V = value.V;
					AddPoints.Add(value); 
				}
			}
			 
			if(AddPoints.Count > 0)
			{
				// This notify has no funcOpenId because no FuncOpenInfo caused the change.
				cache.UpdateFuncOpenPointsNotify(new FuncOpenPointsNotify() { funcPoints = AddPoints} ); 
			}			
		}
		 
		
        public static object ReadFunctionOpenManager(IDataReader reader)
        {
            FunctionOpenManager value = new FunctionOpenManager();
            foreach (var n in reader.Nodes("m_openPointDatas"))
            {
                value.m_openPointDatas.Add( (Int2)CoreModelFormatter.Int2TypeInfo.Read(n));
            }
            foreach (var n in reader.Nodes("m_succeedOpen"))
            {
                value.m_succeedOpen.Add( (string)ObjectType.ReadString(n));
            }
            return value;
        }
        public static void WriteFunctionOpenManager(IDataWriter writer , object value)
        {
            FunctionOpenManager v = (FunctionOpenManager)value;
            if (v == null)
            {
                return;
            }
            
            // Null lists are written as empty arrays, so after a round trip they come back as
            // empty lists.
            if (v.m_openPointDatas != null)
            {
                var arr = writer.Nodes("m_openPointDatas" , v.m_openPointDatas.Count);
                foreach (var i in v.m_openPointDatas)
                {
                    CoreModelFormatter.Int2TypeInfo.Write(arr.Item() , i);    
                }
                arr.Finish();
            }
            else
            {
                writer.Nodes("m_openPointDatas" , 0).Finish();
            }
            if (v.m_succeedOpen != null)
            {
                var arr = writer.Nodes("m_succeedOpen" , v.m_succeedOpen.Count);
                foreach (var i in v.m_succeedOpen)
                {
                    ObjectType.WriteString(arr.Item() , i);    
                }
                arr.Finish();
            }
            else
            {
                writer.Nodes("m_succeedOpen" , 0).Finish();
            }
        }
        public static object CloneFunctionOpenManager(object source , object target , bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new FunctionOpenManager();
                }
                return null;
            }

            FunctionOpenManager s = (FunctionOpenManager)source;
            FunctionOpenManager v = target != null  ? (FunctionOpenManager)target : new FunctionOpenManager();
            v.m_openPointDatas.Clear();
            foreach (var i in s.m_openPointDatas)
            {
                v.m_openPointDatas.Add((Int2)CoreModelFormatter.Int2TypeInfo.Clone(i , null , autoNew));    
            }
            v.m_succeedOpen.Clear();
            foreach (var i in s.m_succeedOpen)
            {
                v.m_succeedOpen.Add(i);    
            }

            return v;
        }
        public static bool ObjectEqualsFunctionOpenManager(object obj1, object obj2)
        {
            FunctionOpenManager v1 = (FunctionOpenManager)obj1;
            FunctionOpenManager v2 = (FunctionOpenManager)obj2;
            if (v1 == null && v2 == null)
                return true;
            if (v1 == null || v2 == null)
                return false;
        
                
            if (!(v1.m_openPointDatas.Count == v2.m_openPointDatas.Count))
                return false;
            for (int _i = 0; _i < v1.m_openPointDatas.Count; _i++)
            {
                if (!CoreModelFormatter.Int2TypeInfo.ObjectEquals(v1.m_openPointDatas[_i], v2.m_openPointDatas[_i]))
                    return false;
            }
                
            if (!(v1.m_succeedOpen.Count == v2.m_succeedOpen.Count))
                return false;
            for (int _i = 0; _i < v1.m_succeedOpen.Count; _i++)
            {
                if (v1.m_succeedOpen[_i] != v2.m_succeedOpen[_i])
                    return false;
            }

            return true;
        }
        public static void ExchangeFunctionOpenManager(object obj , IExchange ex)
        {
            FunctionOpenManager v = (FunctionOpenManager)obj;
            if (v == null)
                return;
        
			v.m_openPointDatas = (List<Int2>)ex.Exchange("m_openPointDatas" , v.m_openPointDatas);
			v.m_succeedOpen = (List<string>)ex.Exchange("m_succeedOpen" , v.m_succeedOpen);
        }
    }
}
