namespace Dravarix.Base.Catalog.Elements
{
    using Dravarix.Base.Addin.Elements;
    using Dravarix.Base.Catalog.Elements.Helper;
    using Dravarix.Base.Catalog.Synchronizing;
    using Dravarix.Base.Geometry;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    /// <summary>Provides extension methods for <see cref="IAddinSectionElement"/> instances.</summary>
    public static class AddinSectionExtensions
    {
        /// <summary>Transforms the pline where this element lies upon to a unbounded line. Works with straight and curved <see cref="PLineBase"/>s.</summary>
        /// <param name="section">The <see cref="IAddinSectionElement"/> element.</param>
        /// <returns>The <see cref="IUnboundedLine"/>.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="section"/> is <see langword="null"/>.</exception>
        public static IUnboundedLine AsUnboundedCenterline(this IAddinSectionElement section)
        {
            if (section is null) throw new ArgumentNullException(nameof(section));
            try { return section.PLines.NA.ToUnboundedLine(); } catch { }
            return section.GetNeutralStart().AsUnboundedLine(section.Direction);
        }

        /// <summary>Transforms the pline where this element lies upon to a bounded line. Works with straight and curved <see cref="PLineBase"/>s.</summary>
        /// <param name="section">The <see cref="IAddinSectionElement"/> element.</param>
        /// <returns>The <see cref="IBoundedLine"/>.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="section"/> is <see langword="null"/>.</exception>
        public static IBoundedLine AsBoundedCenterline(this IAddinSectionElement section)
        {
            if (section is null) throw new ArgumentNullException(nameof(section));
            IBoundedLine result;
            try { result = section.PLines.NA.ToBoundedLine(); } catch { result = section.GetNeutralStart().AsBoundedLineTo(section.GetNeutralEnd()); }
            result.FallbackDirection = section.Orientation.Z;
            return result;
        }

        /// <summary>Gets the orientation of the neutral axis. Fallback is built from the Z and Y directions of the section orientation.</summary>
        /// <param name="section">The <see cref="IAddinSectionElement"/> element.</param>
        /// <returns>The <see cref="IOrientation"/>.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="section"/> is <see langword="null"/>.</exception>
        public static IOrientation GetNeutralOrientation(this IAddinSectionElement section)
        {
            if (section is null) throw new ArgumentNullException(nameof(section));
            try { return section.PLines.NA.Orientation; } catch { }
            var orientation = section.Orientation;
            return OrientationFactory.CreateWithYZ(orientation.Z, orientation.Y);
        }

        /// <summary>Gets the start of the neutral axis. Fallback is the start position.</summary>
        /// <param name="section">The <see cref="IAddinSectionElement"/> element.</param>
        /// <returns>The start position.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="section"/> is <see langword="null"/>.</exception>
        public static IPosition GetNeutralStart(this IAddinSectionElement section)
        {
            if (section is null) throw new ArgumentNullException(nameof(section));
            try { return section.PLines.NA.Start; } catch { }
            return ((IInternalAddinSectionElement)section).StartPosition;
        }

        /// <summary>Gets the end of the neutral axis. Fallback is the end position.</summary>
        /// <param name="section">The <see cref="IAddinSectionElement"/> element.</param>
        /// <returns>The end position.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="section"/> is <see langword="null"/>.</exception>
        public static IPosition GetNeutralEnd(this IAddinSectionElement section)
        {
            if (section is null) throw new ArgumentNullException(nameof(section));
            try { return section.PLines.NA.End; } catch { }
            return ((IInternalAddinSectionElement)section).EndPosition;
        }

        public static IEnumerable<IAddinJointElement> GetAllJoints(this IAddinSectionElement section)
            => section is null
                ? Enumerable.Empty<IAddinJointElement>()
                : Enumerable.Repeat(section.StartJoint, 1).Concat(Enumerable.Repeat(section.EndJoint, 1)).Concat(section.PassingJoints)
                                    .Where(j => j.IsUsable());

        public static IEnumerable<IAddinFittingElement> GetAllFittings(this IAddinSectionElement section)
            => section.GetAllJoints()?.SelectMany(j => j.Fittings).Distinct();
    }
}
