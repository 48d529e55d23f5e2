// Stand-in: the host's 3D design application type that the code looks up by name (012 AvevaReflection). The 3D view
// manager and documents behind it are not served; the code then reaches a view through PML.
namespace Aveva.E3D.Interaction.Common.CIE
{
    public class StarCADDesi
    {
    }
}
