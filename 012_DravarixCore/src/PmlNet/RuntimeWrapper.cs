/*
 * Makes IPmlNetWrappable classes callable from PML by generating, per base assembly, a dynamic
 * wrapper assembly of PMLNetCallable subclasses, saving it beside the base assembly and importing
 * it with a PML command. RequirePmlNetCallableWrapperFor drives the flow: it registers the type,
 * builds the wrapper for that type's whole assembly and imports the file. Static sets record
 * imported paths, built assemblies, registered types and wrapped types; generated constructors
 * call CheckTypeIsRegistered, so PML can create a wrapper only for a registered type. The static
 * constructor first verifies the installed PML package version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

using Aveva.Core.PMLNet;

using Dravarix.Base.Utils.App;

namespace Dravarix.Core.PmlNet
{
    public static class RuntimeWrapper
    {
        /// <summary>
        /// Must equal the PmlVersion property reported by the installed PML package, or the static
        /// constructor fails.
        /// </summary>
        private const string DravarixPmlVersion = "3.4.0";
        /// <summary>
        /// Imported paths without the .dll extension, compared case-insensitively, so each library
        /// is imported at most once.
        /// </summary>
        private static readonly HashSet<string> LoadedAssemblies = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Maps each base assembly to its generated wrapper's full path, so a later build request
        /// for the same assembly returns the first path.
        /// </summary>
        private static readonly Dictionary<Assembly, string> WrappedAssemblies = new Dictionary<Assembly, string>();
        private static readonly HashSet<Type> RegisteredBaseTypes = new HashSet<Type>(); //!< set of types registered through <see cref="RequirePmlNetCallableWrapperFor{T}"/>
        private static readonly HashSet<Type> WrappedTypes = new HashSet<Type>(); //!< set of types wrapped by this class

        /// <summary>
        /// An exception here surfaces as TypeInitializationException on first use of
        /// RuntimeWrapper, and the class stays unusable for the rest of the application domain.
        /// </summary>
        static RuntimeWrapper()
        {
            CheckPomeloPackageVersion();
        }

        private static void CheckPomeloPackageVersion()
        {
            // A fresh GUID in N format makes the global variable name unique, so the check cannot
            // overwrite an existing PML global.
            string dravarixVersionString = $"!!dravarixVersionString{Guid.NewGuid():N}";
            try
            {
                // Copies the package's PmlVersion property into that global, then reads it back as
                // a string.
                PmlCommands.Run($"{dravarixVersionString} = !!{DravarixAddin.Shortcut}Properties.PmlVersion");
                string dravarixVersion = PmlCommands.GetGlobalVariableString(dravarixVersionString);
                // Exact string match: "3.4.1" is rejected just like an older version.
                if (dravarixVersion != DravarixPmlVersion)
                    throw new NotSupportedException($"Installed Pomelo version of Dravarix.Pml is {dravarixVersion}, but {DravarixPmlVersion} expected.");
            }
            catch (PMLNetException ex)
            {
                // A PMLNetException from running or reading the command is reported as the package
                // not being found; the mismatch exception above passes through unchanged.
                throw new NotSupportedException($"Cannot find Pomelo package Dravarix.Pml, version {DravarixPmlVersion}.", ex);
            }
        }

        private static void LoadPmlNetLibrary(string path)
        {
            if (string.IsNullOrEmpty(path)) throw new ArgumentException(nameof(path));
            // Both checks run before any PML command; an empty path or one not ending in .dll, in
            // any letter case, is rejected.
            if (!path.EndsWith(".dll", StringComparison.OrdinalIgnoreCase)) throw new ArgumentException(".dll extension expected", nameof(path));

            // Ensure extension cut off.
            path = path.Substring(0, path.Length - ".dll".Length);
            // Example: dir\A.Wrapper.dll becomes dir\A.Wrapper, which is both the key here and the
            // name passed to import.
            if (LoadedAssemblies.Contains(path)) return;

            // The path is recorded only after the import succeeded, so a failed import is
            // attempted again on the next call.
            PmlCommands.Run($"import '{path}'");
            LoadedAssemblies.Add(path);
        }

        /// <summary>
        /// Load library for given type &lt;T&gt;.
        /// </summary>
        /// <remarks>
        /// The wrapper library is generated and saved in the directory of the library of the base type.
        /// If saving the library fails, it is at least loaded into memory.
        /// </remarks>
        public static void RequirePmlNetCallableWrapperFor<T>() where T : IPmlNetWrappable
        {
            // Add returns false when T was registered earlier, so building and importing happen
            // only on the first request for T; later calls go straight to the check below.
            if (RegisteredBaseTypes.Add(typeof(T)))
            {
                // Another type from the same assembly already triggered the build and import,
                // which wrapped T as well.
                if (WrappedTypes.Contains(typeof(T))) return;

                // Locate dll of base type.
                LoadPmlNetLibrary(DefinePmlNetCallableWrapper(typeof(T).Assembly));
            }
            // T can still be unwrapped, for example when it is not an exported type, since only
            // exported types are selected.
            if (!WrappedTypes.Contains(typeof(T)))
            {
                throw new NotSupportedException(string.Format("No PMLNet wrapper available for {0}", typeof(T)));
            }
        }

        /// <summary>
        /// Called by wrappers of IPmlNetWrappable to check type has been registered via <see cref="RequirePmlNetCallableWrapperFor"/>.
        /// </summary>
        /// <param name="baseType"></param>
        public static void CheckTypeIsRegistered(Type baseType)
        {
            // Runs inside every generated wrapper constructor, which passes its base type obtained
            // from a metadata token.
            if (baseType == null) throw new ArgumentNullException(nameof(baseType));
            // Building an assembly wraps all its eligible types, yet only those passed to
            // RequirePmlNetCallableWrapperFor may be constructed; the others fail here.
            if (!RegisteredBaseTypes.Contains(baseType)) throw new PmlNetException(1000, 1, string.Format("Type {0} was not registered for PML interoperability.", baseType));
        }

        /// <summary>
        /// The directory for building libraries defaults to the directory of the base library.
        /// </summary>
        public static string DefinePmlNetCallableWrapper(Assembly baseAssembly)
        {
            // Places the wrapper beside the base assembly; the overload below checks that this
            // directory is absolute and exists.
            string directory = Path.GetDirectoryName(baseAssembly.Location);
            return DefinePmlNetCallableWrapper(baseAssembly, directory);
        }

        internal static string DefinePmlNetCallableWrapper(Assembly baseAssembly, string directory)
        {
            // DravarixAddin.Shortcut becomes the prefix for both the wrapper assembly name and
            // every wrapper type name.
            return DefinePmlNetCallableWrapper(baseAssembly, directory, DravarixAddin.Shortcut);
        }

        /// <summary>
        /// Generate a PmlNetCallable wrapper assembly for the given base assembly with the classes PMLNetCallable proxies for the wrapped classes.
        /// </summary>
        /// <param name="baseAssembly"></param>
        /// <param name="directory"></param>
        /// <param name="classPrefix"></param>
        /// <returns>Full path of generated library.</returns>
        private static string DefinePmlNetCallableWrapper(Assembly baseAssembly, string directory, string classPrefix)
        {
            // All arguments are checked before the cache lookup, so even a repeated call with an
            // unsuitable directory throws.
            if (baseAssembly == null) throw new ArgumentNullException(nameof(baseAssembly));
            if (string.IsNullOrEmpty(directory)) throw new ArgumentException("directory must not be empty.", nameof(directory));
            if (!Path.IsPathRooted(directory)) throw new ArgumentException($"directory must be an absolute directory name instead of {directory}.");
            if (!Directory.Exists(directory)) throw new ArgumentException($"{nameof(directory)}: Directory {directory} does not exist.", nameof(directory));
            if (string.IsNullOrEmpty(classPrefix)) throw new ArgumentException(nameof(classPrefix));

            // Example: base assembly MyLib with prefix Dx gives MyLib.DxWrapper, saved as
            // MyLib.DxWrapper.dll.
            AssemblyName wrapperAssemblyName = new AssemblyName(baseAssembly.GetName().Name + "." + classPrefix + "Wrapper");

            string assemblyFileName = wrapperAssemblyName.Name + ".dll";
            string assemblyFullPath = Path.Combine(directory, assemblyFileName);
            // A later call returns the first path even when it names another directory, only
            // tracing a warning.
            if (WrappedAssemblies.TryGetValue(baseAssembly, out string lookedUpAssemblyFullPath))
            {
                if (!assemblyFullPath.Equals(lookedUpAssemblyFullPath, StringComparison.OrdinalIgnoreCase))
                {
                    System.Diagnostics.Trace.TraceWarning("ignoring directory in subsequent second call to DefinePmlNetCallableWrapper");
                }

                return lookedUpAssemblyFullPath;
            }
            // RunAndSave makes the types usable in memory at once while also allowing the assembly
            // to be written to the directory.
            AssemblyBuilder assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(wrapperAssemblyName, AssemblyBuilderAccess.RunAndSave, directory);

            // Add [PMLNetCallable].
            CustomAttributeBuilder pmlNetCallableAttribute = PmlNetCallableAttributeBuilder();
            assemblyBuilder.SetCustomAttribute(pmlNetCallableAttribute);

            // The module's file name is the .dll name, so Save writes a single file at
            // assemblyFullPath.
            ModuleBuilder moduleBuilder = assemblyBuilder.DefineDynamicModule(wrapperAssemblyName.Name/*moduleName*/, assemblyFileName);

            // Selects exported types whose interfaces, inherited ones included, contain
            // IPmlNetWrappable; other types are not wrapped.
            var baseTypes = baseAssembly.GetExportedTypes().Where(baseType => baseType.GetInterfaces().Contains(typeof(IPmlNetWrappable))).ToList();
            var wrapperBuilders = new Dictionary<Type, TypeBuilder>();

            // First build all wrapper types, needed for Assign(<type>) methods requirements.
            foreach (Type baseType in baseTypes)
            {
                // Only the type shell with its name and base type is defined here, so every
                // wrapper exists before any proxy signature refers to one.
                wrapperBuilders[baseType] = NewWrapperTypeBuilder(moduleBuilder, baseType, classPrefix);
            }

            foreach (Type baseType in baseTypes)
            {
                // The first type lacking the required constructor or Assign method throws and
                // stops the build; types handled before it are already marked wrapped.
                DefinePmlNetCallableDescendent(baseType, wrapperBuilders);
                WrappedTypes.Add(baseType);
            }

            // Note: This only works if callers have write access to that path, e.g. under some
            // writable directory in the Program Files\AVEVA\... installation.
            try
            {
                // Save takes the file name only; the directory was given to DefineDynamicAssembly.
                assemblyBuilder.Save(assemblyFileName);
            }
            catch (IOException) when (File.Exists(assemblyFullPath))
            {
                // Ignore, the generated assembly is still available in memory.
            }

            // Reached only when saving succeeded or its IOException was ignored; otherwise nothing
            // is cached for this assembly.
            WrappedAssemblies[baseAssembly] = assemblyFullPath;

            return assemblyFullPath;
        }

        private static TypeBuilder NewWrapperTypeBuilder(ModuleBuilder moduleBuilder, Type baseType, string prefix)
        {
            // Example: Geo.Point with prefix Dx becomes Geo.DxPoint, a public subclass of
            // Geo.Point, so a wrapper can be passed wherever the base type is expected.
            return moduleBuilder.DefineType(
                baseType.Namespace + "." + prefix + baseType.Name,
                TypeAttributes.Public | TypeAttributes.BeforeFieldInit,
                baseType);
        }

        private static CustomAttributeBuilder PmlNetCallableAttributeBuilder()
        {
            // Uses the attribute's parameterless constructor; the assembly, each type, constructor
            // and proxy method all get an attribute built here.
            return new CustomAttributeBuilder(typeof(PMLNetCallable).GetConstructor(Type.EmptyTypes), new object[0]);
        }

        private static Type DefinePmlNetCallableDescendent(Type baseType, IDictionary<Type, TypeBuilder> wrapperBuilders)
        {
            // Check minimal requirements on type: Default constructor must be public and PMLNetCallable.
            if (!baseType.GetConstructor(Type.EmptyTypes).IsPmlNetCallable())
            {
                throw new NotSupportedException(string.Format("No PMLNetCallable default constructor found in {0}.", baseType));
            }
            // Check minimal requirements on type: Assign method is required.
            if (!baseType.GetMethod("Assign", new Type[] { baseType }).IsPmlNetCallable())
            {
                throw new NotSupportedException(string.Format("No PMLNetCallable Assign({0}) method found in {1}.", baseType, baseType));
            }

            // The shell from the first pass, whose base type is baseType.
            TypeBuilder typeBuilder = wrapperBuilders[baseType];

            // Add [PMLNetCallable].
            CustomAttributeBuilder pmlNetCallableAttribute = PmlNetCallableAttributeBuilder();
            typeBuilder.SetCustomAttribute(pmlNetCallableAttribute);

            DefinePmlNetCallableDefaultConstructor(typeBuilder);

            // GetMethods includes inherited public instance methods; the proxy helper skips those
            // not reported as PMLNetCallable.
            foreach (MethodInfo method in baseType.GetMethods(BindingFlags.Instance | BindingFlags.Public))
            {
                DefinePmlNetCallableProxy(typeBuilder, method, wrapperBuilders);
            }

            // CreateType completes the type so it can be used at run time and saved with the
            // assembly.
            return typeBuilder.CreateType();
        }

        private static void DefinePmlNetCallableDefaultConstructor(TypeBuilder typeBuilder)
        {
            // Ensure base class default constructor exists.
            ConstructorInfo baseDefaultConstructor = typeBuilder.BaseType.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
            if (baseDefaultConstructor == null)
            {
                throw new NotSupportedException(string.Format("Need default constructor for {0}", typeBuilder.BaseType));
            }

            // Define default constructor.

            MethodAttributes ourAttributes = MethodAttributes.Public;
            CallingConventions conventions = CallingConventions.Standard;
            ConstructorBuilder ourDefaultConstructor = typeBuilder.DefineConstructor(ourAttributes, conventions, Type.EmptyTypes);

            // Add [PMLNetCallable].
            CustomAttributeBuilder pmlNetCallableAttribute = PmlNetCallableAttributeBuilder();
            ourDefaultConstructor.SetCustomAttribute(pmlNetCallableAttribute);

            #region Emit code
            //   _ctor_superclass(this);
            //   Type objectType = typeof(theType)
            //   CheckTypeIsRegistered(objectType);
            //   return;

            ILGenerator ctorIl = ourDefaultConstructor.GetILGenerator();
            ctorIl.Emit(OpCodes.Ldarg_0); // this
            ctorIl.Emit(OpCodes.Call, baseDefaultConstructor); // _ctor_superclass(this)

            MethodInfo getTypeFromHandleInfo = typeof(Type).GetMethod("GetTypeFromHandle");
            MethodInfo checkTypeIsRegisteredInfo = typeof(RuntimeWrapper).GetMethod(nameof(CheckTypeIsRegistered));

            // ldtoken followed by Type.GetTypeFromHandle is the IL form of typeof(BaseType), so
            // the check receives the base type that RequirePmlNetCallableWrapperFor registers.
            ctorIl.Emit(OpCodes.Ldtoken, typeBuilder.BaseType); // TypeRef
            ctorIl.Emit(OpCodes.Call, getTypeFromHandleInfo); // Type
            ctorIl.Emit(OpCodes.Call, checkTypeIsRegisteredInfo); // checkTypeIsRegistered(Type)

            ctorIl.Emit(OpCodes.Ret);
            #endregion
        }

        private static bool DefinePmlNetCallableProxy(TypeBuilder typeBuilder, MethodInfo method, IDictionary<Type, TypeBuilder> wrapperBuilders)
        {
            // Non-public, static or unattributed methods get no proxy, and false is returned.
            if (!method.IsPmlNetCallable()) return false;

            // Parameters of a wrapped base type become its wrapper type; since each wrapper
            // subclasses its base, the arguments pass to the base method unchanged. Example:
            // Assign(Point) gets a proxy Assign(DxPoint).
            Type[] ourParameterTypes = method.GetParameters()
                .Select(paramInfo => paramInfo.ParameterType)
                .Select(type => PmlNetCallableType(type, wrapperBuilders))
                .ToArray();

            // The return type is kept, so a method returning a base type still returns the base
            // instance, not a wrapper.
            MethodBuilder ourMethod = typeBuilder.DefineMethod(method.Name, MethodAttributes.Public, method.ReturnType, ourParameterTypes);

            // Add [PMLNetCallable].
            CustomAttributeBuilder pmlNetCallableAttribute = PmlNetCallableAttributeBuilder();
            ourMethod.SetCustomAttribute(pmlNetCallableAttribute);

            #region Emit code
            //   return (_params..)_method(_params..);

            ILGenerator il = ourMethod.GetILGenerator();
            // Runs Length + 1 times because argument 0 is this; a two-parameter method pushes
            // arguments 0, 1 and 2.
            for (int i = 0; i <= ourParameterTypes.Length; i++)
            {
                il.Emit(OpCodes.Ldarg, i); // Push all parameters.
            }
            // Call invokes the given base method directly, without virtual dispatch.
            il.EmitCall(OpCodes.Call, method, null);
            il.Emit(OpCodes.Ret);
            #endregion

            return true;
        }

        private static Type PmlNetCallableType(Type type, IDictionary<Type, TypeBuilder> wrapperBuilders)
        {
            // Only types of the current build are mapped; wrappers from other assemblies are not
            // known here.
            if (wrapperBuilders.TryGetValue(type, out TypeBuilder rewrapperBuilder)) return rewrapperBuilder;
            return type;
        }

        private static bool IsPmlNetCallable(this MethodBase method)
        {
            if (method == null) return false;
            if (!method.IsPublic) return false;
            if (method.IsStatic) return false;
            // Null, non-public and static methods are rejected before the library is asked about
            // the attribute.
            return PMLNetCallable.IsPMLNetCallable(method);
        }
    }
}
