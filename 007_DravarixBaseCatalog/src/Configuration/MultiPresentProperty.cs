/*
 * Groups several requirable properties under one requirement built from all of them; children may
 * themselves be multi properties. The requirement is created on first read and cached, which
 * freezes the child list from then on.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Catalog.Configuration
{
    public class MultiPresentProperty : Property, IMultiPresentProperty
    {
        private IList<IRequirableProperty> PresentProperties { get; } = new List<IRequirableProperty>();

        public MultiPresentProperty(string caption) : base(caption)
        {
        }

        private IRequirement _require;
        /// <summary>
        /// Built from the children present at first read; after adding A and B, every later read
        /// returns the same requirement over [A, B].
        /// </summary>
        public IRequirement Require => _require ?? (_require = OneOfManyRequirement.CreateDirectOrOneOfMany(PresentProperties.ToArray()));

        public IPresentProperty AddPresentProperty(string caption)
        {
            // Throws once Require has been read, since the cached requirement would not include
            // the new child.
            if (_require != null)
            {
                throw new InvalidOperationException("Tried to added present property after requirement was used.");
            }
            IPresentProperty property = new PresentProperty(caption);
            PresentProperties.Add(property);
            return property;
        }

        public IMultiPresentProperty AddMultiPresentProperty(string caption)
        {
            if (_require != null)
            {
                throw new InvalidOperationException("Tried to added present property after requirement was used.");
            }
            IMultiPresentProperty property = new MultiPresentProperty(caption);
            PresentProperties.Add(property);
            return property;
        }
    }
}
