/*
 * Stores one string key that links to a MaterialLoop, with static helpers to read, write, clone,
 * compare and exchange that key; it derives from the empty MaterialLinkExInfo base.
 */
namespace ZalreRen.Models.RecipeModel
{
    using Melvitor;

    public class LinkExInfoMaterial : MaterialLinkExInfo
    {
        public string Link;
        /// <summary>
        /// Looks up the Link key in DataStorage as a MaterialLoop; the as cast yields null if the
        /// stored object has another type.
        /// </summary>
        public ZalreRen.Models.RecipeModel.MaterialLoop GetLinkObject()
        {
            return Melvitor.DataStorage.GetObject(Link, typeof(ZalreRen.Models.RecipeModel.MaterialLoop)) as ZalreRen.Models.RecipeModel.MaterialLoop;
        }

        public static object ReadLinkExInfoMaterial(IDataReader reader)
        {
            LinkExInfoMaterial obj = new LinkExInfoMaterial();
            obj.Link = ObjectType.ReadString(reader.Node("Link"));
            return obj;
        }

        public static void WriteLinkExInfoMaterial(IDataWriter writer, object value)
        {
            LinkExInfoMaterial obj = (LinkExInfoMaterial)value;
            if (obj == null)
            {
                return;
            }

            ObjectType.WriteString(writer.Node("Link"), obj.Link);
        }

        /// <summary>
        /// A null source returns a blank instance when autoNew is set and null otherwise; a
        /// non-null target is reused and its Link overwritten.
        /// </summary>
        public static object CloneLinkExInfoMaterial(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new LinkExInfoMaterial();
                }
                else
                {
                    return null;
                }
            }

            LinkExInfoMaterial obj1 = (LinkExInfoMaterial)source;
            LinkExInfoMaterial obj2 = target != null ? (LinkExInfoMaterial)target : new LinkExInfoMaterial();
            obj2.Link = obj1.Link;
            return obj2;
        }

        public static bool ObjectEqualsLinkExInfoMaterial(object obj1, object obj2)
        {
            LinkExInfoMaterial v1 = (LinkExInfoMaterial)obj1;
            LinkExInfoMaterial v2 = (LinkExInfoMaterial)obj2;
            if (v1 == null && v2 == null)
            {
                return true;
            }

            if (v1 == null || v2 == null)
            {
                return false;
            }

            // String != compares contents, so two separate instances holding equal keys count as
            // equal.
            if (v1.Link != v2.Link)
                return false;
            return true;
        }

        public static void ExchangeLinkExInfoMaterial(object obj, Melvitor.IExchange ex)
        {
            LinkExInfoMaterial v = (LinkExInfoMaterial)obj;
            if (v == null)
            {
                return;
            }

            // The exchange returns the value to keep, which is cast back to string and replaces
            // Link.
            v.Link = (string)ex.Exchange("Link", v.Link);
        }
    }
}
