/*
 * Declares a pair of attribute type and integer value, plus the formatter that registers this
 * model's types with the serialization layer. AttrItem carries the same five static functions
 * (read, write, clone, compare, exchange) as the other model classes.
 * AttributeModelFormatter.Initialize builds one type family, registers four class types and the
 * AttrTypes enum in it, then registers the family and the model class. Its public static type-info
 * fields stay null until Initialize has run.
 */
using System;

using Melvitor;
using Melvitor.Helpers;
using Melvitor.Collections;
using Melvitor.Rex;

namespace ZalreRen.Models.AttributeModel
{
    public class AttrItem
    {
        public AttrItem()
        {
        }
        
        /// <summary>
        /// Both fields are value types, so this produces an independent copy. A null argument
        /// throws NullReferenceException because it is dereferenced directly.
        /// </summary>
        public AttrItem(AttrItem attrItem)
        {
            Type = attrItem.Type;
            Value = attrItem.Value;
        }

        
        public AttrTypes Type;
        
        public int Value;
		

        public static object ReadAttrItem(IDataReader reader)
        {
            AttrItem av = new AttrItem();
            // The enum reader is given typeof(AttrTypes), and its object result is cast back to
            // AttrTypes.
            av.Type = (AttrTypes)ObjectType.ReadEnum(reader.Node("Type"), typeof(AttrTypes));
            av.Value = ObjectType.ReadInt32(reader.Node("Value"));
            return av;
        }

        public static void WriteAttrItem(IDataWriter writer, object value)
        {
            AttrItem av = (AttrItem)value;
            if (av == null)
            {
                return;
            }
            ObjectType.WriteEnum(writer.Node("Type"), av.Type);
            ObjectType.WriteInt32(writer.Node("Value"), av.Value);
        }

        public static object CloneAttrItem(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new AttrItem() : null;
            }

            AttrItem s1 = (AttrItem)source;
            AttrItem s2 = target != null ? (AttrItem)target : new AttrItem();
            s2.Type = s1.Type;
            s2.Value = s1.Value;
            return s2;
        }

        public static bool ObjectEqualsAttrItem(object obj1, object obj2)
        {
            AttrItem s1 = (AttrItem)obj1;
            AttrItem s2 = (AttrItem)obj2;
            if (s1 == null && s2 == null)
            {
                return true;
            }
            if (s1 == null || s2 == null)
            {
                return false;
            }
            if (s1.Type != s2.Type) return false;
            if (s1.Value != s2.Value) return false;
            return true;
        }

        public static void ExchangeAttrItem(object obj, IExchange ex)
        {
            AttrItem s = (AttrItem)obj;
            if (s == null)
            {
                return;
            }
            // The exchanger's result is cast to the field type, so it must come back as an
            // AttrTypes for Type and an int for Value.
            s.Type = (AttrTypes)ex.Exchange("Type", s.Type);
            s.Value = (int)ex.Exchange("Value", s.Value);
        }
	}

    public class AttributeModelFormatter : IInitialize
    {
        public static ClassTypeInfo BaseAttrInfoTypeInfo;

        public static ClassTypeInfo RateMathAttrExInfoTypeInfo;

        public static EnumTypeInfo AttrTypesTypeInfo;

        public static ClassTypeInfo AllAttrValueTypeInfo;

        public static ClassTypeInfo AttrItemTypeInfo;

        static bool _init;

        public AttributeModelFormatter()
        {
            Initialize();
        }

        /// <summary>
        /// The static flag makes repeat calls, including the one from every constructor, return at
        /// once. Because it is set before anything is registered, a nested call made during
        /// registration also returns early instead of registering twice.
        /// </summary>
        public static void Initialize()
        {
            if (_init)
                return;
            _init = true;

            // Each class type is registered with its identifier string, PacketFormats.Default and
            // its five static functions. The enum is registered without functions.
            TypeFamily family = new TypeFamily("3b502813-0abe-47ae-af92-f4e9a5b999d0", "ZalreRen.Models.AttributeModel.AttributeModel");
            BaseAttrInfoTypeInfo = family.RegisterClassType(typeof(BaseAttrInfo), "6664f081-9610-4841-b617-d1a193f03203", null, PacketFormats.Default, BaseAttrInfo.ReadBaseAttrInfo, BaseAttrInfo.WriteBaseAttrInfo, BaseAttrInfo.CloneBaseAttrInfo, BaseAttrInfo.ObjectEqualsBaseAttrInfo, BaseAttrInfo.ExchangeBaseAttrInfo);
            RateMathAttrExInfoTypeInfo = family.RegisterClassType(typeof(RateMathAttrExInfo), "9b1a4220-6720-4c27-9d35-fec841cc6f86", null, PacketFormats.Default, RateMathAttrExInfo.ReadRateMathAttrExInfo, RateMathAttrExInfo.WriteRateMathAttrExInfo, RateMathAttrExInfo.CloneRateMathAttrExInfo, RateMathAttrExInfo.ObjectEqualsRateMathAttrExInfo, RateMathAttrExInfo.ExchangeRateMathAttrExInfo);
            AttrTypesTypeInfo = family.RegisterEnumType(typeof(AttrTypes), "0e9e3055-92ab-4d30-9cad-59ac9e08ba73", null, PacketFormats.Default);
            AllAttrValueTypeInfo = family.RegisterClassType(typeof(AllAttrValue), "e736d22b-2fc9-46af-9f7d-21419109a63a", null, PacketFormats.Default, AllAttrValue.ReadAllAttrValue, AllAttrValue.WriteAllAttrValue, AllAttrValue.CloneAllAttrValue, AllAttrValue.ObjectEqualsAllAttrValue, AllAttrValue.ExchangeAllAttrValue);
            AttrItemTypeInfo = family.RegisterClassType(typeof(AttrItem), "e22224b8-df4b-4f01-9f3b-2c2b0783c6e2", null, PacketFormats.Default, AttrItem.ReadAttrItem, AttrItem.WriteAttrItem, AttrItem.CloneAttrItem, AttrItem.ObjectEqualsAttrItem, AttrItem.ExchangeAttrItem);
        
            // The family is registered only after all its types have been added to it, and the
            // model class is registered last.
            ObjectType.RegisterFamily(family);
			ObjectType.RegisterClassType(typeof(ZalreRen.Models.AttributeModel.AttributeModel));
		}
	}
}
