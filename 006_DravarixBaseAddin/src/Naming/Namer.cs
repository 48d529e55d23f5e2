using System;
using System.Globalization;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Addin.Naming
{
    /// <summary>
    ///     Helper to find free names and propose element names.
    /// </summary>
    public static class Namer
    {
        public static DravarixSettingContainer Naming { get; } = new DravarixSettingContainer("Naming", null);

        public const string NumberPlaceholder = "[NUMBER]";
        public static IAutoNamer AutoNamer { get; private set; }
        private static IGeneralNamer GeneralNamer { get; set; }


        public static void InitNaming(IAutoNamer autoNamer, IGeneralNamer generalNamer = null)
        {
            AutoNamer = autoNamer;

            if (generalNamer != null)
            {
                GeneralNamer = generalNamer;
            }
        }



        /// <summary>
        /// Shortcut for IsValidFullName for use where the error message is NOT necessary
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool IsValidName(string name)
        {
            string errorString;
            return GeneralNamer.IsValidFullName(name, out errorString);
        }

        /// <summary>
        ///     Determines whether the provided name is a valid element name or can become a valid name.
        /// </summary>
        /// <param name="name"> Name to check for validity. </param>
        /// <param name="error"> User-recognizable string why the input could not be accepted. </param>
        /// <returns> True if the name is valid or can become valid, false otherwise. </returns>
        public static bool IsValidName(string name, out string error)
        {
            return GeneralNamer.IsValidFullName(name, out error);
        }

        public static bool IsValidUnusedName(string name)
        {
            string error;
            return GeneralNamer.IsValidUnusedName(name, out error);
        }

        public static bool IsValidUnusedName(string name, out string error)
        {
            return GeneralNamer.IsValidUnusedName(name, out error);
        }

        /// <summary>
        /// Returns true if the element HAS or SHOULD HAVE a different automatic name than the current one:
        /// Check if TryName would return true without actually renaming it.
        /// Only call this method if you really want to check for CUSTOM names, not default automatic ones.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static bool NeedsRenaming(IAddinElement element)
        {
            return AutoNamer.NeedsRenaming(element);
        }

        /// <summary>
        ///     Gets a name for the provided preferred name with the first free index number
        ///     and does not return the given name if it is already used.
        /// </summary>
        /// <param name="preferredName"> Name to base the free name on. </param>
        /// <param name="separator"> The string before the index. </param>
        /// <param name="startWith2"> Proposes the index `2` as first trial instead of `1`. </param>
        /// <returns> The preferred name if it is unused; otherwise the first free name with separator and index. </returns>
        public static string GetFreeName(string preferredName, string separator = "-", bool startWith2 = false)
        {
            const int singleDigit = 1;

            if (!ElementProvider.Exists(preferredName))
            {
                return preferredName;
            }

            string namingPattern = preferredName + separator + NumberPlaceholder;
            return GetFirstFreeName(namingPattern, singleDigit, startWith2 ? 1 : 0);
        }

        /// <summary>
        ///     Gets the first unused name in the form of the provided name and an enumerator.
        ///     The naming pattern is a format string that contains the placeholder [NUMBER]
        ///     for the number provided using the provided amount of digits.
        /// </summary>
        /// <example>
        ///     pattern = "Foo-[NUMBER]", digits = 1:   "Foo-1", "Foo-2", ... "Foo-9", "Foo-10", ...
        ///     pattern = "Foo-[NUMBER]", digits = 5:   "Foo-00001", "Foo-00002", ... "Foo-00009", "Foo-00010", ...
        ///     pattern = "Foo-01[NUMBER]", digits = 2: "Foo-0101", "Foo-0102", ... "Foo-0199", "Foo-01100", ...
        ///     pattern = "[NUMBER]", digits = 0:       "1", "2", ... "9", "10", ...
        /// </example>
        /// <param name="pattern"> Format string of the free name. </param>
        /// <param name="digits">
        ///     The index will be cast into a number with the provided number of digits
        ///     (in case only the name is relevant: use 1).
        /// </param>
        /// <param name="lastNumber"> The number after which the search starts. </param>
        /// <returns> The first unused name in the form `Name + index` where name has the provided format.</returns>
        public static string GetFirstFreeName(string pattern, int digits, int lastNumber = 0)
        {
            if (pattern == null)
            {
                throw new ArgumentNullException(nameof(pattern));
            }

            if (!pattern.Contains(NumberPlaceholder))
            {
                throw new ArgumentException($"pattern must contain `{NumberPlaceholder}`.", nameof(pattern));
            }

            if (digits < 0)
            {
                throw new ArgumentException("digits must not be negative.", nameof(digits));
            }

            int currentNumberCheck = lastNumber;
            string numberFormat = new string('0', digits);
            string currentName;

            do
            {
                currentNumberCheck++;
                currentName = pattern.Replace(NumberPlaceholder, currentNumberCheck.ToString(numberFormat));
            } while (ElementProvider.Exists(currentName));

            if (IsValidName(currentName))
            {
                return currentName;
            }

            DravarixLog.Warning($"Produced name `{currentName}` is not valid. Pattern `{pattern}` does not match required properties for naming with {digits} digits.");
            return currentName;
        }

        public static string GetNextMatchingNameOrInvalidPreviousName(string previousName, int digits = 0, bool preferNoNumber = false)
        {
            if (previousName == null)
            {
                return null;
            }

            if (!IsValidName(previousName))
            {
                return previousName;
            }

            if (digits < 1)
            {
                digits = 0;
                int i;
                while (digits < previousName.Length
                       && int.TryParse(previousName.Substring(previousName.Length - digits - 1), NumberStyles.None, CultureInfo.InvariantCulture, out i))
                {
                    digits++;
                }
            }

            if (digits < 1)
            {
                if (preferNoNumber)
                {
                    if (!ElementProvider.Exists(previousName))
                    {
                        return previousName;
                    }

                    const int initial = 1;
                    return GetFirstFreeName(previousName + NumberPlaceholder, 1, initial);
                }
                else
                {
                    return GetFirstFreeName(previousName + NumberPlaceholder, 1);
                }
            }

            string matchingPattern = previousName.Substring(0, previousName.Length - digits) + NumberPlaceholder;

            int lastNumber;
            if (!int.TryParse(previousName.Substring(previousName.Length - digits), out lastNumber))
            {
                lastNumber = 0;
            }

            return GetFirstFreeName(matchingPattern, digits, lastNumber);
        }



        /// <summary>
        /// Determines whether the provided name is the name of an existing element
        /// or is a valid element name.
        /// </summary>
        /// <param name="name"> Name to check for validity. </param>
        /// <param name="error"> User-recognizable string why the input could not be accepted. </param>
        /// <returns>
        ///     True if the name is valid or can become valid,
        ///     false otherwise.
        /// </returns>
        public static bool IsNameOfValidElementOrValidFullname(string name, out string error)
        {
            error = "";

            if (ElementProvider.Exists(name))
            {
                return true;
            }

            return IsValidName(name, out error);
        }

        /// <summary>
        ///     Try naming an element only if the automatic namer has returned a corresponding
        ///     distinct name.
        /// </summary>
        /// <param name="element">
        ///     The element that will be named. Also, its children that contain its name will automatically be
        ///     renamed accordingly.
        /// </param>
        /// <param name="onlyIfUnnamed"> Name the element only if it has no name. </param>
        /// <param name="silent">
        ///     If true, this method does not display a message box if the name
        ///     cannot be set.
        /// </param>
        public static bool TryName(IAddinElement element, bool onlyIfUnnamed = true, bool silent = true)
        {
            if (AutoNamer == null || !element.IsUsable() || !element.IsWritable)
            {
                return false;
            }

            string lastName = null;

            if (element.IsNamed)
            {
                if (onlyIfUnnamed)
                {
                    return false;
                }

                lastName = element.Name;
                element.Unname();
            }

            string error;
            string newName = AutoNamer.GetNameOrNull(element, out error);

            if (newName == null)
            {
                if (lastName != null)
                {
                    element.Name = lastName;
                }

                if (!silent && !string.IsNullOrEmpty(error))
                {
                    System.Windows.Forms.MessageBox.Show(error, "Cannot set name", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }

                return false;
            }
            else if (IsValidUnusedName(newName, out error))
            {
                element.Name = newName;
                RenameChildren(element, lastName, newName);
                return true;
            }

            if (lastName != null)
            {
                element.Name = lastName;
            }

            if (!silent && !string.IsNullOrEmpty(error))
            {
                System.Windows.Forms.MessageBox.Show(error, "Cannot set name", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

            return false;
        }

        private static void RenameChildren(IAddinElement element, string oldNamePart, string newNamePart)
        {
            if (string.IsNullOrEmpty(oldNamePart))
            {
                return;
            }

            if (element is IAddinContainerElement container)
            {
                foreach (IAddinElement child in container.Members)
                {
                    if (child.IsUsable() && child.IsNamed && child.Name.Contains(oldNamePart))
                    {
                        child.Name = child.Name.Replace(oldNamePart, newNamePart);
                        RenameChildren(child, oldNamePart, newNamePart);
                    }
                }
            }
        }
    }
}
