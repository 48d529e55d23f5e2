using Dravarix.Core.Elements.Design;

namespace Dravarix.Dralavik.Common
{
    /// <summary>
    /// A pipe support as one package: the attachment on the pipe and the restraint that holds it.
    /// </summary>
    public class SupportPackage
    {
        public SupportPackage(IAttachmentPoint attachment, IRestraint restraint)
        {
            Attachment = attachment;
            Restraint = restraint;
        }

        public IAttachmentPoint Attachment { get; }

        public IRestraint Restraint { get; }
    }
}
