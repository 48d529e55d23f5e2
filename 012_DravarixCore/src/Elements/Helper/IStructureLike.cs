using Aveva.Core.Database;
using Aveva.Core.Geometry;
using Dravarix.Core.Elements.Design;
using System;

namespace Dravarix.Core.Elements.Helper
{
    /// <summary>
    ///     The role of <see cref="StructureLike"/>, with the members it offers.
    /// </summary>
    public interface IStructureLike : IOrientedElement
    {
        string Purpose { get; set; }
        IBox CreateBox();
        ICylinder CreateCylinder();
        IText CreateText();
    }
}
