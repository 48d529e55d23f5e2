/*
 * Contracts for placing a pipe support on a pipe point and for choosing and building its package.
 * IPipeSupport links a support's data to an optional owning girder and picks a package.
 * IPipeSupportChooser lists available packages, tracks the selected one, and can choose by
 * reconstruction or from what is available. IPipeSupportBuilder turns a package plus a build
 * context into atta elements, and IPipeSupportData gathers the geometry and package state these
 * steps read.
 */
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Catalog.Pipework.Inlay;
using Dravarix.Base.Catalog.Settings;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Geometry;
using System.Collections;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.PipeSupport
{
    public interface IPipeSupport : Synchronizing.ISynchronizable
    {
        Girder.IGirder OwningGirderOrNull { get; set; }

        IPipeSupportData Data { get; }

        /// <summary>
        /// allowSimilarOrDefault defaults to false here, while IPipeSupportChooser.Choose requires
        /// the caller to pass it.
        /// </summary>
        void ChoosePackage(Combination.IPackage package, bool allowSimilarOrDefault = false);

        void Delete();
    }

    public interface IPipePoint
    {
        IAddinAttaElement Element { get; }

        string FullName { get; }

        double Bore { get; }

        double PipeOutsideDiameter { get; }

        IPosition Position { get; }

        IOrientation Orientation { get; }

        /// <summary>
        /// The tubing line is nullable, unlike HeadPosition and TailPosition.
        /// </summary>
        IBoundedLine TubingLineOrNull { get; }

        IPosition HeadPosition { get; }

        IPosition TailPosition { get; }

        IList<IAddinAttaElement> AllAttas { get; }

        InlayCategory InlayCategory { get; set; }

        void MoveTo(IPosition position);

        void RotateTowards(IDirection direction);

        void InvertDirection();

        /// <summary>
        /// mode selects one of ConnectMode's Move, Ask or Remain behaviours for the point's
        /// position when it is connected to owning.
        /// </summary>
        void ConnectTo(IAddinElement owning, ConnectMode mode);

        /// <summary>
        /// This overload moves to a support element; the other MoveTo takes a plain position.
        /// </summary>
        void MoveTo(IAddinSupportElement support);

        void Disconnect();

        Identification.RowIdentifier GetIdOrNull();
    }

    public interface IPipeSupportChooser
    {
        Pipework.Build.IPipeSupportBuildContext CurrentContext { get; }

        IEnumerable<Combination.IPackage> AvailablePackages { get; }

        Combination.IPackage SelectedPackage { get; }

        bool RequiresBuild();

        /// <summary>
        /// ChooseByReconstruct and ChooseAnAvailablePackage are two separate ways to set
        /// SelectedPackage without naming a package.
        /// </summary>
        void ChooseByReconstruct();

        void ChooseAnAvailablePackage();

        void Choose(Combination.IPackage row, bool allowSimilarOrDefault);

        void Deactivate();
    }

    public interface IPipeSupportData
    {
        IPipePoint PipePoint { get; }

        /// <summary>
        /// Owning is typed as IPipeOwning, the pipe branch of IOwning, and not the steel branch
        /// that carries a joint.
        /// </summary>
        IPipeOwning Owning { get; }

        double PipeClearance { get; }

        double CenterDistance { get; }

        double OwningWidth { get; }

        IDirection DirectionToBase { get; }

        double WidthOnBase { get; }

        Combination.IPackage SelectedPackage { get;  }

        IEnumerable<Combination.IPackage> AvailablePackages { get; }
        
        Identification.RowIdentifier PackageId { get; }

        PipeBaseType PipeBaseTypeOrNull { get; }

        IPosition AidPosition { get; }

        IPosition TailPosition { get; }

        IEnumerable<IAddinAttaElement> AllAttas { get; }

        /// <summary>
        /// SubAttas is a sequence separate from AllAttas. Both are IEnumerable here, whereas
        /// IPipePoint.AllAttas is an IList.
        /// </summary>
        IEnumerable<IAddinAttaElement> SubAttas { get; }

        bool IsOwning(IAddinSectionElement element);
    }

    public interface IPipeSupportBuilder
    {
        IAddinElement IdentificationElement { get; }

        IAddinAttaElement MasterAtta { get; }

        IEnumerable<IAddinAttaElement> Attas { get;  }
        
        /// <summary>
        /// RequiresBuild and Build take the same IPipeSupportBuildContext type that
        /// IPipeSupportChooser exposes as CurrentContext.
        /// </summary>
        bool RequiresBuild(Pipework.Build.IPipeSupportBuildContext context);

        void Build(Combination.IPackage package, Pipework.Build.IPipeSupportBuildContext context);

        void Delete();
    }
}
