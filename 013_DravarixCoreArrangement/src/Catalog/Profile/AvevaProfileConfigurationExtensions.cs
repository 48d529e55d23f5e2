/*
 * Lets profile set-up code name P-Lines by AvevaPLine. Each name is turned into an identifier
 * through the shared AvevaPLineResolver and then added to one side of a PLineClassification.
 */
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Core.Data;

namespace Dravarix.Core.Arrangement.Catalog.Profile
{
    public static class AvevaProfileConfigurationExtensions
    {
        public static void AddPLine(this PLineClassification pLineClassification, AvevaPLine addinPLine, ProfileSide side, 
            bool forceToInner = false, bool forceToOuter = false)
        {
            // This is the same resolver instance that Startup installs as
            // CatalogConfiguration.PLineResolver.
            IPLineIdentifier pLineIdentifier = AvevaPLineResolver.Instance.GetPLineIdentifier(addinPLine);
            pLineClassification.AddPLine(side, pLineIdentifier, forceToInner, forceToOuter);
        }

        public static void AddPLines(this PLineClassification pLines,
            AvevaPLine tosName, AvevaPLine bosName, AvevaPLine nalName, AvevaPLine narName)
        {
            // The arguments map in order to top, bottom, left and right, each added without the
            // force flags.
            pLines.AddPLine(tosName, ProfileSide.Tos);
            pLines.AddPLine(bosName, ProfileSide.Bos);
            pLines.AddPLine(nalName, ProfileSide.Nal);
            pLines.AddPLine(narName, ProfileSide.Nar);
        }
    }
}
