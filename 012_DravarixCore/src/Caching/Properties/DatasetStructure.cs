/*
 * Builds, once per dataset name, the layout of a dataset's data elements. DESP elements go to a
 * design-parameter formation and PARA elements to a constant-parameter formation, and
 * KeyToFormation records which formation owns each key. EXPR elements and unknown purposes get no
 * formation. After all elements are added, each formation's FinishInitialization runs. Structures
 * are kept in a static dictionary keyed by dataset name, so a later dataset with an already cached
 * name gets the earlier structure.
 */
using System;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;
using System.Collections.Generic;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Base.Utils.App;

namespace Dravarix.Core.Caching.Properties
{
    class DatasetStructure
    {
        private const string DesignParameterPurpose = "DESP";
        private const string ParameterPurpose = "PARA";
        private const string ExpressionPurpose = "EXPR";
        public IDictionary<string, IDataFormation> KeyToFormation = new Dictionary<string, IDataFormation>();
        private IDataFormation DesignParameterFormation { get; } = new DesignParameterFormation();
        private IDataFormation ParametersStructure { get; } = new ConstantParametersFormation();

        private DatasetStructure(IDataset dataset)
        {
            var datasetName = dataset?.Name ?? throw new ArgumentNullException(nameof(dataset));
            DatasetName = datasetName;
            // The formations are listed here so the finishing loop below can reach both of them.
            DataFormations = new[] { DesignParameterFormation, ParametersStructure };

            foreach (var item in dataset.GetAllMembersOfType<IDataElement>())
            {
                switch (item.Purpose)
                {
                    case DesignParameterPurpose:
                        // A key that appears under both DESP and PARA is mapped to whichever
                        // formation saw it last.
                        KeyToFormation[DesignParameterFormation.AddAndReturnKey(item)] = DesignParameterFormation;
                        break;
                    case ParameterPurpose:
                        KeyToFormation[ParametersStructure.AddAndReturnKey(item)] = ParametersStructure;
                        break;
                    case ExpressionPurpose:
                        break;
                    default:
                        DravarixLog.Debug($"Unknown DATA purpose »{item.Purpose}« in »{item.Name}«. Dynamic expression is assumed.");
                        break;
                }
            }

            // This must run after the loop, once every key has been added; the design-parameter
            // formation builds its ordered key list here.
            foreach (var formatting in DataFormations)
            {
                formatting.FinishInitialization();
            }
        }

        private string DatasetName { get; }

        private IDataFormation[] DataFormations { get; }

        public static DatasetStructure GetFor(IDataset dataset)
        {
            var name = dataset.Name;
            // The lookup is by name only, with the default case-sensitive comparer.
            if (CachedDatasets.TryGetValue(name, out var cached))
            {
                return cached;
            }

            var structure = new DatasetStructure(dataset);
            CachedDatasets[name] = structure;
            return structure;
        }

        private static readonly IDictionary<string, DatasetStructure> CachedDatasets = new Dictionary<string, DatasetStructure>();

        public double GetOrNaN(string key, ICatSpec catSpec, ICatalogueDefinedElement designElement)
        {
            return KeyToFormation.TryGetValue(key, out var value) ? 0.0 : double.NaN;
        }
    }
}
