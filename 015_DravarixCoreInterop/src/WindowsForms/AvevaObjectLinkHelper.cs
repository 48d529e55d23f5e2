/*
 * Supplies two formatter delegates that turn an element object into a two-line caption, or into
 * null when the object is not of a handled kind.
 */
using System;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Infrastructure;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Design.Cabling;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Interop.WindowsForms
{
    public static class AvevaObjectLinkHelper
    {
        /// <summary>
        /// A pipe attachment is tested first, so an object that is also a route point gets the name
        /// plus a DN and formatted outside-diameter line; a route point alone yields its name, or
        /// an empty string when that name is null.
        /// </summary>
        public static Func<object, string> AttaTwoLiner { get; } = obj 
                                                                  => { return obj is IPipeAttaLike pipeAtta
                                                                                 ? $"{pipeAtta.Name}\nwith DN {pipeAtta.NominalDiameter} and OD of {pipeAtta.OutsideDiameter.FormatAsDistance()}"
                                                                                 : obj is IRouteAttachmentPoint routeAttaPoint
                                                                                     ? routeAttaPoint.Name ?? ""
                                                                                     : null;
                                                                  };


        /// <summary>
        /// Needs a branch: the first line names the branch's owner as the pipe, the second the
        /// branch itself.
        /// </summary>
        public static Func<object, string> PipeBranchTwoLiner { get; } = obj
                                                                  => { return obj is IPipeAttaLike pipeAttaLike && pipeAttaLike.Branch != null
                                                                                 ? $"Pipe: {pipeAttaLike.Branch.Owner.Name}\nBranch: {pipeAttaLike.Branch.Name}"
                                                                                 : null;
                                                                  };
    }
}
