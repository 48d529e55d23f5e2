using System;
using System.Runtime.CompilerServices;

namespace Dravarix.Core.App
{
    /// <summary>
    /// Used for addin static initialization
    /// </summary>
    public static class Startup
    {
        /// <summary>
        /// Forces the constructors of all passed types to be called.
        /// </summary>
        /// <param name="types">Types which static constructors should be called</param>
        public static void LoadStaticConstructors(params Type[] types)
        {
            // A class constructor runs at most once per type, so a type listed again or already
            // initialised is skipped.
            foreach (Type t in types)
            {
                RuntimeHelpers.RunClassConstructor(t.TypeHandle);
            }
        }
    }
}
