/*
 * Named interval from Start to End along a girder that VicinitySlot compares. ToString returns
 * Caption, so clash messages show it.
 */
using System;

namespace Dravarix.Base.Tools.Validation.Checks.ClashChecks;

internal class SlotBlocker
{
    public SlotBlocker(String caption, Double start, Double end)
    {
        Caption = caption;
        Start = start;
        End = end;
    }

    #region Owner

    public String Caption { get; }

    #endregion

    #region Blocker extensions

    public Double Start { get; }

    public Double End { get; }

    #endregion

    public override String ToString() => Caption;
}
