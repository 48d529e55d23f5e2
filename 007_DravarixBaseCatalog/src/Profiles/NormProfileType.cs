using System;

namespace Dravarix.Base.Catalog.Profiles
{
    /// <summary>
    /// The shape of a norm profile. The shapes are flags; the names the norms and the sections use
    /// stand for their shape, so a norm and a section match when they share it (IsPartlyIn).
    /// </summary>
    [Flags]
    public enum NormProfileType
    {
        NPNone = 0,
        Unsupported = 1,
        H = 2,
        L = 4,
        C = 8,
        T = 16,
        Box = 32,
        Wall = 64,

        UBeam = H,
        BeamCalwallType = H,
        LAngle = L,
        AngleIron = L,
        CChannel = C,
        Channel = C,
        TBeam = T,
        HPC = T,
        TUBULARSTEEL_BOX = Box
    }
}
