/*
 * Adds to the joint contract a read-only generic type, a settable JFree flag and description, and
 * the owning section, a section element with start and end positions.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes.Udas.Implementations;
using Dravarix.Core.Data;
using System.Linq;
using System;

namespace Dravarix.Core.Elements.Helper
{
    /// <summary>
    ///     The role of <see cref="SecondaryJoint"/>, with the members it offers.
    /// </summary>
    public interface ISecondaryJointLike : IJointLike
    {
        /// <summary>
        /// Read-only here, while the primary joint contract lets it be set.
        /// </summary>
        string GenericType { get; }
        bool JFree { get; set; }
        ISectionLike OwningSection { get; }
        string Description { get; set; }
    }
}
