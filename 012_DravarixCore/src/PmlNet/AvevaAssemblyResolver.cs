using Dravarix.Base.Utils.App;
using Dravarix.Base.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Dravarix.Core.PmlNet
{
	/// <summary>
	/// Resolves AVEVA and PMLNet assembly bind failures in the host AppDomain
	/// from already loaded assemblies or from the host directory.
	/// Each redirected bind is logged only once.
	/// </summary>
	public static class AvevaAssemblyResolver
	{
		private static readonly HashSet<string> Reported = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

		[ThreadStatic]
		private static bool resolving;

		/// <summary>
		/// Subscribes the handler exactly once per process. The integer guard avoids
		/// the static-constructor race entirely.
		/// </summary>
		[ModuleInitializer]
		public static void EnsureRegistered()
		{
			if (Interlocked.Exchange(ref registered, 1) == 1)
				return;
			try
			{
				AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
			}
			catch
			{
				// Unable to subscribe; bindings to Aveva.* will simply fail as before.
			}
		}
		private static int registered; // 0 = not yet, 1 = subscribed; guarded by Interlocked

		/// <summary>
		/// Resolves only AVEVA/PMLNet assemblies; re-entrancy guarded by [ThreadStatic] bool.
		/// Evaluated in priority order (first match wins):
		/// 1. Rebinding guard — re-entrancy short-circuit via ThreadStatic flag.
		/// 2. Foreign-name filter — .resources and non-AVEVA/PMLNet binds return null (CLR continues).
		/// 3. Already-loaded probe — return the loaded assembly for the requested simple name.
		/// 4. Host-directory probe — try AppDomain.BaseDirectory, report immediately upon success.
		/// On failure, returns null and the CLR continues normal resolution.
		/// </summary>
		private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
		{
			// Re-entrancy guard: no recursion during fallback load.
			// Return null to let CLR continue with its own probing.
			if (resolving)
				return null;
			string simpleName;
			try
			{
				simpleName = new AssemblyName(args.Name).Name;
			}
			catch (Exception)
			{
				return null; // unparseable; let CLR continue
			}

			if (simpleName == null || simpleName.EndsWith(".resources", StringComparison.OrdinalIgnoreCase))
				return null;

			// Only resolve PMLNet and Aveva.* assemblies.
			// All other misses return null so normal CLR binding / genuine failures proceed unchanged.
			if (!simpleName.Equals("PMLNet", StringComparison.OrdinalIgnoreCase)
				&& !simpleName.StartsWith("Aveva.", StringComparison.OrdinalIgnoreCase))
				return null;

			resolving = true;
			try
			{
				// Step 3: Prefer an assembly already present in the AppDomain.
				Assembly loaded = FindLoaded(simpleName);
				if (loaded != null)
				{
					Report(args.Name, loaded);
					return loaded;
				}

				// Step 4: Host directory = AppDomain.BaseDirectory (the AVEVA app folder).
				// Reporting only on success.
				Assembly fromHost = LoadFromHost(simpleName);
				if (fromHost != null)
					Report(args.Name, fromHost);

				return fromHost; // may be null -> CLR continues normal resolution
			}
			finally
			{
				resolving = false;
			}
		}

		/// <summary>
		/// Probes AppDomain.GetAssemblies() for a non-dynamic assembly whose simple
		/// name case-insensitively matches the requested simple name. Returns null if
		/// no match found (caller then probes host directory).
		/// </summary>
		private static Assembly FindLoaded(string simpleName)
		{
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (asm.IsDynamic)
					continue;
				if (string.Equals(asm.GetName().Name, simpleName, StringComparison.OrdinalIgnoreCase))
					return asm;
			}
			return null;
		}

		/// <summary>
		/// Fallback: load from AppDomain.BaseDirectory (the AVEVA app folder).
		/// Returns null on any failure.
		/// </summary>
		private static Assembly LoadFromHost(string simpleName)
		{
			try
			{
				string baseDir = AppDomain.CurrentDomain.BaseDirectory;
				if (string.IsNullOrEmpty(baseDir))
					return null;
				string candidate = Path.Combine(baseDir, simpleName + ".dll");
				if (File.Exists(candidate))
					return Assembly.LoadFrom(candidate);
			}
			catch (Exception)
			{
				// swallow: never leak exceptions out of the resolver into the CLR probe loop
			}
			return null;
		}

		/// <summary>
		/// Logs the redirect exactly once per original requested string.
		/// The first resolve emits; subsequent repeats silently return.
		/// </summary>
		private static void Report(string requested, Assembly resolved)
		{
			try
			{
				lock (Reported)
				{
					if (!Reported.Add(requested))
						return;  // already reported: no-op
				}
				Base.Utils.App.DravarixLog.Debug($"Redirected bind '{requested}' -> '{resolved.GetName().FullName}'.");
			}
			catch (Exception)
			{
				// Logging failure must never block resolution — swallow and continue.
			}
		}
	}
}
