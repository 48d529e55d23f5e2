/*
 * Subclass of the PML.NET callable marker that can be applied to any target, more than once.
 */
using System;

namespace Dravarix.Core.PmlNet
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class PmlNetCallableAttribute : Aveva.Core.PMLNet.PMLNetCallable
    {
    }
}
