using System;
using System.Collections.Generic;

namespace Shared
{
    /// <summary>
    /// Command line switches by name (case-insensitive). A switch starts with '/' or '-'; its value
    /// follows a colon (/session:name) or is the next argument when that is not a switch.
    /// </summary>
    public class CommandLineDictionary : Dictionary<string, string>
    {
        public CommandLineDictionary(string[] args) : base(StringComparer.OrdinalIgnoreCase)
        {
            for (int i = 0; i < args.Length; i++)
            {
                if (!IsSwitch(args[i]))
                {
                    continue;
                }
                string name = args[i].Substring(1);
                string value = null;
                int colon = name.IndexOf(':');
                if (colon >= 0)
                {
                    value = name.Substring(colon + 1);
                    name = name.Substring(0, colon);
                }
                else if (i + 1 < args.Length && !IsSwitch(args[i + 1]))
                {
                    value = args[++i];
                }
                this[name] = value;
            }
        }

        /// <summary>
        /// The switch's value, or null when the switch is absent or has none.
        /// </summary>
        public string GetValue(string name)
        {
            string value;
            return TryGetValue(name, out value) ? value : null;
        }

        static bool IsSwitch(string arg)
        {
            return arg.Length > 1 && (arg[0] == '/' || arg[0] == '-');
        }
    }
}
