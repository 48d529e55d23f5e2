/*
 * Reads project and user details by evaluating PML 1 expressions into temporary global variables.
 * Nothing is cached, so each property read runs PML commands again.
 */
using Dravarix.Base.Utils.App;
using System;

namespace Dravarix.Core.PmlNet
{
    class PmlProject : IDravarixProject
    {
        public static string AvevaUserName
        {
            get
            {
                return GetStringFromPml1("user");
            }
        }

        public string Code
        {
            get
            {
                return GetStringFromPml1("project code");
            }
        }

        public string Description
        {
            get
            {
                return GetStringFromPml1("project description");
            }
        }

        public string Id
        {
            get
            {
                return GetStringFromPml1("project id");
            }
        }

        public string Message
        {
            get
            {
                return GetStringFromPml1("project message");
            }
        }

        public string Name
        {
            get
            {
                return GetStringFromPml1("project name");
            }
        }

        public string Number
        {
            get
            {
                return GetStringFromPml1("project number");
            }
        }

        public string Caption
        {
            get
            {
                // Runs two separate PML round trips, one for Name and one for Code.
                return Name + " (" + Code + ")";
            }
        }

        private static string GetStringFromPml1(string pml1Code)
        {
            // Format "N" gives 32 hex digits with no hyphens, so the name matches the
            // letters-and-digits pattern that GetGlobalVariableString requires, and each call gets
            // its own variable.
            var variableName = Guid.NewGuid().ToString("N");
            var pmlName = "!!IBWSTRING" + variableName;
            PmlCommands.Run("var " + pmlName + " " + pml1Code);
            var result = PmlCommands.GetGlobalVariableString(pmlName);
            PmlCommands.Run(pmlName + ".Delete()");
            return result;
        }
    }
}
