/*
 * Wraps standard component, fitting and joint catalogue elements, reading their references,
 * parameters and generic type from the database element on each access. The three subclasses
 * differ only in the element type they give to the shared constructor.
 */
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue;

    internal class CatalogueComponent : Element, ICatalogueComponent 
    {
        protected CatalogueComponent(DbElement dbElement, DbElementType expectedType) : base(dbElement, expectedType)
        {
            
        }

        public ICatalogueComponent? CatalogueComponentOrNull => this;
        public IDataset? DatasetOrNull => DbElement.GetElement<IDataset>(DbAttributeInstance.DTRE);
        public IPointset? PointsetOrNull => DbElement.GetElement<IPointset>(DbAttributeInstance.PTRE);

        public IGeometrySet? GeometrysetOrNull => DbElement.GetElement<IGeometrySet>(DbAttributeInstance.GMRE);

        /// <summary>
        /// A null PARA result is replaced by an empty array, so callers can loop over the result
        /// without a null check.
        /// </summary>
        public double[] Parameters => DbElement.GetDoubleArray(DbAttributeInstance.PARA) ?? new double[] { };

        public IReferenceProperties ReferenceProperties => new ReferenceProperties(DbElement);

        public string GenericTypeOrEmpty => DbElement.GetString(DbAttributeInstance.GTYP) ?? "";

        public string CommentOrEmpty => "";

        public IDetailText? DetailTextOrNull => null;        

        public IMaterialText? MaterialTextOrNull
        {
            get => null;
            // Setting always throws, and the message names the element's type.
            set => throw new System.InvalidOperationException($"Cannot set Material Text on {AvevaType}.");
        }

    /// <summary>
    /// The GEODEP array is read when the property is accessed, but each entry goes through the
    /// factory only as the sequence is enumerated.
    /// </summary>
    public IEnumerable<ICatSpec> DependendSpecificationComponents => DbElement
        .GetElementArray(DbAttributeInstance.GEODEP)
        .Select(e => AvevaElementFactory.GetOrNull<ICatSpec>(e));

        /// <summary>
        /// All three text evaluations return the element name unchanged.
        /// </summary>
        public string EvaluateRText() => Name;
        public string EvaluateSText() => Name;
        public string EvaluateTText() => Name;

        /// <summary>
        /// A SpcoLikeCatSpec argument decides the match itself by being asked whether it represents
        /// this component. Any other value, including null, falls back to Equals.
        /// </summary>
        public bool Represents(ICatSpec catSpec)
        {
            if (catSpec is not SpcoLikeCatSpec cancelableLike) return Equals(catSpec);
            return cancelableLike.Represents(this);
        }
    }
    
    internal class StandardCatalogueComponent : CatalogueComponent
    {
        internal StandardCatalogueComponent(DbElement dbElement) : base(dbElement, DbElementTypeInstance.SCOMPONENT)
        {

        }
    }

    internal class FittingCatalogueComponent : CatalogueComponent
    {
        internal FittingCatalogueComponent(DbElement dbElement) : base(dbElement, DbElementTypeInstance.SFITTING)
        {

        }
    }

    internal class JointCatalogueComponent : CatalogueComponent
    {
        internal JointCatalogueComponent(DbElement dbElement) : base(dbElement, DbElementTypeInstance.JOINT)
        {

        }
    }
