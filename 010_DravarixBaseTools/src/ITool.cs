/*
 * Exposes the elements a tool has touched and lets the tool reload.
 */
using Dravarix.Base.Addin.Elements;
using System.Collections.Generic;

namespace Dravarix.Base.Tools
{
    public interface ITool
    {
        IEnumerable<IAddinElement> TouchedElements { get; }
        void Reload();
    }
}
