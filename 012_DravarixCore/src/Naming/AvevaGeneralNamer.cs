/*
 * Validates full element names through a single shared instance: a name must be non-blank, start
 * with '/', have at most 50 characters and contain no space, and an unused-name check also
 * requires that no element with it exists.
 */
using System;

using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Naming;

namespace Dravarix.Core.Naming
{
    public class AvevaGeneralNamer : IGeneralNamer
    {
        public static IGeneralNamer Instance = new AvevaGeneralNamer();

        private AvevaGeneralNamer() {}

        public bool IsValidFullName(string name, out string error) => IsValidFullname(name, out error);

        public bool IsValidUnusedName(string name, out string error) => IsValidFullname(name, out error, true);

        /// <summary>
        /// Rules run in order and only the first failure sets error; success means error stayed
        /// empty. Null or whitespace-only names fail the first rule. Example: "/A B" passes three
        /// rules and fails on the space.
        /// </summary>
        private bool IsValidFullname(string name, out string error, bool mustBeFree = false)
        {
            error = "";
            if (string.IsNullOrEmpty(name?.Trim()))
            {
                error = "Name is not set";
            }
            else if (!name.StartsWith("/", StringComparison.InvariantCulture))
            {
                error = "Name must start with '/'";
            }
            else if (name.Length > 50)
            {
                error = "Name must not exceed 50 characters";
            }
            else if (name.Contains(" "))
            {
                error = "Name must not contain whitespaces";
            }
            else if (mustBeFree && ElementProvider.Exists(name))
            {
                error = "Element with name `" + name + "` already exists";
            }

            return error == "";
        }
    }
}
