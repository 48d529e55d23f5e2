/*
 * The two materials a pipe clamp can have: steel or stainless steel.
 */
namespace Dravarix.Base.Catalog.Pipework.Base
{
    public enum PipeClampMaterial
    {
        Steel,
        StainlessSteel
    }
}
