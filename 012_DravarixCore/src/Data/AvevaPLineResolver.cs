using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;

namespace Dravarix.Core.Data
{
    public class AvevaPLineResolver : IPLineResolver<AvevaPLine>
    {
        public static readonly IPLineResolver<AvevaPLine> Instance = new AvevaPLineResolver();

        private readonly IDictionary<AvevaPLine, ModelAxis> _avevaPLineToBasePline = new Dictionary<AvevaPLine, ModelAxis>()
        {
            { AvevaPLine.TOS, ModelAxis.Position_Z},
            { AvevaPLine.BOS, ModelAxis.Negative_Z},
            { AvevaPLine.NAR, ModelAxis.Negative_X},
            { AvevaPLine.NAL, ModelAxis.Position_X},
            { AvevaPLine.NAGG, ModelAxis.Position_Y},
            { AvevaPLine.NASS, ModelAxis.Negative_Y},
            { AvevaPLine.NAAA, ModelAxis.Position_XY},
            { AvevaPLine.NAMM, ModelAxis.Negative_XY},
            { AvevaPLine.NA, ModelAxis.X},
            { AvevaPLine.NB, ModelAxis.Y},
            { AvevaPLine.NC, ModelAxis.Z},
            { AvevaPLine.ND, ModelAxis.DistanceAxis},
            { AvevaPLine.NARO, ModelAxis.RotationXY},
            { AvevaPLine.NALO, ModelAxis.RotationZX},

            { AvevaPLine.NAT, ModelAxis.Position_Z},
            { AvevaPLine.NAB, ModelAxis.Negative_Z},

            { AvevaPLine.CTOP, ModelAxis.Position_Z},
            { AvevaPLine.CBOT, ModelAxis.Negative_Z},

            { AvevaPLine.TNA, ModelAxis.Position_Z},
            { AvevaPLine.BNA, ModelAxis.Negative_Z},
            { AvevaPLine.LNA, ModelAxis.Position_X},
            { AvevaPLine.RNA, ModelAxis.Negative_X},

            { AvevaPLine.LEFT, ModelAxis.Position_X},
            { AvevaPLine.RIGH, ModelAxis.Negative_X},

            { AvevaPLine.LMID, ModelAxis.Position_X},
            { AvevaPLine.RMID, ModelAxis.Negative_X},

            { AvevaPLine.TOC, ModelAxis.Position_Z},
            { AvevaPLine.BOC, ModelAxis.Negative_Z},
            { AvevaPLine.FOC, ModelAxis.Position_X},
            { AvevaPLine.ROC, ModelAxis.Negative_X},

            { AvevaPLine.IOC, ModelAxis.Negative_X},
            { AvevaPLine.IMID, ModelAxis.Negative_X}
        };

        private AvevaPLineResolver() { }

        public ModelAxis GetPLine(AvevaPLine addinPLine)
        {
            if (_avevaPLineToBasePline.TryGetValue(addinPLine, out var pLine))
            {
                return pLine;
            }

            DravarixLog.Error(message: string.Format("Could not translate Aveva PLine '{0}' to standard PLine", addinPLine));
            return ModelAxis.None;
        }

        public IPLineIdentifier NA { get; } = new PLineIdentifier("NA", ModelAxis.X);

        public IPLineIdentifier GetPLineIdentifier(AvevaPLine addinPLine)
        {
            if (_avevaPLineToBasePline.TryGetValue(addinPLine, out var pLine))
            {
                return new PLineIdentifier(addinPLine.ToString(), pLine);
            }

            return new PLineIdentifier(addinPLine.ToString(), ModelAxis.UnknownAxis);
        }

        public IPLineIdentifier GetPLineIdentifier(string addinPLine)
        {
            if (TryGetPLineIdentifier(addinPLine, out IPLineIdentifier? pLine))
            {
                return pLine;
            }

            return new PLineIdentifier(addinPLine, ModelAxis.UnknownAxis);
        }

        public bool TryGetPLineIdentifier(string addinPLine, [MaybeNullWhen(false)] out IPLineIdentifier pLineIdentifier)
        {
            if (EnumUtils.TryParse<AvevaPLine>(addinPLine, out AvevaPLine aavPLine)
                && _avevaPLineToBasePline.TryGetValue(aavPLine, out ModelAxis pLine))
            {
                pLineIdentifier = new PLineIdentifier(addinPLine, pLine);
                return true;
            }

            pLineIdentifier = null;
            return false;
        }
    }
}
