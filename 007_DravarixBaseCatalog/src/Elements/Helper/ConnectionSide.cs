/*
 * Encodes how an element joins another as a bit set, so one value can carry several connection
 * kinds at once. Bits 0–12 cover regular, cap, bracing, passing, coupling and pipe-support links,
 * and bits 13–28 add face and placement markers. The named groups are unions of those bits and
 * serve as masks: for example, (side & ConnectionSide.Bracing) != 0 tests for any bracing end.
 */
using System;

namespace Dravarix.Base.Catalog.Elements.Helper
{
    [Flags]
    public enum ConnectionSide
    {
        /// <summary>
        /// Zero sets no bit, so HasFlag(NoConnection) returns true for every value; check for no
        /// connection with equality instead.
        /// </summary>
        NoConnection = 0,
        RegularStart = 1,
        RegularEnd = 2,
        CapStart = 4,
        CapEnd = 8,
        NormalBracingStart = 16, // 0x00000010
        NormalBracingEnd = 32, // 0x00000020
        CrossBracingStart = 64, // 0x00000040
        CrossBracingEnd = 128, // 0x00000080
        Cross = 256, // 0x00000100
        Parallel = 512, // 0x00000200
        CouplingStart = 1024, // 0x00000400
        CouplingEnd = 2048, // 0x00000800
        PipeSupport = 4096, // 0x00001000
        EastStart = 1 << 13,
        EastEnd = 1 << 14,
        WestStart = 1 << 15,
        WestEnd = 1 << 16,
        TopStart = 1 << 17,
        TopEnd = 1 << 18,
        BottomStart = 1 << 19,
        BottomEnd = 1 << 20,
        BackStart = 1 << 21,
        BackEnd = 1 << 22,
        Between = 1 << 23,
        BelowBetween = 1 << 24,
        OffstartLeft = 1 << 25,
        OffstartRight = 1 << 26,
        MidHorizontal = 1 << 27,
        MidVertical = 1 << 28,

        Regular = RegularEnd | RegularStart, // 0x00000003
        Cap = CapEnd | CapStart, // 0x0000000C
        Bracing = CrossBracingEnd | CrossBracingStart | NormalBracingEnd | NormalBracingStart, // 0x000000F0
        NormalBracing = NormalBracingEnd | NormalBracingStart, // 0x00000030
        CrossBracing = CrossBracingEnd | CrossBracingStart, // 0x000000C0
        BracingStart = CrossBracingStart | NormalBracingStart, // 0x00000050
        BracingEnd = CrossBracingEnd | NormalBracingEnd, // 0x000000A0
        /// <summary>
        /// Start works out to 4 | 1 | 0x50 | 1024 = 0x455, and End to the matching end bits, 0x8AA,
        /// so the two share no bit.
        /// </summary>
        Start = CapStart | RegularStart | BracingStart | CouplingStart, // 0x00000455
        End = CapEnd | RegularEnd | BracingEnd | CouplingEnd, // 0x000008AA
        Passing = Cross | Parallel, // 0x00000300
        Coupling = CouplingEnd | CouplingStart, // 0x00000C00

        /// <summary>
        /// Unconnected has the same value as Cap (12), and None the same as NoConnection (0), so a
        /// comparison cannot tell these names apart.
        /// </summary>
        Unconnected = CapEnd | CapStart,
        None = NoConnection,

        Below = EastStart | WestStart | TopStart | BottomStart | BackStart | CouplingStart,
        Above = EastEnd | WestEnd | TopEnd | BottomEnd | BackEnd | CouplingEnd,
        BetweenAboveBelow = Between | BelowBetween,
        /// <summary>
        /// StartMask and EndMask share no bit. Cross, Parallel, PipeSupport, Between, BelowBetween
        /// and the Offstart and Mid bits lie in neither, so a value holding only those gives zero
        /// against both masks.
        /// </summary>
        AnyStart = Start | Below,
        AnyEnd = End | Above,
        StartMask = AnyStart,
        EndMask = AnyEnd,
        CouplingLeftAndRight = Coupling,
        InflowAndDepartLeft = WestStart | WestEnd,
        InflowAndDepartAboveBelow = BackStart | BackEnd,
        InflowAndDepartTopBottom = BottomStart | TopEnd,
        InflowAndDepartAboveAndBelowTopAndBottom = InflowAndDepartAboveBelow | InflowAndDepartTopBottom,
    }
}
