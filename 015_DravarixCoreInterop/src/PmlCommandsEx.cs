using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Core.Interop.PmlCallable;
using Dravarix.Core.Interop.PmlNet;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Interop
{
	/// <summary>
	/// Convenience extensions to <see cref="PmlCommands"/>.
	/// </summary>
	public static class PmlCommandsEx
	{
		/// <summary>
		/// PML type prefix associated with the assembly containing the public input API.
		/// </summary>
		internal static string ProjectPrefix
		{
			get { return RuntimeWrapper.ProjectPrefix; }
		}
		
		/// <summary>
		/// Run a batch of PML statements enumerated by an <see cref="IEnumerable{String}"/> as one PML command.
		/// </summary>
		/// <param name="commands">Batch of PML statements to run as a command. Please note that <paramref name="commands"/> is an <see cref="IEnumerable{String}"/>, so you cannot pass a single string but need to pass a <see cref="List{String}"/>, string array, or any other <see cref="IEnumerable{String}"/> type.</param>
		/// <returns>The return value of the last PML statement in the batch, or <see langword="null"/> if it does not return a value.</returns>
		/// <exception cref="System.ArgumentNullException">commands is <see langword="null"/>.</exception>
		/// <exception cref="Aveva.PDMS.PMLNet.PMLNetException">Any exception raised by the batch text is converted to an <see cref="Aveva.PDMS.PMLNet.PMLNetException"/> which includes stack trace information.</exception>
		public static object RunBatch(IEnumerable<string> commands)
		{
			// Need access to the .Net wrapper type as well as to the wrapped type.
			RuntimeWrapper.RequirePmlNetCallableWrapperFor<CurrentCommandArguments>();
			
			// Avoid collision with commands already on the PML stack.
			var lastError = CurrentCommandArguments.LastError;
			var lastReturnValue = CurrentCommandArguments.LastReturnValue;
			var commandsBackup = CurrentCommandArguments.Commands;

			try
			{
				CurrentCommandArguments.LastError = null;
				CurrentCommandArguments.Commands = commands.ToList();

				PmlCommands.Run("!!" + ProjectPrefix + "RunCurrentCommandBatch()");

				return CurrentCommandArguments.LastReturnValue;
			}
			finally
			{
				var error = CurrentCommandArguments.LastError;

				CurrentCommandArguments.Commands = commandsBackup;
				CurrentCommandArguments.LastError = lastError;
				CurrentCommandArguments.LastReturnValue = lastReturnValue;
				
				if (error != null)
					throw error.ToException();
			}
		}
	}
}
