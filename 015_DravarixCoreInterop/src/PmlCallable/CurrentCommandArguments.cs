using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Aveva.PDMS.PMLNet;
using Dravarix.Core.Interop.PmlNet;
using Dravarix.Core.PmlNet;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Interop.PmlCallable
{
	/// <summary>
	/// Passes PML command arguments and return value to .Net commands.
	/// </summary>
	public class CurrentCommandArguments: IPmlNetWrappable
	{
		/// <summary>
		/// Obtain PML command arguments, which define a batch of commands.
		/// </summary>
		/// <returns>Command argument strings.</returns>
		internal static List<string> Commands { get; set; }


		/// <summary>
		/// Error to be carried back to the PML user as an exception.
		/// </summary>
		internal static Error LastError { get; set; }
		
		
		/// <summary>
		/// Return value from last .Net command
		/// </summary>
		internal static object LastReturnValue { get; set; }
		
		
		/// <summary>
		/// Must not call Reset on this object.
		/// </summary>
		[PMLNetCallable]
		public CurrentCommandArguments() { }
		
		/// <summary>
		/// No-op to meet <see cref="IPmlNetWrappable"/> requirements.
		/// </summary>
		/// <remarks>
		/// When changing this method, you must change its description 
		/// in the Help group accordingly. (There is a description of
		/// this method in the Help group, but not in the public input API.)
		/// </remarks>
		[PMLNetCallable]
		public void Assign(CurrentCommandArguments other) { }


		/// <summary>
		/// PML command arguments passed to current command.
		/// </summary>
		[PMLNetCallable]
		public Hashtable GetCommands()
		{
			var commands = Commands;
			return (commands ?? Enumerable.Empty<string>()).ToPmlArray();
		}


		[PMLNetCallable]
		public void SetErrorMessage(string message)
		{
			if (LastError == null) LastError = new Error();

			LastError.Message = message;
		}
		
		
		[PMLNetCallable]
		public void SetErrorLine(string line)
		{
			if (LastError == null) LastError = new Error();

			LastError.Line = line;
		}
		
		
		[PMLNetCallable]
		public void SetErrorCommand(string command)
		{
			if (LastError == null) LastError = new Error();

			LastError.Command = command;
		}
		
		
		[PMLNetCallable]
		public void SetErrorCallStack(Hashtable callstack)
		{
			if (LastError == null) LastError = new Error();

			LastError.Callstack = callstack.ToEnumerable<string>().ToList();
		}


		[PMLNetCallable]
		public void SetErrorBatchCommandIndex(double index)
		{
			if (LastError == null) LastError = new Error();

			int commandNumber = (int)index;

			LastError.BatchCommandIndex = commandNumber;

			if (
				Commands != null
				&& 1 <= commandNumber && commandNumber <= Commands.Count
			)
			{
				LastError.BatchCommand = Commands[commandNumber - 1];
			}
		}
		
		
		[PMLNetCallable]
		public void SetReturnFailed(string pmlTypeName, string pmlStringRepresentation)
		{
			LastError = new Error
			{
				Message = "Cannot return PML object of type " + pmlTypeName + " to .Net: " + pmlStringRepresentation,
			};
		}
		
		
		/// <summary>
		/// Lets the .Net method have a void return type.
		/// </summary>
		/// <remarks>
		/// Since PML does not have a void type, the generated .Net method
		/// shall end with a call to this wrapper method so that it has a
		/// well-defined return value.
		/// </remarks>
		[PMLNetCallable]
		public void ReturnVoid()
		{
			LastReturnValue = null;
		}
		
		
		/// <summary>
		/// Store return value as seen from .Net.
		/// </summary>
		/// <param name="array">PML array with return value in first element.</param>
		/// <param name="firstElementOnly">
		/// If true, store return value array element only.
		/// If false, store return value as entire array.
		/// </param>
		/// <remarks>
		/// Converts nested <see cref="Hashtable"/>'s to <see langword="object"/>[]'s.
		/// </remarks>
		[PMLNetCallable]
		public void ReturnArray(Hashtable array, bool firstElementOnly)
		{
			var values = ConvertPmlArray(array);

			if (firstElementOnly)
			{
				// Return array element (zeroth index).
				LastReturnValue = values.FirstOrDefault();
			}
			else
			{
				// Return entire array.
				LastReturnValue = values;
			}
		}
		
		
		#region Implementation
		
		/// <summary>
		/// Convert nested PML <see cref="Hashtable"/>'s to <see langword="object"/>[]'s.
		/// </summary>
		private static object[] ConvertPmlArray(Hashtable array)
		{
			return
				array.ToEnumerable<object>()
					.Select(TryConvertPmlArray)
					.ToArray();		
		}

		
		private static object TryConvertPmlArray(object element)
		{
			var subArray = element as Hashtable;

			if (subArray != null) return ConvertPmlArray(subArray);

			return element;
		}
		
		
		#endregion
		
		
		internal sealed class Error
		{
			public string Message { get; set; }
			
			public string Line { get; set; }
			
			public string Command { get; set; }
			
			
			public IEnumerable<string> Callstack { get; set; }


			public int BatchCommandIndex { get; set; }


			public string BatchCommand { get; set; }
			
			
			public Error()
			{
				Message = "";
				
				Line = "";
				
				Command = "";
				
				Callstack = Enumerable.Empty<string>();

				BatchCommandIndex = -1;
			}
			
			
			public PMLNetException ToException()
			{
				int module, error;
				string description;

				ExtractErrorNumber(
					Message,
					out module,
					out error,
					out description
				);
				
				var message = new StringBuilder();
				
				message.AppendLine(description);

				if (BatchCommandIndex > 0)
				{
					message.AppendLine(string.Format(
						"in batch command line {0}:",
						BatchCommandIndex)
					);

					message.AppendLine(BatchCommand ?? "");
				}
				
				message.AppendLine(Line);
				
				message.AppendLine(Command);
				
				foreach (var frame in Callstack) message.AppendLine(frame);
				
				return new PMLNetException(module, error, message.ToString());
			}


			private static bool ExtractErrorNumber(string text,
				out int moduleNumber, out int errorNumber, out string description)
			{
				var match = System.Text.RegularExpressions.Regex.Match(
					text,
					@"^\s*\((?<module>\d+),\s*(?<error>\d+)\)\s*(?<desc>.*)$",
					System.Text.RegularExpressions.RegexOptions.Singleline
						| System.Text.RegularExpressions.RegexOptions.CultureInvariant
				);

				if (match.Success)
				{
					int m, e;

					if (
						int.TryParse(match.Groups["module"].Value, out m)
						&& int.TryParse(match.Groups["error"].Value, out e)
					)
					{
						string desc = match.Groups["desc"].Value;

						moduleNumber = m;
						errorNumber = e;
						description = desc;

						return true;
					}
				}

				// Not parsable (module.error).
				moduleNumber = 0;
				errorNumber = 0;
				description = text;

				return false;
			}


			public override string ToString()
			{
				var message = new StringBuilder();

				message.AppendLine(Message);
				
				message.AppendLine(Line);
				
				message.AppendLine(Command);
				
				foreach (var frame in Callstack) message.AppendLine(frame);

				return message.ToString();
			}
		}
	}
}
