/*
 * Runs PML commands from .NET and reads PML global variables. Run executes the non-blank commands
 * in order while current-element change events are ignored, and it stops at the first failure.
 * RunBatch hands its commands to a PML function through the shared CurrentCommandArguments state
 * and returns that state's return value. It then restores the previous state, so a nested batch
 * leaves the outer one intact. Text is quoted and split into single lines before PML writes it.
 */
using Aveva.Core.PMLNet;
using Aveva.Core.Utilities.CommandLine;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Elements;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Dravarix.Core.PmlNet
{
    public static class PmlCommands
    {
        public static void Run(params string[] commands)
        {
            CurrentElement.IgnoringCurrentElementChangeEvents(() =>
            {
                var nonEmptyCommands = commands.Where(c => !string.IsNullOrWhiteSpace(c));

                foreach (var command in nonEmptyCommands)
                {
                    var cmd = Command.CreateCommand(command);
                    var result = cmd.RunInPdms();
                    if (!result)
                    {
                        // Commands before the failing one have already run and stay applied; later
                        // ones never run. The exception carries PML's module and message numbers.
                        throw new PMLNetException(cmd.Error.ModuleNumber, cmd.Error.MessageNumber,
                            $"PML code \"{cmd.CommandString}\" failed with" +
                            $" message ({cmd.Error.ModuleNumber}, {cmd.Error.MessageNumber}): {cmd.Error.MessageText()}");
                    }
                }
            });
        }

        public static object RunBatch(params string[] commands)
        {
            return RunBatch(commands.AsEnumerable());
        }

        /// <summary>
        /// Only PMLNetException is turned into a null result; other exceptions still propagate.
        /// </summary>
        public static object RunSafeBatch(params string[] commands)
        {
            try
            {
                return RunBatch(commands);
            }
            catch (PMLNetException)
            {
                return null;
            }
        }

        public static object RunBatch(IEnumerable<string> commands)
        {
            RuntimeWrapper.RequirePmlNetCallableWrapperFor<CurrentCommandArguments>();

            // Saves the shared state so that a batch started from inside another batch gives the
            // outer batch back its commands, error and return value.
            var savedError = CurrentCommandArguments.LastError;
            var savedReturn = CurrentCommandArguments.LastReturnValue;
            var savedCommands = CurrentCommandArguments.Commands;

            try
            {
                CurrentCommandArguments.LastError = null;
                CurrentCommandArguments.Commands = commands.Where(c => !string.IsNullOrWhiteSpace(c)).ToList();
                // The function name is built from the add-in shortcut; with shortcut "Abc" the
                // line run is !!AbcRunCurrentCommandBatch().
                Run("!!" + DravarixAddin.Shortcut + "RunCurrentCommandBatch()");
                return CurrentCommandArguments.LastReturnValue;
            }
            finally
            {
                // The new error is captured before the state is restored and thrown only
                // afterwards, so the outer state is back in place even when this batch failed.
                var newError = CurrentCommandArguments.LastError;

                CurrentCommandArguments.Commands = savedCommands;
                CurrentCommandArguments.LastError = savedError;
                CurrentCommandArguments.LastReturnValue = savedReturn;

                if (newError != null)
                {
                    throw newError.ToException();
                }
            }
        }

        public static string GetGlobalVariableString(string name)
        {
            // Accepts only !! followed by ASCII letters or digits; e.g. !!myVar1 is looked up as
            // MYVAR1, while !!my_var is rejected.
            if (!Regex.IsMatch(name, @"^!![a-zA-Z0-9]+$"))
            {
                throw new ArgumentException("Not a global PML variable: " + name);
            }

            name = name.Substring(2).ToUpperInvariant();
            var command = Command.CreateCommand("");
            return command.GetPMLVariableString(name);
        }

        public static double GetGlobalVariableReal(string name)
        {
            if (!Regex.IsMatch(name, @"^!![a-zA-Z0-9]+$"))
            {
                throw new ArgumentException("Not a global PML variable: " + name);
            }

            name = name.Substring(2).ToUpperInvariant();
            var command = Command.CreateCommand("");
            return command.GetPMLVariableReal(name);
        }

        public static bool GetGlobalVariableBoolean(string name)
        {
            if (!Regex.IsMatch(name, @"^!![a-zA-Z0-9]+$"))
            {
                throw new ArgumentException("Not a global PML variable: " + name);
            }

            name = name.Substring(2).ToUpperInvariant();
            var command = Command.CreateCommand("");
            return command.GetPMLVariableBoolean(name);
        }

        public static string EnquoteString(string str)
        {
            // replace $ with $$ and then ' with ''
            str = str.Replace("$", "$$");
            str = str.Replace("'", "''");
            // E.g. it's $5 becomes 'it''s $$5', so the text stays inside a single PML literal.
            return "'" + str + "'";
        }

        internal static void WriteLine(string text)
        {
            // PML will fail with a cryptic "System.ExecutionEngineException" if the string contains "\r\n" or "\n".
            var lines = text.Replace("\r\n", "\n").Split('\n');
            // Each line gets its own write command: "a\r\nb" gives two writes, and a trailing
            // newline adds an empty one.
            foreach (var line in lines)
            {
                Run("write " + EnquoteString(line));
            }
        }

        internal static void WriteLine(string format, params object[] args)
        {
            // PML will fail with a cryptic "System.ExecutionEngineException" if the string contains "\r\n" or "\n".
            var text = string.Format(format, args);
            WriteLine(text);
        }

        public static void FormRefresh()
        {
            Command.FormRefresh();
        }
    }
}
