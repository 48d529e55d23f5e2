/*
 * Flags that state which parts of a typical are locked.
 */
using System;

namespace Dravarix.Base.Tools.Templates.Typicals
{
    [Flags]
    public enum LockMode
    {
        NeverLocked = 0,
        Unlocked = 1,
        Profiles = 2,
        Connections = 4,
        All = Profiles | Connections
    }
}
