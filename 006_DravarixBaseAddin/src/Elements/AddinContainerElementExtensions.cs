using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Addin.Elements
{
    /// <summary>
    ///     Provides extension methods that simplify working with container elements.
    /// </summary>
    public static class AddinContainerElementExtensions
    {
        public static void DeleteAllMembers(this IAddinContainerElement element)
        {
            foreach (IAddinElement member in element.Members)
            {
                member.Delete();
            }
        }
    }
}
