/*
 * Gives typed access to the two user-defined attributes that tie a fixation aid to its profile and
 * to the element built from it. The same reference attribute name is read on fixings, sections and
 * panels, so a building and its aid point at each other.
 */
using Dravarix.Core.App;
using Dravarix.Core.Attributes.Udas;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Arrangement.FixationAid
{
    public static class FixationAidUdas
    {
        static FixationAidUdas()
        {
            // Names are built once from the add-in shortcut in lower case, e.g. shortcut XY gives
            // :xyFixationRef.
            var lowerCaseShortcut = Addin.Shortcut.ToLowerInvariant();
            FixationReferenceUdaName = ":" + lowerCaseShortcut + "FixationRef";
            FixationProfileUdaName = ":" + lowerCaseShortcut + "FixationProfile";
        }

        private static string FixationReferenceUdaName { get; }
        private static string FixationProfileUdaName { get; }

        public static IElementUda<IElement> FixationReferenceUda(this IFreeDesignElement fixing) => UdaFactory.GetElementUda<IElement>(fixing, FixationReferenceUdaName);

        public static IElementUda<IFreeDesignElement> FixationReferenceUda(this ISectionLike section) => UdaFactory.GetElementUda<IFreeDesignElement>(section, FixationReferenceUdaName);

        public static IElementUda<IFreeDesignElement> FixationReferenceUda(this IPanel panel) => UdaFactory.GetElementUda<IFreeDesignElement>(panel, FixationReferenceUdaName);

        public static IElementUda<ICatSpec> FixationProfileUda(this IFreeDesignElement fixing) => UdaFactory.GetElementUda<ICatSpec>(fixing, FixationProfileUdaName);
    }
}
