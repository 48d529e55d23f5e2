/*
 * Wraps a check type with an enable flag and a cached caption, and creates a fresh check instance
 * on each GetNewChecker call.
 */
using System;

namespace Dravarix.Base.Tools.Validation
{
    public class ConfiguredCheck
    {
        public ConfiguredCheck(Type check)
        {
            if (!typeof(ICheck).IsAssignableFrom(check))
                throw new ArgumentException("Check must implement ICheck", nameof(check));

            Check = check;
            // Creates a throwaway instance only to read Caption, so the type needs a public
            // parameterless constructor or construction fails here.
            Caption = GetNewChecker().Caption;
            Run = true;
        }

        private Type Check { get; }

        public string Caption { get; }


        public bool Run { get; set; }

        public bool IsOfType(Type type)
        {
            // IsSubclassOf returns false for the type itself and for interfaces, so only base
            // classes match.
            return Check.IsSubclassOf(type);
        }

        public ICheck GetNewChecker()
        {
            return (ICheck)Activator.CreateInstance(Check);
        }
    }
}
