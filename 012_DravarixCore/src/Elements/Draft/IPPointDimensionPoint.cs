/*
 * Dimension point tied to an add-in element and located by PPointNumber, PLineName and
 * ProportionalDistance.
 */
using Dravarix.Base.Addin.Elements;

namespace Dravarix.Core.Elements.Draft
{
    public interface IPPointDimensionPoint : IDimensionPoint
    {
        IAddinElement Element { get; set; }
        int PPointNumber { get; set; }
        string PLineName { get; set; }
        double ProportionalDistance { get; set; }
    }
}
