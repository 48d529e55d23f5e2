namespace Dravarix.Core.Naming
{
    using System;
    using System.Globalization;
    using System.Linq;
    using Dravarix.Base.Utils;

    /// <summary>
    /// Provides convenience methods for naming elements
    /// </summary>
    public static class ElementNaming
    {
        /// <summary>
        /// Constant value for placeholder naming of name numbers
        /// </summary>
        public const string NumberPlaceholder = "[NUMBER]";

        /// <summary>
        /// Finds the first free name using a pattern from a preferable starting number with a certain digit.
        /// </summary>
        /// <param name="pattern">Name pattern containing `[NUMBER]`.</param>
        /// <param name="digits">Number of digits of `[NUMBER]`.</param>
        /// <param name="lastNumber">Starting value before incrementation at `[NUMBER]`. Must not be negative.</param>
        /// <returns>The first free name, not even a placeholder is requested anymore.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="pattern"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException"><paramref name="pattern"/> does not contain `[NUMBER]`, or <paramref name="lastNumber"/> is negative.</exception>
        /// <remarks>
        /// We cannot guarantee that the name created for the default situations piping system and piping branch,
        /// Auxiliary Plate and Damper Plate pass the AVEVA-internal naming rules, as we do not know about the
        /// Catalogue's PMLlib function that creates element names for all other cases.
        /// </remarks>
        public static string GetFirstFreeName(string pattern, int digits, int lastNumber = 0)
        {
            if (pattern == null) throw new ArgumentNullException("pattern");
            if (!pattern.Contains(NumberPlaceholder))
            {
                throw new ArgumentException($"{nameof(pattern)} must contain `{NumberPlaceholder}`.", nameof(pattern));
            }
            if (digits < 0)
            {
                throw new ArgumentException($"{nameof(digits)} must not be negative.", nameof(digits));
            }

            var i = lastNumber;
            var format = new string('0', digits);
            string name;
            do
            {
                i++;
                name = pattern.Replace(NumberPlaceholder, i.ToString(format));
            }
            while (Elements.ElementFactory.Exists(name));

            if (IsValidFullname(name))
            {
                return name;
            }

            Dravarix.Base.Utils.App.DravarixLog.Warning($"Produced name `{name}` is not valid. " +
                $"Pattern `{pattern}` does not match required properties for naming with {digits} digits.");

            return name;
        }

        /// <summary>
        /// Inserts a alphabetic suffix to the preferred name until it is a free name.
        /// </summary>
        /// <param name="preferredName">Preferable name to be given to an element.</param>
        /// <param name="separator">String to be inserted between name and number if name already exists.</param>
        /// <param name="startWith2">Value indicating whether name is returned without separation if `-1` is not free.</param>
        /// <returns>The free name. This my be <paramref name="preferredName"/> or <paramref name="preferredName"/> plus numeric suffix.</returns>
        public static string GetFreeName(string preferredName, string separator = "-", bool startWith2 = false)
        {
            if (!Elements.ElementFactory.Exists(preferredName))
            {
                return preferredName;
            }

            return GetFirstFreeName(preferredName + separator + NumberPlaceholder, 1, startWith2 ? 1 : 0);
        }

        /// <summary>
        /// Gets the next number of a name pattern.
        /// </summary>
        /// <param name="previousName">Name to increment. The trailing number will be used as basis.</param>
        /// <param name="digits">Number of digits in trailing number. If negative, will be evaluated automatically.</param>
        /// <param name="preferNoNumber">Value indicating whether to return the <paramref name="previousName"/> itself, if not <c>null</c> and without number.</param>
        /// <returns></returns>
        /// <remarks>
        /// Pattern creation requires the true standard AVEVA element naming rules to be enforced, which is most
        /// likely not the case, for names are always required to match `/.+`, but `/` as a single character is not
        /// considered a valid element name.
        /// </remarks>
        public static string GetNextMatchingNameOrInvalidPreviousName(string previousName, int digits = 0, bool preferNoNumber = false)
        {
            if (previousName is null)
            {
                return null;
            }

            if (!IsValidFullname(previousName))
            {
                return previousName;
            }

            //-- not set or without number
            if (digits < 1)
            {
                digits = 0;
                while (int.TryParse(previousName.Substring(previousName.Length - digits - 1), NumberStyles.None, CultureInfo.InvariantCulture, out _))
                {
                    ++digits;
                }
            }
            if (digits < 1)
            {
                if (preferNoNumber)
                {
                    return Elements.ElementFactory.Exists(previousName)
                        ? ElementNaming.GetFirstFreeName(previousName + ElementNaming.NumberPlaceholder, 1, 1)
                        : previousName;
                }
                else
                {
                    return ElementNaming.GetFirstFreeName(previousName + ElementNaming.NumberPlaceholder, 1, 0);
                }
            }

            string name = previousName.Substring(0, previousName.Length - digits) + ElementNaming.NumberPlaceholder;
            if (!int.TryParse(previousName.Substring(previousName.Length - digits), out int number))
            {
                number = 0;
            }
            return ElementNaming.GetFirstFreeName(name, digits, number);
        }


        /// <summary>
        /// Determines whether a given name is valid for use with the AVEVA 3D database.
        /// </summary>
        /// <param name="name">Name of an element.</param>
        /// <returns>Indicates whether it would be a valid name.</returns>
        public static bool IsValidFullname(string name)
        {
            return IsValidFullname(name, out _);
        }

        /// <summary>
        /// Determines whether a given <paramref name="name"/> is valid for use with the AVEVA 3D database and corrects it to
        /// a valid name.
        /// </summary>
        /// <param name="name">Name of an element. A leading slash will be added if absent and <paramref name="addSlashAtStartIfAbsent"/>
        ///     is <c>true</c>.</param>
        /// <param name="error">Error message from last calculation. May be empty if <c>true</c> is returned.</param>
        /// <param name="mustBeFree">Indicates whether database lookup is necessary to ensure the name stays free during the
        ///     transaction.</param>
        /// <param name="addSlashAtStartIfAbsent">Indicates whether to add a leading slash at the beginning of <paramref name="name"/> if absent.</param>
        /// <returns>Indicates whether the name is valid and can be used.</returns>
        /// <remarks>
        /// Pattern creation requires the true standard AVEVA element naming rules to be enforced, which is most
        /// likely not the case, for names are always required to match `/.+`, but `/` as a single character is not
        /// considered a valid element name.
        /// </remarks>
        public static bool IsValidFullname(ref string name, out string error, bool mustBeFree = false, bool addSlashAtStartIfAbsent = true)
        {
            if (string.IsNullOrEmpty(name?.Trim()))
            {
                error = "Name is not set";
                return false;
            }
            if (addSlashAtStartIfAbsent && name[0] != '/')
            {
                name = "/" + name;
            }
            return IsValidFullname(name, out error, mustBeFree, false);
        }


        /// <summary>
        /// Determines whether a given name is valid for use with the AVEVA 3D database.
        /// </summary>
        /// <param name="name">Name of an element.</param>
        /// <param name="error">Error message from last calculation. May be empty if <c>true</c> is returned.</param>
        /// <param name="mustBeFree">Indicates whether database lookup is necessary to ensure the name stays free during the
        ///     transaction.</param>
        /// <param name="ignoreMissingSlash">Indicates whether a name without leading slash is valid.</param>
        /// <returns>Indicates whether it would be a valid name.</returns>
        /// <remarks>
        /// Pattern creation requires the true standard AVEVA element naming rules to be enforced, which is most
        /// likely not the case, for names are always required to match `/.+`, but `/` as a single character is not
        /// considered a valid element name.
        /// </remarks>
        public static bool IsValidFullname(string name, out string error, bool mustBeFree = false, bool ignoreMissingSlash = false)
        {
            error = "";
            if (string.IsNullOrEmpty(name?.Trim()))
            {
                error = "Name is not set";
            }
            else if (!ignoreMissingSlash && !name.StartsWith("/", StringComparison.InvariantCulture))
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
            else if (mustBeFree && Elements.ElementFactory.Exists(name))
            {
                error = "Element with name `" + name + "` already exists";
            }
            return error == "";
        }

        /// <summary>
        /// Indicates whether the given name refers to an element or if it is a valid fullname.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public static bool IsNameOfValidElementOrValidFullname(string name, out string error)
        {
            error = "";
            if (Elements.ElementFactory.Exists(name)) return true;
            return IsValidFullname(ref name, out error, false, true);
        }
    }
}
