/*
 * Names the P-line axes a profile can expose. INVALID is zero, and every other value is a distinct
 * power of two up to CUSTOM.
 */
namespace Dravarix.Base.Catalog.Elements
{
    public enum ModelAxis
    {
        INVALID = 0,
        TOS = 1,
        BOS = 2,
        NAR = 4,
        NAL = 8,
        NAGG = 16,
        NASS = 32,
        NAAA = 64,
        NAMM = 128,
        NA = 256,
        NB = 512,
        NC = 1024,
        ND = 2048,
        NARO = 4096,
        NALO = 8192,
        CUSTOM = 16384 // 0x00004000
    }
}
