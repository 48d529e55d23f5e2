// Stand-in: the host's UI instance type that the code looks up by name (012 AvevaReflection); it has no instance here.
namespace Aveva.Core3D.Interaction.Generic.CIE
{
    public class StarCadUIInstance
    {
    }
}
