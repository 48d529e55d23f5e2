/*
 * An oriented addin element with a settable blueprint and named design parameters, the same shapes
 * IAddinFittingData carries.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Elements
{
    public interface IAddinDesignElement : IAddinOrientedElement
    {
        IBlueprint Blueprint { get; set; }

        IDictionary<string, double> DesignParameter { get; set; }
    }
}
