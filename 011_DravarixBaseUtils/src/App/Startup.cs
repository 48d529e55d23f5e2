/*
 * Forces the static constructors of the given types to run; RunClassConstructor does nothing for
 * types already initialized.
 */
using System;
using System.Runtime.CompilerServices;

namespace Dravarix.Base.Utils.App
{
    public static class Startup
    {
        public static bool IsLoggingModule { get; set; }

        public static void LoadStaticConstructors(params Type[] types)
        {
            foreach (var type in types)
            {
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            }
        }
    }
}
