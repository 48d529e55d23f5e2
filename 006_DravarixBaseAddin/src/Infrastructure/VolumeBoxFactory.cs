/*
 * Builds volume boxes for elements using delegates that must be assigned before any call. Create
 * sends elements that implement IAddinOrientedElement to CreateOriented and every other element to
 * CreateDefaultFunc. A single element is wrapped in a one-item sequence, so the default delegate
 * always receives a sequence of elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry.VolumeBox;

namespace Dravarix.Base.Addin.Infrastructure
{
    public static class VolumeBoxFactory
    {
        /// <summary>
        /// The getter is private, so callers can set this delegate but cannot read or call it
        /// directly.
        /// </summary>
        public static Func<IEnumerable<IAddinElement>, IVolumeBox> CreateDefaultFunc { private get; set; }

        public static Func<IAddinOrientedElement, IVolumeBox> CreateOriented { get; set; }

        public static IVolumeBox Create(IAddinElement element)
        {
            if (!(element is IAddinOrientedElement oriented))
            {
                return CreateDefault(element);
            }
            return CreateOriented(oriented);
        }

        public static IVolumeBox CreateDefault(IAddinElement element)
        {
            return CreateDefaultFunc(Enumerable.Repeat(element, 1));
        }

        public static IVolumeBox CreateDefault(params IAddinElement[] elements)
        {
            return CreateDefaultFunc(elements);
        }

    }
}
