using Aveva.Core.Database;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace Dravarix.Core.Elements.PPoint
{
    /// <summary>
    ///     The role of <see cref="PPoints"/>, with the members it offers.
    /// </summary>
    public interface IPPoints
    {
        bool Contains(int number);
        IEnumerator<IPPoint> GetEnumerator();
    }
}
