/*
 * Label on a view layer that ties a symbol template and text to an add-in element. The label is
 * located on that element by PLineKey, ProportionalDistance and PPointNumber. It also has its own
 * scale, 2D position and a leader-line switch.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Draft
{
    public interface ISpecialLabel : ILabelLike
    {
        double Scale { get; set; }

        bool ShowLeaderLine { get; set; }


        IViewLayer Owner { get; }

        IAddinElement Element { get; set; }

        ISymbolTemplate Template { get; set; }

        string Text { get; set; }

        string PLineKey { get; set; }

        double ProportionalDistance { get; set; }

        int PPointNumber { get; set; }

        IXYPosition Position { get; set; }
    }
}
