/*
 * Disposable wrapper exposing its object with covariant type T.
 */
using System;

namespace Dravarix.Base.Utils
{
    public interface IComWrapper<out T>: IDisposable
    {
        T Object { get; }
    }
}
