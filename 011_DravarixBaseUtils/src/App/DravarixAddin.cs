/*
 * Holds add-in identity strings that Initialize sets once and any code can read afterwards. Only
 * Shortcut throws when read before Initialize; the other properties stay null until then.
 */
using System;

namespace Dravarix.Base.Utils.App
{
    public static class DravarixAddin
    {
        private static string _shortcut;

        public static string Shortcut {
            get
            {
                if (_shortcut == null)
                {
                    throw new InvalidOperationException("DravarixAddin.Initialize was not called.");
                }

                return _shortcut;
            }
        }

        public static string Customer { get; private set; }
        public static string CustomerCaption { get; private set; }
        public static string Name { get; private set; }
        public static string Version { get; private set; }
        /// <summary>
        /// Before Initialize both parts are null, so the result is a single space; with Name "Tool"
        /// and Version "2.1" it is "Tool 2.1".
        /// </summary>
        public static string Caption => Name + " " + Version;

        private static bool _initialized;
        public static void Initialize(string shortcut, string customer, string name, string version)
        {
            // A second call logs an error and keeps the first values.
            if (_initialized)
            {
                DravarixLog.Error("Attempt to set Addin Properties twice.");
                return;
            }
            _shortcut = shortcut;
            Customer = customer;
            CustomerCaption = customer.ToUpperInvariant();
            Name = name;
            Version = version;
            _initialized = true;
        }
    }
}
