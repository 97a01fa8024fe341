/*
 * Builds one type family holding EmptyResult and ErrorResult so that ObjectType can read, write,
 * clone, compare and exchange them. ObjectType's assembly scan creates an instance of each
 * IInitialize class, and this class's constructor runs Initialize. The static _init flag makes
 * every later call return at once. Each RegisterClassType call registers its info with ObjectType
 * straight away, and RegisterFamily then records the family by id.
 */
namespace Melvitor
{
    /// <summary>
    /// Registers the framework's own message types (empty and error results).
    /// </summary>
    public class CoreFormatter : IInitialize
    {
        public static ClassTypeInfo EmptyResultTypeInfo;
        public static ClassTypeInfo ErrorResultTypeInfo;

        static bool _init;

        public CoreFormatter()
        {
            Initialize();
        }

        public static void Initialize()
        {
            // _init is set before any registration, so the family is built only once per process.
            if (_init)
                return;
            _init = true;

            var family = new TypeFamily("3f1d2c8e-5b0a-4c61-9e0f-6d1a7c2b9e01", "Melvitor.Core");
            // EmptyResult has no fields. Reading always makes a new instance and writing writes
            // nothing. Two values are equal when both are null or both are not. Clone returns null
            // only for a null source without autoNew; otherwise it keeps the target or makes a new
            // instance.
            EmptyResultTypeInfo = family.RegisterClassType(typeof(EmptyResult), "8a6e0f4b-2d1c-4f7a-b3e5-0c9d8e7f6a51", null, PacketFormats.Default,
                reader => new EmptyResult(),
                (writer, value) => { },
                (source, target, autoNew) => source == null && !autoNew ? null : target ?? new EmptyResult(),
                (a, b) => (a == null) == (b == null),
                (obj, ex) => { },
                null, null);
            // Each string field is stored as a child node of the same name. A missing child reads
            // as null.
            ErrorResultTypeInfo = family.RegisterClassType(typeof(ErrorResult), "c2b7e9d4-6f3a-4e18-a0d5-9b4c7e2f1a63", null, PacketFormats.Default,
                reader => new ErrorResult
                {
                    StatusCode = ObjectType.ReadString(reader.Node("StatusCode")),
                    Message = ObjectType.ReadString(reader.Node("Message")),
                    Location = ObjectType.ReadString(reader.Node("Location")),
                },
                (writer, value) =>
                {
                    var e = (ErrorResult)value;
                    ObjectType.WriteString(writer.Node("StatusCode"), e.StatusCode);
                    ObjectType.WriteString(writer.Node("Message"), e.Message);
                    ObjectType.WriteString(writer.Node("Location"), e.Location);
                },
                (source, target, autoNew) =>
                {
                    // A null source gives an empty ErrorResult when autoNew is set, else null.
                    // Otherwise the three fields are copied into the target, or into a new
                    // instance when target is null.
                    if (source == null) return autoNew ? new ErrorResult() : null;
                    var s = (ErrorResult)source;
                    var t = (ErrorResult)target ?? new ErrorResult();
                    t.StatusCode = s.StatusCode;
                    t.Message = s.Message;
                    t.Location = s.Location;
                    return t;
                },
                (a, b) =>
                {
                    // Two nulls are equal and one null is not; otherwise all three strings must
                    // match exactly.
                    if (a == null || b == null) return a == null && b == null;
                    var x = (ErrorResult)a;
                    var y = (ErrorResult)b;
                    return x.StatusCode == y.StatusCode && x.Message == y.Message && x.Location == y.Location;
                },
                (obj, ex) =>
                {
                    var e = (ErrorResult)obj;
                    e.StatusCode = (string)ex.Exchange("StatusCode", e.StatusCode);
                    e.Message = (string)ex.Exchange("Message", e.Message);
                    e.Location = (string)ex.Exchange("Location", e.Location);
                },
                null, null);
            ObjectType.RegisterFamily(family);
        }
    }
}
