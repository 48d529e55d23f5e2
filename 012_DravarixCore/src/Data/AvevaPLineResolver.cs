/*
 * Translates platform PLine names into the shared ModelAxis values through one fixed lookup table,
 * held by a single shared Instance. Depending on the method, an unmapped name yields
 * ModelAxis.INVALID with a logged error, an identifier tagged CUSTOM, or a false result.
 */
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

        /// <summary>
        /// Most names map to the axis of the same name. The rest fold onto an edge or neutral axis:
        /// for example, CTOP and TNA both become TOS, LEFT and FOC become NAL, and IOC and IMID
        /// become NAR.
        /// </summary>
        private readonly IDictionary<AvevaPLine, ModelAxis> _avevaPLineToBasePline = new Dictionary<AvevaPLine, ModelAxis>()
        {
            { AvevaPLine.TOS, ModelAxis.TOS},
            { AvevaPLine.BOS, ModelAxis.BOS},
            { AvevaPLine.NAR, ModelAxis.NAR},
            { AvevaPLine.NAL, ModelAxis.NAL},
            { AvevaPLine.NAGG, ModelAxis.NAGG},
            { AvevaPLine.NASS, ModelAxis.NASS},
            { AvevaPLine.NAAA, ModelAxis.NAAA},
            { AvevaPLine.NAMM, ModelAxis.NAMM},
            { AvevaPLine.NA, ModelAxis.NA},
            { AvevaPLine.NB, ModelAxis.NB},
            { AvevaPLine.NC, ModelAxis.NC},
            { AvevaPLine.ND, ModelAxis.ND},
            { AvevaPLine.NARO, ModelAxis.NARO},
            { AvevaPLine.NALO, ModelAxis.NALO},

            { AvevaPLine.NAT, ModelAxis.TOS},
            { AvevaPLine.NAB, ModelAxis.BOS},

            { AvevaPLine.CTOP, ModelAxis.TOS},
            { AvevaPLine.CBOT, ModelAxis.BOS},

            { AvevaPLine.TNA, ModelAxis.TOS},
            { AvevaPLine.BNA, ModelAxis.BOS},
            { AvevaPLine.LNA, ModelAxis.NAL},
            { AvevaPLine.RNA, ModelAxis.NAR},

            { AvevaPLine.LEFT, ModelAxis.NAL},
            { AvevaPLine.RIGH, ModelAxis.NAR},

            { AvevaPLine.LMID, ModelAxis.NAL},
            { AvevaPLine.RMID, ModelAxis.NAR},

            { AvevaPLine.TOC, ModelAxis.TOS},
            { AvevaPLine.BOC, ModelAxis.BOS},
            { AvevaPLine.FOC, ModelAxis.NAL},
            { AvevaPLine.ROC, ModelAxis.NAR},

            { AvevaPLine.IOC, ModelAxis.NAR},
            { AvevaPLine.IMID, ModelAxis.NAR}
        };

        /// <summary>
        /// The private constructor means outside code has to use Instance.
        /// </summary>
        private AvevaPLineResolver() { }

        /// <summary>
        /// An enum value without a table entry logs an error and returns ModelAxis.INVALID instead
        /// of throwing.
        /// </summary>
        public ModelAxis GetPLine(AvevaPLine addinPLine)
        {
            if (_avevaPLineToBasePline.TryGetValue(addinPLine, out var pLine))
            {
                return pLine;
            }

            DravarixLog.Error(message: string.Format("Could not translate Aveva PLine '{0}' to standard PLine", addinPLine));
            return ModelAxis.INVALID;
        }

        public IPLineIdentifier NA { get; } = new PLineIdentifier("NA", ModelAxis.NA);

        /// <summary>
        /// Unlike GetPLine, an unmapped enum value does not log here. It keeps its name and is
        /// tagged CUSTOM.
        /// </summary>
        public IPLineIdentifier GetPLineIdentifier(AvevaPLine addinPLine)
        {
            if (_avevaPLineToBasePline.TryGetValue(addinPLine, out var pLine))
            {
                return new PLineIdentifier(addinPLine.ToString(), pLine);
            }

            return new PLineIdentifier(addinPLine.ToString(), ModelAxis.CUSTOM);
        }

        /// <summary>
        /// Falls back to CUSTOM both for text that is not an enum name and for a parsed name that
        /// has no table entry.
        /// </summary>
        public IPLineIdentifier GetPLineIdentifier(string addinPLine)
        {
            if (TryGetPLineIdentifier(addinPLine, out IPLineIdentifier? pLine))
            {
                return pLine;
            }

            return new PLineIdentifier(addinPLine, ModelAxis.CUSTOM);
        }

        /// <summary>
        /// The identifier keeps the caller's string as given, not the enum's spelling. For example,
        /// if EnumUtils.TryParse accepts "tos", the name stays "tos" with axis TOS.
        /// </summary>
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
