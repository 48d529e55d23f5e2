/*
 * Tests whether a type implements an interface, by exact type identity, with one test for open
 * generic interfaces and one for plain interfaces.
 */
using System;

namespace Dravarix.Base.Utils.Extensions
{
    public static class TypeExtensions
    {
        public static bool ImplementsGenericInterface(this Type type, Type genericInterfaceType)
        {
            // The type itself counts when it is a constructed form of the definition, as with
            // IList<int> against typeof(IList<>).
            if (type.IsGenericType && type.GetGenericTypeDefinition() == genericInterfaceType)
            {
                return true;
            }
            // GetInterfaces includes inherited interfaces, so List<int> against
            // typeof(IEnumerable<>) returns true.
            foreach (var interfaceFromType in type.GetInterfaces())
            {
                if (interfaceFromType.IsGenericType && interfaceFromType.GetGenericTypeDefinition() == genericInterfaceType)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool ImplementsInterface(this Type type, Type interfaceType)
        {
            // A non-interface argument returns false, even when a class is compared with itself.
            if (!interfaceType.IsInterface)
            {
                return false;
            }
            if (type == interfaceType)
            {
                return true;
            }
            foreach (var interfaceFromType in type.GetInterfaces())
            {
                if (interfaceFromType == interfaceType)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
