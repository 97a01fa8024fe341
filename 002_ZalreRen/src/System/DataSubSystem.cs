/*
 * Loads the game data table from a Unity Resources TextAsset into DataStorage, either as
 * compressed bytes or as text, and then builds lookup indexes over it. It registers itself as the
 * IDataService during awake, which is how DataServiceExtensions and other callers reach GetItem
 * and GetBLockView. The indexes are rebuilt after a local load through LoadResoure and again
 * whenever Rexes.LoadDataEnd emits true, so data that arrives by either route is indexed the same
 * way.
 */
using System;
using System.Linq;
using Melvitor;
using Melvitor.Rex;
using UnityEngine;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.ViewModels;
using ZalreRen.SubSystems;
using Melvitor.UnityRex;
using Melvitor.Helpers;

namespace ZalreRen.System
{
    public class DataSubSystem : RexSubSystem, IDataService
    {
        /// <summary>
        /// Path passed to Resources.Load, which takes Resources paths without a file extension.
        /// </summary>
        public string LoaclResFile = "data";
        /// <summary>
        /// When true, the asset's raw bytes go to LoadCompressed; when false, its text goes to
        /// DataStorage.Load.
        /// </summary>
        public bool BinaryResoure = true;
        private DataCollection _unit;
        /// <summary>
        /// Built with five key selectors (the building, obstacle, monster, treasure and NPC binds),
        /// and GetBLockView indexes it with a single bind id.
        /// </summary>
        private readonly IndexedValue<string, MapBlockViewInfo> _mapBlockViewInfos = new IndexedValue<string, MapBlockViewInfo>(o => o.BuildingBind, o => o.ObstacleBind, o => o.MonsterBind, o => o.TreasureBind, o => o.NpcBind);
        private readonly IndexedValue<string, ItemViewInfo> _itemBlockViewInfos = new IndexedValue<string, ItemViewInfo>(o => o.Item);

        /// <summary>
        /// Makes the local load in LoadResoure happen at most once per instance.
        /// </summary>
        bool _resLoaded;
        protected override void OnSystemStart()
        {
            base.OnSystemStart();
        }

        protected override void OnSystemAwake()
        {
            base.OnSystemAwake();
            // Only true values pass the filter; each one rebuilds both indexes from DataStorage
            // and then runs InitializeCache.
            Rexes.LoadDataEnd.AsRexListener().Where(v => v).Subscribe(v =>
            {
                BuildDataCache();
                InitializeCache();
            });
            // Registering here is what lets RexMapper.Global.Get<IDataService>() in
            // DataServiceExtensions find this instance.
            Provide<IDataService>(this);
        }

        public void LoadResoure()
        {
            var monitor = Get<MonitorSubSystem>();
            // The local load is skipped only when a MonitorSubSystem exists and has UseMonitorData
            // set; with no monitor at all, it goes ahead.
            if (monitor == null ||  !monitor.UseMonitorData)
            {
                // The flag is set before reading, so a missing asset still counts as loaded and
                // later calls will not retry.
                if (_resLoaded) return;
                _resLoaded = true;
                this.ReadEditData();
                InitializeCache();
            }
        }

        private void ReadEditData()
        {
            // DataStorage is emptied before either branch loads into it.
            DataStorage.Clear(false);

            var name = LoaclResFile;

            // If the asset is missing, neither branch calls BuildDataCache, so the indexes keep
            // whatever they held before even though DataStorage was just cleared.
            if (BinaryResoure)
            {
                var resoure = GetBinaryResource(name);
                if (resoure is not null)
                {
                    Debug.Log("读到数据了");
                    resoure.LoadCompressed();
                    BuildDataCache();
                }
            }
            else
            {
                var resoure = GetTextResource(name);
                if (resoure is not null)
                {
                    DataStorage.Load(resoure);
                    Debug.Log("读到数据了");
                    this.BuildDataCache();
                }
            }
        }

        /// <summary>
        /// Clears and refills both indexes from the objects now in DataStorage, then stores
        /// DataStorage.Data as the collection that GetUnit returns.
        /// </summary>
        private void BuildDataCache() 
        {
            _mapBlockViewInfos.Clear();
            _mapBlockViewInfos.AddValues(DataStorage.GetObjects<MapBlockViewInfo>());

            _itemBlockViewInfos.Clear();
            _itemBlockViewInfos.AddValues(DataStorage.GetObjects<ItemViewInfo>());

            _unit = DataStorage.Data;
        }

        string GetTextResource(string fileName)
        {
            var loadTextAsset = Resources.Load(fileName) as TextAsset;
            if (loadTextAsset != null)
            {
                return loadTextAsset.text;
            }
            return null;
        }

        /// <summary>
        /// Uses the same lookup as GetTextResource but returns raw bytes; both helpers return null
        /// when the asset is missing or is not a TextAsset.
        /// </summary>
        byte[] GetBinaryResource(string fileName)
        {
            var loadTextAsset = Resources.Load(fileName) as TextAsset;
            if (loadTextAsset != null)
            {
                return loadTextAsset.bytes;
            }
            return null;
        }

        /// <summary>
        /// On reload only InitializeCache runs; the indexes are rebuilt through the LoadDataEnd
        /// subscription instead.
        /// </summary>
        protected override void OnDataReloaded()
        {
            this.InitializeCache();
        }

        private void InitializeCache()        
        {

        }

        object GetAsset(string name, string ext)        
        {
            var platform = Application.platform;
            if (platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer)
            {
                return null;
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        public DataCollection GetUnit()
        {
            return _unit;
        }

        public MapBlockViewInfo GetBLockView(string bindId)
        {
            return _mapBlockViewInfos[bindId];
        }
        public ItemViewInfo GetItem(string bindId)
        {
            return _itemBlockViewInfos[bindId];
        }
    }
}
