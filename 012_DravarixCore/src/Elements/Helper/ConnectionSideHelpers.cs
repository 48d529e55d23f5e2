namespace Dravarix.Core.Elements.Helper
{
    using Dravarix.Base.Catalog.Elements;
    using Dravarix.Base.Addin.Elements;
    using Dravarix.Base.Catalog.Elements.Helper;
    using Dravarix.Base.Geometry;
    using Dravarix.Base.Utils;

    /// <summary>
    /// Helpers related to <see cref="ConnectionSide"/>.
    /// </summary>
    public static class ConnectionSideHelpers
    {
        /// <summary>
        /// Get the base side of an object where another section's joint is located.
        /// </summary>
        /// <param name="joint">Joint to evaluate side for.</param>
        /// <returns>The resulting <see cref="ConnectionSide"/>.</returns>
        public static ConnectionSide GetBaseSide(IJointLike joint)
        {
            var section = joint?.ConnectedStructualSection;

            if (!section.IsUsable())
            {
                return ConnectionSide.None;
            }
            if (joint.Equals(section.StartJoint))
            {
                return ConnectionSide.Below;
            }
            if (joint.Equals(section.EndJoint))
            {
                return ConnectionSide.Above;
            }
            return ConnectionSide.BetweenAboveBelow;
        }

        /// <summary>
        /// Gets the full side combining the base and the occurrence with its owning element.
        /// </summary>
        /// <param name="attached">Section to connect.</param>
        /// <param name="owning">Owning element to connect to. very usefull if null.</param>
        /// <param name="baseSide">Base orientation.</param>
        /// <param name="errorMessage">Resulting error message if no valid combination was found.</param>
        /// <returns>The resulting <see cref="ConnectionSide"/>.</returns>
        public static ConnectionSide GetFullSide(ISectionLike attached, IAddinElement owning, ConnectionSide baseSide, out string errorMessage)
        {
            if (baseSide.IsPartlyIn(ConnectionSide.Below))
            {
                baseSide = ConnectionSide.Below;
            }
            else if (baseSide.IsPartlyIn(ConnectionSide.Above))
            {
                baseSide = ConnectionSide.Above;
            }

            if (owning == null)
            {
                errorMessage = "";
                if (baseSide.IsPartlyIn(ConnectionSide.BetweenAboveBelow))
                {
                    // Auswahl von links
                    return ConnectionSide.None; // Fordern wir explizite Auswahl
                }
                return baseSide & ConnectionSide.InflowAndDepartLeft;
            }
            else if (owning is ISectionLike section)
            {
                return GetFullSideForSection(attached, section, baseSide, out errorMessage);
            }
            else if (owning.AsWall() is IAddinWallElement wall)
            {
                return GetFullSideForWall(attached, wall, baseSide, out errorMessage, out _);
            }
            else
            {
                errorMessage = "Owning element is invalid, section or wall expected.";
                return ConnectionSide.None;
            }
        }

        /// <summary>
        /// Gets the full side combining the base and the occurrence with its owning element.
        /// </summary>
        /// <param name="attached">Section to connect.</param>
        /// <param name="owning">Owning element to connect to, if known.</param>
        /// <param name="baseSide">Base orientation.</param>
        /// <param name="errorMessage">Resulting error message if no valid combination was found.</param>
        /// <returns>The resulting <see cref="ConnectionSide"/>.</returns>
        public static ConnectionSide GetFullSideForSection(IAddinSectionElement attached, IAddinSectionElement owning, ConnectionSide baseSide, out string errorMessage)
        {
            errorMessage = "";
            if (attached == null)
            {
                errorMessage = "Attached section is invalid.";
                return ConnectionSide.None;
            }
            if (owning == null)
            {
                errorMessage = "Owning is no valid section.";
                return ConnectionSide.None;
            }
            if (attached.Equals(owning))
            {
                errorMessage = "Attached section is same as owning section.";
                return ConnectionSide.None;
            }

            var att = attached.Orientation;
            var own = owning.Orientation;

            if (baseSide.IsPartlyIn(ConnectionSide.BetweenAboveBelow))
            {
                if (att.Z.IsAlmostSameOrOpposite(own.Z, 0.5))
                {
                    // senkrecht, parallel
                    return ConnectionSide.BelowBetween;
                }
                else
                {
                    // senkrecht, im Winkel
                    return ConnectionSide.Between;
                }
            }
            else
            {
                if (att.Z.IsAlmostSameOrOpposite(own.Z, 0.5))
                {
                    // waagerecht, parallel
                    if (ConnectionSideConfiguration.AllowCoupling)
                    {
                        // Kopplung erlaubt
                        return baseSide & ConnectionSide.CouplingLeftAndRight;
                    }
                    else
                    {
                        errorMessage = $"Attached section is parallel to owning section.";
                        return ConnectionSide.None;
                    }
                }
                else if (att.Z.IsOrthogonalTo(own.Z, 0.5))
                {
                    // waagerecht, im rechten Winkel
                    if (att.X.IsAlmostSameOrOpposite(own.Z, 0.5) || att.Y.IsAlmostSameOrOpposite(own.Z, 0.5))
                    {
                        if (att.Z.IsAlmostSameOrOpposite(own.X, 0.5) || att.Z.IsAlmostSameOrOpposite(own.Y, 0.5))
                        {
                            return baseSide & ConnectionSide.InflowAndDepartAboveBelow;
                        }
                        else
                        {
                            return baseSide & ConnectionSide.InflowAndDepartTopBottom;
                        }
                    }
                    else
                    {
                        errorMessage = "Sections are twisted to each other.";
                        return ConnectionSide.None;
                    }
                }
                else
                {
                    // waagerecht, im Winkel
                    if (att.X.IsAlmostSameOrOpposite(own.X, 0.5) || att.X.IsAlmostSameOrOpposite(own.Y, 0.5)
                        || att.Y.IsAlmostSameOrOpposite(own.X, 0.5) || att.Y.IsAlmostSameOrOpposite(own.Y, 0.5))
                    {
                        return baseSide & ConnectionSide.InflowAndDepartAboveAndBelowTopAndBottom;
                    }
                    else
                    {
                        errorMessage = "Section have no valid orientation to each other.";
                        return ConnectionSide.None;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the full side combining the base and the occurrence with its owning element.
        /// </summary>
        /// <param name="attached">Section to connect.</param>
        /// <param name="owning">Owning element to connect to, if known.</param>
        /// <param name="baseSide">Base orientation.</param>
        /// <param name="errorMessage">Resulting error message if no valid combination was found.</param>
        /// <param name="wallFace">Resulting wall face.</param>
        /// <returns>The resulting <see cref="ConnectionSide"/>.</returns>
        public static ConnectionSide GetFullSideForWall(IAddinSectionElement attached, IAddinWallElement owning, ConnectionSide baseSide, out string errorMessage, out IWallFace wallFace)
        {
            errorMessage = "";
            wallFace = null;
            if (attached == null)
            {
                errorMessage = "Attached section is invalid.";
                return ConnectionSide.None;
            }
            if (owning == null)
            {
                errorMessage = "Owning is no valid wall.";
                return ConnectionSide.None;
            }
            if (baseSide.IsPartlyIn(ConnectionSide.BetweenAboveBelow))
            {
                // senkrecht an der Seite
                wallFace = owning.FindNearestFace(attached.AsBoundedCenterline().GetCenter());
                return ConnectionSide.Between;
            }
            else
            {
                // waagerecht
                var att = attached.Orientation;
                var dir = (baseSide.IsPartlyIn(ConnectionSide.Below))
                    ? att.Z   // von unten
                    : att.Z.Opposite();  // von oben

                wallFace = owning.FindFaceWithNormalDirectionOrNull(dir);
                if (wallFace != null)
                {
                    // auf der Fläche
                    return baseSide & ConnectionSide.InflowAndDepartAboveBelow;
                }
                else
                {
                    // unten oder oben
                    wallFace = owning.FindNearestFace(attached.AsBoundedCenterline().GetCenter());
                    if (wallFace != null && wallFace.Plane.NormalDirection.Angle(dir, 1) < 90)
                    {
                        return baseSide & ConnectionSide.InflowAndDepartAboveAndBelowTopAndBottom;
                    }
                    else
                    {
                        errorMessage = "Owning Wall has no matching Face";
                        return ConnectionSide.None;
                    }
                }
            }
        }
    }
}
