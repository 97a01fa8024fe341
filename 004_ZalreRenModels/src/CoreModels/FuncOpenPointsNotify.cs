/*
 * Carries a batch of newly set open points to be sent through the player cache. funcOpenId names
 * the FuncOpenInfo that caused the change, and funcPoints lists key/value pairs whose U is the
 * open point key. FunctionOpenManager builds it in two ways: with an id when a function unlocks,
 * and without one when points come from the client, so funcOpenId may be null. The static hooks
 * serialize, copy, compare and exchange it like the other models.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;


namespace ZalreRen.Models.CoreModels
{
    public class FuncOpenPointsNotify
    {
		public string funcOpenId;
		/// <summary>
		/// Starts empty, but the manager replaces it with its own list when it builds a notify.
		/// </summary>
		public List<Int2> funcPoints = new List<Int2>();
        public static object ReadFuncOpenPointsNotify(IDataReader reader)
        {
            FuncOpenPointsNotify value = new FuncOpenPointsNotify();
            value.funcOpenId = ObjectType.ReadString(reader.Node("funcOpenId"));
            foreach (var n in reader.Nodes("funcPoints"))
            {
                value.funcPoints.Add( (Int2)CoreModelFormatter.Int2TypeInfo.Read(n));
            }
            return value;
        }
        public static void WriteFuncOpenPointsNotify(IDataWriter writer , object value)
        {
            FuncOpenPointsNotify v = (FuncOpenPointsNotify)value;
            if (v == null)
            {
                return;
            }
            
            ObjectType.WriteString(writer.Node("funcOpenId") , v.funcOpenId);
            // A null list still produces an empty funcPoints array, so readers always see the
            // node.
            if (v.funcPoints != null)
            {
                var arr = writer.Nodes("funcPoints" , v.funcPoints.Count);
                foreach (var i in v.funcPoints)
                {
                    CoreModelFormatter.Int2TypeInfo.Write(arr.Item() , i);    
                }
                arr.Finish();
            }
            else
            {
                writer.Nodes("funcPoints" , 0).Finish();
            }
        }
        public static object CloneFuncOpenPointsNotify(object source , object target , bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new FuncOpenPointsNotify();
                }
                return null;
            }

            FuncOpenPointsNotify s = (FuncOpenPointsNotify)source;
            FuncOpenPointsNotify v = target != null  ? (FuncOpenPointsNotify)target : new FuncOpenPointsNotify();
            v.funcOpenId  = s.funcOpenId;
            // Each pair goes through the Int2 formatter's Clone with no target, rather than being
            // added by reference the way FuncOpenInfo copies its enum list.
            v.funcPoints.Clear();
            foreach (var i in s.funcPoints)
            {
                v.funcPoints.Add((Int2)CoreModelFormatter.Int2TypeInfo.Clone(i , null , autoNew));    
            }

            return v;
        }
        public static bool ObjectEqualsFuncOpenPointsNotify(object obj1, object obj2)
        {
            FuncOpenPointsNotify v1 = (FuncOpenPointsNotify)obj1;
            FuncOpenPointsNotify v2 = (FuncOpenPointsNotify)obj2;
            if (v1 == null && v2 == null)
                return true;
            if (v1 == null || v2 == null)
                return false;
        
            if (v1.funcOpenId != v2.funcOpenId)
                return false;
                
            // Order matters here, so the same pairs in a different order compare unequal.
            if (!(v1.funcPoints.Count == v2.funcPoints.Count))
                return false;
            for (int _i = 0; _i < v1.funcPoints.Count; _i++)
            {
                if (!CoreModelFormatter.Int2TypeInfo.ObjectEquals(v1.funcPoints[_i], v2.funcPoints[_i]))
                    return false;
            }

            return true;
        }
        public static void ExchangeFuncOpenPointsNotify(object obj , IExchange ex)
        {
            FuncOpenPointsNotify v = (FuncOpenPointsNotify)obj;
            if (v == null)
                return;
        
			v.funcOpenId = (string)ex.Exchange("funcOpenId" , v.funcOpenId);
			v.funcPoints = (List<Int2>)ex.Exchange("funcPoints" , v.funcPoints);
        }
    }
}
