using Dravarix.Base.Addin.Infrastructure;
using System;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Design.Cabling;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Interop.WindowsForms
{
    public static class ObjectTexts
    {
        internal static Func<object, string> Null { get; } = obj => null;

        /// <summary>
        /// Used in the dynamic tree to display valid labels for IElements.
        /// </summary>
        public static Func<object, string> FullNameOfElement { get; } = obj => (obj as IElement)?.FullName;

        /// <summary>
        /// Used in the dynamic tree to display valid labels for IElements.
        /// </summary>
        public static Func<object, string> FullNameOfElementAndOwner { get; } = obj => !(obj is IElement element) ? ""
            : !element.IsNamed
                ? element.FullName
                : $"{element.FullName} in {element.Owner.FullName}";

        /// <summary>
        /// Used in the configurable tree to display valid labels for IPipeAttachmentPoint and IRouteAttachmentPoint.
        /// </summary>
        public static Func<object, string> AttaTwoLiner { get; } = obj => !(obj is IPipeAttaLike atta) ? obj is IRouteAttachmentPoint rap ? rap.FullName ?? "" : null :
            $"{atta.FullName}\nwith DN {atta.NominalDiameter} and OD of {atta.OutsideDiameter.FormatAsDistance()}";

        /// <summary>
        /// Used in the configurable tree to display the pipe and branch of IPipeAttachmentPoint.
        /// </summary>
        public static Func<object, string> PipeBranchTwoLiner { get; } = obj => obj is IPipeAttaLike atta ? atta.Branch is IBranch branch ? $"Pipe: {branch.Owner.FullName}\nBranch: {branch.FullName}" : null : null;
    }
}
