/*
 * Pairs an object with a Type stated alongside it.
 */
using System;

namespace Dravarix.Base.Utils
{
    public interface ITypedObject
    {
        Type Type { get; }
        object Object { get; }
    }
}
