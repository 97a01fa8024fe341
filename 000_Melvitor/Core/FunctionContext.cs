using System.Collections.Generic;

namespace Melvitor
{
    /// <summary>
    /// Named arguments handed to config functions (conditions, actions) when they run.
    /// </summary>
    public class FunctionContext
    {
        readonly Dictionary<string, object> _arguments = new Dictionary<string, object>();

        public void SetArgument(string name, object value)
        {
            _arguments[name] = value;
        }

        /// <summary>
        /// The argument stored under the name, or null.
        /// </summary>
        public object GetArgument(string name)
        {
            return _arguments.TryGetValue(name, out var value) ? value : null;
        }

        public bool ContainsArgument(string name) => _arguments.ContainsKey(name);

        public void Clear() => _arguments.Clear();
    }
}
