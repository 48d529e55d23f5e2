using Dravarix.Habitus.CatalogSearch;
using Dravarix.Habitus.Model.Catalogs;
using System;
using System.Collections.Generic;

namespace Dravarix.Dralavik.Constructor.SingleParts {
    /// <summary>
    /// Since this class is only internal, I won't describe it any further.
    /// </summary>
    internal class FillableParameter : Parameter, IFillableParameter {

        public Func<IParameter, CleanedItemData, IParameter> GetFor { get; }

        public Func<IParameter, ICollection<CleanedItemData>, IParameter> GetForMany { get; }


        /// <summary>
        /// Creates a parameter that can be filled
        /// </summary>
        /// <param name="caption">The caption of the parameter</param>
        /// <param name="type">The parameter type</param>
        /// <param name="getFor">A function to get the correct value for the given parameter and data</param>
        /// <param name="getForMany">A function to get the value for many data</param>
        public FillableParameter(string caption, ParameterType type, 
            Func<IParameter, CleanedItemData, IParameter> getFor,
            Func<IParameter, ICollection<CleanedItemData>, IParameter> getForMany = null)
            : base(caption, type, 0, 0, 0) {

            GetFor = getFor;
            GetForMany = getForMany;
        }

    }
}
