using Aveva.Core.Database;
using Aveva.Core.Geometry;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes.Udas;
using Dravarix.Core.Attributes.Udas.Implementations;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements.PPoint;
using JetBrains.Annotations;

// ReSharper disable once CheckNamespace

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    /// An attachment point <see cref="IAttachmentPoint"/> implementation.
    /// </summary>
    [PublicAPI]
    class AttachmentPoint : UnknownBranchMember, IAttachmentPoint
    {
        /// <summary>
        /// Create a new <see cref="AttachmentPoint"/> object.
        /// </summary>
        /// <param name="dbElement">Reference to the DbElement of attachment point.</param>
        internal AttachmentPoint(DbElement dbElement) : base(dbElement, DbElementTypeInstance.ATTACHMENT)
        {
        }

        #region IAttachmentPoint Implementation
        /// <summary>
        /// Gets or sets the element connected at the point.
        /// </summary>
        public IElement ConnectedElement
        {
            get
            {
                return DbElement.GetElement<IElement>(DbAttributeInstance.CREF);
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.CREF, value);
            }
        }

        /// <summary>
        /// Gets or sets the element owning the point. Defaults to the piping branch owning the point.
        /// </summary>
        public IAddinElement OwningOrNull
        {
            get
            {
                return ConstructionUdas.BaseUda(this).GetOrNullAfterRepair();
            }
            set
            {
                ConstructionUdas.BaseUda(this).Set(value);
            }
        }

        /// <summary>
        /// Gets or sets the support connected to the point. Defaults to the support connected to the owning element.
        /// </summary>
        public IAddinSupportElement Support
        {
            get
            {
                var explicitSupport = ConstructionUdas.ExplicitSupportUda(this).GetOrNullAfterRepair();
                return CatalogConfiguration.GetSupportOrNull(explicitSupport ?? OwningOrNull, false);
            }
            set
            {
                ConstructionUdas.ExplicitSupportUda(this).Set(value);
            }
        }

        /// <summary>
        /// Gets or sets the master attachment point.
        /// </summary>
        public IAddinAttaElement MasterAtta
        {
            get
            {
                return ConstructionUdas.MasterUda((IAddinAttaElement)this).GetOrNullAfterRepair() ?? this;
            }
            set
            {
                ConstructionUdas.MasterUda((IAddinAttaElement)this).Set(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the attachment point is breaking the piping tubings.
        /// </summary>
        public bool BreaksTubings
        {
            get
            {
                return DbElement.GetBool(DbAttributeInstance.SPKBRK);
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.SPKBRK, value);
            }
        }

        /// <summary>
        /// Gets or sets an optional text that will be displayed next to the attachment point.
        /// </summary>
        public string SupportText
        {
            get
            {
                return DbElement.GetString(DbAttributeInstance.STEX);
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.STEX, value);
            }
        }

        /// <summary>
        /// Gets or sets the local coordinates of the attachment point.
        /// Normally should equal local coordinates of the connected item.
        /// </summary>
        public IOrientation LocalAxes
        {
            get
            {
                return DbElement.GetWorldOrientation(DbAttributeInstance.LAXE);
            }
            set
            {
                DbElement.SetWorldOrientation(DbAttributeInstance.LAXE, value);
            }
        }

        /// <summary>
        /// Gets the Nominal Bore of the attachment point (Bore of the previous PP).
        /// </summary>
        public double NominalDiameter
        {
            get
            {
                return GetPreviousPPoint()?.NominalDiameter ?? 0;
            }
        }

        /// <summary>
        /// Gets the Outside Diameter of the attachment point.
        /// </summary>
        public double OutsideDiameter
        {
            get
            {
                return GetPreviousPPoint()?.OutsideDiameter ?? 0;
            }
        }

        /// <summary>
        /// Gets branch member owner.
        /// </summary>
        public IBranch Branch
        {
            get
            {
                return Owner;
            }
        }

        /// <summary>
        /// gets routing master owner if there is.
        /// </summary>
        public IRoutingMaster RoutingMaster
        {
            get
            {
                return ((IElement)Owner).Owner as IRoutingMaster;
            }
        }

        /// <summary>
        /// Gets routing deputy owner.
        /// </summary>
        public IRoutingDeputy RoutingDeputy
        {
            get
            {
                return Owner;
            }
        }

        /// <summary> Gets pipe owner if there is </summary>
        public IPipe Pipe
        {
            get
            {
                return RoutingMaster as IPipe;
            }
        }

        /// <summary>
        /// Returns the first previous tubing.
        /// If comes from centerline segment, it returns the centerline tubing.
        /// </summary>
        public ITubing GetContainingTubingOrNull()
        {
            IElement current;

            // Search for nearest tube upstream
            for (current = PreviousOrNull; current != null; current = current.PreviousOrNull)
            {
                var tube = current as ITubing;
                if (tube != null)
                {
                    var sft = current.PreviousOrNull as IStraightFixedTube;
                    if (sft != null && sft.AsBoundedLine().Contains(Position))
                    {
                        return sft;
                    }

                    return tube;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the ppoint before me (normally same position).
        /// </summary>
        /// <returns>The ppoint.</returns>
        [CanBeNull]
        private IPPoint GetPreviousPPoint()
        {
            for (IElement current = PreviousOrNull; current != null; current = current.PreviousOrNull)
            {
                var sft = current as IStraightFixedTube;
                if (sft != null)
                {
                    return sft.AsBoundedLine().Contains(Position) ? sft.ArrivePoint : sft.LeavePoint;
                }

                var branchMember = current as IBranchMember;
                if (branchMember != null
                    && !(current is ITubing)
                    && !(current is IAttachmentPoint))
                {
                    return branchMember.LeavePoint;
                }
            }

            return Owner.Head;
        }
        #endregion
    }
}
