using System;

namespace Dravarix.Core.PmlNet
{
    /// <summary>
    /// The host module running the add-in, as found by its module key (see <see cref="AvevaModuleExtensions"/>).
    /// Flags, so that a caller can ask for one of several modules with IsPartlyIn.
    /// </summary>
    [Flags]
    public enum AvevaModule
    {
        None = 0,
        UNSET = None,
        ModelOrDesign = 1,
        Design = ModelOrDesign,
        DrawOrDraft = 2,
        Paragon = 4,
        Isodraft = 8,
        Lexicon = 16,
        Monitor = 32,
        Admin = 64,
        Administration = Admin,
        Other = 128,
        Aveva_Running = ModelOrDesign | DrawOrDraft | Paragon | Isodraft | Lexicon | Monitor | Admin | Other
    }
}
