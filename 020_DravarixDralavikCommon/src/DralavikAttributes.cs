using Dravarix.Core.Attributes.Udas;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Dralavik.Common
{
    /// <summary>
    /// The Dralavik UDAs: the additional materials of a pipe clamp, the EUR and UNC material texts of a
    /// specification component and the weights of a catalogue part (its weight, then its weight per metre).
    /// </summary>
    public static class DralavikAttributes
    {
        private static IUdaFactory AdditionalMaterialFactory { get; } = UdaFactory.Create(":lisAddMaterial");
        private static IUdaFactory EurMaterialFactory { get; } = UdaFactory.Create(":lisEurMaterial");
        private static IUdaFactory UncMaterialFactory { get; } = UdaFactory.Create(":lisUncMaterial");
        private static IUdaFactory WeightsFactory { get; } = UdaFactory.Create(":lisWeights");

        public static IElementsUda<IMaterialText> AdditionalMaterial(IPipeClamp pipeClamp) =>
            AdditionalMaterialFactory.GetElementsUda<IMaterialText>(pipeClamp);

        public static IElementUda<IMaterialText> EurMaterial(this ISpecificationComponent spco) =>
            EurMaterialFactory.GetElementUda<IMaterialText>(spco);

        public static IElementUda<IMaterialText> UncMaterial(this ISpecificationComponent spco) =>
            UncMaterialFactory.GetElementUda<IMaterialText>(spco);

        public static double GetWeightOrZero(this ICatSpec catSpec, int index = 0) =>
            WeightsFactory.GetDoubleArrayUda(catSpec).GetOrZero(index);

        /// <summary>
        /// The weight a design element carries itself (special pipe clamps, whose weight depends on the instance).
        /// </summary>
        public static double GetWeightOrZero(this IHangerMember hangerMember) =>
            WeightsFactory.GetDoubleArrayUda(hangerMember).GetOrZero(0);
    }
}
