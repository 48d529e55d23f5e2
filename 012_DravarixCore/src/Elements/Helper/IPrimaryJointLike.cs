/*
 * Adds to the joint contract a description, a generic type and a JFree flag, all three readable
 * and writable, unlike the secondary joint contract, where the generic type can only be read.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes.Udas.Implementations;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.PPoint;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Dravarix.Core.Elements.Helper
{
    /// <summary>
    ///     The role of <see cref="PrimaryJoint"/>, with the members it offers.
    /// </summary>
    public interface IPrimaryJointLike : IJointLike
    {
        string Description { get; set; }
        string GenericType { get; set; }
        /// <summary>
        /// Settable, as in the secondary joint contract.
        /// </summary>
        bool JFree { get; set; }
    }
}
