namespace Dravarix.Core.Naming
{
    using System.Linq;
    using Dravarix.Base.Catalog;
    using Dravarix.Base.Addin.Settings;
    using Dravarix.Core.Elements;
    using Dravarix.Core.Exceptions;
    using Dravarix.Base.Addin.Naming;
    using Dravarix.Base.Addin.Elements;

    /// <summary>
    /// Provides AutoNaming functionality to be used by utilities.
    /// </summary>
    public static class AutoNaming
    {
        /// <summary>
        /// Instance to be used for naming.
        /// </summary>
        public static IAutoNamer AutoNamer { get; set; }

        /// <summary>
        /// Tries to set the supplied element's name to a certain value.
        /// </summary>
        /// <param name="element">Element to be named.</param>
        /// <param name="onlyIfUnnamed">`true` indicates that the element will only be renamed if it has no name.</param>
        /// <param name="silent">`true` for no error message handling.</param>
        /// <returns>True on success, false if <see cref="AutoNamer"/> is <c>null</c> or <paramref name="onlyIfUnnamed"/>
        ///     is set and <paramref name="element"/> is named.</returns>
        /// <remarks>
        /// See also: `Dravarix-Feature-Plugins-Guidelines.docx` - `10.1.2 „Automatic naming“` - `10.1.2.1 „Programmatic naming“`.
        /// </remarks>
        public static bool TryName(IElement element, bool onlyIfUnnamed = true, bool silent = true)
        {
            if(AutoNamer is null || !element.IsUsable())
            {
                return false;
            }

            string memberPart = null;
            if(element.IsNamed)
            {
                if(onlyIfUnnamed) return false;

                memberPart = element.FullName;
                element.Unname();
            }

            string name = AutoNamer.GetNameOrNull(element, out _);
            if(name is null)
            {
                if(memberPart != null) element.Name = memberPart;
                return false;
            }

            if(ElementNaming.IsValidFullname(name, out string error, true, false))
            {
                element.Name = name;

                RenameChildren(element, memberPart, name);
                return true;
            }
            else
            {
                if(memberPart != null) element.Name = memberPart;
                if(!silent && !string.IsNullOrEmpty(error))
                {
                    System.Windows.Forms.MessageBox.Show(error, "Cannot set name", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                return false;
            }
        }

        /// <summary>
        /// Replaces the substring `<paramref name="oldNamePart"/>` with `<paramref name="newNamePart"/>` recursively.
        /// </summary>
        /// <param name="element">Element to rename some descendant's name.</param>
        /// <param name="oldNamePart">String to be replaced with <paramref name="newNamePart"/>. May be <c>null</c>.</param>
        /// <param name="newNamePart">String to replace <paramref name="oldNamePart"/>.</param>
        private static void RenameChildren(IElement element, string oldNamePart, string newNamePart)
        {
            if (string.IsNullOrEmpty(oldNamePart)) return;

            foreach (IElement child in element.Members)
            {
                if(child.IsUsable())
                {
                    if(child.IsNamed && child.Name.Contains(oldNamePart))
                    {
                        child.Name = child.FullName.Replace(oldNamePart, newNamePart);
                        RenameChildren(child, oldNamePart, newNamePart);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the Settings Namespace for AutoNaming in Plugins.
        /// </summary>
        public static DravarixSettingContainer Naming { get; } = new DravarixSettingContainer("Naming");
    }
}
