// Stand-in: the host's 3D view manager and document types that the code looks up by name (012 AvevaReflection); none
// is made here, so the code reaches a view through PML.
namespace Aveva.Core3D.Interaction.Common.Core
{
    public class View3DManagerDesi
    {
    }
}

namespace Aveva.Core3D.Interaction.Common.CIE
{
    public class DocumentCore3D
    {
    }
}
