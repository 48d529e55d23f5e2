using Dravarix.Base.Utils.App;
using System;

namespace Dravarix.Core.PmlNet
{
    /// <summary>
    ///     The role of <see cref="PmlProject"/>, with the members it offers.
    /// </summary>
    public interface IDravarixProject
    {
        string Code { get; }
        string Description { get; }
        string Id { get; }
        string Message { get; }
        string Name { get; }
        string Number { get; }
        string Caption { get; }
    }
}
