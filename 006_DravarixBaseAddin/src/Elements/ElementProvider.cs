using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Addin.Elements
{
    /// <summary>
    ///     Provides globally `IAddinElement`s as `IAddinElement` instances (without warning) or other
    ///     surveying element's instances that write warning if not found.
    /// </summary>
    public static class ElementProvider
    {
        public static bool Exists(string name)
        {
            return AddinConfiguration.ElementNameExists(name);
        }

        public static bool ExistsAs<T>(string name) where T : IAddinElement
        {
            return GetOrNullWithoutWarning(name) is T;
        }

        /// <summary>
        ///     Provides an `IAddinElement` or `null` without warnings if not found.
        /// </summary>
        /// <param name="elementName"> The element requested name. </param>
        public static IAddinElement GetOrNullWithoutWarning(string elementName)
        {
            return GetOrNullWithoutWarning<IAddinElement>(elementName);
        }

        public static T GetOrNullWithoutWarning<T>(string name) where T : class, IAddinElement
        {
            return AddinConfiguration.GetElementOrNull(name) as T;
        }

        public static bool TryGetWithoutWarning<T>(string name, out T element)
            where T : class, IAddinElement
        {
            element = GetOrNullWithoutWarning<T>(name);

            return element != null;
        }

        /// <summary>
        ///     Provides an `IAddinElement` or `null` and writes a warning if not found.
        /// </summary>
        /// <param name="elementName"> The element requested name. </param>
        public static IAddinElement GetOrNullWithWarning(string elementName)
        {
            return GetOrNullWithWarning<IAddinElement>(elementName);
        }

        /// <summary>
        ///     Provides an `IAddinElement` or `null` and writes a warning if not found.
        /// </summary>
        /// <param name="elementName"> The element requested name. </param>
        public static T GetOrNullWithWarning<T>(string elementName) where T : class, IAddinElement
        {
            try
            {
                if (!TryGetWithoutWarning(elementName, out T element))
                {
                    DravarixLog.Error("Cannot provide element »" + elementName + "«." +
                                "  Are the " + DravarixAddin.Customer + " databases correctly installed?");
                }

                return element;
            }
            catch
            {
                DravarixLog.Error("Cannot provide element »" + elementName + "«." +
                            "  Are the " + DravarixAddin.Customer + " databases correctly installed?");
                return null;
            }
        }

        public static bool TryGetWithWarning<T>(string elementName, out T element)
            where T : class, IAddinElement
        {
            element = GetOrNullWithWarning<T>(elementName);

            return element != null;
        }
    }
}
