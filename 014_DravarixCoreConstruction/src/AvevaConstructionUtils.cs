/*
 * Extension that returns the hanger connected to an atta, or null when the atta is null or its
 * connected element is not a hanger.
 */
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Construction
{
    public static class AvevaConstructionUtils
    {
        public static IHanger ConnectedHanger(this IAttaLike atta)
        {
            return atta?.ConnectedElement as IHanger;
        }
    }
}
