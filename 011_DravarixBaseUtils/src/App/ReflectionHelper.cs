/*
 * Looks up public methods, events, assemblies and types by name through reflection and wraps the
 * results in the invokable containers InstanceFunc, StaticFunc, InstanceEvent and StaticEvent.
 * Each public Create or Get method calls a private Try lookup, and on failure reports through
 * PrintAndThrow. By default PrintAndThrow logs the message as an error and then throws. Because
 * PrintAndThrow is settable, the failure path can be redirected, and code after such a call runs
 * only when the replacement returns.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Dravarix.Base.Utils.App
{
    public static class ReflectionHelper
    {
        /// <summary>
        /// Replacing this action changes the failure behaviour of every Create and Get method here.
        /// </summary>
        public static Action<string> PrintAndThrow { get; set; } = s =>
        {
            DravarixLog.Error(s);
            throw new Exception(s);
        };

        public static InstanceFunc CreateInstanceFunc(Type type, string funcName, params Type[] paramTypes)
        {
            if (!TryGetInstanceFunc(type, funcName, paramTypes, out var funcInfo))
            {
                // The message lists short type names, so int and string parameters appear as
                // "Int32, String".
                PrintAndThrow($"Type '{type.FullName}' does not contain a function '{funcName}' with parameter types '{string.Join(", ", paramTypes.Select(t => t.Name).ToArray())}'");
            }
            return new InstanceFunc(funcInfo);
        }

        public static StaticFunc CreateStaticFunc(Type type, string funcName, params Type[] paramTypes)
        {
            if (!TryGetStaticFunc(type, funcName, paramTypes, out var funcInfo))
            {
                PrintAndThrow($"Type '{type.FullName}' does not contain a function '{funcName}' with parameter types '{string.Join(", ", paramTypes.Select(t => t.Name).ToArray())}'");
            }
            return new StaticFunc(funcInfo);
        }

        /// <summary>
        /// The parameter types are matched against the generic method definition, and only then is
        /// the method closed over genericTypes.
        /// </summary>
        public static StaticFunc CreateStaticGenericFunc(Type type, string funcName, Type[] genericTypes, params Type[] paramTypes)
        {
            if (!TryGetStaticFunc(type, funcName, paramTypes, out var funcInfo))
            {
                PrintAndThrow($"Type '{type.FullName}' does not contain a function '{funcName}' with parameter types '{string.Join(", ", paramTypes.Select(t => t.Name).ToArray())}'");
            }

            if (!TryCreateGenericFunc(funcInfo, genericTypes, out var genericFuncInfo))
            {
                PrintAndThrow($"Func '{type.FullName}.{funcName}' is not a generic function with parameters '{string.Join(", ", genericTypes.Select(t => t.Name).ToArray())}'");
            }

            return new StaticFunc(genericFuncInfo);
        }

        public static InstanceEvent CreateInstanceEvent(Type type, string eventName)
        {
            if (!TryGetInstanceEventInfo(type, eventName, out var eventInfo))
            {
                PrintAndThrow($"Type '{type.FullName}' does not contain an event called '{eventName}'");
            }

            return new InstanceEvent(eventInfo);
        }

        public static StaticEvent CreateStaticEvent(Type type, string eventName)
        {
            if (!TryGetStaticEventInfo(type, eventName, out var eventInfo))
            {
                PrintAndThrow($"Type '{type.FullName}' does not contain an event called '{eventName}'");
            }

            return new StaticEvent(eventInfo);
        }

        public static Assembly GetAssembly(string name)
        {
            // Matches the simple assembly name exactly against assemblies already loaded in the
            // current AppDomain; this method loads none.
            var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name);

            if (assembly == null)
            {
                PrintAndThrow($"Assembly {name} not found.");
                // Reached only when PrintAndThrow has been replaced by an action that returns.
                return null;
            }

            return assembly;
        }

        /// <summary>
        /// Returns false, with type set to null, for a null assembly or for a name the assembly
        /// does not contain.
        /// </summary>
        public static bool TryGetType(Assembly assembly, string typeName, out Type type, bool typeNameIsAlreadyFull = false)
        {
            type = null;

            if (assembly != null)
            {
                // Unless typeNameIsAlreadyFull is set, the assembly's simple name becomes the
                // prefix: assembly "Lib.Core" with "Util.Parser" gives "Lib.Core.Util.Parser".
                string fullTypeName = typeNameIsAlreadyFull ? typeName : assembly.GetName().Name + "." + typeName;
                type = assembly.GetType(fullTypeName);
            }

            return type != null;
        }

        public static Type GetType(Assembly assembly, string typeName, bool typeNameIsAlreadyFull = false)
        {
            if (!TryGetType(assembly, typeName, out var type, typeNameIsAlreadyFull))
            {
                // The null-conditional keeps the message buildable when assembly is null.
                PrintAndThrow($"Type '{typeName}' not found in assembly {assembly?.GetName().Name}");
            }

            return type;
        }

        private static bool TryGetInstanceFunc(Type type, string funcName, Type[] paramTypes, out MethodInfo func)
        {
            // Finds only public instance methods whose parameter list matches paramTypes; the
            // default binder chooses among overloads.
            func = type.GetMethod(funcName, BindingFlags.Instance | BindingFlags.Public, null, paramTypes, null);
            return func != null;
        }

        private static bool TryGetStaticFunc(Type type, string funcName, Type[] paramTypes, out MethodInfo func)
        {
            func = type.GetMethod(funcName, BindingFlags.Public | BindingFlags.Static, null, paramTypes, null);
            return func != null;
        }

        private static bool TryCreateGenericFunc(MethodInfo funcInfo, Type[] genericTypes, out MethodInfo genericFuncInfo)
        {
            // MakeGenericMethod throws rather than returning null when funcInfo is not a generic
            // definition or genericTypes does not fit it, so such errors arrive as that exception.
            genericFuncInfo = funcInfo.MakeGenericMethod(genericTypes);
            return genericFuncInfo != null;
        }

        private static bool TryGetInstanceEventInfo(Type type, string eventName, out EventInfo eventInfo)
        {
            // Only public events are found; GetEvent returns null otherwise.
            eventInfo = type.GetEvent(eventName, BindingFlags.Public | BindingFlags.Instance);
            return eventInfo != null;
        }
        private static bool TryGetStaticEventInfo(Type type, string eventName, out EventInfo eventInfo)
        {
            eventInfo = type.GetEvent(eventName, BindingFlags.Public | BindingFlags.Static);
            return eventInfo != null;
        }
    }
}
