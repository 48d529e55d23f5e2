// Stand-in of a CAD host assembly that the code finds loaded by its name (012 PmlNet/Reflection/AvevaAssemblies):
// DruidNet and the 3D interaction assemblies. The host stand-in loads them when it starts; the host's UI types the
// code would then look up in them (gadgets, canvases, the 3D view manager) are not served.
internal static class AssemblyMarker
{
}
