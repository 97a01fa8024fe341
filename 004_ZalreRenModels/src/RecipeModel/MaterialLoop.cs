/*
 * Holds the data for one material loop: key, name, the MaterialInfo it accepts, lists of next-loop
 * keys, ElementItem requirements and effect keys, plus flags, levels and the integers U and V.
 * Static helpers read it from named nodes, write it back and clone it into a new or reused
 * instance. Others compare it field by field and pass every field through an exchange. Nested
 * values go through the MaterialInfo, AllElementValue and ElementItem type infos, while the two
 * string lists are copied and compared as plain strings. The three lists start empty so the reader
 * and cloner can append to them.
 */
namespace ZalreRen.Models.RecipeModel
{
    using System.Collections.Generic;
    using Melvitor;
    using ZalreRen.Models.InventoryModels;

    public class MaterialLoop
    {
        public string Id;
        public string Name;
        public MaterialInfo Material;
        /// <summary>
        /// Plain string keys; the cloner copies the references and equality compares them position
        /// by position.
        /// </summary>
        public List<string> NextLoop = new List<string>();
        public int PutNum;
        public bool isMain;
        public bool isStar;
        /// <summary>
        /// Entries are ElementItem objects, each read, written, cloned and compared through the
        /// ElementItem type info.
        /// </summary>
        public List<ElementItem> NeedElementValue = new List<ElementItem>();
        public AllElementValue ElementValue;
        /// <summary>
        /// Effect keys as plain strings, handled like NextLoop in every helper.
        /// </summary>
        public List<string> Effects = new List<string>();
        public int U;
        public int V;
        public bool IsEnterPos;
        public int QualityLv;
        public int RealmLv;
        public int StarLv;

        /// <summary>
        /// Scalars and the two nested objects are read first, then the three lists are filled by
        /// appending one entry per child node, then the remaining ints and flag. Because appending
        /// starts from the field-initialised empty lists, a fresh object ends with exactly the
        /// entries present in the data.
        /// </summary>
        public static object ReadMaterialLoop(IDataReader reader)
        {
            MaterialLoop obj = new MaterialLoop();
            obj.Id = ObjectType.ReadString(reader.Node("Id"));
            obj.Name = ObjectType.ReadString(reader.Node("Name"));
            obj.Material = (ZalreRen.Models.RecipeModel.MaterialInfo)RecipeModelFormatter.MaterialInfoTypeInfo.Read((reader.Node("Material")));
            obj.PutNum = ObjectType.ReadInt32(reader.Node("PutNum"));
            obj.isMain = ObjectType.ReadBoolean(reader.Node("isMain"));
            obj.isStar = ObjectType.ReadBoolean(reader.Node("isStar"));
            obj.ElementValue = (ZalreRen.Models.InventoryModels.AllElementValue)InventoryModelFormatter.AllElementValueTypeInfo.Read((reader.Node("ElementValue")));
            foreach (IDataReader subReader in reader.Nodes("NextLoop"))
            {
                // Each child node of NextLoop is read as one string, keeping the stored order.
                obj.NextLoop.Add(ObjectType.ReadString(subReader));
            }

            foreach (IDataReader subReader in reader.Nodes("NeedElementValue"))
            {
                obj.NeedElementValue.Add((ZalreRen.Models.InventoryModels.ElementItem)InventoryModelFormatter.ElementItemTypeInfo.Read((subReader)));
            }

            // Effects are read the same way as NextLoop.
            foreach (IDataReader subReader in reader.Nodes("Effects"))
            {
                obj.Effects.Add(ObjectType.ReadString(subReader));
            }

            obj.U = ObjectType.ReadInt32(reader.Node("U"));
            obj.V = ObjectType.ReadInt32(reader.Node("V"));
            obj.IsEnterPos = ObjectType.ReadBoolean(reader.Node("IsEnterPos"));
            obj.QualityLv = ObjectType.ReadInt32(reader.Node("QualityLv"));
            obj.RealmLv = ObjectType.ReadInt32(reader.Node("RealmLv"));
            obj.StarLv = ObjectType.ReadInt32(reader.Node("StarLv"));
            return obj;
        }

        public static void WriteMaterialLoop(IDataWriter writer, object value)
        {
            MaterialLoop obj = (MaterialLoop)value;
            // A null loop is skipped entirely, leaving none of its nodes in the writer.
            if (obj == null)
            {
                return;
            }

            ObjectType.WriteString(writer.Node("Id"), obj.Id);
            ObjectType.WriteString(writer.Node("Name"), obj.Name);
            RecipeModelFormatter.MaterialInfoTypeInfo.Write((writer.Node("Material")), (obj.Material));
            ObjectType.WriteInt32(writer.Node("PutNum"), obj.PutNum);
            ObjectType.WriteBoolean(writer.Node("isMain"), obj.isMain);
            ObjectType.WriteBoolean(writer.Node("isStar"), obj.isStar);
            InventoryModelFormatter.AllElementValueTypeInfo.Write((writer.Node("ElementValue")), (obj.ElementValue));
            // Each list is written only when non-null; a null list still produces an empty array
            // node of count 0, so all three list nodes appear for every written object.
            if (obj.NextLoop != null)
            {
                // The count is given up front, and Item is called once per entry before Finish.
                IDataArrayWriter arrayWriter = writer.Nodes("NextLoop", obj.NextLoop.Count);
                foreach (string subObj in obj.NextLoop)
                {
                    ObjectType.WriteString(arrayWriter.Item(), subObj);
                }

                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("NextLoop", 0).Finish();
            }

            if (obj.NeedElementValue != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("NeedElementValue", obj.NeedElementValue.Count);
                foreach (ZalreRen.Models.InventoryModels.ElementItem subObj in obj.NeedElementValue)
                {
                    InventoryModelFormatter.ElementItemTypeInfo.Write((arrayWriter.Item()), (subObj));
                }

                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("NeedElementValue", 0).Finish();
            }

            if (obj.Effects != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("Effects", obj.Effects.Count);
                foreach (string subObj in obj.Effects)
                {
                    ObjectType.WriteString(arrayWriter.Item(), subObj);
                }

                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("Effects", 0).Finish();
            }

            ObjectType.WriteInt32(writer.Node("U"), obj.U);
            ObjectType.WriteInt32(writer.Node("V"), obj.V);
            ObjectType.WriteBoolean(writer.Node("IsEnterPos"), obj.IsEnterPos);
            ObjectType.WriteInt32(writer.Node("QualityLv"), obj.QualityLv);
            ObjectType.WriteInt32(writer.Node("RealmLv"), obj.RealmLv);
            ObjectType.WriteInt32(writer.Node("StarLv"), obj.StarLv);
        }

        /// <summary>
        /// A null source gives a blank MaterialLoop when autoNew is set and null otherwise. With a
        /// reused target, scalars are overwritten, and Material and ElementValue are cloned with a
        /// null target rather than into the target's existing objects. Each list is cleared before
        /// refilling, so the target never keeps entries from its earlier state.
        /// </summary>
        public static object CloneMaterialLoop(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new MaterialLoop();
                }
                else
                {
                    return null;
                }
            }

            MaterialLoop obj1 = (MaterialLoop)source;
            MaterialLoop obj2 = target != null ? (MaterialLoop)target : new MaterialLoop();
            obj2.Id = obj1.Id;
            obj2.Name = obj1.Name;
            obj2.Material = (ZalreRen.Models.RecipeModel.MaterialInfo)RecipeModelFormatter.MaterialInfoTypeInfo.Clone((obj1.Material), null, autoNew);
            obj2.PutNum = obj1.PutNum;
            obj2.isMain = obj1.isMain;
            obj2.isStar = obj1.isStar;
            obj2.ElementValue = (ZalreRen.Models.InventoryModels.AllElementValue)InventoryModelFormatter.AllElementValueTypeInfo.Clone((obj1.ElementValue), null, autoNew);
            // Strings cannot be changed in place, so adding the same references is a full copy;
            // only the ElementItem entries go through a clone.
            obj2.NextLoop.Clear();
            foreach (var v in obj1.NextLoop)
            {
                obj2.NextLoop.Add(v);
            }

            obj2.NeedElementValue.Clear();
            foreach (var v in obj1.NeedElementValue)
            {
                // Each ElementItem is passed to its type info's Clone with a null target and
                // autoNew forwarded, as done for Material and ElementValue.
                obj2.NeedElementValue.Add((ZalreRen.Models.InventoryModels.ElementItem)InventoryModelFormatter.ElementItemTypeInfo.Clone((v), null, autoNew));
            }

            obj2.Effects.Clear();
            foreach (var v in obj1.Effects)
            {
                obj2.Effects.Add(v);
            }

            obj2.U = obj1.U;
            obj2.V = obj1.V;
            obj2.IsEnterPos = obj1.IsEnterPos;
            obj2.QualityLv = obj1.QualityLv;
            obj2.RealmLv = obj1.RealmLv;
            obj2.StarLv = obj1.StarLv;
            return obj2;
        }

        /// <summary>
        /// Fields are checked in declaration order and the first mismatch returns false. Lists must
        /// agree in count and then entry by entry at each index: NextLoop [a, b] against [a, b]
        /// passes, [b, a] fails.
        /// </summary>
        public static bool ObjectEqualsMaterialLoop(object obj1, object obj2)
        {
            MaterialLoop v1 = (MaterialLoop)obj1;
            MaterialLoop v2 = (MaterialLoop)obj2;
            if (v1 == null && v2 == null)
            {
                return true;
            }

            if (v1 == null || v2 == null)
            {
                return false;
            }

            if (v1.Id != v2.Id)
                return false;
            if (v1.Name != v2.Name)
                return false;
            if (!RecipeModelFormatter.MaterialInfoTypeInfo.ObjectEquals((v1.Material), (v2.Material)))
                return false;
            if (!(v1.PutNum == v2.PutNum))
                return false;
            if (!(v1.isMain == v2.isMain))
                return false;
            if (!(v1.isStar == v2.isStar))
                return false;
            // ElementValue equality, including any null handling, is left to its type info.
            if (!InventoryModelFormatter.AllElementValueTypeInfo.ObjectEquals((v1.ElementValue), (v2.ElementValue)))
                return false;
            if (!(v1.NextLoop.Count == v2.NextLoop.Count))
                return false;
            for (int i = 0; i < v1.NextLoop.Count; i++)
            {
                if (v1.NextLoop[i] != v2.NextLoop[i])
                    return false;
            }

            if (!(v1.NeedElementValue.Count == v2.NeedElementValue.Count))
                return false;
            for (int i = 0; i < v1.NeedElementValue.Count; i++)
            {
                if (!InventoryModelFormatter.ElementItemTypeInfo.ObjectEquals((v1.NeedElementValue[i]), (v2.NeedElementValue[i])))
                    return false;
            }

            if (!(v1.Effects.Count == v2.Effects.Count))
                return false;
            for (int i = 0; i < v1.Effects.Count; i++)
            {
                if (v1.Effects[i] != v2.Effects[i])
                    return false;
            }

            if (!(v1.U == v2.U))
                return false;
            if (!(v1.V == v2.V))
                return false;
            if (!(v1.IsEnterPos == v2.IsEnterPos))
                return false;
            if (!(v1.QualityLv == v2.QualityLv))
                return false;
            if (!(v1.RealmLv == v2.RealmLv))
                return false;
            if (!(v1.StarLv == v2.StarLv))
                return false;
            return true;
        }

        /// <summary>
        /// Every field, lists included, is handed to the exchange under its own name and replaced
        /// by the returned object. Int and bool fields are unboxed, so the exchange must return
        /// that exact type for them or the cast throws.
        /// </summary>
        public static void ExchangeMaterialLoop(object obj, Melvitor.IExchange ex)
        {
            MaterialLoop v = (MaterialLoop)obj;
            if (v == null)
            {
                return;
            }

            v.Id = (string)ex.Exchange("Id", v.Id);
            v.Name = (string)ex.Exchange("Name", v.Name);
            v.Material = (ZalreRen.Models.RecipeModel.MaterialInfo)ex.Exchange("Material", v.Material);
            v.PutNum = (int)ex.Exchange("PutNum", v.PutNum);
            v.isMain = (bool)ex.Exchange("isMain", v.isMain);
            v.isStar = (bool)ex.Exchange("isStar", v.isStar);
            v.ElementValue = (ZalreRen.Models.InventoryModels.AllElementValue)ex.Exchange("ElementValue", v.ElementValue);
            // The list reference itself is replaced, so the exchange may return a different list
            // instance.
            v.NextLoop = (List<string>)ex.Exchange("NextLoop", v.NextLoop);
            v.NeedElementValue = (List<ZalreRen.Models.InventoryModels.ElementItem>)ex.Exchange("NeedElementValue", v.NeedElementValue);
            v.Effects = (List<string>)ex.Exchange("Effects", v.Effects);
            v.U = (int)ex.Exchange("U", v.U);
            v.V = (int)ex.Exchange("V", v.V);
            v.IsEnterPos = (bool)ex.Exchange("IsEnterPos", v.IsEnterPos);
            v.QualityLv = (int)ex.Exchange("QualityLv", v.QualityLv);
            v.RealmLv = (int)ex.Exchange("RealmLv", v.RealmLv);
            v.StarLv = (int)ex.Exchange("StarLv", v.StarLv);
        }
    }
}
