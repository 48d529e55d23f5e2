namespace Dravarix.Core.Elements
{
    using Dravarix.Base.Utils;

    /// <summary>
    /// Provides convenience methods for fetching sub-elements.
    /// </summary>
    public static class ElementProvider
    {
        /// <summary>
        /// Tries to return the element with a given name.
        /// </summary>
        /// <typeparam name="T"><seealso cref="IElement"/> subtype if known.</typeparam>
        /// <param name="elementName"></param>
        /// <returns>Element if found, `null` otherwise.</returns>
        public static T GetOrNull<T>(string elementName) where T : class, IElement
        {
            try
            {
                if (!ElementFactory.TryGet<T>(elementName, out T element))
                {
                    Dravarix.Base.Utils.App.DravarixLog.Error($"Cannot provide element »{elementName}«.  " +
                        $"Are the {Dravarix.Base.Utils.App.DravarixAddin.Customer} databases correctly installed?");
                }
                return element;
            }
            catch
            {
                Dravarix.Base.Utils.App.DravarixLog.Error($"Cannot provide element »{elementName}«.  " +
                    $"Are the {Dravarix.Base.Utils.App.DravarixAddin.Customer} databases correctly installed?");
                return null;
            }
        }
    }
}
