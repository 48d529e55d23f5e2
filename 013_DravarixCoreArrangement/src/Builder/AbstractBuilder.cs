/*
 * Gives builders a shared set of the object properties they require. Subclasses fill the set, and
 * callers read it through IBuilder.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Core.Arrangement.Builder {
    public abstract class AbstractBuilder : IBuilder {
        #region Protected Properties

        protected HashSet<IProperty> RequiredObjectProperties { get; } = new HashSet<IProperty>();

        #endregion Protected Properties

        #region IBuilder Members

        /// <summary>
        /// Explicit implementation, so outside code sees the set only through an IBuilder
        /// reference, as a read-only sequence.
        /// </summary>
        IEnumerable<IProperty> IBuilder.RequiredObjectProperties => RequiredObjectProperties;

        #endregion IBuilder Members
    }
}
