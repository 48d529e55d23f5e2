using System.Collections.Generic;
using Dravarix.Base.Addin.Elements;

namespace Dravarix.Base.Addin
{
    /// <summary>
    ///     Responsible for de-/activation of SurveyingElement state changes like graphics and opacity.
    ///     IEnhancer may enhance multiple elements simultaneously.
    /// </summary>
    public interface IEnhancer
    {
        IEnumerable<IAddinElement> HighlightedElements { get; }

        /// <summary>
        ///     Changes a SurveyingElement's visual state and other enhancements like opacity.
        /// </summary>
        /// <param name="elements"> SurveyingElement that will be changed to its enhanced state. </param>
        void Add(IEnumerable<IAddinElement> elements);

        /// <summary>
        ///     Changes a SurveyingElement's visual state and other enhancements like opacity
        ///     back to its default.
        /// </summary>
        /// <param name="elements"> SurveyingElement that will be changed to its default state. </param>
        void Remove(IEnumerable<IAddinElement> elements);

        /// <summary>
        ///     Changes all enhanced states like opacity and other enhancements
        ///     back to their default.
        /// </summary>
        void Clear();

        /// <summary>
        ///     Checks if this IEnhancer can enhance the provided elements.
        /// </summary>
        /// <param name="elements"> SurveyingElements to check if enhance is possible. </param>
        bool CanEnhance(IEnumerable<IAddinElement> elements);
    }
}
