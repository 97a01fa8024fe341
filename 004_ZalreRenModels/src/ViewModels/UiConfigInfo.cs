/*
 * Holds one UI panel's configuration record, with static routines that read it from an
 * IDataReader, write it to an IDataWriter, clone it, compare it field by field and exchange its
 * fields by name. Scalar fields go through ObjectType helpers keyed by node names that match the
 * field names. PanelGuide entries are handed to ViewModelFormatter.PanelGuideTypeInfo for the same
 * operation. Read and Write use the same node names, so a written record reads back field for
 * field, and all four lists keep element order through every routine.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.ViewModels
{
    // UI配置数据
    public class UiConfigInfo
    {
        public string Id;
        public string PanelName;
        public LayerType Layer;
        public UiAnimType Enter;
        public UiAnimType Exit;
        public bool Only;
        /// <summary>
        /// The four lists start non-null and empty. Read and Clone append into them, and
        /// ObjectEquals reads Count without a null check.
        /// </summary>
        public List<string> Mutex = new List<string>();
        public List<string> Simultaneously = new List<string>();
        public List<FunctionOpenType> OpenLimits = new List<FunctionOpenType>();
        public List<PanelGuide> Guide = new List<PanelGuide>();

        /// <summary>
        /// Builds a fresh instance and fills each field from the child node of the same name. List
        /// nodes are enumerated and appended in order, so a stored Mutex of two strings yields a
        /// two-element list. Enums are read against their concrete type and cast back.
        /// </summary>
        public static object ReadUiConfigInfo(IDataReader reader)
        {
            var obj = new UiConfigInfo();
            obj.Id = ObjectType.ReadString(reader.Node("Id"));
            obj.PanelName = ObjectType.ReadString(reader.Node("PanelName"));
            obj.Layer = (LayerType)ObjectType.ReadEnum(reader.Node("Layer"), typeof(LayerType));
            obj.Enter = (UiAnimType)ObjectType.ReadEnum(reader.Node("Enter"), typeof(UiAnimType));
            obj.Exit = (UiAnimType)ObjectType.ReadEnum(reader.Node("Exit"), typeof(UiAnimType));
            obj.Only = ObjectType.ReadBoolean(reader.Node("Only"));
            foreach (var item in reader.Nodes("Mutex"))
            {
                obj.Mutex.Add(ObjectType.ReadString(item));
            }
            foreach (var item in reader.Nodes("Simultaneously"))
            {
                obj.Simultaneously.Add(ObjectType.ReadString(item));
            }
            foreach (var item in reader.Nodes("OpenLimits"))
            {
                obj.OpenLimits.Add((FunctionOpenType)ObjectType.ReadEnum(item, typeof(FunctionOpenType)));
            }
            foreach (var item in reader.Nodes("Guide"))
            {
                // Each Guide entry is decoded by the PanelGuide type info rather than inline, so
                // its nested fields follow that type's own format.
                obj.Guide.Add((PanelGuide)ViewModelFormatter.PanelGuideTypeInfo.Read(item));
            }
            return obj;
        }

        /// <summary>
        /// Writes the same named nodes that Read expects; a null object produces no nodes at all.
        /// </summary>
        public static void WriteUiConfigInfo(IDataWriter writer, object value)
        {
            var obj = (UiConfigInfo)value;
            if (obj == null)
                return;

            ObjectType.WriteString(writer.Node("Id"), obj.Id);
            ObjectType.WriteString(writer.Node("PanelName"), obj.PanelName);
            ObjectType.WriteEnum(writer.Node("Layer"), obj.Layer);
            ObjectType.WriteEnum(writer.Node("Enter"), obj.Enter);
            ObjectType.WriteEnum(writer.Node("Exit"), obj.Exit);
            ObjectType.WriteBoolean(writer.Node("Only"), obj.Only);
            {
                // A null list is written as an empty array node, so after a round trip it reads
                // back as an empty list rather than null.
                if (obj.Mutex == null)
                {
                    writer.Nodes("Mutex", 0).Finish();
                }
                else
                {
                    // The array is opened with its element count, then gets one Item per element
                    // and is closed by Finish, so the declared count matches the number of Item
                    // calls.
                    var array = writer.Nodes("Mutex", obj.Mutex.Count);
                    foreach (var item in obj.Mutex)
                    {
                        ObjectType.WriteString(array.Item(), item);
                    }
                    array.Finish();
                }
            }
            {
                if (obj.Simultaneously == null)
                {
                    writer.Nodes("Simultaneously", 0).Finish();
                }
                else
                {
                    var array = writer.Nodes("Simultaneously", obj.Simultaneously.Count);
                    foreach (var item in obj.Simultaneously)
                    {
                        ObjectType.WriteString(array.Item(), item);
                    }
                    array.Finish();
                }
            }
            {
                if (obj.OpenLimits == null)
                {
                    writer.Nodes("OpenLimits", 0).Finish();
                }
                else
                {
                    var array = writer.Nodes("OpenLimits", obj.OpenLimits.Count);
                    foreach (var item in obj.OpenLimits)
                    {
                        ObjectType.WriteEnum(array.Item(), item);
                    }
                    array.Finish();
                }
            }
            {
                if (obj.Guide == null)
                {
                    writer.Nodes("Guide", 0).Finish();
                }
                else
                {
                    var array = writer.Nodes("Guide", obj.Guide.Count);
                    foreach (var item in obj.Guide)
                    {
                        ViewModelFormatter.PanelGuideTypeInfo.Write(array.Item(), item);
                    }
                    array.Finish();
                }
            }
        }

        /// <summary>
        /// With no source, autoNew decides between a blank instance and null. Otherwise values are
        /// copied into target when one is given, updating the caller's object in place, or into a
        /// new instance.
        /// </summary>
        public static object CloneUiConfigInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new UiConfigInfo();
                else
                    return null;
            }

            var from = (UiConfigInfo)source;
            var obj = target != null ? (UiConfigInfo)target : new UiConfigInfo();
            obj.Id = from.Id;
            obj.PanelName = from.PanelName;
            obj.Layer = from.Layer;
            obj.Enter = from.Enter;
            obj.Exit = from.Exit;
            obj.Only = from.Only;
            // Target lists are cleared and refilled rather than replaced, so a target keeps its
            // own list instances. A target Mutex of three items and a source Mutex of one ends
            // with just that one.
            obj.Mutex.Clear();
            foreach (var item in from.Mutex)
            {
                obj.Mutex.Add(item);
            }
            obj.Simultaneously.Clear();
            foreach (var item in from.Simultaneously)
            {
                obj.Simultaneously.Add(item);
            }
            obj.OpenLimits.Clear();
            foreach (var item in from.OpenLimits)
            {
                obj.OpenLimits.Add(item);
            }
            obj.Guide.Clear();
            foreach (var item in from.Guide)
            {
                // Guide entries are cloned with a null target, so each becomes a separate
                // PanelGuide instead of being shared with the source; autoNew is passed down.
                obj.Guide.Add((PanelGuide)ViewModelFormatter.PanelGuideTypeInfo.Clone(item, null, autoNew));
            }
            return obj;
        }

        /// <summary>
        /// Two nulls compare equal and one null does not. Lists are compared by count and then
        /// position by position, so order matters: Mutex [a, b] and [b, a] are unequal.
        /// </summary>
        public static bool ObjectEqualsUiConfigInfo(object obj1, object obj2)
        {
            var from1 = (UiConfigInfo)obj1;
            var from2 = (UiConfigInfo)obj2;

            if (from1 == null && from2 == null)
                return true;
            if (from1 == null || from2 == null)
                return false;

            if (from1.Id != from2.Id) return false;
            if (from1.PanelName != from2.PanelName) return false;
            if (from1.Layer != from2.Layer) return false;
            if (from1.Enter != from2.Enter) return false;
            if (from1.Exit != from2.Exit) return false;
            if (from1.Only != from2.Only) return false;
            {
                if (from1.Mutex.Count != from2.Mutex.Count)
                    return false;
                for (int i = 0; i < from1.Mutex.Count; i++)
                {
                    if (from1.Mutex[i] != from2.Mutex[i]) return false;
                }
            }
            {
                if (from1.Simultaneously.Count != from2.Simultaneously.Count)
                    return false;
                for (int i = 0; i < from1.Simultaneously.Count; i++)
                {
                    if (from1.Simultaneously[i] != from2.Simultaneously[i]) return false;
                }
            }
            {
                if (from1.OpenLimits.Count != from2.OpenLimits.Count)
                    return false;
                for (int i = 0; i < from1.OpenLimits.Count; i++)
                {
                    if (from1.OpenLimits[i] != from2.OpenLimits[i]) return false;
                }
            }
            {
                if (from1.Guide.Count != from2.Guide.Count)
                    return false;
                for (int i = 0; i < from1.Guide.Count; i++)
                {
                    // Guide elements use the PanelGuide type's own equality rather than reference
                    // comparison.
                    if (!ViewModelFormatter.PanelGuideTypeInfo.ObjectEquals(from1.Guide[i], from2.Guide[i])) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Passes each field's current value under its field name and stores whatever comes back,
        /// cast to the field's type. Lists are swapped as whole references, not merged, and a null
        /// object is ignored.
        /// </summary>
        public static void ExchangeUiConfigInfo(object obj, Melvitor.IExchange ex)
        {
            var from = (UiConfigInfo)obj;
            if (from == null)
                return;

            from.Id = (string)ex.Exchange(nameof(Id), from.Id);
            from.PanelName = (string)ex.Exchange(nameof(PanelName), from.PanelName);
            from.Layer = (LayerType)ex.Exchange(nameof(Layer), from.Layer);
            from.Enter = (UiAnimType)ex.Exchange(nameof(Enter), from.Enter);
            from.Exit = (UiAnimType)ex.Exchange(nameof(Exit), from.Exit);
            from.Only = (bool)ex.Exchange(nameof(Only), from.Only);
            from.Mutex = (List<string>)ex.Exchange(nameof(Mutex), from.Mutex);
            from.Simultaneously = (List<string>)ex.Exchange(nameof(Simultaneously), from.Simultaneously);
            from.OpenLimits = (List<FunctionOpenType>)ex.Exchange(nameof(OpenLimits), from.OpenLimits);
            from.Guide = (List<PanelGuide>)ex.Exchange(nameof(Guide), from.Guide);
        }
    }
}
