/*
 * Combines IPresentProperty and IDemander into one type without adding members.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public interface IDemanderPresentProperty : IPresentProperty, IDemander
    {
    }
}
