/*
 * Sits at the top of the support → shape → section chain, since shapes and sections each point
 * back to a support. It holds assigned attas and a revisions container that CreateRevisions makes.
 */
using Dravarix.Base.Addin.Elements;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Elements
{
    /// <summary>
    /// Describes a <see cref="Support"/>-<see cref="IAddinElement"/>.
    /// </summary>
    public interface IAddinSupportElement : IAddinContainerElement
    {
        IEnumerable<IAddinShapeElement> Shapes { get; }

        IEnumerable<IAddinAttaElement> AssignedAttas { get; set; }

        IAddinContainerElement Revisions { get; }

        IAddinShapeElement CreateShape();

        IAddinContainerElement CreateRevisions();
    }

}
