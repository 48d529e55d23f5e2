/*
 * Wraps a specification component whose data mostly lives on the catalogue component named by its
 * CATR reference. Dataset, pointset, geometry set, parameters and generic type are forwarded to
 * that component with null-safe defaults. Comment, detail and material text and weight are read
 * from the element itself. The `Evaluate*Text` methods prefer the element's own derived text when
 * a detail text reference exists, and fall back to the catalogue component and finally to the
 * element name.
 */
using System;
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements.Catalogue;

namespace Dravarix.Core.Elements.Helper
{
    internal abstract class SpcoLikeCatSpec : Element, ISpcoLikeCatSpec
    {
        protected SpcoLikeCatSpec(DbElement dbElement, DbElementType expectedType) 
            : base(dbElement, expectedType)
        {
            // CATR is resolved once, at construction, so a later change to CATR is not reflected
            // by this instance.
            CatalogueComponentOrNull = AvevaElementFactory.GetOrNull<ICatalogueComponent>(DbElement.GetElement(DbAttributeInstance.CATR));
        }
        
        public ICatalogueComponent CatalogueComponentOrNull { get; }

        #region SPCOs attributes (via cata cataloge component)

        public IDataset DatasetOrNull => CatalogueComponentOrNull?.DatasetOrNull;

        public IPointset PointsetOrNull => CatalogueComponentOrNull?.PointsetOrNull;

        public IGeometrySet GeometrysetOrNull => CatalogueComponentOrNull?.GeometrysetOrNull;

        /// <summary>
        /// Returns an empty array, not null, when no catalogue component is set.
        /// </summary>
        public double[] Parameters => CatalogueComponentOrNull?.Parameters ?? new double[0];

        public IReferenceProperties ReferenceProperties => new ReferenceProperties(DbElement);

        #endregion

        #region Direct attributes

        /// <summary>
        /// An empty string stands for no component or no generic type, and
        /// `CurvedStructuralElement` writes this value into GTYP.
        /// </summary>
        public string GenericTypeOrEmpty => CatalogueComponentOrNull?.GenericTypeOrEmpty ?? string.Empty;

        public string CommentOrEmpty => DbElement.GetString(DbAttributeInstance.COMM);

        public IDetailText DetailTextOrNull => DbElement.GetElement<IDetailText>(DbAttributeInstance.DETR);

        public IMaterialText MaterialTextOrNull
        {
            get => DbElement.GetElement<IMaterialText>(DbAttributeInstance.MATX);
            set => DbElement.SetAttribute(DbAttributeInstance.MATX, value);
        }

        public double NettWeight => DbElement.GetDouble(DbAttributeInstance.NWEI);

        #endregion

        #region IAddinCatSpec methods

        public string EvaluateRText()
        {
            // The derived DTXR text is tried only when a detail text reference exists. Any
            // exception while reading it is ignored and the fallback chain below is used.
            if (DetailTextOrNull != null) {
                try {
                    return DbElement.GetString(DbAttributeInstance.DTXR);
                } catch { }
            }
            // Fallback order: the catalogue component's own evaluation, then this element's name.
            return CatalogueComponentOrNull?.EvaluateRText() ?? Name;
        }

        public string EvaluateSText()
        {
            // Same precedence as `EvaluateRText`, for DTXS.
            if (DetailTextOrNull != null) {
                try {
                    return DbElement.GetString(DbAttributeInstance.DTXS);
                } catch { }
            }
            return CatalogueComponentOrNull?.EvaluateSText() ?? Name;
        }

        public string EvaluateTText()
        {
            // Same precedence as `EvaluateRText`, for DTXT.
            if (DetailTextOrNull != null) {
                try {
                    return DbElement.GetString(DbAttributeInstance.DTXT);
                } catch { }
            }
            return CatalogueComponentOrNull?.EvaluateTText() ?? Name;
        }

        public bool Represents(ICatSpec catSpec)
        {
            // Returns true when the given spec is this element itself or its catalogue component.
            // Without a component, only the first comparison can succeed.
            return Equals(catSpec) || (CatalogueComponentOrNull?.Equals(catSpec) ?? false);
        }

        #endregion
    }
}
