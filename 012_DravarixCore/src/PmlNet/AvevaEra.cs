namespace Dravarix.Core.PmlNet
{
    /// <summary>
    /// The generation of the host, as found by <see cref="AvevaEraExtensions.GetAvevaEra"/>.
    /// </summary>
    public enum AvevaEra
    {
        PdmsGeneration,
        Aveva11To13 = PdmsGeneration,
        Core10,
        Era10 = Core10,
        CoreUni
    }
}
