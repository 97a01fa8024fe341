/*
 * Wraps one stored inventory entry (an item id, Count, U, V, Rid, NumRid, Validtime and a list of
 * EffectInfo properties) and derives game values by combining the item definition fetched by id
 * from DataStorage with the effect entries in Properties. Many getters go through GetProperties or
 * GetPropertiesExInfo. These lazily seed Properties from the definition's base effects and attach
 * a hidden SkillEquipEffectExInfo whenever a SkillEquipInventoryExInfo is present. Skill-equipment
 * levels are resolved from experience against SkillEquipLvInfo rows and from XinFaLv against
 * XinfaEquipLvInfo rows, and those levels decide how many word-skill slots the weighted random
 * rolls fill. The static Read, Write, Clone, ObjectEquals and Exchange methods handle the
 * persisted fields in one fixed order.
 */
using Melvitor;
using Melvitor.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Helpers;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.EquipModels;
using ZalreRen.Models.RefineEffectModel;

namespace ZalreRen.Models.InventoryModels
{
	/// <summary>
	/// Only the public fields and Properties are persisted. Every private field except
	/// _itemToolType is a cache filled on first use, and nothing in this class clears one once it
	/// is filled. Code that changes Properties after a cached getter has run keeps seeing the
	/// earlier cached value.
	/// </summary>
	public class PlayerInventoryItem
	{
		private SkillInfo _itemSkill;

		public string Item;

		public int Count;

		public int U;

		public int V;

		public string Rid;

		public int NumRid;

		public DateTime Validtime;

		/// <summary>
		/// Guarantees a non-null list with no null elements; null slots become fresh EffectInfo
		/// objects. In the constructor the field initializer has already created an empty list, so
		/// the call there changes nothing. It only has an effect when Properties was replaced
		/// beforehand.
		/// </summary>
		public void FixData()
		{
			if (this.Properties == null)
			{
				this.Properties = new List<EffectInfo>();
			}
			for (int i = 0; i < this.Properties.Count; i++)
			{
				if (this.Properties[i] == null)
				{
					this.Properties[i] = new EffectInfo();
				}
			}
		}

		/// <summary>
		/// Rows keyed by Lv for this Item only, built once by InitSkillDic; it stays an empty
		/// dictionary when no row matches.
		/// </summary>
		private Dictionary<int, SkillEquipLvInfo> LvInfoGongfa = null;

		/// <summary>
		/// Stays null while DataStorage has no XinfaEquipLvInfo rows at all, so callers must
		/// null-check it; it becomes an empty dictionary when rows exist but none match this Item.
		/// </summary>
		private Dictionary<int, XinfaEquipLvInfo> LvInfoXinfa = null;

		/// <summary>
		/// Only stops InitProperties from seeding Properties a second time; the check for the
		/// hidden skill-effect entry still runs on every call.
		/// </summary>
		private bool isInitProperties = false;

		private List<AttrItem> _allAttr = null;

		private int _quality = 0;

		private int _refineQuality = 0;

		private List<ItemType> _itemTypes = null;

		private AllElementValue _elementValue = null;

		/// <summary>
		/// Fixed set of types GetItemToolType accepts as a tool type.
		/// </summary>
		private List<ItemType> _itemToolType = new List<ItemType>
		{
			ItemType.lzlx_38,
			ItemType.lzlx_39,
			ItemType.lzlx_40,
			ItemType.lzlx_41,
			ItemType.lzlx_48
		};

		private List<ItemTag> _itemTags = null;

		public List<EffectInfo> Properties = new List<EffectInfo>();

		public PlayerInventoryItem()
		{
			this.FixData();
		}

		/// <summary>
		/// Fills the two level dictionaries. A repeated Lv keeps the first row read and logs an
		/// error for each later duplicate.
		/// </summary>
		private void InitSkillDic()
		{
			if (this.LvInfoGongfa == null)
			{
				this.LvInfoGongfa = new Dictionary<int, SkillEquipLvInfo>();
				List<SkillEquipLvInfo> list = DataStorage.GetObjects<SkillEquipLvInfo>().Where((SkillEquipLvInfo o) => o.Item.Equals(this.Item)).ToList<SkillEquipLvInfo>();
				foreach (SkillEquipLvInfo info in list)
				{
					if (!this.LvInfoGongfa.ContainsKey(info.Lv))
					{
						this.LvInfoGongfa.Add(info.Lv, info);
					}
					else
					{
						Logs.LogError("SkillEquipLvInfo info.Lv repetition");
					}
				}
			}
			// Because the dictionary is created only when some row exists, an empty data set
			// leaves it null and this branch is retried on every call.
			if (this.LvInfoXinfa == null)
			{
				List<XinfaEquipLvInfo> list2 = DataStorage.GetObjects<XinfaEquipLvInfo>().ToList<XinfaEquipLvInfo>();
				Logs.LogDebug("xinfaCongfig Count" + list2.Count.ToString());
				if (list2.Count > 0)
				{
					this.LvInfoXinfa = new Dictionary<int, XinfaEquipLvInfo>();
					List<XinfaEquipLvInfo> list3 = list2.Where((XinfaEquipLvInfo o) => o.Item.Equals(this.Item)).ToList<XinfaEquipLvInfo>();
					foreach (XinfaEquipLvInfo info2 in list3)
					{
						if (!this.LvInfoXinfa.ContainsKey(info2.Lv))
						{
							this.LvInfoXinfa.Add(info2.Lv, info2);
						}
						else
						{
							Logs.LogError("XinfaEquipLvInfo info.Lv repetition");
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the cumulative TotalExp of the level below the current one, or 0 when that level
		/// has no row. For example, at level 3 it returns row 2's TotalExp, and at level 1 it
		/// returns 0 unless a level-0 row exists.
		/// </summary>
		public int GetLastLvExp()
		{
			SkillEquipLvInfo lvInfo = this.GetLvInfo();
			if (!this.LvInfoGongfa.ContainsKey(lvInfo.Lv))
			{
				this.InitSkillDic();
			}
			if (this.LvInfoGongfa.ContainsKey(lvInfo.Lv - 1))
			{
				return this.LvInfoGongfa[lvInfo.Lv - 1].TotalExp;
			}
			return 0;
		}

		/// <summary>
		/// Highest Lv among this item's skill rows, never below 1, or 0 when no current level can
		/// be resolved. For example, keys {1, 2, 5} give 5.
		/// </summary>
		public int SkillMaxLv
		{
			get
			{
				int result = 1;
				SkillEquipLvInfo skillEquipLvInfo = this.GetLvInfo();
				if (skillEquipLvInfo == null)
				{
					return 0;
				}
				if (!this.LvInfoGongfa.ContainsKey(skillEquipLvInfo.Lv))
				{
					this.InitSkillDic();
				}
				foreach (KeyValuePair<int, SkillEquipLvInfo> keyValuePair in this.LvInfoGongfa)
				{
					if (keyValuePair.Key > result)
					{
						result = keyValuePair.Key;
					}
				}
				return result;
			}
		}

		public int XinFaMaxBreakLv
		{
			get
			{
				XinfaEquipLvInfo lvInfoByXinfa = this.GetLvInfoByXinfa();
				return lvInfoByXinfa.BreakMax;
			}
		}

		/// <summary>
		/// Resolves the current xinfa row: a SkillEquipInventoryExInfo must exist, and its XinFaLv
		/// is read from the SkillEquipEffectExInfo. The result is null when any of these is missing
		/// or the level has no row.
		/// </summary>
		public XinfaEquipLvInfo GetLvInfoByXinfa()
		{
			this.InitSkillDic();
			if (this.GetPropertiesExInfo<SkillEquipInventoryExInfo>() != null)
			{
				SkillEquipEffectExInfo propertiesExInfo = this.GetPropertiesExInfo<SkillEquipEffectExInfo>();
				if (propertiesExInfo != null && this.LvInfoXinfa != null && this.LvInfoXinfa.ContainsKey(propertiesExInfo.XinFaLv))
				{
					return this.LvInfoXinfa[propertiesExInfo.XinFaLv];
				}
				return null;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Requires the current xinfa level to have a row before returning level + 1.
		/// GetNextLvInfoByXinfa below only needs the XinFaLv + 1 row, so with XinFaLv 0 and only a
		/// level-1 row, that method returns row 1 and this one returns null.
		/// </summary>
		public XinfaEquipLvInfo GetNextInfoByXinfa()
		{
			XinfaEquipLvInfo lvInfoByXinfa = this.GetLvInfoByXinfa();
			if (lvInfoByXinfa != null && this.LvInfoXinfa != null && this.LvInfoXinfa.ContainsKey(lvInfoByXinfa.Lv + 1))
			{
				return this.LvInfoXinfa[lvInfoByXinfa.Lv + 1];
			}
			return null;
		}

		public XinfaEquipLvInfo GetNextLvInfoByXinfa()
		{
			this.InitSkillDic();
			if (this.GetPropertiesExInfo<SkillEquipInventoryExInfo>() != null)
			{
				SkillEquipEffectExInfo propertiesExInfo = this.GetPropertiesExInfo<SkillEquipEffectExInfo>();
				if (propertiesExInfo != null && this.LvInfoXinfa != null && this.LvInfoXinfa.ContainsKey(propertiesExInfo.XinFaLv + 1))
				{
					return this.LvInfoXinfa[propertiesExInfo.XinFaLv + 1];
				}
				return null;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Derives the current level from experience. Among this item's rows, it keeps those with
		/// no UpCost or whose TotalExp is above Exp, then takes the lowest Lv. It queries
		/// DataStorage directly, so duplicate levels that the dictionary drops still count here.
		/// </summary>
		public SkillEquipLvInfo GetLvInfo()
		{
			this.InitSkillDic();
			if (this.GetPropertiesExInfo<SkillEquipInventoryExInfo>() != null)
			{
				SkillEquipEffectExInfo info = this.GetPropertiesExInfo<SkillEquipEffectExInfo>();
				if (info != null)
				{
					IEnumerable<SkillEquipLvInfo> objects = DataStorage.GetObjects<SkillEquipLvInfo>();
					// Example: rows Lv1 TotalExp 100, Lv2 TotalExp 300, Lv3 with no UpCost. Exp
					// 150 selects Lv2, Exp 100 also selects Lv2 because the test is strict, and
					// Exp 500 leaves only Lv3.
					List<SkillEquipLvInfo> list = (from o in objects
					where o.Item.Equals(this.Item) && (o.UpCost == null || o.UpCost.Count <= 0 || o.TotalExp > info.Exp)
					select o).ToList<SkillEquipLvInfo>();
					if (list.Count > 0)
					{
						SkillEquipLvInfo skillEquipLvInfo = list[0];
						for (int i = 1; i < list.Count; i++)
						{
							if (list[i].Lv < skillEquipLvInfo.Lv)
							{
								skillEquipLvInfo = list[i];
							}
						}
						return skillEquipLvInfo;
					}
					return null;
				}
				return null;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Next row after the experience-derived level, taken from LvInfoGongfa. It returns null at
		/// the top level or when no level resolves.
		/// </summary>
		public SkillEquipLvInfo GetNextInfo()
		{
			SkillEquipLvInfo lvInfo = this.GetLvInfo();
			if (lvInfo != null && this.LvInfoGongfa != null && this.LvInfoGongfa.ContainsKey(lvInfo.Lv + 1))
			{
				return this.LvInfoGongfa[lvInfo.Lv + 1];
			}
			return null;
		}

		/// <summary>
		/// ChangeSkills on the current level row take priority over the base Skills list. Ids that
		/// do not resolve to a SkillInfo are dropped without notice, so the result can be shorter
		/// than the id list.
		/// </summary>
		public List<SkillInfo> GetSkills()
		{
			List<SkillInfo> list = new List<SkillInfo>();
			SkillEquipLvInfo lvInfo = this.GetLvInfo();
			if (lvInfo != null && lvInfo.ChangeSkills.Count > 0)
			{
				foreach (string item in lvInfo.ChangeSkills)
				{
					SkillInfo @object = DataStorage.GetObject<SkillInfo>(item);
					if (@object != null)
					{
						list.Add(@object);
					}
				}
			}
			else
			{
				SkillEquipInventoryExInfo propertiesExInfo = this.GetPropertiesExInfo<SkillEquipInventoryExInfo>();
				if (propertiesExInfo != null)
				{
					foreach (string item2 in propertiesExInfo.Skills)
					{
						SkillInfo object2 = DataStorage.GetObject<SkillInfo>(item2);
						if (object2 != null)
						{
							list.Add(object2);
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Refills the word-skill slots unlocked so far. It appends slots that do not exist yet and
		/// rerolls existing ones. For each existing slot it keeps the skill from oldSkills at the
		/// same index unless the new roll has a higher Quality.
		/// </summary>
		public void RefreshWordSkill(List<string> oldSkills)
		{
			XinfaEquipLvInfo lvInfoByXinfa = this.GetLvInfoByXinfa();
			// num is the count of unlocked slots: WordCount summed over rows up to the current
			// level. The xinfa rows are used when a current xinfa row exists, otherwise the skill
			// rows. For example, WordCount 1, 0, 2 on levels 1 to 3 at level 2 gives num 1.
			int num = 0;
			if (lvInfoByXinfa != null)
			{
				List<XinfaEquipLvInfo> list = (from o in DataStorage.GetObjects<XinfaEquipLvInfo>()
				where o.Item.Equals(this.Item)
				select o).ToList<XinfaEquipLvInfo>();
				SkillEquipEffectExInfo propertiesExInfo = this.GetPropertiesExInfo<SkillEquipEffectExInfo>();
				for (int i = 0; i < list.Count; i++)
				{
					XinfaEquipLvInfo xinfaEquipLvInfo = list[i];
					if (xinfaEquipLvInfo.Lv <= propertiesExInfo.XinFaLv)
					{
						num += xinfaEquipLvInfo.WordCount;
					}
				}
			}
			else
			{
				List<SkillEquipLvInfo> list2 = (from o in DataStorage.GetObjects<SkillEquipLvInfo>()
				where o.Item.Equals(this.Item)
				select o).ToList<SkillEquipLvInfo>();
				SkillEquipLvInfo lvInfo = this.GetLvInfo();
				for (int j = 0; j < list2.Count; j++)
				{
					SkillEquipLvInfo skillEquipLvInfo = list2[j];
					if (skillEquipLvInfo.Lv <= lvInfo.Lv)
					{
						num += skillEquipLvInfo.WordCount;
					}
				}
			}
			SkillEquipInventoryExInfo propertiesExInfo2 = this.GetPropertiesExInfo<SkillEquipInventoryExInfo>();
			SkillEquipEffectExInfo propertiesExInfo3 = this.GetPropertiesExInfo<SkillEquipEffectExInfo>();
			List<string> wordSkills = propertiesExInfo3.WordSkills;
			List<string> showWordSkills = propertiesExInfo3.ShowWordSkills;
			for (int k = 0; k < num; k++)
			{
				// A new slot reuses the pre-rolled preview in ShowWordSkills when one is present.
				// Only when the preview is empty is a fresh roll made, and that roll is also
				// recorded as the preview.
				if (k >= wordSkills.Count)
				{
					string text = showWordSkills.GetIListItemSafe(k);
					if (string.IsNullOrEmpty(text))
					{
						List<string> skillList = propertiesExInfo2.WordSkillPool.GetSkillList(k);
						List<int> skillWeightList = propertiesExInfo2.WordSkillPoolWeights.GetSkillWeightList(k);
						// Strips entries whose weight is 0 from both lists in step. Walking
						// backwards keeps the indices still to be visited valid after each
						// RemoveAt. Skills with no weight entry at all are left in place.
						for (int skillIndex = skillList.Count - 1; skillIndex >= 0; skillIndex--)
						{
							if (skillIndex < skillWeightList.Count && skillWeightList[skillIndex] == 0)
							{
								skillList.RemoveAt(skillIndex);
								skillWeightList.RemoveAt(skillIndex);
							}
						}
						// The first index from WeightRandom picks from the filtered skill list; an
						// empty weight list yields an empty id.
						text = ((skillWeightList.Count > 0) ? skillList[MathfHelper.WeightRandom(skillWeightList, 1)[0]] : "");
						showWordSkills.Add(text);
					}
					wordSkills.Add(text);
				}
				else
				{
					List<string> skillList2 = propertiesExInfo2.WordSkillPool.GetSkillList(k);
					List<int> skillWeightList2 = propertiesExInfo2.WordSkillPoolWeights.GetSkillWeightList(k);
					for (int num2 = skillList2.Count - 1; num2 >= 0; num2--)
					{
						if (num2 < skillWeightList2.Count && skillWeightList2[num2] == 0)
						{
							skillList2.RemoveAt(num2);
							skillWeightList2.RemoveAt(num2);
						}
					}
					string skillId = (skillWeightList2.Count > 0) ? skillList2[MathfHelper.WeightRandom(skillWeightList2, 1)[0]] : "";
					// The old skill wins ties. Old Quality 3 against new Quality 3 keeps the old
					// id, against Quality 4 takes the new one. An old skill that resolves also
					// beats a roll that resolves to nothing.
					if (k < oldSkills.Count)
					{
						SkillInfo @object = DataStorage.GetObject<SkillInfo>(oldSkills[k]);
						SkillInfo object2 = DataStorage.GetObject<SkillInfo>(skillId);
						if (@object != null && (object2 == null || object2.Quality <= @object.Quality))
						{
							skillId = oldSkills[k];
						}
					}
					wordSkills[k] = skillId;
				}
			}
		}

		/// <summary>
		/// Same slot counting and new-slot handling as the other overload, but an existing slot
		/// always takes the fresh roll with no quality comparison. Called with no argument, this
		/// overload is chosen.
		/// </summary>
		public void RefreshWordSkill(List<int> losks = null)
		{
			SkillEquipInventoryExInfo propertiesExInfo = this.GetPropertiesExInfo<SkillEquipInventoryExInfo>();
			SkillEquipEffectExInfo propertiesExInfo2 = this.GetPropertiesExInfo<SkillEquipEffectExInfo>();
			List<string> wordSkills = propertiesExInfo2.WordSkills;
			List<string> showWordSkills = propertiesExInfo2.ShowWordSkills;
			int num = 0;
			XinfaEquipLvInfo lvInfoByXinfa = this.GetLvInfoByXinfa();
			if (lvInfoByXinfa != null)
			{
				List<XinfaEquipLvInfo> list = (from o in DataStorage.GetObjects<XinfaEquipLvInfo>()
				where o.Item.Equals(this.Item)
				select o).ToList<XinfaEquipLvInfo>();
				SkillEquipEffectExInfo propertiesExInfo3 = this.GetPropertiesExInfo<SkillEquipEffectExInfo>();
				for (int i = 0; i < list.Count; i++)
				{
					XinfaEquipLvInfo xinfaEquipLvInfo = list[i];
					if (xinfaEquipLvInfo.Lv <= propertiesExInfo3.XinFaLv)
					{
						num += xinfaEquipLvInfo.WordCount;
					}
				}
			}
			else
			{
				List<SkillEquipLvInfo> list2 = (from o in DataStorage.GetObjects<SkillEquipLvInfo>()
				where o.Item.Equals(this.Item)
				select o).ToList<SkillEquipLvInfo>();
				SkillEquipLvInfo lvInfo = this.GetLvInfo();
				for (int j = 0; j < list2.Count; j++)
				{
					SkillEquipLvInfo skillEquipLvInfo = list2[j];
					if (skillEquipLvInfo.Lv <= lvInfo.Lv)
					{
						num += skillEquipLvInfo.WordCount;
					}
				}
			}
			for (int k = 0; k < num; k++)
			{
				// Indices listed in losks are skipped entirely: an existing entry keeps its value,
				// and a missing one is not appended.
				if (losks != null && losks.Contains(k))
				{
					continue;
				}
				if (k >= wordSkills.Count)
				{
					string text = showWordSkills.GetIListItemSafe(k);
					if (string.IsNullOrEmpty(text))
					{
						List<string> skillList = propertiesExInfo.WordSkillPool.GetSkillList(k);
						List<int> skillWeightList = propertiesExInfo.WordSkillPoolWeights.GetSkillWeightList(k);
						for (int skillIndex = skillList.Count - 1; skillIndex >= 0; skillIndex--)
						{
							if (skillIndex < skillWeightList.Count && skillWeightList[skillIndex] == 0)
							{
								skillList.RemoveAt(skillIndex);
								skillWeightList.RemoveAt(skillIndex);
							}
						}
						text = ((skillWeightList.Count > 0) ? skillList[MathfHelper.WeightRandom(skillWeightList, 1)[0]] : "");
						showWordSkills.Add(text);
					}
					wordSkills.Add(text);
				}
				else
				{
					List<string> skillList2 = propertiesExInfo.WordSkillPool.GetSkillList(k);
					List<int> skillWeightList2 = propertiesExInfo.WordSkillPoolWeights.GetSkillWeightList(k);
					for (int num2 = skillList2.Count - 1; num2 >= 0; num2--)
					{
						if (num2 < skillWeightList2.Count && skillWeightList2[num2] == 0)
						{
							skillList2.RemoveAt(num2);
							skillWeightList2.RemoveAt(num2);
						}
					}
					string skillId = (skillWeightList2.Count > 0) ? skillList2[MathfHelper.WeightRandom(skillWeightList2, 1)[0]] : "";
					wordSkills[k] = skillId;
				}
			}
		}

		/// <summary>
		/// Routines in the cached RoutineBag that belong to characterId and use this item's id as
		/// UseSkillEqItem.
		/// </summary>
		public List<PlayerRoutineInfo> GetCurrRoutineList(PlayerDataCache dataCache, string characterId)
		{
			return dataCache.Data.RoutineBag.FindAll((PlayerRoutineInfo o) => o.UserId.Equals(characterId) && o.UseSkillEqItem.Equals(this.Item)).ToList<PlayerRoutineInfo>();
		}

		/// <summary>
		/// Names of properties flagged IsDisplay, in list order; calling it can trigger
		/// InitProperties.
		/// </summary>
		public List<string> GetEffectDesc()
		{
			List<string> list = new List<string>();
			List<EffectInfo> properties = this.GetProperties();
			foreach (EffectInfo effectInfo in properties)
			{
				if (effectInfo.IsDisplay)
				{
					list.Add(effectInfo.Name);
				}
			}
			return list;
		}

		/// <summary>
		/// Always returns a new empty list.
		/// </summary>
		public List<string> GetPeculiarityDesc()
		{
			List<string> list = new List<string>();
			return list;
		}

		/// <summary>
		/// Seeds Properties from clones of the definition's base effects only on the first call and
		/// only while the list is empty. An item filled by Read or AddProperties beforehand is
		/// never seeded.
		/// </summary>
		private void InitProperties()
		{
			if (this.Properties.Count == 0 && !this.isInitProperties)
			{
				List<EffectInfo> baseExInfos = this.GetItemObject().GetBaseExInfos();
				foreach (EffectInfo info in baseExInfos)
				{
					this.Properties.Add(info.Clone(null, false));
				}
			}
			bool flag = false;
			bool flag2 = false;
			foreach (EffectInfo effectInfo in this.Properties)
			{
				switch (effectInfo.ExInfo)
				{
				case SkillEquipInventoryExInfo _:
				{
					flag = true;
					continue;
				}
				case SkillEquipEffectExInfo _:
				{
					flag2 = true;
					continue;
				}
				}
				continue;
			}
			// The hidden entry is added before CreateShowWordSkills runs, and this order matters.
			// That method reaches InitProperties again through GetPropertiesExInfo, and the nested
			// call now finds both ex-info types, so it adds nothing and returns instead of
			// recursing without end.
			if (flag && !flag2)
			{
				this.Properties.Add(new EffectInfo
				{
					IsAffix = false,
					Lv = 1,
					Name = "功法升级用的",
					IsCoverage = false,
					IsDisplay = false,
					Desc = "功法升级用的",
					ExInfo = new SkillEquipEffectExInfo
					{
						IsShowed = false,
						LvUpTimes = new List<long>()
					}
				});
				this.CreateShowWordSkills();
			}
			this.isInitProperties = true;
		}

		/// <summary>
		/// Pre-rolls a preview skill for every slot the item can ever unlock. WordCount is summed
		/// over all of this item's rows, not only those up to the current level. For example,
		/// WordCount 1, 0, 2 gives three preview slots.
		/// </summary>
		private void CreateShowWordSkills()
		{
			XinfaEquipLvInfo lvInfoByXinfa = this.GetLvInfoByXinfa();
			int num = 0;
			if (lvInfoByXinfa != null)
			{
				List<XinfaEquipLvInfo> list = (from o in DataStorage.GetObjects<XinfaEquipLvInfo>()
				where o.Item.Equals(this.Item)
				select o).ToList<XinfaEquipLvInfo>();
				for (int i = 0; i < list.Count; i++)
				{
					num += list[i].WordCount;
				}
			}
			else
			{
				List<SkillEquipLvInfo> list2 = (from o in DataStorage.GetObjects<SkillEquipLvInfo>()
				where o.Item.Equals(this.Item)
				select o).ToList<SkillEquipLvInfo>();
				for (int j = 0; j < list2.Count; j++)
				{
					num += list2[j].WordCount;
				}
			}
			SkillEquipInventoryExInfo propertiesExInfo = this.GetPropertiesExInfo<SkillEquipInventoryExInfo>();
			SkillEquipEffectExInfo propertiesExInfo2 = this.GetPropertiesExInfo<SkillEquipEffectExInfo>();
			List<string> showWordSkills = propertiesExInfo2.ShowWordSkills;
			for (int k = 0; k < num; k++)
			{
				List<string> skillList = propertiesExInfo.WordSkillPool.GetSkillList(k);
				List<int> skillWeightList = propertiesExInfo.WordSkillPoolWeights.GetSkillWeightList(k);
				for (int skillIndex = skillList.Count - 1; skillIndex >= 0; skillIndex--)
				{
					if (skillIndex < skillWeightList.Count && skillWeightList[skillIndex] == 0)
					{
						skillList.RemoveAt(skillIndex);
						skillWeightList.RemoveAt(skillIndex);
					}
				}
				string text = (skillWeightList.Count > 0) ? skillList[MathfHelper.WeightRandom(skillWeightList, 1)[0]] : "";
				// An empty roll leaves the slot as it was and does not append. Existing previews
				// are overwritten by any non-empty roll.
				if (string.IsNullOrEmpty(text))
				{
					continue;
				}
				if (k >= showWordSkills.Count)
				{
					showWordSkills.Add(text);
				}
				else
				{
					showWordSkills[k] = text;
				}
			}
		}

		/// <summary>
		/// First property whose ExInfo is a T or a subtype, in list order, or null when there is
		/// none. It runs InitProperties first, so an empty list gets seeded.
		/// </summary>
		public T GetPropertiesExInfo<T>() where T : ZalreRen.Models.RefineEffectModel.EffectExInfo
		{
			this.InitProperties();
			foreach (EffectInfo effectInfo in this.Properties)
			{
				T t = effectInfo.ExInfo as T;
				if (t != null)
				{
					return t;
				}
			}
			return default(T);
		}

		public List<T> GetPropertiesExInfos<T>() where T : ZalreRen.Models.RefineEffectModel.EffectExInfo
		{
			this.InitProperties();
			List<T> list = new List<T>();
			foreach (EffectInfo effectInfo in this.Properties)
			{
				T t = effectInfo.ExInfo as T;
				if (t != null)
				{
					list.Add(t);
				}
			}
			return list;
		}

		/// <summary>
		/// Built once from EquipEffectExInfo entries by merging Attr with AttrPlus and parsing the
		/// result. Each matching entry assigns a fresh list, so with several such entries the last
		/// one decides the value.
		/// </summary>
		public List<AttrItem> AllAttr
		{
			get
			{
				if (this._allAttr == null)
				{
					this._allAttr = new List<AttrItem>();
					List<EffectInfo> properties = this.GetProperties();
					foreach (EffectInfo effectInfo in properties)
					{
						if (effectInfo.ExInfo != null)
						{
							EquipEffectExInfo equipEffectExInfo = effectInfo.ExInfo as EquipEffectExInfo;
							if (equipEffectExInfo == null)
							{
								continue;
							}
							this._allAttr = CharacterAttrHelper.ParseAttributeItems(CharacterAttrHelper.MergeAttribute(equipEffectExInfo.Attr, equipEffectExInfo.AttrPlus));
						}
					}
				}
				return this._allAttr;
			}
		}

		/// <summary>
		/// Scans the enum numerically from lzlx_100 up to lzlx_110 (the equipment types GetEquipPos maps), so it relies on the declared
		/// enum values and their order.
		/// </summary>
		public bool IsEquip()
		{
			for (ItemType itemType = ItemType.lzlx_100; itemType <= ItemType.lzlx_110; itemType++)
			{
				if (this.Type.IndexOf(itemType) >= 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Definition QualityValue plus the Value of each non-affix RefineEffectExInfoQuality. For
		/// example, base 2 plus one +1 refinement gives 3. The cache counts as empty at 0, so a
		/// total of 0 is recomputed on every read.
		/// </summary>
		public int Quality
		{
			get
			{
				if (this._quality == 0)
				{
					this._quality = this.GetItemObject().QualityValue;
					List<EffectInfo> properties = this.GetProperties();
					foreach (EffectInfo effectInfo in properties)
					{
						if (effectInfo.IsAffix)
						{
							continue;
						}
						if (effectInfo.ExInfo != null)
						{
							RefineEffectExInfoQuality refineEffectExInfoQuality = effectInfo.ExInfo as RefineEffectExInfoQuality;
							if (refineEffectExInfoQuality == null)
							{
								continue;
							}
							this._quality += refineEffectExInfoQuality.Value;
						}
					}
				}
				return this._quality;
			}
		}

		/// <summary>
		/// Like Quality, but RefineEffectExInfoExQuality values are added as well; the same
		/// 0-means-unset rule applies.
		/// </summary>
		public int RefineQuality
		{
			get
			{
				if (this._refineQuality == 0)
				{
					this._refineQuality = this.GetItemObject().QualityValue;
					List<EffectInfo> properties = this.GetProperties();
					foreach (EffectInfo effectInfo in properties)
					{
						if (effectInfo.IsAffix)
						{
							continue;
						}
						if (effectInfo.ExInfo != null)
						{
							switch (effectInfo.ExInfo)
							{
							case RefineEffectExInfoQuality refineEffectExInfoQuality:
								this._refineQuality += refineEffectExInfoQuality.Value;
								continue;
							case RefineEffectExInfoExQuality refineEffectExInfoExQuality:
								this._refineQuality += refineEffectExInfoExQuality.Value;
								continue;
							}
							continue;
						}
					}
				}
				return this._refineQuality;
			}
		}

		public List<ItemType> Type
		{
			get
			{
				this.GetItemType();
				return this._itemTypes;
			}
		}

		/// <summary>
		/// The definition's types followed by one type per RefineEffectExInfoType entry, affixes
		/// included. Duplicates are kept, and the list is built once.
		/// </summary>
		private void GetItemType()
		{
			if (this._itemTypes == null)
			{
				this._itemTypes = new List<ItemType>();
				List<ItemType> type = this.GetItemObject().Type;
				if (type != null)
				{
					this._itemTypes.AddRange(type);
				}
				List<EffectInfo> properties = this.GetProperties();
				foreach (EffectInfo effectInfo in properties)
				{
					if (effectInfo.ExInfo != null)
					{
						RefineEffectExInfoType refineEffectExInfoType = effectInfo.ExInfo as RefineEffectExInfoType;
						if (refineEffectExInfoType == null)
						{
							continue;
						}
						this._itemTypes.Add(refineEffectExInfoType.Type);
					}
				}
			}
		}

		public bool HasType(ItemType type)
		{
			this.GetItemType();
			return this.Type.IndexOf(type) >= 0;
		}

		/// <summary>
		/// Starts from Melvitor.ObjectType.Clone of the definition's ElementValue rather than that
		/// object itself, then adds each RefineEffectExInfoElementValue item by type.
		/// </summary>
		public AllElementValue ElementValue
		{
			get
			{
				if (this._elementValue == null)
				{
					this._elementValue = Melvitor.ObjectType.Clone<AllElementValue>(this.GetItemObject().ElementValue, null, false);
					foreach (EffectInfo info in this.GetProperties())
					{
						if (info.ExInfo is RefineEffectExInfoElementValue refineEffectExInfoElementValue)
						{
							foreach (ElementItem elementItem in refineEffectExInfoElementValue.Value)
							{
								this._elementValue.Add(elementItem.Type, elementItem.Value);
							}
						}
					}
				}
				return this._elementValue;
			}
		}

		/// <summary>
		/// First entry of Type that is in _itemToolType, checked in Type's order. With no match,
		/// List.Find returns default(ItemType), the enum member with value 0.
		/// </summary>
		public ItemType GetItemToolType()
		{
			ItemType itemType = this.Type.Find((ItemType t) => this._itemToolType.FindIndex((ItemType tp) => tp == t) >= 0);
			return itemType;
		}

		public List<EffectInfo> GetProperties()
		{
			this.InitProperties();
			return this.Properties;
		}

		/// <summary>
		/// Swaps the list reference as is. The flag stopping re-seeding and every cached value are
		/// left untouched.
		/// </summary>
		public void SetProperties(List<EffectInfo> list)
		{
			this.Properties = list;
		}

		/// <summary>
		/// List.Remove uses EffectInfo equality and removes only the first match. Like
		/// AddProperties, it works on the raw field without running InitProperties.
		/// </summary>
		public void RemoveProperties(EffectInfo info)
		{
			this.Properties.Remove(info);
		}

		public void ReplacePropertie(EffectInfo a, EffectInfo b, bool isAffix)
		{
			this.RemoveProperties(a);
			this.AddProperties(b, isAffix);
		}

		/// <summary>
		/// Stores the result of Clone rather than info itself, with IsAffix overwritten by the
		/// argument. Adding to an empty list before InitProperties has run stops the base effects
		/// from ever being seeded.
		/// </summary>
		public void AddProperties(EffectInfo info, bool isAffix = false)
		{
			EffectInfo effectInfo = Melvitor.ObjectType.Clone<EffectInfo>(info, null, false);
			effectInfo.IsAffix = isAffix;
			this.Properties.Add(effectInfo);
		}

		/// <summary>
		/// Only items carrying an EquipEffectExInfo have a slot. The definition's own types are
		/// scanned in order, not the refine-added ones, and the first type from lzlx_100 to
		/// lzlx_110 maps to Pos_0 to Pos_10. For example, [lzlx_5, lzlx_103] gives Pos_3.
		/// </summary>
		public EquipLocation GetEquipPos()
		{
			if (this.GetPropertiesExInfo<EquipEffectExInfo>() != null)
			{
				List<ItemType> type = this.GetItemObject().Type;
				using (List<ItemType>.Enumerator enumerator = type.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						switch (enumerator.Current)
						{
						case ItemType.lzlx_100:
							return EquipLocation.Pos_0;
						case ItemType.lzlx_101:
							return EquipLocation.Pos_1;
						case ItemType.lzlx_102:
							return EquipLocation.Pos_2;
						case ItemType.lzlx_103:
							return EquipLocation.Pos_3;
						case ItemType.lzlx_104:
							return EquipLocation.Pos_4;
						case ItemType.lzlx_105:
							return EquipLocation.Pos_5;
						case ItemType.lzlx_106:
							return EquipLocation.Pos_6;
						case ItemType.lzlx_107:
							return EquipLocation.Pos_7;
						case ItemType.lzlx_108:
							return EquipLocation.Pos_8;
						case ItemType.lzlx_109:
							return EquipLocation.Pos_9;
						case ItemType.lzlx_110:
							return EquipLocation.Pos_10;
						}
						continue;
					}
					return EquipLocation.None;
				}
			}
			return EquipLocation.None;
		}

		/// <summary>
		/// Definition tags with ItemTag.None removed, built once.
		/// </summary>
		public List<ItemTag> Tag
		{
			get
			{
				if (this._itemTags == null)
				{
					this._itemTags = new List<ItemTag>();
					List<ItemTag> tag = this.GetItemObject().Tag;
					foreach (ItemTag itemTag in tag)
					{
						if (itemTag != ItemTag.None)
						{
							this._itemTags.Add(itemTag);
						}
					}
				}
				return this._itemTags;
			}
		}

		public bool HasTag(ItemTag tag)
		{
			return this.Tag.IndexOf(tag) >= 0;
		}

		/// <summary>
		/// Only items tagged Fight or Fight2 get a skill; for others it returns null, which is not
		/// cached, so the check repeats on each read. The skill comes from the PotionEffectExInfo
		/// SkillId, looked up under the "SkillInfoConfig." prefix, or from NullSkill when there is
		/// none. The result of Clone is then given this item's ActPoint.
		/// </summary>
		public SkillInfo ItemSkill
		{
			get
			{
				if (this._itemSkill == null)
				{
					List<ItemTag> tag = this.Tag;
					if (this.HasTag(ItemTag.Fight) || this.HasTag(ItemTag.Fight2))
					{
						SkillInfo @object = null;
						int num = 0;
						PotionEffectExInfo propertiesExInfo = this.GetPropertiesExInfo<PotionEffectExInfo>();
						if (propertiesExInfo != null)
						{
							@object = DataStorage.GetObject<SkillInfo>("SkillInfoConfig." + propertiesExInfo.SkillId);
							num = propertiesExInfo.ActPoint;
						}
						else
						{
							@object = DataStorage.GetObject<SkillInfo>("SkillInfoConfig.NullSkill");
						}
						this._itemSkill = @object.Clone<SkillInfo>(null, false);
						this._itemSkill.ActPoint = num;
						List<EffectInfo> properties = this.GetProperties();
						// ExtraEffectGroups and ExtraActPoint are reset so that only the
						// property-derived groups and act points below end up on the cached skill.
						if (this._itemSkill.ExtraEffectGroups == null)
						{
							this._itemSkill.ExtraEffectGroups = new List<string>();
						}
						else
						{
							this._itemSkill.ExtraEffectGroups.Clear();
						}
						this._itemSkill.ExtraActPoint = 0;
						using (List<EffectInfo>.Enumerator enumerator = properties.GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								EffectInfo info = enumerator.Current;
								if (info.ExInfo != null)
								{
									SkillEffectGroupExInfo skillEffectGroupExInfo;
									SkillActPointEffectExInfo skillActPointEffectExInfo;
									switch (info.ExInfo)
									{
									case SkillEffectGroupExInfo _:
										skillEffectGroupExInfo = (info.ExInfo as SkillEffectGroupExInfo);
										this._itemSkill.ExtraEffectGroups.Add(skillEffectGroupExInfo.EffectGroup);
										continue;
									case SkillActPointEffectExInfo _:
										skillActPointEffectExInfo = (info.ExInfo as SkillActPointEffectExInfo);
										this._itemSkill.ExtraActPoint += skillActPointEffectExInfo.ActPoint;
										continue;
									}
									continue;
								}
							}
						}
						return this._itemSkill;
					}
					return null;
				}
				return this._itemSkill;
			}
		}

		/// <summary>
		/// Base AnimaWineTimeS plus each output entry's TimeS, scaled by (10000 + sum of time-entry
		/// TimeS) / 10000, then by 1000. For example, base 60 with time bonuses of 2000 gives 60 ×
		/// 1.2 × 1000 = 72000.
		/// </summary>
		public float GetAnimaWineTime()
		{
			int num = this.GetItemObject().AnimaWineTimeS;
			List<AnimaWineEffectExInfoOutput> propertiesExInfos = this.GetPropertiesExInfos<AnimaWineEffectExInfoOutput>();
			for (int i = 0; i < propertiesExInfos.Count; i++)
			{
				num += propertiesExInfos[i].TimeS;
			}
			List<AnimaWineEffectExInfoTime> propertiesExInfos2 = this.GetPropertiesExInfos<AnimaWineEffectExInfoTime>();
			float num2 = 10000f;
			for (int j = 0; j < propertiesExInfos2.Count; j++)
			{
				num2 += propertiesExInfos2[j].TimeS;
			}
			return (float)num * (num2 / 10000f) * 1000f;
		}

		/// <summary>
		/// Base ratio plus output bonuses, read in ten-thousandths, times (10000 + sum of
		/// time-entry Output) / 10000. For example, base 5000 with a 1000 bonus gives 0.5 × 1.1 =
		/// 0.55.
		/// </summary>
		public float GetAnimaWineRatio()
		{
			int num = this.GetItemObject().AnimaWineRatio;
			List<AnimaWineEffectExInfoOutput> propertiesExInfos = this.GetPropertiesExInfos<AnimaWineEffectExInfoOutput>();
			for (int i = 0; i < propertiesExInfos.Count; i++)
			{
				num += propertiesExInfos[i].Output;
			}
			List<AnimaWineEffectExInfoTime> propertiesExInfos2 = this.GetPropertiesExInfos<AnimaWineEffectExInfoTime>();
			float num2 = 10000f;
			for (int j = 0; j < propertiesExInfos2.Count; j++)
			{
				num2 += propertiesExInfos2[j].Output;
			}
			return (float)num / 10000f * (num2 / 10000f);
		}

		/// <summary>
		/// True only when both the time and the ratio are positive and at least one of the item's
		/// types appears in the configured AnimaWineType list.
		/// </summary>
		public bool IsAnimaWine()
		{
			float num = this.GetAnimaWineTime();
			float num2 = this.GetAnimaWineRatio();
			bool flag = false;
			using (List<ItemType>.Enumerator enumerator = this.Type.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ItemType temtype = enumerator.Current;
					int num3 = GameConfigInfo.Default.AnimaWineType.Type.FindIndex((ItemType t) => t == temtype);
					if (num3 >= 0)
					{
						flag = true;
						break;
					}
				}
			}
			bool result = num > 0f && num2 > 0f && flag;
			return result;
		}

		/// <summary>
		/// Highest Quality among AttrPotionEffectExInfo entries; it is 0 when there are none or all
		/// are negative.
		/// </summary>
		public int GetTakingDrugsQuality()
		{
			int num = 0;
			List<AttrPotionEffectExInfo> propertiesExInfos = this.GetPropertiesExInfos<AttrPotionEffectExInfo>();
			for (int i = 0; i < propertiesExInfos.Count; i++)
			{
				AttrPotionEffectExInfo attrPotionEffectExInfo = propertiesExInfos[i];
				num = Math.Max(attrPotionEffectExInfo.Quality, num);
			}
			return num;
		}

		/// <summary>
		/// Looked up again on every call, never cached. The as cast yields null when the id maps to
		/// something other than an InventoryItemInfo.
		/// </summary>
		public InventoryItemInfo GetItemObject()
		{
			return DataStorage.GetObject(this.Item, typeof(InventoryItemInfo)) as InventoryItemInfo;
		}

		/// <summary>
		/// Reads nodes in the same order Write emits them. Properties starts as the constructor's
		/// empty list, and each array element is appended to it.
		/// </summary>
		public static object ReadPlayerInventoryItem(IDataReader reader)
		{
			PlayerInventoryItem item = new PlayerInventoryItem();
			item.Item = reader.Node("Item").ReadString();
			item.Count = reader.Node("Count").ReadInt32();
			item.U = reader.Node("U").ReadInt32();
			item.V = reader.Node("V").ReadInt32();
			foreach (IDataReader subReader in reader.Nodes("Properties"))
			{
				item.Properties.Add(RefineEffectModelFormatter.EffectInfoTypeInfo.Read(subReader) as EffectInfo);
			}
			item.Rid = reader.Node("Rid").ReadString();
			item.NumRid = reader.Node("NumRid").ReadInt32();
			item.Validtime = reader.Node("Validtime").ReadDateTime();
			return item;
		}

		public static void WritePlayerInventoryItem(IDataWriter writer, object value)
		{
			PlayerInventoryItem item = (PlayerInventoryItem)value;
			// A null value writes no nodes at all.
			if (item == null)
			{
				return;
			}
			writer.Node("Item").WriteString(item.Item);
			writer.Node("Count").WriteInt32(item.Count);
			writer.Node("U").WriteInt32(item.U);
			writer.Node("V").WriteInt32(item.V);
			if (item.Properties != null)
			{
				IDataArrayWriter dataArrayWriter = writer.Nodes("Properties", item.Properties.Count);
				foreach (EffectInfo obj in item.Properties)
				{
					RefineEffectModelFormatter.EffectInfoTypeInfo.Write(dataArrayWriter.Item(), obj);
				}
				dataArrayWriter.Finish();
			}
			else
			{
				// A null Properties is written as an empty array, so Read produces an empty list
				// rather than null.
				writer.Nodes("Properties", 0).Finish();
			}
			writer.Node("Rid").WriteString(item.Rid);
			writer.Node("NumRid").WriteInt32(item.NumRid);
			writer.Node("Validtime").WriteDateTime(item.Validtime);
		}

		/// <summary>
		/// When a target is given it is reused. Its Properties list is cleared and refilled, but
		/// its private caches are not reset. Each EffectInfo goes through the formatter's Clone
		/// with a null target.
		/// </summary>
		public static object ClonePlayerInventoryItem(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new PlayerInventoryItem();
				}
				return null;
			}
			else
			{
				PlayerInventoryItem playerInventoryItem = (PlayerInventoryItem)source;
				PlayerInventoryItem playerInventoryItem2 = (target != null) ? ((PlayerInventoryItem)target) : new PlayerInventoryItem();
				playerInventoryItem2.Item = playerInventoryItem.Item;
				playerInventoryItem2.Count = playerInventoryItem.Count;
				playerInventoryItem2.U = playerInventoryItem.U;
				playerInventoryItem2.V = playerInventoryItem.V;
				playerInventoryItem2.Properties.Clear();
				foreach (EffectInfo readonlyValue in playerInventoryItem.Properties)
				{
					playerInventoryItem2.Properties.Add(RefineEffectModelFormatter.EffectInfoTypeInfo.Clone(readonlyValue, null, autoNew) as EffectInfo);
				}
				playerInventoryItem2.Rid = playerInventoryItem.Rid;
				playerInventoryItem2.NumRid = playerInventoryItem.NumRid;
				playerInventoryItem2.Validtime = playerInventoryItem.Validtime;
				return playerInventoryItem2;
			}
		}

		/// <summary>
		/// Compares only the persisted fields; the cached values are ignored. Properties must match
		/// element by element in the same order, so the same effects in a different order compare
		/// unequal.
		/// </summary>
		public static bool ObjectEqualsPlayerInventoryItem(object obj1, object obj2)
		{
			PlayerInventoryItem playerInventoryItem = (PlayerInventoryItem)obj1;
			PlayerInventoryItem playerInventoryItem2 = (PlayerInventoryItem)obj2;
			if (playerInventoryItem == null && playerInventoryItem2 == null)
			{
				return true;
			}
			if (playerInventoryItem == null || playerInventoryItem2 == null)
			{
				return false;
			}
			if (playerInventoryItem.Item != playerInventoryItem2.Item)
			{
				return false;
			}
			if (playerInventoryItem.Count != playerInventoryItem2.Count)
			{
				return false;
			}
			if (playerInventoryItem.U != playerInventoryItem2.U)
			{
				return false;
			}
			if (playerInventoryItem.V != playerInventoryItem2.V)
			{
				return false;
			}
			if (playerInventoryItem.Properties.Count != playerInventoryItem2.Properties.Count)
			{
				return false;
			}
			for (int i = 0; i < playerInventoryItem.Properties.Count; i++)
			{
				if (!RefineEffectModelFormatter.EffectInfoTypeInfo.ObjectEquals(playerInventoryItem.Properties[i], playerInventoryItem2.Properties[i]))
				{
					return false;
				}
			}
			if (playerInventoryItem.Rid != playerInventoryItem2.Rid)
			{
				return false;
			}
			if (playerInventoryItem.NumRid != playerInventoryItem2.NumRid)
			{
				return false;
			}
			return !(playerInventoryItem.Validtime != playerInventoryItem2.Validtime);
		}

		/// <summary>
		/// Each persisted field goes through ex.Exchange, and the returned value is assigned back
		/// in the same field order as Write; a null object is ignored.
		/// </summary>
		public static void ExchangePlayerInventoryItem(object obj, IExchange ex)
		{
			PlayerInventoryItem playerInventoryItem = (PlayerInventoryItem)obj;
			if (playerInventoryItem == null)
			{
				return;
			}
			playerInventoryItem.Item = (string)ex.Exchange("Item", playerInventoryItem.Item);
			playerInventoryItem.Count = (int)ex.Exchange("Count", playerInventoryItem.Count);
			playerInventoryItem.U = (int)ex.Exchange("U", playerInventoryItem.U);
			playerInventoryItem.V = (int)ex.Exchange("V", playerInventoryItem.V);
			playerInventoryItem.Properties = (List<EffectInfo>)ex.Exchange("Properties", playerInventoryItem.Properties);
			playerInventoryItem.Rid = (string)ex.Exchange("Rid", playerInventoryItem.Rid);
			playerInventoryItem.NumRid = (int)ex.Exchange("NumRid", playerInventoryItem.NumRid);
			playerInventoryItem.Validtime = (DateTime)ex.Exchange("Validtime", playerInventoryItem.Validtime);
		}
	}
}
