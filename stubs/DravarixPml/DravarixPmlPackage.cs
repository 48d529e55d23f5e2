// Replacement of the add-in's own PML package "Dravarix.Pml" (version 3.4.0), which is outside this code
// base: a separately installed PML package, of which the code holds no file. Written from its callers
// (012's RuntimeWrapper.CheckPomeloPackageVersion, PmlCommands.RunBatch and CurrentCommandArguments), with
// only what they call: the global object !!<prefix>Properties with its PmlVersion and the Version of the add-in's PML
// files it carries (012's VersionCheck; given at install, as a real package carries its own), and the global function
// !!<prefix>RunCurrentCommandBatch(), which takes the add-in's commands from a new <prefix>CurrentCommandArguments
// (the PML.NET wrapper class RuntimeWrapper imports), runs each through the host's command runner, hands
// the value of "return <expression>" back through ReturnArray (ReturnVoid where there is none) and the first
// failing command's error through the SetError* methods. It is built with the host stand-in, so that a
// project on the stand-in can have it installed in its pmllib.
// For 015's NetVolumeViewTransform.GetFromGadget it has the function !!<prefix>PassCurrentViewTransformToNetObject(GADGET),
// which hands the camera of the host's view gadget to .NET.
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Aveva.Core.Utilities.CommandLine;
using Aveva.Core.Utilities.Messaging;
using Stubs.Aveva;

namespace Stubs.DravarixPml
{
    public static class DravarixPmlPackage
    {
        public const string Version = "3.4.0";

        private static readonly Regex ReturnStatement = new Regex(@"^\s*return\s+(.+?)\s*$", RegexOptions.IgnoreCase);

        /// <summary>
        /// Installs the package for an add-in's PML prefix in the pmllib of the open project (HostProject.Open):
        /// the host then has its object !!PREFIXProperties (with the version of the add-in's PML files it carries) and its
        /// function !!PREFIXRunCurrentCommandBatch().
        /// </summary>
        public static void Install(string prefix, string pmlFilesVersion)
        {
            Command.CreateCommand($"!!{prefix}Properties.PmlVersion = '{Version}'").RunInPdms();
            Command.CreateCommand($"!!{prefix}Properties.Version = '{pmlFilesVersion}'").RunInPdms();
            HostProject.DefinePmlFunction(prefix + "RunCurrentCommandBatch", _ => RunCurrentCommandBatch(prefix));
            HostProject.DefinePmlFunction(prefix + "PassCurrentViewTransformToNetObject", gadget => PassCurrentViewTransformToNetObject(prefix, gadget));
        }

        /// <summary>
        /// The camera of a view gadget handed to .NET: a new PREFIXNetVolumeViewTransform (the PML.NET wrapper class
        /// NetVolumeViewTransform.GetFromGadget has imported) filled with it and made current by its SetAsCurrent.
        /// </summary>
        private static void PassCurrentViewTransformToNetObject(string prefix, string gadget)
        {
            MainView.Check(gadget);
            var transform = HostProject.CreatePmlNetObject(prefix + "NetVolumeViewTransform");
            var type = transform.GetType();
            type.GetMethod("SetThrough").Invoke(transform, new object[] { MainView.Through.X, MainView.Through.Y, MainView.Through.Z });
            type.GetMethod("SetDirection").Invoke(transform, new object[] { MainView.Direction.X, MainView.Direction.Y, MainView.Direction.Z });
            type.GetProperty("Radius").SetValue(transform, MainView.Radius);
            type.GetProperty("IsParallel").SetValue(transform, MainView.IsParallel);
            type.GetMethod("SetAsCurrent").Invoke(transform, new object[0]);
        }

        private static void RunCurrentCommandBatch(string prefix)
        {
            var arguments = HostProject.CreatePmlNetObject(prefix + "CurrentCommandArguments");
            object Call(string method, params object[] values) => arguments.GetType()
                .GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Invoke(arguments, values);

            var commands = ((Hashtable)Call("GetCommands")).Cast<DictionaryEntry>()
                .OrderBy(entry => (double)entry.Key).Select(entry => (string)entry.Value).ToList();
            for (var index = 1; index <= commands.Count; index++)
            {
                var command = commands[index - 1];
                try
                {
                    var returned = ReturnStatement.Match(command);
                    if (returned.Success)
                    {
                        var value = HostProject.EvaluatePml(returned.Groups[1].Value);
                        if (value == null) Call("ReturnVoid");
                        else Call("ReturnArray", new Hashtable { [1.0] = value }, true);
                        return;
                    }

                    var line = Command.CreateCommand(command);
                    if (!line.RunInPdms()) throw new PdmsException(line.Error);
                }
                catch (PdmsException e)
                {
                    Call("SetErrorMessage", $"({e.Error.ModuleNumber}, {e.Error.MessageNumber}) {e.Error.MessageText()}");
                    Call("SetErrorCommand", command);
                    Call("SetErrorBatchCommandIndex", (double)index);
                    return;
                }
            }

            Call("ReturnVoid");
        }
    }
}
