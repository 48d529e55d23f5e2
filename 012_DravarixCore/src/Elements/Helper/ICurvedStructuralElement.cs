using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.PPoint;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Helper
{
    internal interface ICurvedStructuralElement : ICatalogueDefinedElement
    {
        ISpine Spine { get; }

        bool IsSingleStraightLine { get; }
        IPosition StartPosition { get; }
        IPosition EndPosition { get; }

        string GenericType { get; }

        IPLines PLines { get; }

        /// <summary>
        /// Can be used to generate a spine from the identified TXYZ_PATH or P-lines.
        /// It is okay to call this function multiple times, however calling this when a spine already exists will result in
        /// the original spine being cut.
        /// 
        /// Note: It is a guarantee that a second call to CreateOnlySpine will result in the original spine being cut.
        /// </summary>
        ISpine CreateOnlySpine();

        IJustificationLineDatum CreateJustificationLineDatum();

        IBoundedLine ToBoundedLine();
    }
}
