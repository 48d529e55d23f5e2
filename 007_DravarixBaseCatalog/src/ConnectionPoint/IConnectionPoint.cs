/*
 * A synchronizable point linking an attached girder to an owning girder, which may be null. It
 * exposes connection data and manages related points, refreshes available packages, and handles
 * explicit choice, default choice and deletion.
 */
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Geometry;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Synchronizing;

namespace Dravarix.Base.Catalog.ConnectionPoint
{
    public interface IConnectionPoint : ISynchronizable
    {
        IGirder AttachedGirder { get; set; }
        IGirder OwningGirderOrNull { get; set; }
        IConnectionData Data { get; }
       
        void AddRelatedPoints(params IConnectionPoint[] points);

        void RemoveRelatedPoints(params IConnectionPoint[] points);

        void UpdateAvailablePackages();

        void ChoosePackage(SteelBuildPackage buildPackage);

        /// <summary>
        /// onlyIfNothingChosen defaults to false here, while IConnectionChooser.ChooseDefault
        /// requires the argument.
        /// </summary>
        void ChooseDefault(bool onlyIfNothingChosen = false);

        void Delete();
    }
}
