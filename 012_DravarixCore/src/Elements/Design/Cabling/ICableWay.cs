namespace Dravarix.Core.Elements.Design.Cabling
{
    /// <summary>
    ///     The role of <see cref="CableWay"/>, with the members it offers.
    /// </summary>
    public interface ICableWay : IAvevaRoutingMaster
    {
    }
}
