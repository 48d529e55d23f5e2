using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Configuration
{
    /// <summary>
    /// A captioned group of present properties that join it via Register, plus an
    /// AllPresentIfRequired state.
    /// </summary>
    public interface IPropertyGroup
    {
        string Caption { get; }

        IEnumerable<IPresentProperty> Properties { get; }

        IPresentState AllPresentIfRequired { get; }

        void Register(IPresentProperty property);
    }
}
