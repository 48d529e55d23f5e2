/*
 * Groups five definition providers under one singleton, each property holding that provider's own
 * Instance; the fixation, insulation and outdated providers are not among them.
 */
namespace Dravarix.Core.Attributes.Udas.Definitions
{
//  ReSharper disable once InconsistentNaming
    public class CoreUdas : UdaDefinitionProvider
    {
        public ConstructionUdas Construction { get; } = ConstructionUdas.Instance;
        public DescriptionUdas Description { get; } = DescriptionUdas.Instance;
        public DrawingUdas Drawing { get; } = DrawingUdas.Instance;
        public ProfileUdas Profile { get; } = ProfileUdas.Instance;
        public SettingUdas Setting { get; } = SettingUdas.Instance;
        public static CoreUdas Instance { get; } = new CoreUdas();
    }
}
