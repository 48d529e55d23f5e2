/*
 * Request context whose Commit, Abort and Dispose have no effect.
 */
using System;

namespace Dravarix.Base.Utils.Requests
{
    public class EmptyRequestContext : IRequestContext, IDisposable
    {
        public void Commit()
        {
        }

        public void Abort()
        {
        }

        public void Dispose()
        {
        }
    }
}
