// Stand-in of the CAD host's API (Aveva.Core.PMLNet with its older namespace Aveva.PDMS.PMLNet,
// Aveva.Core.Utilities.*): the PML side.
// There is no PML interpreter here. Command.CreateCommand(text).RunInPdms() records the command line it
// was given (HostProject.Commands) and answers plainly: a global variable assignment "!!NAME = value"
// (a number, TRUE/FALSE, a quoted text or another global variable's value; NAME may be dotted, as
// !!object.member) is kept for GetPMLVariable*; any other command, one the stand-in does not know,
// succeeds with no output. Undo transactions are recorded by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using Aveva.Core.Utilities.Messaging;

namespace Aveva.PDMS.PMLNet
{
    /// <summary>Marks the classes and members PML may create and call (the attribute's older namespace).</summary>
    [AttributeUsage(AttributeTargets.All, Inherited = true)]
    public class PMLNetCallable : Attribute
    {
        /// <summary>Whether a method carries the attribute, under either namespace or a derived one.</summary>
        public static bool IsPMLNetCallable(MethodBase method) => method.IsDefined(typeof(PMLNetCallable), true);
    }

    /// <summary>An error to hand back to PML (the older namespace; Aveva.Core.PMLNet's derives from it).</summary>
    public class PMLNetException : Exception
    {
        public PMLNetException(int moduleNumber, int errorNumber, string message)
            : this(moduleNumber, errorNumber, message, null)
        {
        }

        public PMLNetException(int moduleNumber, int errorNumber, string message, Exception innerException)
            : base(message, innerException)
        {
            ModuleNumber = moduleNumber;
            ErrorNumber = errorNumber;
        }

        public int ModuleNumber { get; }

        public int ErrorNumber { get; }

        public string ErrorMessage => Message;
    }
}

namespace Aveva.Core.PMLNet
{
    /// <summary>Marks the classes and members PML may create and call.</summary>
    public class PMLNetCallable : Aveva.PDMS.PMLNet.PMLNetCallable
    {
    }

    /// <summary>A PML callback: the token of the PML object and the name of its method.</summary>
    public class PMLNetDelegate
    {
        public delegate void PMLNetEventHandler(ArrayList args);

        public PMLNetDelegate(int callbackToken, string callbackMethod)
        {
            CallbackToken = callbackToken;
            CallbackMethod = callbackMethod;
        }

        internal int CallbackToken { get; }

        internal string CallbackMethod { get; }
    }

    public class PMLNetException : Aveva.PDMS.PMLNet.PMLNetException
    {
        public PMLNetException(int moduleNumber, int errorNumber, string message)
            : base(moduleNumber, errorNumber, message)
        {
        }

        public PMLNetException(int moduleNumber, int errorNumber, string message, Exception innerException)
            : base(moduleNumber, errorNumber, message, innerException)
        {
        }
    }
}

namespace Aveva.Core.Utilities.CommandLine
{
    public class Command
    {
        internal static readonly List<string> History = new List<string>();

        internal static readonly Dictionary<string, object> Variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        private static readonly Regex Assignment = new Regex(@"^\s*!!([\w.]+)\s*=\s*(.+?)\s*$");

        // An assignment from a global variable (or its member) fails where neither the variable nor its object is defined.
        private static readonly Regex Reference = new Regex(@"^!!((\w+)[\w.]*)");

        private Command(string text) { CommandString = text; }

        public static Command CreateCommand(string text) => new Command(text ?? "");

        public string CommandString { get; }

        public PdmsError Error { get; private set; } = new PdmsError(0, 0, "");

        public bool RunInPdms()
        {
            History.Add(CommandString);
            var match = Assignment.Match(CommandString);
            var used = match.Success ? Reference.Match(match.Groups[2].Value) : Match.Empty;
            if (used.Success && !Variables.ContainsKey(used.Groups[1].Value) && !Variables.ContainsKey(used.Groups[2].Value))
            {
                Error = new PdmsError(46, 28, $"Undefined variable !!{used.Groups[1].Value}");
                return false;
            }

            object value = null;
            if (used.Success ? used.Value == match.Groups[2].Value && Variables.TryGetValue(used.Groups[1].Value, out value)
                             : match.Success && TryValue(match.Groups[2].Value, out value))
                Variables[match.Groups[1].Value] = value;
            return true;
        }

        private static bool TryValue(string text, out object value)
        {
            value = null;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number)) value = number;
            else if (text.Equals("TRUE", StringComparison.OrdinalIgnoreCase) || text.Equals("FALSE", StringComparison.OrdinalIgnoreCase))
                value = text.Equals("TRUE", StringComparison.OrdinalIgnoreCase);
            else if (text.Length >= 2 && (text[0] == '\'' || text[0] == '|') && text[text.Length - 1] == text[0])
                value = text.Substring(1, text.Length - 2);
            return value != null;
        }

        public static void FormRefresh() { }

        public string GetPMLVariableString(string name) => Variables.TryGetValue(name, out var v) ? Convert.ToString(v, CultureInfo.InvariantCulture) : "";

        public double GetPMLVariableReal(string name) => Variables.TryGetValue(name, out var v) && v is double d ? d : 0;

        public bool GetPMLVariableBoolean(string name) => Variables.TryGetValue(name, out var v) && v is bool b && b;
    }
}

namespace Aveva.Core.Utilities.Messaging
{
    public class PdmsMessage
    {
        private readonly string Text;

        internal PdmsMessage(string text) { Text = text; }

        public string MessageText() => Text;

        public override string ToString() => Text;
    }

    public class PdmsError : PdmsMessage
    {
        internal PdmsError(int moduleNumber, int messageNumber, string text) : base(text)
        {
            ModuleNumber = moduleNumber;
            MessageNumber = messageNumber;
        }

        public int ModuleNumber { get; }

        public int MessageNumber { get; }
    }

    public class PdmsException : Exception
    {
        internal PdmsException(PdmsError error) : base($"({error.ModuleNumber},{error.MessageNumber}) {error.MessageText()}")
        {
            Error = error;
        }

        public PdmsError Error { get; }
    }
}

namespace Aveva.Core.Utilities.Undo
{
    public class UndoTransaction
    {
        internal static readonly List<string> Started = new List<string>();

        private static readonly UndoTransaction Instance = new UndoTransaction();

        public static UndoTransaction GetUndoTransaction() => Instance;

        public void StartTransaction(string name) => Started.Add(name);
    }

    public static class UndoCaretaker
    {
        public static void SignificantEventAboutToHappen() => UndoTransaction.Started.Add("");
    }
}

namespace Aveva.Core.Utilities.Utility
{
    /// <summary>The namespace is imported by the code; nothing in it is used.</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace Aveva.Core.Utilities.Text
{
    /// <summary>The namespace is imported by the code; nothing in it is used.</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace Aveva.Core.Utilities.Collections
{
    /// <summary>The namespace is imported by the code; nothing in it is used.</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace Aveva.Core.Utilities.CollectionExtensions
{
    /// <summary>The namespace is imported by the code; nothing in it is used.</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace PMLNet
{
    /// <summary>The namespace is imported by the code; nothing in it is used.</summary>
    internal static class NamespaceMarker
    {
    }
}
