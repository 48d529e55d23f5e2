/*
 * Wraps a database element whose shape comes from a catalogue specification (SPRE) and exposes
 * that link, its material, design parameters and derived text, weight and volume values as typed
 * properties. Each property reads or writes the wrapped element's attributes directly, so no state
 * is cached. `Blueprint` and `CatSpec` form one write path: setting a blueprint resolves it to a
 * spec element, and setting the spec writes SPRE and then calls the `OnSpecificationComponentSet`
 * hook, which subclasses override to keep dependent attributes in step.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.PPoint;
using System.Collections.Generic;
using Dravarix.Core.Caching.DesignParameters;

namespace Dravarix.Core.Elements.Helper
{
    internal abstract class CatalogueDefinedElement : OrientedElement, ICatalogueDefinedElement
    {
        protected CatalogueDefinedElement(DbElement element, DbElementType expectedType) 
            : base(element, expectedType)
        {
        }

        #region Catalog Parts Attributes

        public Base.Catalog.Infrastructure.IBlueprint Blueprint
        {
            get
            {
                // An unusable or missing spec gives null rather than a blueprint wrapping an empty
                // reference.
                if (CatSpec.IsUsable() == false)
                    return null;
                
                return new AvevaBlueprint(CatSpec);
            }
            set
            {
                // A null blueprint clears SPRE through the `CatSpec` setter, so subclasses still
                // see the hook, with a null spec.
                if (value == null) {
                    CatSpec = null;
                }
                else {
                    var newCatSpec = ElementProvider.GetOrNullWithoutWarning<ICatSpec>(value?.CatalogId);
                    // If the catalogue id cannot be loaded, an error is logged and the current
                    // spec is kept unchanged, so a failed assignment does not wipe SPRE.
                    if (newCatSpec == null) {
                        DravarixLog.Error($"Could not set CatSpec of Element '{Name}' to '{value?.CatalogId}' because loading the CatSpec element failed!");
                    }
                    else {
                        CatSpec = newCatSpec;
                    }

                }
            }
        }

        public virtual ICatSpec CatSpec
        {
            get => DbElement.GetElement<ICatSpec>(DbAttributeInstance.SPRE);
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.SPRE, value);
                // Runs after the attribute write, so overrides can rely on SPRE already holding
                // the new value.
                OnSpecificationComponentSet(value);
            }
        }


        /// <summary>
        /// No-op by default. `CurvedStructuralElement` overrides it to refresh GTYP from the new
        /// spec.
        /// </summary>
        protected virtual void OnSpecificationComponentSet(ICatSpec catSpec) {}

        public ISolidMaterial Material
        {
            get => DbElement.GetElement<ISolidMaterial>(DbAttributeInstance.MATR);
            set => DbElement.SetAttribute(DbAttributeInstance.MATR, value);
        }

        /// <summary>
        /// Builds a new wrapper on every access.
        /// </summary>
        public IReferenceProperties ReferenceProperties => new ReferenceProperties(DbElement);

        #endregion

        public IDictionary<string, double> DesignParameter
        {
            // A new design-parameter accessor is obtained from the factory on each get and set.
            // The setter replaces the whole parameter set rather than merging into it.
            get => DesignParametersFactory.GetFrom(this, DbElement).Get();
            set => DesignParametersFactory.GetFrom(this, DbElement).ReplaceWith(value);
        }

        /// <summary>
        /// Throws unless a subclass that supports p-points overrides it.
        /// </summary>
        public virtual IPPoints PPoints => throw new System.NotSupportedException();

        #region Database attribute getters
        public string RText 
            => DbElement.GetString(DbAttributeInstance.DTXR);
        public string SText 
            => DbElement.GetString(DbAttributeInstance.DTXS);
        public string TText 
            => DbElement.GetString(DbAttributeInstance.DTXT);

        public double NettVolume 
            => DbElement.GetDouble(DbAttributeInstance.NVOL);
        public double NettWeight 
            => DbElement.GetDouble(DbAttributeInstance.NWEI);

        #endregion
    }
}
