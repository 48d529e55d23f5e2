using Aveva.Core.Database;
using Aveva.Core.Graphics;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Elements.Design.Supports;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Graphics;
using System;

namespace Dravarix.Core.Elements.Helper
{
    /// <summary>
    ///     The role of <see cref="StraightFixedBranchMember"/>, with the members it offers.
    /// </summary>
    public interface IStraightFixedTube : ITubing
    {
    }
}
