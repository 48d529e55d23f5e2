using System;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Addin.Elements
{
    /// <summary>
    ///     Provides extension methods that simplify working with AddinElements,
    ///     like checked access to their values.
    /// </summary>
    public static class AddinElementExtensions
    {
        public static void Unname(this IAddinElement element)
        {
            element.Name = null;
        }

        /// <summary>
        ///     Checks if the element is not null and valid.
        /// </summary>
        /// <returns>
        ///     True if the surveying element is valid and may be used; false otherwise.
        /// </returns>
        public static bool IsUsable(this IAddinElement element)
        {
            if (element == null)
            {
                return false;
            }

            return element.IsValid;
        }

        // Extensions to write defensiv, checked code without warnings for managed COM elements.

        /// <summary>
        /// Checks if the element is not valid or of an incompatible type.
        /// </summary>
        /// <typeparam name="T">Requested type of the element, e. g. inheriting from IAddinElement.</typeparam>
        /// <returns>`true` if the element has an usable value with the requested type; `false` otherwise.</returns>
        public static bool IsUsableAs<T>(this IAddinElement element) where T : IAddinElement
        {
            return element is T && element.IsUsable();
        }

        /// <summary>
        ///     Checks if the element is not valid or of an incompatible type.
        /// </summary>
        /// <typeparam name="TRequested">Requested type of the element, e. g. inheriting from IAddinElement.</typeparam>
        /// <param name="element">
        /// Element that should have a usable value with the requested type.
        /// Will be marked by the method as usable <see cref="IsUsable"/>
        /// and castable to the requested type
        /// if the method returns true; or `null` otherwise.
        /// </param>
        /// <returns>`true` if the element has an usable value with the requested type; `false` otherwise.</returns>
        public static bool IsUsableAs<TRequested>(
            this IAddinElement element,
            out TRequested castedElement)
            where TRequested : IAddinElement
        {
            castedElement = element.IsUsableAs<TRequested>() ? (TRequested) element : default;

            return castedElement != null;
        }

        /// <summary>
        /// Checks if the element is not valid or of an incompatible type
        /// and returns a valid or typed element or `null` otherwise.
        /// </summary>
        /// <typeparam name="T">Requested type of the element, e. g. inheriting from IAddinElement.</typeparam>
        /// <returns> A valid element with the requested type or `null` otherwise.</returns>
        public static T AsUsableOrNull<T>(this IAddinElement element) where T : IAddinElement
        {
            return element.IsUsableAs<T>() ? (T) element : default;
        }

        /// <summary>
        /// Checks if the element is not valid or of an incompatible type
        /// and returns a valid or typed element or `null` otherwise.
        /// </summary>
        /// <typeparam name="T">Requested type of the element, e. g. inheriting from IAddinElement.</typeparam>
        /// <returns> A valid element with the requested type or `null` otherwise.</returns>
        public static T AsUsableOrNull<T>(this T element) where T : IAddinElement
        {
            return element.IsUsableAs<T>() ? element : default;
        }

        /// <summary>
        /// Tries to get the value from a selector
        /// and returns either a valid value or the defaultValue (may be `null`).
        /// </summary>
        /// <param name="element">Element whose property will be requested.</param>
        /// <param name="selector">
        /// Function that selects a particular value from an element (e.g. `it => it.Layer.Color`).
        /// </param>
        /// <param name="result">
        /// Selected property in case of success, or defaultValue otherwise (informative only, may be unusable).
        /// </param>
        /// <param name="defaultValue">Default value that is returned if the property cannot be selected.</param>
        /// <returns> `true` if the element is not null and the selector returns without exceptions; `false` otherwise.</returns>
        public static bool TryGet<T, TResult>(
            this T element,
            Func<T, TResult> selector,
            out TResult result,
            TResult defaultValue)
            where T : IAddinElement
        {
            if (selector == null)
            {
                throw new ArgumentNullException(nameof(selector));
            }

            if (element == null)
            {
                result = defaultValue;
                return false;
            }

            try
            {
                result = selector(element);
                return true;
            }
            catch (Exception)
            {
                result = defaultValue;
                return false;
            }
        }

        /// <summary>
        /// Tries to get the value from a selector
        /// and returns either a valid value or, if the element is null or an error occurs,
        /// the default value of the `selector` result's type (`null` if it is a reference type).
        /// </summary>
        /// <param name="element">Element whose property will be requested.</param>
        /// <param name="selector">Function that selects a particular value from an element (e.g. `it => it.Layer.Color`).</param>
        /// <param name="result">
        /// Selected property in case of success, or defaultValue otherwise (informative only, may be unusable).
        /// </param>
        /// <returns> `true` if the element is not null and the selector returns without exceptions; `false` otherwise.</returns>
        public static bool TryGet<T, TResult>(
            this T element,
            Func<T, TResult> selector,
            out TResult result)
            where T : IAddinElement
        {
            return element.TryGet(selector, out result, default);
        }

        /// <summary>
        /// Tries to get the value from a selector
        /// and returns either a valid value or, if the element is null or an error occurs,
        /// the default value of the `selector` result's type (`null` if it is a reference type).
        /// </summary>
        /// <param name="element">Element whose property will be requested.</param>
        /// <param name="selector">
        /// Function that selects a particular value from an element (e.g. `it => it.Layer.Color`).
        /// </param>
        /// <returns> Selected value or <typeparamref name="TResult"/>'s default value in case of errors.</returns>
        public static TResult TryGet<T, TResult>(this T element, Func<T, TResult> selector)
            where T : IAddinElement
        {
            element.TryGet(selector, out var result);
            return result;
        }

        /// <summary>
        /// Changes an element if possible without exceptions that were thrown by the action.
        /// </summary>
        /// <param name="element">Element that will be changed.</param>
        /// <param name="action">
        /// Method that affects the element in an unsupported state (e.g. `element => element.Delete()`).
        /// </param>
        /// <returns>
        /// `true` if the action was completed without throwing exceptions, `false` otherwise.
        /// </returns>
        public static bool TrySet<T>(this T element, Action<T> action) where T : IAddinElement
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            if (element == null)
            {
                return false;
            }

            try
            {
                action(element);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
