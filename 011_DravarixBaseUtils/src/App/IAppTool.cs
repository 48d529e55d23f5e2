/*
 * Names a tool by an id and supplies two delegates: one builds the tool's form from a string, one
 * reports whether the tool is available.
 */
using System;
using System.Windows.Forms;

namespace Dravarix.Base.Utils.App
{
    public interface IAppTool
    {
        string ToolId { get; }
        Func<string, Form> CreateForm { get; }
        Func<bool> IsAvailable { get; }
    }
}
