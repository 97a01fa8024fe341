/*
 * Combines and converts character attributes, held either as AllAttrValue totals or as lists of
 * AttrItem type-value pairs, and formats single items for display. Attribute metadata and the
 * experience formula both come from DataStorage: GetAttrInfo looks up a BaseAttrInfo through
 * GetDataByEnumValue, and AddTrueExp evaluates a stored formula with DataTable.Compute. Some merge
 * methods write into the object passed in, while others build or clone a new one, so check which
 * overload is used before reusing an input.
 */
using EnumsNET;
using Melvitor;
using System;
using System.Collections.Generic;
using System.Data;
using ZalreRen.Helpers;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Helpers
{
    public class CharacterAttrHelper
    {
        public static BaseAttrInfo GetAttrInfo(AttrTypes attrTypes)
        {
            // The lookup key is the enum's full type name, a dot and the value name.
            // GetAttributeShow treats a null result as an unknown type.
            BaseAttrInfo baseAttrInfo = attrTypes.GetDataByEnumValue<BaseAttrInfo>();

            return baseAttrInfo;
        }

        /// <summary>
        /// 合并装备属性
        /// </summary>
        /// <param name="attrValues"></param>
        /// <returns></returns>
        public static AllAttrValue MergeAttribute(List<AllAttrValue> attrValues)
        {
            // A new accumulator is filled, so the listed objects stay unchanged, and an empty list
            // gives an empty AllAttrValue.
            AllAttrValue allAttrValue = new AllAttrValue();

            foreach (var attr in attrValues)
            {
                allAttrValue.Add(attr);
            }

            return allAttrValue;
        }

        /// <summary>
        /// Unlike the list overload, this adds into attr itself and returns it, creating it only
        /// when attr is null. Null entries in attrValues are skipped.
        /// </summary>
        public static AllAttrValue MergeAttribute(AllAttrValue attr, params AllAttrValue[] attrValues)
        {
            if (attr == null)
            {
                attr = new AllAttrValue();
            }
            foreach (var value in attrValues)
            {
                if (value != null)
                {
                    attr.Add(value);
                }
            }
            return attr;
        }

        public static List<AttrItem> MergeAttribute(List<List<AttrItem>> attrItems)
        {
            List<AttrItem> list = new List<AttrItem>();
            foreach (var attrs in attrItems)
            {
                foreach (var attr in attrs)
                {
                    // Items are summed per Type in order of first appearance, so [[Hp 10], [Hp 5,
                    // Atk 3]] gives [Hp 15, Atk 3].
                    var item = list.Find(o => o.Type.Equals(attr.Type));
                    if (item == null)
                    {
                        // The first item of a type is cloned, so later additions change the copy
                        // and not the caller's item.
                        var newAttr = (AttrItem.CloneAttrItem(attr, null, true) as AttrItem);
                        if (newAttr != null)
                        {
                            list.Add(newAttr);
                        }
                    }
                    else
                    {
                        item.Value += attr.Value;
                    }
                }
            }

            return list;
        }

        public static AllAttrValue MergeAttribute(AllAttrValue attrValues, List<AttrItem> attrItems)
        {
            // This works on a clone, so attrValues itself is left unchanged.
            AllAttrValue allAttrValue = AllAttrValue.CloneAllAttrValue(attrValues, null, true) as AllAttrValue;
            foreach (var attrItem in attrItems)
            {
                allAttrValue.Add(attrItem.Type, attrItem.Value);
            }
            return allAttrValue;
        }


        /// <summary>
        /// 属性Item化
        /// </summary>
        /// <param name="attrValues"></param>
        /// <returns></returns>
        public static AllAttrValue ParseAttribute(AllAttrValue newAllAttrValue, List<AttrItem> attrItems)
        {
            // Adds into the given object, changing it in place, and only creates one when null is
            // passed.
            if (newAllAttrValue == null)
            {
                newAllAttrValue = new AllAttrValue();
            }
            foreach (var attrItem in attrItems)
            {
                newAllAttrValue.Add(attrItem.Type, attrItem.Value);
            }
            return newAllAttrValue;
        }

        public static List<AttrItem> ParseAttributeItems(AllAttrValue attrValues)
        {
            List<AttrItem> attrItems = new List<AttrItem>();
            // Goes through every AttrTypes value in enum order and keeps only the nonzero ones, so
            // a value of 0 is never listed.
            foreach (var value in Enums.GetValues<AttrTypes>())
            {
                int some = attrValues.GetValue(value);
                if (some != 0)
                {
                    attrItems.Add(new AttrItem { Type = value, Value = some });
                }
            }
            return attrItems;
        }

        /// <summary>
        /// 属性Item显示
        /// </summary>
        /// <param name="attrTypes"></param>
        /// <param name="attrvalue"></param>
        /// <returns></returns>
        public static string GetAttributeShow(AttrItem attrItem, bool hasPoint = true)
        {
            var attrInfo = GetAttrInfo(attrItem.Type);

            // A type with no BaseAttrInfo entry shows as an empty string.
            if (attrInfo == null)
            {
                return "";
            }

            // All values, rate types included, are divided by 100 first.
            // For example, a Value of 1250 shows as "12.5".
            float n = 100f;

            // Without hasPoint the scaled value is cut toward zero, so 1250 shows as "12" and
            // -1250 as "-12". IsPercent adds "%" in both forms.
            if (hasPoint)
                return (attrItem.Value / n).ToString() + (attrInfo.IsPercent ? "%" : "");
            else
                return ((int)(attrItem.Value / n)).ToString() + (attrInfo.IsPercent ? "%" : "");
        }

        /// <summary>
        /// 获取经验增益值
        /// </summary>
        /// <param name="Exp"></param>
        /// <returns></returns>
        public static int AddTrueExp(int Exp, int Fitness)
        {
            var s = 0;
            var nlms = DataStorage.GetObject<PoolNlmsInfo>("PoolNlmsConfig.nlms_AddExp")?.Nlms;
            // With no formula configured, the experience passes through unchanged.
            if (nlms == null)
            {
                return Exp;
            }
            // The placeholders are replaced as text before evaluation. With a stored text of
            // "{Exp}+{Fitness}", Exp 100 and Fitness 5 produce "100+5", which computes to 105.
            nlms = nlms.Replace("{Exp}", Exp.ToString());
            nlms = nlms.Replace("{Fitness}", Fitness.ToString());

            DataTable dataTable = new DataTable();
            var r = dataTable.Compute(nlms, "");
            // Convert.ToInt32 rounds a fractional result to the nearest integer, halves to even,
            // instead of cutting it. An expression DataTable cannot parse throws.
            s = Convert.ToInt32(r);

            return s;
        }

        /// <summary>
        /// 根据父属性获取子属性值
        /// </summary>
        /// <param name="attrItem">父属性</param>
        /// <param name="baseAttr">基础属性</param>
        /// <returns>子属性值</returns>
        public static AttrItem GetAttrRateByBaseAttr(AttrItem attrItem, AllAttrValue baseAttr)
        {
            AttrItem newAttrItem = new AttrItem();
            switch (attrItem.Type)
            {
                case AttrTypes.HpRate:
                    newAttrItem.Type = AttrTypes.Hp;
                    // Rates are in ten-thousandths, so HpRate 1500 with a base Hp of 2000 gives
                    // 2000 * 0.15 = 300 Hp, and the result is cut toward zero.
                    newAttrItem.Value = (int)(baseAttr.GetValue(AttrTypes.Hp) * (attrItem.Value / 10000f));
                    break;
                case AttrTypes.AtkRate:
                    newAttrItem.Type = AttrTypes.Atk;
                    newAttrItem.Value = (int)(baseAttr.GetValue(AttrTypes.Atk) * (attrItem.Value / 10000f));
                    break;
                case AttrTypes.SpeedRate:
                    newAttrItem.Type = AttrTypes.Speed;
                    newAttrItem.Value = (int)(baseAttr.GetValue(AttrTypes.Speed) * (attrItem.Value / 10000f));
                    break;
                case AttrTypes.DefRate:
                    newAttrItem.Type = AttrTypes.Def;
                    newAttrItem.Value = (int)(baseAttr.GetValue(AttrTypes.Def) * (attrItem.Value / 10000f));
                    break;
                case AttrTypes.MpRate:
                    newAttrItem.Type = AttrTypes.Mp;
                    newAttrItem.Value = (int)(baseAttr.GetValue(AttrTypes.Mp) * (attrItem.Value / 10000f));
                    break;
                // Any type without a rate mapping is copied into the new item as it stands.
                default:
                    newAttrItem.Type = attrItem.Type;
                    newAttrItem.Value = attrItem.Value;
                    break;
            }
            return newAttrItem;
        }
    }
}
