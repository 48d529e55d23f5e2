/*
 * Groups child present properties created through the two Add methods. Its Require is a
 * OneOfManyRequirement over the children's Require, built on first access and then cached. Once
 * that happens, adding children throws InvalidOperationException, because the cached requirement
 * would not include them. Children may themselves be MultiPresentProperty instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Arrangement.Configuration
{
    public class MultiPresentProperty : Property, IMultiPresentProperty
    {
        private IList<IRequirableProperty> PresentProperties { get; } = new List<IRequirableProperty>();

        public MultiPresentProperty(string caption) : base(caption)
        {
        }

        private IRequirement _require;
        /// <summary>
        /// ToArray snapshots the children at first access. With no children yet, the requirement is
        /// built over an empty array.
        /// </summary>
        public IRequirement Require => _require ?? (_require = new OneOfManyRequirement(PresentProperties.Select(p => p.Require).ToArray()));

        public IPresentProperty AddPresentProperty(string caption)
        {
            if (_require != null) throw new InvalidOperationException("Tried to added present property after requirement was used.");
            IPresentProperty presentProperty = new PresentProperty(caption);
            PresentProperties.Add(presentProperty);
            return presentProperty;
        }

        public IMultiPresentProperty AddMultiPresentProperty(string caption)
        {
            if (_require != null) throw new InvalidOperationException("Tried to added present property after requirement was used.");
            IMultiPresentProperty presentProperty = new MultiPresentProperty(caption);
            PresentProperties.Add(presentProperty);
            return presentProperty;
        }
    }
}
