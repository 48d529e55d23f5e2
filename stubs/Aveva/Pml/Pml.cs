// Stand-in of the CAD host's API (Aveva.Core.PMLNet with its older namespace Aveva.PDMS.PMLNet,
// Aveva.Core.Utilities.*): the PML side.
// There is no PML interpreter here. Command.CreateCommand(text).RunInPdms() records the command line it
// was given (HostProject.Commands) and answers plainly:
// - "!!NAME = VALUE" (NAME may be dotted, as !!object.member) keeps the value for GetPMLVariable*: a number,
//   TRUE/FALSE, a quoted text, another global variable's value, a text value's .lowCase(), or the value of a
//   method of the host's own global objects (HostProject.Open): !!edgCntrl.add(PACKET) takes a pick packet and
//   answers TRUE, !!aidNumbers.add(TEXT) gives the next aid number, and those of the main 3D view (MainView.cs);
// - "var !!NAME user", "var !!NAME project name" and "var !!NAME project code" keep the session's user and the
//   project's name and code (the one code HostProject.Open is given);
// - "import 'FILE'" loads the PML.NET assembly FILE.dll, whose PMLNetCallable classes PML may then create;
// - "!!NAME(ARGUMENT)" calls the global function NAME of a PML library loaded from the project's pmllib
//   (HostProject.DefinePmlFunction), and fails where there is none;
// - in the administration module, the administration commands of Database/AdminCommands.cs;
// - any other command, one the stand-in does not know, succeeds with no output, but where the current element lies
//   in a drawing database, which takes it as a draft command (Database/DraftCommands.cs).
// Undo transactions are recorded by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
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

        // The global functions of the PML libraries loaded from the project's pmllib.
        internal static readonly Dictionary<string, Action<string>> Functions = new Dictionary<string, Action<string>>(StringComparer.OrdinalIgnoreCase);

        // The PMLNetCallable classes of the imported PML.NET assemblies, by name; an import lasts as long as the program.
        internal static readonly Dictionary<string, Type> PmlNetClasses = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        private static readonly Regex Import = new Regex(@"^\s*import\s+'(.+)'\s*$", RegexOptions.IgnoreCase);

        private static readonly Regex FunctionCall = new Regex(@"^\s*!!(\w+)\(\s*(.*?)\s*\)\s*$");

        private static readonly Regex LowCase = new Regex(@"^(.+)\.lowCase\(\)$", RegexOptions.IgnoreCase);

        // The methods of the host's own global objects, !!OBJECT.METHOD(ARGUMENT) by "OBJECT.METHOD" (HostProject.Open).
        internal static readonly Dictionary<string, Func<string, object>> Methods = new Dictionary<string, Func<string, object>>(StringComparer.OrdinalIgnoreCase);

        private static readonly Regex MethodCall = new Regex(@"^\s*!!(\w+(?:\.\w+|\[\d+\])*\.\w+)\((.*)\)\s*$");

        // "var !!NAME QUERY": the host's answer to a query about the session.
        private static readonly Regex Query = new Regex(@"^\s*var\s+!!(\w+)\s+(.+?)\s*$", RegexOptions.IgnoreCase);

        private static readonly Dictionary<string, Func<string>> Queries = new Dictionary<string, Func<string>>(StringComparer.OrdinalIgnoreCase)
        {
            ["user"] = () => Environment.UserName,
            ["project name"] = () => Aveva.Core.Database.Project.CurrentProject?.Name ?? "",
            ["project code"] = () => Aveva.Core.Database.Project.CurrentProject?.Name ?? "",
        };

        private Command(string text) { CommandString = text; }

        public static Command CreateCommand(string text) => new Command(text ?? "");

        public string CommandString { get; }

        public PdmsError Error { get; private set; } = new PdmsError(0, 0, "");

        public bool RunInPdms()
        {
            History.Add(CommandString);
            try
            {
                Run(CommandString);
                return true;
            }
            catch (PdmsException e)
            {
                Error = e.Error;
                return false;
            }
        }

        private static void Run(string text)
        {
            var import = Import.Match(text);
            var call = FunctionCall.Match(text);
            var match = Assignment.Match(text);
            var method = MethodCall.Match(text);
            var query = Query.Match(text);
            if (method.Success && Methods.TryGetValue(method.Groups[1].Value, out var hostMethod))
            {
                hostMethod(method.Groups[2].Value.Trim());
            }
            else if (query.Success && Queries.TryGetValue(query.Groups[2].Value, out var answer))
            {
                Variables[query.Groups[1].Value] = answer();
            }
            else if (import.Success)
            {
                var file = import.Groups[1].Value + ".dll";
                if (!File.Exists(file)) throw new PdmsException(new PdmsError(46, 80, $"Cannot import {file}: no such file"));
                foreach (var type in Assembly.LoadFrom(file).GetExportedTypes().Where(t => t.IsDefined(typeof(Aveva.PDMS.PMLNet.PMLNetCallable), false)))
                    PmlNetClasses[type.Name] = type;
            }
            else if (call.Success)
            {
                if (!Functions.TryGetValue(call.Groups[1].Value, out var body))
                    throw new PdmsException(new PdmsError(46, 41, $"Function !!{call.Groups[1].Value} not found"));
                body(call.Groups[2].Value);
            }
            else if (match.Success && Evaluate(match.Groups[2].Value) is object value)
            {
                Variables[match.Groups[1].Value] = value;
            }
            else if (!match.Success && !Aveva.Core.Database.AdminCommands.Run(text))
            {
                Aveva.Core.Database.DraftCommands.Run(text);
            }
        }

        /// <summary>
        /// The value of an expression of the forms the stand-in knows (null for others); a global variable neither
        /// defined itself nor as an object is an error.
        /// </summary>
        internal static object Evaluate(string text)
        {
            var method = MethodCall.Match(text);
            if (method.Success && Methods.TryGetValue(method.Groups[1].Value, out var hostMethod)) return hostMethod(method.Groups[2].Value.Trim());
            var lowCase = LowCase.Match(text);
            if (lowCase.Success) return (Evaluate(lowCase.Groups[1].Value) as string)?.ToLowerInvariant();
            var used = Reference.Match(text);
            if (!used.Success) return TryValue(text, out var value) ? value : null;
            if (!Variables.ContainsKey(used.Groups[1].Value) && !Variables.ContainsKey(used.Groups[2].Value))
                throw new PdmsException(new PdmsError(46, 28, $"Undefined variable !!{used.Groups[1].Value}"));
            return used.Value == text && Variables.TryGetValue(used.Groups[1].Value, out var variable) ? variable : null;
        }

        /// <summary>object NAME(): a new instance of a class of an imported PML.NET assembly.</summary>
        internal static object CreateObject(string className)
        {
            if (!PmlNetClasses.TryGetValue(className, out var type))
                throw new PdmsException(new PdmsError(46, 31, $"Unknown object type {className.ToUpperInvariant()}"));
            try
            {
                return Activator.CreateInstance(type);
            }
            catch (TargetInvocationException e)
            {
                throw new PdmsException(new PdmsError(46, 32, e.InnerException?.Message ?? e.Message));
            }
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
