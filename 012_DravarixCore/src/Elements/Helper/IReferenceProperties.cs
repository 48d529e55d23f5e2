using Aveva.Core.Database;
using System.Linq;
using System.Text.RegularExpressions;
using System;

namespace Dravarix.Core.Elements.Helper
{
    /// <summary>
    ///     The role of <see cref="ReferenceProperties"/>, with the members it offers.
    /// </summary>
    public interface IReferenceProperties
    {
        string[] Names { get; }
        double GetDoubleProperty(string name);
        string GetStringProperty(string name);
        bool Exists(string name);
        double this[string name] { get; }
        double GetOrDefault(double defaultValue, params string[] names);
    }
}
