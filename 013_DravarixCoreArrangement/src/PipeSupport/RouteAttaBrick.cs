/*
 * Defines a route attachment brick whose identifier comes from a family shared by all such bricks,
 * and whose properties are both recorded and demanded. Unlike the non-geometrical brick, it
 * registers with no reconstructor.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Utils;
using Dravarix.Core.App;

namespace Dravarix.Core.Arrangement.PipeSupport
{
    public class RouteAttaBrick : Brick
    {
        private static IFamily RouteAttaFamily { get; }
            = Catalog.Identification.Identification.AddFamily($"{Addin.Shortcut}Ra", "Route Attachment supports");

        public IIdentifier? IdentifierOrNull { get; }

        /// <summary>
        /// The caption wraps the extension: extension X gives "Route Atta (X)". The identifier is
        /// created before the properties are added.
        /// </summary>
        public RouteAttaBrick(string shortcutExtension, params IPresentProperty[] properties)
            : base($"Route Atta ({shortcutExtension})")
        {
            IdentifierOrNull = Catalog.Identification.Identification.AddIdentifier(RouteAttaFamily, shortcutExtension, RouteAttaFamily.Caption);
            foreach (var property in properties)
            {
                InformationStates.Add(property);
                Demand(property);
            }
        }
    }
}
