using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Base.Catalog.Profiles
{
    /// <summary>
    /// These properties describe an Owning PLine, that is a single profile alone
    /// or as one part of a connecting profile.
    /// It ONLY describes the CROSS section, and the attributes of the PLine.
    /// It does not describe any 3D attributes.
    /// There is no direct link between a Owning-Profile and a Ending-Profile,
    /// but there is a link in the opposite way: A IOwningBrick OBR owns an
    /// IEndingBrick EBR if (OBR as IDemander) demands any IPresentProperty PP
    /// that is contained in EBR as IProvider.
    /// </summary>
    public static class OwningProperties
    {
        public static IRangeProperty Width = 
            new DistanceRangeProperty("Width if used as Owning PLine");
        public static IRangeProperty Depth = 
            new DistanceRangeProperty("Depth if used as Owning PLine");
        public static IPresentProperty Clampable = 
            new PresentProperty("Clampable PLine");
        public static IPresentProperty RegularFlat = 
            new PresentProperty("Regular Flat Side");
        public static IPresentProperty CrossFlat = 
            new PresentProperty("Cross Flat Side");
        public static IPresentProperty RegularBoltable = 
            new PresentProperty("Regular Boltable Side");
        public static IPresentProperty CrossBoltable = 
            new PresentProperty("Cross Boltable Side");
        public static IPresentProperty OwningIsAlmostVertical = 
            new PresentProperty("Owning is almost vertical (±10°)");
        public static IPresentProperty OwningIsAlmostHorizontal = 
            new PresentProperty("Owning is almost horizontal (±10°)");
        public static IPresentProperty CounterplatableAtWebSide { get; } = 
            new PresentProperty("Counterplatable at web side");
        public static IPresentProperty CounterplatableAtFlangeSide { get; } = 
            new PresentProperty("Counterplatable at flange side");
    }
}
