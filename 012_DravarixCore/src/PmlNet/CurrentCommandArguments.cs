using Aveva.Core.PMLNet;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Dravarix.Core.PmlNet
{
	/// <summary>
	/// Handling of transmitting values and errors from PML to .NET
	/// </summary>
	public class CurrentCommandArguments : IPmlNetWrappable
	{
		internal sealed class Error
		{
			public Error()
			{
				this.Message = "";
				this.Line = "";
				this.Command = "";
				this.Callstack = Enumerable.Empty<string>();
				this.BatchCommandIndex = -1;
			}

			public string Message { get; set; }
			public string Line { get; set; }
			public string Command { get; set; }

			public IEnumerable<string> Callstack { get; set; }
			public int BatchCommandIndex { get; set; }
			public string BatchCommand { get; set; }

			/// <summary>
			/// Best-effort split of an engine error message into (moduleNumber, errorNumber, description).
			/// Messages take one of two shapes:
			///   "(1089, 96) Detailed description..."          -> number present, split
			///   "A general description."                      -> no number, return as-is
			/// Without the "(m,n) " header, the result is (0, 0, msg).
			/// </summary>
			/// <param name="text">raw engine message</param>
			/// <param name="moduleNumber">parsed modulenumber, 0 if absent</param>
			/// <param name="errorNumber">parsed errornumber, 0 if absent</param>
			/// <param name="description">description without the numeric header</param>
			private static bool ExtractErrorNumber(string text, out int moduleNumber, out int errorNumber, out string description)
			{
				var match = Regex.Match(text, @"^\s*\((?<module>\d+),\s*(?<error>\d+)\)\s*(?<desc>.*)$", RegexOptions.Singleline | RegexOptions.CultureInvariant);
				if (match.Success && int.TryParse(match.Groups["module"].Value, out moduleNumber) && int.TryParse(match.Groups["error"].Value, out errorNumber))
				{
					description = match.Groups["desc"].Value;
					return true;
				}
				moduleNumber = 0; errorNumber = 0; description = text;
				return false;
			}

			public PMLNetException ToException()
			{
				ExtractErrorNumber(Message, out int module, out int error, out string description);
				var stringBuilder = new StringBuilder();
				stringBuilder.AppendLine(description);
				if (BatchCommandIndex > 0)
				{
					stringBuilder.AppendLine($"in batch command line {BatchCommandIndex}:");
					stringBuilder.AppendLine(BatchCommand ?? "");
				}
				stringBuilder.AppendLine(Line);
				stringBuilder.AppendLine(Command);
				foreach (var line in Callstack)
				{
					stringBuilder.AppendLine(line);
				}
				return new PMLNetException(module, error, stringBuilder.ToString());
			}
			public override string ToString()
			{
				var stringBuilder = new StringBuilder();
				stringBuilder.AppendLine(Message);
				stringBuilder.AppendLine(Line);
				stringBuilder.AppendLine(Command);
				foreach (var line in Callstack)
				{
					stringBuilder.AppendLine(line);
				}
				return stringBuilder.ToString();
			}
		}
		internal static List<string> Commands { get; set; }
		internal static Error LastError { get; set; }
		internal static object LastReturnValue { get; set; }

		/// <summary>
		/// To be able to create the class via the PMLNET-Api
		/// </summary>
		[PMLNetCallable]
		public CurrentCommandArguments()
		{
		}

		#region Helpers

		private static object[] ConvertPmlArray(System.Collections.Hashtable array)
		{
			return array
				.ToEnumerable<object>()
				.Select(TryConvertPmlArray)
				.ToArray();
		}
		private static object TryConvertPmlArray(object element)
		{
			if (element is System.Collections.Hashtable pmlArray)
			{
				return ConvertPmlArray(pmlArray);
			}
			else
			{
				return element;
			}
		}

		#endregion

		/// <summary>
		/// Copy from another instance
		/// </summary>
		/// <param name="other"></param>
		[PMLNetCallable]
		public void Assign(CurrentCommandArguments other)
		{
		}

		/// <summary>
		/// Get current commands
		/// </summary>
		/// <returns></returns>
		[PMLNetCallable]
		public System.Collections.Hashtable GetCommands()
		{
			return (Commands ?? Enumerable.Empty<string>()).ToPmlArray();
		}

		/// <summary>
		/// Set error message
		/// </summary>
		/// <param name="message"></param>
		[PMLNetCallable]
		public void SetErrorMessage(string message)
		{
			if (LastError == null)
				LastError = new Error();
			LastError.Message = message;
		}
		/// <summary>
		/// Set error line
		/// </summary>
		/// <param name="line"></param>
		[PMLNetCallable]
		public void SetErrorLine(string line)
		{
			if (LastError == null)
				LastError = new Error();
			LastError.Line = line;
		}
		/// <summary>
		/// Set error command
		/// </summary>
		/// <param name="command"></param>
		[PMLNetCallable]
		public void SetErrorCommand(string command)
		{
			if (LastError == null)
				LastError = new Error();
			LastError.Command = command;
		}
		/// <summary>
		/// Set error callstack
		/// </summary>
		/// <param name="callstack"></param>
		[PMLNetCallable]
		public void SetErrorCallStack(System.Collections.Hashtable callstack)
		{
			if (LastError == null)
				LastError = new Error();
			LastError.Callstack = callstack.ToEnumerable<string>().ToList();
		}
		/// <summary>
		/// Set error batch command index
		/// </summary>
		/// <param name="index"></param>
		[PMLNetCallable]
		public void SetErrorBatchCommandIndex(double index)
		{
			if (LastError == null)
				LastError = new Error();
			int i = (int)index;
			LastError.BatchCommandIndex = i;
			if (Commands != null && 1 <= i && i <= Commands.Count)
			{
				LastError.BatchCommand = Commands[i - 1];
			}
		}

		/// <summary>
		/// Set error for a PML object that cannot be returned to .NET
		/// </summary>
		/// <param name="pmlTypeName"></param>
		/// <param name="pmlStringRepresentation"></param>
		[PMLNetCallable]
		public void SetReturnFailed(string pmlTypeName, string pmlStringRepresentation)
		{
			LastError = new Error() { Message = $"Cannot return PML object of type {pmlTypeName} to .Net: {pmlStringRepresentation}" };
		}

		/// <summary>
		/// Return a void value
		/// </summary>
		[PMLNetCallable]
		public void ReturnVoid()
		{
			LastReturnValue = null;
		}
		/// <summary>
		/// Return a PML array value
		/// </summary>
		/// <param name="array"></param>
		[PMLNetCallable]
		public void ReturnArray(System.Collections.Hashtable array, bool firstElementOnly)
		{
			var returnValues = ConvertPmlArray(array);

			if (firstElementOnly)
			{
				var singleValue = returnValues.FirstOrDefault();
				LastReturnValue = singleValue;
			}
			else
			{
				LastReturnValue = returnValues;
			}
		}
	}
}
