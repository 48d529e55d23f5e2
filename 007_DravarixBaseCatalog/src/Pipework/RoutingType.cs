/*
 * Flag bits 1 to 64 with no zero member, so Pipe | Hvac is 6.
 */
using System;

namespace Dravarix.Base.Catalog.Pipework
{
    [Flags]
    public enum RoutingType
    {
        Unknown = 1,
        Pipe = 2,
        Hvac = 4,
        CableTray = 8,
        CableWay = 16,
        Hanger = 32,
        Rest = 64,
    }
}
