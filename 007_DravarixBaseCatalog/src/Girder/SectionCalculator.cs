namespace Dravarix.Base.Catalog.Girder
{
    using Dravarix.Base.Catalog.ConnectionPoint;
    using Dravarix.Base.Catalog.Elements;
    using Dravarix.Base.Catalog.Elements.Helper;
    using Dravarix.Base.Catalog.Profiles;
    using Dravarix.Base.Catalog.PipeSupport;
    using Dravarix.Base.Catalog.Synchronizing;
    using Dravarix.Base.Geometry;
    using Dravarix.Base.Utils;
    using Dravarix.Base.Utils.App;

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dravarix.Base.Catalog.Infrastructure;
    using Dravarix.Base.Addin.Elements;

    internal static class SectionCalculator
    {
        #region Femad

        /// <summary>
        /// Calculates the start and end positions of a section used for synchronization, 
        /// by applying connection-point offsets, minimum extends, grid widths, and 
        /// alignment with attached or in-between elements.
        /// </summary>
        /// <param name="section">The addin section element to be synchronized.
        /// This is the geometric element whose endpoints will be adjusted.</param>
        /// <param name="startData">Connection point data at the start of the section.
        /// Provides start position, cut settings, and movement constraints. Can be null.</param>
        /// <param name="endData">Connection point data at the end of the section.
        /// Provides end position, cut settings, and movement constraints. Can be null.</param>
        /// <param name="inBetweenPoints">Intermediate elements or connection points
        /// that the section may need to align to or avoid overlapping. Can be empty.</param>
        /// <returns>
        /// Array of two <see cref="IPosition"/> instances: Start position and End position
        /// after all offsets and alignment adjustments.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if <paramref name="section"/> is null.
        /// </exception>
        /// <remarks>
        /// Method performs the following steps:
        /// 1. Initialize start and end positions using the section's neutral start and end.
        /// 2. Offset for bracing sections if the section is a bracing member.
        /// 3. Potentially adjusts positions for special cases like in-between elements or
        ///    coplanar connection packages.
        /// 4. Apply start position constraints based on connection point cut mode:
        ///    - FixedPosition: keeps layout fixed.
        ///    - MinimalLength: shortens section to start at connection point.
        ///    - CatalogLength: ensures section length matches catalog length minus connection total length.
        ///    - EconomicLength: handles economic synchronization rules.
        /// 5. Similarly for the end position using the end connection point and cut mode.
        /// 6. Applies special adjustments for catalog length on both start and end if needed.
        /// 7. Aligns start and end positions to connection-point grid widths if specified.
        /// 8. Ensures there is at least a minimal offset to prevent the start and end points
        ///    from being identical.
        /// </remarks>
        public static IPosition[] GetStartAndEnd(IAddinSectionElement section, IConnectionData startData, IConnectionData endData, IEnumerable<ISynchronizable> inBetweenPoints)
        {
            // default start and end for section
            var sectionStart = section.GetNeutralStart();
            var sectionStartDir = section.Direction;         

            var sectionEnd = section.GetNeutralEnd();
            var sectionEndDir = section.Direction;
            
            var usestartData = startData?.PositionOnOwning;
            var start = sectionStart.OffsetUntil(sectionStartDir, usestartData ?? section.GetNeutralStart());
 
            var useendData = endData?.PositionOnOwning;
            var end = sectionEnd.OffsetUntil(sectionEndDir, useendData ?? section.GetNeutralEnd());

            var line = start.AsUnboundedLine(end);
            
            var minimalTotalLength = (start.Distance(end) - ((startData != null) ? startData.Cutback : 0) - ((endData != null) ? endData.Cutback : 0));

            var startCutSetting = (startData != null) ? startData.BuildPackage.CutSetting : null;
            startCutSetting = startCutSetting ?? CutProvider.FallbackSetting;

            var endCutSetting = (endData != null) ? endData.BuildPackage.CutSetting : null;
            endCutSetting = endCutSetting ?? CutProvider.FallbackSetting;

            var inBetweenPointsArray = inBetweenPoints.ToArray();

            // bracing sections require a special handling:
            if (BracingTools.IsBracing(startData) && BracingTools.IsBracing(endData))
            {
                var angle = BracingTools.GetValidStartAngleByPreferedStartAngle(startData.Angle, startData, endData);
                var length = BracingTools.GetValidLength(section.Length, startData, endData);
                var newBracingPoints = BracingTools.GetStartAndEndOfBracingSection(startData, endData, section.AsBoundedCenterline().GetCenter(), angle, length);
                start = newBracingPoints[0];
                end = newBracingPoints[1];
                line = start.AsUnboundedLine(end);
            }
            else
            {
                foreach (var join in inBetweenPointsArray.OfType<IConnectionPoint>().Select(p => p.Data).Where(d => d.Side.IsPartlyIn(ConnectionSide.Passing)))
                {
                    if (join.HasAsAttached(section))
                    {
                        // We have an intersection point and the current sections needs to join the "old" section
                        var crossGap = join.CrossPackageGap; // crossGap e.g. 28.3 is for straight member distance to be on intersection point
                        var crossTouchGap = join.CrossTouchGap; // crossTouchGap e.g. 25,0 would be for diagonal member to be on intersection point
                        var deltaGap = crossGap - crossTouchGap; // 28.3─25,0 = 3,3

                        if (Math.Abs(deltaGap) > 0.1)
                        {
                            // We have to make vector and add deltaGap then create new line for start to end
                            line = line.Start.Offset(join.OwningPlaneNormal, deltaGap).AsUnboundedLine(line.Direction);
                        }

                        break;
                    }

                    //We don't need to take care for attach points, because these points are not used when a new secion is attached
                }

                if (line.Distance(start) > 0.1)
                {
                    // start is not on line, so we need to move it
                    start = line.NearestPointTo(start);
                    end = line.NearestPointTo(end);
                    // the x direction won't change
                    line = start.AsUnboundedLine(end);
                }
            }
            
            var connectStart = startData?.IsMovable ?? true;
            var connectEnd = endData?.IsMovable ?? true;
            var lineStartDirection = start.AsDirectionTo(end);
            var lineEndDirection = lineStartDirection.Opposite();

            var redStart = end;
            var redEnd = start;
            var redSections = false;

            foreach (var interior in inBetweenPointsArray)
            {
                redSections = true;

                if (connectStart)
                {
                    IPosition siIP = null;
                    if (interior is IConnectionPoint siCP)
                    {
                        siIP = siCP.Data.PositionOnOwning.Offset(lineEndDirection, siCP.Data.GetExtendTowards(lineEndDirection) + startCutSetting.MinExtend);
                    }
                    else if (interior is IPipeSupport pipeSupport)
                    {
                        siIP = pipeSupport.Data.AidPosition.Offset(lineEndDirection, 0.5 * pipeSupport.Data.WidthOnBase + startCutSetting.MinExtend);
                    }
                    if (siIP != null && redStart.DirectedDistance(lineEndDirection, siIP) > 0)
                    {
                        redStart = siIP;
                    }
                }

                if (connectEnd)
                {
                    IPosition siIP = null;
                    if (interior is IConnectionPoint siCP)
                    {
                        siIP = siCP.Data.PositionOnOwning.Offset(lineStartDirection, siCP.Data.GetExtendTowards(lineStartDirection) + endCutSetting.MinExtend);
                    }
                    else if (interior is IPipeSupport pipeSupport)
                    {
                        siIP = pipeSupport.Data.AidPosition.Offset(lineStartDirection, 0.5 * pipeSupport.Data.WidthOnBase + endCutSetting.MinExtend);
                    }
                    if (siIP != null && redEnd.DirectedDistance(lineStartDirection, siIP) > 0)
                    {
                        redEnd = siIP;
                    }
                }
            }

            if (!redSections)
            {
                redStart = start;
                redEnd = end;
            }

            var flexibleLength = IsFreezedLengthRequired(startData, endData);

            if (connectStart)
            {
                switch (startCutSetting.CutMode)
                {
                    case CutMode.FixedPosition:
                        if (start.DirectedDistance(lineEndDirection, redStart) > 0)
                        {
                            start = line.NearestPointTo(redStart);
                        }

                        connectStart = flexibleLength;
                        break;
                    case CutMode.MinimalLength:
                        start = line.NearestPointTo(redStart);
                        connectStart = flexibleLength;
                        break;
                    case CutMode.CatalogLength: // Has a special case in overriden method
                        start = line.NearestPointTo(redStart);
                        break;
                    case CutMode.EconomicLength: // Has a special case in overriden method
                        start = line.NearestPointTo(redStart);
                        break;
                    case CutMode.FixedLength: // Has a special case in overriden method
                        start = line.NearestPointTo(redStart);
                        break;
                    default: // Same as EconomicLength
                        start = line.NearestPointTo(redStart);
                        break;
                }
            }

            if (connectEnd)
            {
                switch (endCutSetting.CutMode)
                {
                    case CutMode.FixedPosition:
                        if (end.DirectedDistance(lineStartDirection, redEnd) > 0)
                        {
                            end = line.NearestPointTo(redEnd);
                        }

                        connectEnd = flexibleLength;
                        break;
                    case CutMode.MinimalLength:
                        end = line.NearestPointTo(redEnd);
                        connectEnd = flexibleLength;
                        break;
                    case CutMode.CatalogLength: // Has a special case in overriden method
                        end = line.NearestPointTo(redEnd);
                        break;
                    case CutMode.EconomicLength: // Has a special case in overriden method
                        end = line.NearestPointTo(redEnd);
                        break;
                    case CutMode.FixedLength: // Has a special case in overriden method
                        end = line.NearestPointTo(redEnd);
                        break;
                    default: // Same as EconomicLength
                        end = line.NearestPointTo(redEnd);
                        break;
                }
            }
            
            var minimalVariableTotalLength = (start.Distance(end) - ((startData != null) ? startData.Cutback : 0) - ((endData != null) ? endData.Cutback : 0));

            // special case length change to the aim length for economic length profiles
            var startIsCatalogLength = connectStart && (startCutSetting.CutMode == CutMode.CatalogLength);
            var endIsCatalogLength = connectEnd && (endCutSetting.CutMode == CutMode.CatalogLength);

            if ((startIsCatalogLength || endIsCatalogLength || flexibleLength) && ConsoleUtils.TryGetAimLengthOrZero(section, out var aimLength, out var hasProfile))
            {
                var missingLength = aimLength - (hasProfile ? start.Distance(end) : minimalVariableTotalLength);

                if (missingLength > 0)
                {
                    if (connectStart && connectEnd)
                    {
                        missingLength = 0.5 * missingLength;
                    }

                    if (connectStart)
                    {
                        start = start.Offset(lineEndDirection, missingLength);
                    }

                    if (connectEnd)
                    {
                        end = end.Offset(lineStartDirection, missingLength);
                    }
                }
                
                // we are done
                connectStart = false;
                connectEnd = false;
            }

            // special case length change for fixed length profiles
            var startIsFixedLength = connectStart && (startCutSetting.CutMode == CutMode.FixedLength);
            var endIsFixedLength = connectEnd && (endCutSetting.CutMode == CutMode.FixedLength);

            if (startIsFixedLength || endIsFixedLength)
            {
                var missingLength = minimalTotalLength - minimalVariableTotalLength;

                if (missingLength > 0)
                {
                    if (connectStart && connectEnd)
                        missingLength = 0.5 * missingLength;

                    if (connectStart)
                        start = start.Offset(lineEndDirection, missingLength);

                    if (connectEnd)
                        end = end.Offset(lineStartDirection, missingLength);
                }

                // we are done
                connectStart = false;
                connectEnd = false;
            }

            // align start and/or end to grid size
            var stepStart = connectStart ? startCutSetting.GridWidth : 0.0;
            var stepEnd = connectEnd ? endCutSetting.GridWidth : 0.0;

            if (stepStart > 0 || stepEnd > 0)
            {
                var stepLength = stepStart > 0 ? stepStart : stepEnd;
                var over = minimalVariableTotalLength % stepLength;
                var under = stepLength - over;

                if (connectEnd)
                {
                    var diff = redEnd.DirectedDistance(lineStartDirection, end);

                    if (over < under && Math.Abs(over - diff) < 0.1)
                    {
                        // try to extend to grid
                        end = end.Offset(lineEndDirection, over);
                    }
                    else
                    {
                        // reduce to grid
                        end = end.Offset(lineStartDirection, under);
                    }
                }
                else if (connectStart)
                {
                    var diff = redStart.DirectedDistance(lineEndDirection, start);

                    if (over < under && Math.Abs(over - diff) < 0.1)
                    {
                        // try to extend to grid
                        start = start.Offset(lineStartDirection, over);
                    }
                    else
                    {
                        // reduce to grid
                        start = start.Offset(lineEndDirection, under);
                    }
                }
            }

            if (start.Distance(end) < 0.01)
            {
                end = end.Offset(lineStartDirection, 0.1);
            }

            return new IPosition[] { start, end };
        }

        #endregion

        /// <summary>
        /// This defines the blueprint required by the master joint of the section
        /// </summary>
        /// <param name="mainSection">IAddinSectionElement</param>
        /// <param name="profile">AddinProfile</param>
        /// <param name="start">IConnectionPoint</param>
        /// <param name="end">IConnectionPoint</param>
        /// <param name="interior">IConnectionPoint</param>
        /// <returns></returns>
        public static IBlueprint GetRequiredBlueprintByMasterJoint(IAddinSectionElement mainSection, 
                                                                   AddinProfile profile, 
                                                                   IConnectionPoint start, 
                                                                   IConnectionPoint end, 
                                                                   IEnumerable<IConnectionPoint> interior)
        {

            if (profile == null)
                throw new ArgumentNullException(nameof(profile));

            var masterJointOrNull = mainSection.MasterJointOrNull;

            if (masterJointOrNull is null)
                return profile.GetDefaultBlueprint();

            if (start != null && masterJointOrNull.Equals(start.IdentificationElement))
                return start?.Data.RequiredAttachedSubProfile?.Blueprint ?? profile.GetDefaultBlueprint();

            if (end != null && masterJointOrNull.Equals(end.IdentificationElement))
                return end?.Data.RequiredAttachedSubProfile?.Blueprint ?? profile.GetDefaultBlueprint();

            foreach (var point in interior)
            {
                if (masterJointOrNull.Equals(point.IdentificationElement))
                {
                    if (point.Data.HasAsAttached(mainSection))
                    {
                        return point?.Data.RequiredAttachedSubProfile?.Blueprint ?? profile.GetDefaultBlueprint();
                    }
                    else if (point.Data.HasAsOwning(mainSection))
                    {
                        return point?.Data.RequiredOwningSubProfile?.Blueprint ?? profile.GetDefaultBlueprint();
                    }
                }
            }

            return profile.GetDefaultBlueprint();
        }

        public static IBlueprint GetRequiredSectionBlueprint(IAddinSectionElement mainSection, AddinProfile profile, IConnectionPoint start, IConnectionPoint end, IEnumerable<IConnectionPoint> interior)
        {

            if (profile == null)
                throw new ArgumentNullException(nameof(profile));

            var startSubProfile = start?.Data.RequiredAttachedSubProfile;
            var endSubProfile = end?.Data.RequiredAttachedSubProfile;
            var pointSubProfiles = interior?.Select(
                ip =>
                {
                    if (ip.Data.HasAsAttached(mainSection))
                        return ip.Data.RequiredAttachedSubProfile;
                    else if (ip.Data.HasAsOwning(mainSection))
                        return ip.Data.RequiredOwningSubProfile;
                    else
                        return null;
                })
                .Where(sp => sp != null)
                .Distinct()
                .ToList();

            if (pointSubProfiles == null)
                pointSubProfiles = new List<IProfileData>(0);

            var uniqueweights = pointSubProfiles;

            if (startSubProfile != null && endSubProfile != null && !startSubProfile.Equals(endSubProfile))
            {
                DravarixLog.Warning($@"Incompatible Specifications: `{startSubProfile}` required at start for {start.Data.PackageName}, but `{endSubProfile} required at end for {end.Data.PackageName}");
            }

            if (startSubProfile != null && uniqueweights.Count() > 0)
            {
                DravarixLog.Warning($@"Specification `{startSubProfile}` required at start for {start.Data.PackageName}, but others for interior points: {string.Join(", ", uniqueweights.Select(sp => sp.Blueprint.CatalogId).ToArray())}");
            }

            if (endSubProfile != null && uniqueweights.Count() > 0)
            {
                DravarixLog.Warning($@"Specification `{endSubProfile}` required at end for {end.Data.PackageName}, but others for interior points: {string.Join(", ", uniqueweights.Select(sp => sp.Blueprint.CatalogId).ToArray())}");
            }

            if (uniqueweights.Count() > 1)
            {
                DravarixLog.Warning("Multiple different interior specifications required: " + string.Join(", ", uniqueweights.Select(sp => sp.Blueprint.CatalogId).ToArray()));
            }

            return (startSubProfile ?? endSubProfile ?? uniqueweights.FirstOrDefault())?.Blueprint ?? profile.GetDefaultBlueprint();
        }

        /// <summary>
        /// Collects the sub profiles that the given points require for the section.
        /// </summary>
        /// <param name="section"></param>
        /// <param name="points"></param>
        /// <returns></returns>
        public static HashSet<IProfileData?> GetRequiredSectionTypes(IAddinSectionElement section, IEnumerable<IConnectionPoint> points)
        {
            var tempWS = new HashSet<IProfileData?>();

            foreach (var point in points)
            {
                if (point.Data.HasAsAttached(section))
                {
                    var ws = point.Data.RequiredAttachedSubProfile;

                    if (ws != null)
                    {
                        tempWS.Add(ws);
                        continue;
                    }
                }

                if (point.Data.HasAsOwning(section))
                {
                    var ws = point.Data.RequiredOwningSubProfile;

                    if (ws != null)
                        tempWS.Add(ws);
                }
            }

            return tempWS;
        }

        private static bool IsFreezedLengthRequired(IConnectionData startData, IConnectionData endData)
        {
            foreach (var data in new[] { startData, endData })
            {
                var sp = data?.RequiredAttachedSubProfile;

                if (sp?.FreezedLengths.Any() == true)
                    return true;
            }

            return false;
        }
    }
}
