// Stand-in of a CAD host assembly that the code finds loaded by its name (012 PmlNet/Reflection/AvevaAssemblies):
// DruidNet and the 3D interaction assemblies. The host stand-in loads them when it starts; the types the code looks up
// in them stand in the file beside each project.
internal static class AssemblyMarker
{
}
