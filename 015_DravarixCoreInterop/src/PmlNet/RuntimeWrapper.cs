using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using Aveva.PDMS.PMLNet;
using Dravarix.Core.Interop.PmlCallable;
using Dravarix.Core.Utils;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Interop.PmlNet
{
	/// <summary>
	/// Wraps .Net classes and assemblies which are not <see cref="PMLNetCallable"/> themselves.
	/// </summary>
	public static class RuntimeWrapper
	{
		private const string PomeloVersion = "2.15.0";
		
		
		private static HashSet<string> LoadedAssemblies = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		
		private static Dictionary<Assembly, string> WrappedAssemblies = new Dictionary<Assembly, string>();


		private static HashSet<Type> RegisteredBaseTypes = new HashSet<Type>();
		
		private static HashSet<Type> WrappedTypes = new HashSet<Type>();


		private static string ProjectPrefixField = null;

		
		/// <summary>
		/// PML type prefix associated with the assembly containing the public input API.
		/// </summary>
		/// <value>PML type prefix.</value>
		/// <exception cref="InvalidOperationException">
		/// Method <see cref="RuntimeWrapper.InitializeProjectPrefix"/> was not called.
		/// </exception>
		internal static string ProjectPrefix
		{
			get
			{
				if (ProjectPrefixField == null)
				{
					throw new InvalidOperationException(
						"InitializeProjectPrefix was not called."
					);
				}
					
				return ProjectPrefixField;
			}
		}
		
		
		/// <summary>
		/// Initialize the PML type prefix associated with the assembly containing the public input API.
		/// </summary>
		/// <param name="prefix">PML type prefix.</param>
		/// <exception cref="ArgumentException"><paramref name="prefix"/> is 
		///invalid (empty).</exception>
		/// <exception cref="System.NotSupportedException">
		/// Version mismatch between .Net assembly and Pomelo package.
		/// Call <see cref="InitializeProjectPrefix"/> once per project per PDMS session.
		/// </exception>
		/// <remarks>
		/// Call this method once per project, so before the GetReady step
		/// in the project configuration. Alternatively, at the beginning of
		/// the GetReady step. Note that aggressive code folding may move the
		/// code out of the GetReady step.
		/// </remarks>
		public static void InitializeProjectPrefix(string prefix)
		{
			if (string.IsNullOrEmpty(prefix)) throw new ArgumentException("prefix");

			if (ProjectPrefixField != null && prefix != ProjectPrefixField)
			{
				try
				{
					// Let Error Logger display a stack trace.
					throw new InvalidOperationException("Must not reset the project prefix.");
				}
				catch (Exception)
				{
				}
				return;
			}

			ProjectPrefixField = prefix;
			
			// Verify that Pomelo version and .Net assembly version can coexist.
			CheckPomeloPackageVersion();
		}

		private static void CheckPomeloPackageVersion()
		{
			string versionVariable = Guid.NewGuid().ToString("N");
			
			try
			{
				// Will fail if function is unavailable (no package installed).
				PmlCommands.Run("!!dravarixVersionString" + versionVariable + " = !!"
					+ ProjectPrefixField + "DravarixCoreInteropPmlVersion()");

				string packageVersion =  PmlCommands.GetGlobalVariableString(
					"!!dravarixVersionString" + versionVariable);

				if (packageVersion != PomeloVersion)
				{
					throw new NotSupportedException(
						"Installed Pomelo version of Dravarix.Core.Interop is " + packageVersion
						+ ", but " + PomeloVersion + " expected."
					);
				}
			}
			catch (PMLNetException ex)
			{
				throw new NotSupportedException(
					"Cannot find Pomelo package Dravarix.Core.Interop"
					+ ", version " + PomeloVersion + ".",
					ex
				);
			}
		}
		
		
		/// <summary>
		/// Load a .Net assembly containing types annotated with the <see cref="PMLNetCallable"/> attribute.
		/// </summary>
		/// <param name="path">Path to the .dll file of the library. The library must target .NET Framework v4.0 and must have PMLNetCallable types visible to other AVEVA assemblies.</param>
		/// <exception cref="ArgumentException">path is null or empty.</exception>
		/// <remarks>
		/// Repeated calls to this function with the same path are silently ignored.
		/// </remarks>
		private static void LoadPmlNetLibrary(string path)
		{
			if (string.IsNullOrEmpty(path)) throw new ArgumentException("path");
			
			if (!path.EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
			{
				throw new ArgumentException(".dll extension expected", "path");
			}
			
			// Trim off .dll since PMLNETLIB is verifying that the file exists
			// and attempts to load it twice if you specify the .dll extension
			// and the file does not exist.
			string path2 = path.Substring(0, path.Length - ".dll".Length);
			
			if (LoadedAssemblies.Contains(path2)) return;
			
			PmlCommands.Run("import '"+path2+"'");
			
			LoadedAssemblies.Add(path2);
		}
		
		
		internal static void RequirePmlNetCallableWrapperFor<T>() where T: IPmlNetWrappable
		{
			if (RegisteredBaseTypes.Add(typeof(T)))
			{
				// Type is new, the wrapper for this base type
				// has not been defined yet, so define it.
				
				if (!WrappedTypes.Contains(typeof(T)))
				{
					var wrapperPath = DefinePmlNetCallableWrapper(typeof(T).Assembly);
					
					LoadPmlNetLibrary(wrapperPath);
				}
				
				// Do not assume we have a wrapper for this base type.
				// because that may occur if DefinePmlNetCallableWrapper was
				// called with an assembly other than its primary assembly.
			}
			
			if (!WrappedTypes.Contains(typeof(T)))
			{
				throw new NotSupportedException(string.Format(
					"No PMLNet wrapper available for {0}", typeof(T)));
			}
		}
		
		
		/// <summary>
		/// Ensure that type was registered.
		/// </summary>
		/// <param name="baseType">Type without the <see cref="ProjectPrefix"/>.</param>
		/// <remarks>
		/// This method can be called via reflection from C#, no need for PML to call it.
		/// </remarks>
		public static void CheckTypeIsRegistered(Type baseType)
		{
			if (baseType == null) throw new ArgumentNullException("baseType");
			
			if (!RegisteredBaseTypes.Contains(baseType))
			{
				const int Module = 1000;
				const int Error = 1;
				
				string description = string.Format(
					"Type {0} was not registered for PML interoperability.", baseType);
				
				throw new PmlNetException(Module, Error, description);
			}
		}


		/// <summary>
		/// Define .Net derived classes in PMLNETLIB with name <see cref="RuntimeWrapper.ProjectPrefix"/>
		/// actually defined in <paramref name="baseAssembly"/>.
		/// </summary>
		/// <param name="baseAssembly">
		/// An .Net assembly containing classes which are not <see cref="PMLNetCallable"/>.
		/// </param>
		/// <remarks>
		/// <para>
		/// The derived classes do not constitute a full API as required by PMLNET. In particular,
		/// the default constructor must not be used. Reset methods of subclasses will crash PMLNET
		/// while a default constructor will result in a PMLNET error defaultConstructorNotFound
		/// for class in PDMSEXTERNAL.
		/// </para>
		/// <para>
		/// A default constructor is still generated, however, so that users may use the Pins
		/// utility to generate PML code from the PML type definitions in the output .dll file.
		/// (The PML type definitions do not carry over reset methods to subclasses.)
		/// Pins does not output any initialization code for PMLNetCallable methods
		/// that are not visible to PMLNETLIB.
		/// </para>
		/// </remarks>
		public static string DefinePmlNetCallableWrapper(Assembly baseAssembly)
		{
			string directory = Path.GetDirectoryName(baseAssembly.Location);
			
			return DefinePmlNetCallableWrapper(baseAssembly, directory);
		}

		internal static string DefinePmlNetCallableWrapper(Assembly baseAssembly, string directory)
		{
			return DefinePmlNetCallableWrapper(baseAssembly, directory, ProjectPrefix);
		}

		private static string DefinePmlNetCallableWrapper(Assembly baseAssembly, string directory, string classPrefix)
		{
			if (baseAssembly == null) throw new ArgumentNullException("baseAssembly");
			
			if (string.IsNullOrEmpty(directory))
			{
				throw new ArgumentException("directory must not be empty.", "directory");
			}
			
			if (!Path.IsPathRooted(directory))
			{
				throw new ArgumentException(
					"directory must be an absolute directory name instead of "+directory+"."
				);
			}
			
			if (!Directory.Exists(directory))
			{
				throw new ArgumentException(
					"directory: Directory "+directory+" does not exist.", "directory"
				);
			}
			
			if (string.IsNullOrEmpty(classPrefix))
			{
				throw new ArgumentException("classPrefix");
			}
				
			var assemblyName
				= new AssemblyName(baseAssembly.GetName().Name+"."+classPrefix+"Wrapper");
			
			var assemblyFileName = assemblyName.Name + ".dll";
			
			var path = Path.Combine(directory, assemblyFileName);

			string path0;
			
			if (WrappedAssemblies.TryGetValue(baseAssembly, out path0))
			{
				// Already defined, just return path as if just now defined.
				
				// Even if the caller passes a different directory now, you cannot
				// split a wrapper into two .dll's (one per directory).
				// So path0 wins, which is the directory from the first
				// call for this base assembly.
				
				if (!path.Equals(path0, StringComparison.OrdinalIgnoreCase))
				{
					Trace.TraceWarning("ignoring directory in subsequent second call to DefinePmlNetCallableWrapper");
				}

				return path0;
			}
			
			var assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(
				assemblyName,
				AssemblyBuilderAccess.Save,
				directory
			);
			
			var assemblyAttribute = PmlNetCallableAttributeBuilder();
			
			assemblyBuilder.SetCustomAttribute(assemblyAttribute);
			
			var moduleBuilder = assemblyBuilder.DefineDynamicModule(assemblyName.Name, assemblyFileName);
			
			var baseTypes
				= (
					from baseType in baseAssembly.GetExportedTypes()
					where baseType.GetInterfaces().Contains(typeof(IPmlNetWrappable))
					select baseType
				)
				.ToList()
			;
			
			var wrapperBuilders = new Dictionary<Type, TypeBuilder>();
			
			foreach (var baseType in baseTypes)
			{
				wrapperBuilders[baseType] = NewWrapperTypeBuilder(moduleBuilder, baseType, classPrefix);
			}
			
			foreach (var baseType in baseTypes)
			{
				DefinePmlNetCallableDescendent(baseType, wrapperBuilders);
				
				WrappedTypes.Add(baseType);
			}

			try
			{
				// results in unspecific IOException if cannot access path.
				assemblyBuilder.Save(assemblyFileName);
			}
			catch (IOException) when (File.Exists(path))
			{
			}

			WrappedAssemblies[baseAssembly] = path;

			return path;
		}
		
		
		private static TypeBuilder NewWrapperTypeBuilder(ModuleBuilder moduleBuilder,
			Type baseType, string prefix)
		{
			var typeBuilder = moduleBuilder.DefineType(
				baseType.Namespace+"."+prefix+baseType.Name,
				TypeAttributes.Public | TypeAttributes.BeforeFieldInit,
				baseType
			);
			
			return typeBuilder;
		}
		
		
		private static CustomAttributeBuilder PmlNetCallableAttributeBuilder()
		{
			return new CustomAttributeBuilder(
				typeof(PMLNetCallable).GetConstructor(Type.EmptyTypes),
				new object[]{}
			);
		}
		
		
		private static Type DefinePmlNetCallableDescendent(Type baseType, IDictionary<Type, TypeBuilder> wrapperBuilders)
		{
			#region Verify assumptions on base type.
			
			if (!IsPmlNetCallable(baseType.GetConstructor(Type.EmptyTypes)))
			{
				throw new NotSupportedException(string.Format(
					"No PMLNetCallable default constructor found in {0}.", baseType));
			}
			
			if (!IsPmlNetCallable(baseType.GetMethod("Assign", new Type[]{baseType})))
			{
				throw new NotSupportedException(string.Format(
					"No PMLNetCallable Assign({0}) method found in {1}.", baseType, baseType));
			}
			
			#endregion
			
			var typeBuilder = wrapperBuilders[baseType];
			
			var typeAttribute = PmlNetCallableAttributeBuilder();
			
			typeBuilder.SetCustomAttribute(typeAttribute);
			
			DefinePmlNetCallableDefaultConstructor(typeBuilder);
			
			foreach (var method in baseType.GetMethods(BindingFlags.Instance|BindingFlags.Public))
			{
				DefinePmlNetCallableProxy(typeBuilder, method, wrapperBuilders);
			}
			
			return typeBuilder.CreateType();
		}
		
		
		private static void DefinePmlNetCallableDefaultConstructor(TypeBuilder typeBuilder)
		{
			var baseConstructor = typeBuilder.BaseType.GetConstructor(
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
				null,
				Type.EmptyTypes,
				null
			);
			
			if (baseConstructor == null)
			{
				throw new NotSupportedException(string.Format(
					"Need default constructor for {0}", typeBuilder.BaseType));
			}

			var constructorBuilder = typeBuilder.DefineConstructor(
				MethodAttributes.Public,
				CallingConventions.Standard,
				Type.EmptyTypes
			);
			
			var constructorAttribute = PmlNetCallableAttributeBuilder();
			
			constructorBuilder.SetCustomAttribute(constructorAttribute);
			
			var constructorEmitter = constructorBuilder.GetILGenerator();
			
			constructorEmitter.Emit(OpCodes.Ldarg_0);
			constructorEmitter.Emit(OpCodes.Call, baseConstructor);
			
			// Throw if the base type was not registered for PML interoperability:
			var typeFromHandle = typeof(Type).GetMethod("GetTypeFromHandle");
			var checkTypeIsRegistered = typeof(RuntimeWrapper).GetMethod("CheckTypeIsRegistered");
			constructorEmitter.Emit(OpCodes.Ldtoken, typeBuilder.BaseType);
			constructorEmitter.Emit(OpCodes.Call, typeFromHandle);
			constructorEmitter.Emit(OpCodes.Call, checkTypeIsRegistered);
			
			constructorEmitter.Emit(OpCodes.Ret);
		}
		
		
		private static bool DefinePmlNetCallableProxy(TypeBuilder typeBuilder,
			MethodInfo method, IDictionary<Type, TypeBuilder> wrapperBuilders)
		{
			if (!IsPmlNetCallable(method))
			{
				return false;
			}

			var methodParameterTypes = (
					from paramInfo in method.GetParameters()
					let paramType = paramInfo.ParameterType
					select PmlNetCallableType(paramType, wrapperBuilders)
				)
				.ToArray()
			;
			
			var methodBuilder = typeBuilder.DefineMethod(
				method.Name,
				MethodAttributes.Public,
				method.ReturnType,
				methodParameterTypes
			);
			
			methodBuilder.SetCustomAttribute(PmlNetCallableAttributeBuilder());
			
			var methodEmitter = methodBuilder.GetILGenerator();
			
			for (int i = 0; i <= methodParameterTypes.Length; i++)
			{
				methodEmitter.Emit(OpCodes.Ldarg, i);
			}
			
			methodEmitter.EmitCall(OpCodes.Call, method, null);
			
			methodEmitter.Emit(OpCodes.Ret);
			
			return true;
		}
		
		
		private static Type PmlNetCallableType(Type type, IDictionary<Type, TypeBuilder> wrapperBuilders)
		{
			TypeBuilder typeBuilder;
			
			if (wrapperBuilders.TryGetValue(type, out typeBuilder))
			{
				return typeBuilder;
			}
			
			return type;
		}


		/// <summary>
		/// Determine whether the method has a <see cref="PMLNetCallable"/> attribute which specifies that it is callable by PMLNET.
		/// </summary>
		/// <returns>Returns true if the method is qualified as publicly visible and annotated with a PMLNetCallable attribute, or returns false otherwise.</returns>
		private static bool IsPmlNetCallable(this MethodBase method)
		{
			if (method == null) return false;
			
			if (!method.IsPublic)
			{
				return false;
			}
			
			if (method.IsStatic)
			{
				return false;
			}
			
			var annotated = PMLNetCallable.IsPMLNetCallable(method);
			
			return annotated;
		}
	}
}
