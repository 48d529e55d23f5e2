using Dravarix.Base.Addin.Elements;

namespace Dravarix.Core.Elements
{
    public static class AvevaElementExtensions
    {
        /// <summary>
        /// Returns the owner of the element if the element is from Aveva and
        /// an Aveva Addin element exists for the Aveva owner; otherwise, null.
        /// </summary>
        public static IAddinElement GetAvevaOwnerOrNull(this IAddinElement element)
        {
            return (element as IElement)?.Owner;
        }

        public static string GetAvevaType(this IAddinElement element)
        {
            return (element as IElement)?.AvevaType ?? "NON-AVEVA-TYPE";
        }
    }
}
