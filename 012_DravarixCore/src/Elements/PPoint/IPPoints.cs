using Aveva.Core.Database;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace Dravarix.Core.Elements.PPoint
{
    /// <summary>
    ///     The role of <see cref="PPoints"/>, with the members it offers.
    /// </summary>
    public interface IPPoints : IEnumerable<IPPoint>
    {
        IPPoint this[int number] { get; }
        bool Contains(int number);
    }
}
