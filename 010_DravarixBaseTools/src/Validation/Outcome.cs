/*
 * Flag values for validation outcomes, one bit per outcome.
 */
using System;

namespace Dravarix.Base.Tools.Validation
{
    [Flags] public enum Outcome
    {
        Fail = 0x1,
        Warn = 0x2,
        Fixed = 0x4,
        Skip = 0x8,
        Pass = 0x10
    }
}
