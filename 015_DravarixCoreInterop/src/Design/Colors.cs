/*
 * Reads the host's aid colour code and looks up RGB values in the Core3D colour table.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Aveva.Core3D.Graphics;
using Dravarix.Core.PmlNet;

#nullable enable

namespace Dravarix.Core.Interop.Design
{
    public static class Colors
    {
        public static int GetAidColorIndex()
        {
            // PML returns the code as a double, so it is unboxed as double and then truncated to
            // int.
            return (int)(double)PmlCommands.RunBatch(
                "var !name COLOUR AIDS",
                "!col = object COLOUR(!name)",
                "return !col.code")!;
        }

        public static Color FindPdmsColorByIndex(int index)
        {
            Colour[] colourTable = Colours.ColourTable();
            foreach (Colour c in colourTable)
            {
                if (c.Index == index)
                {
                    return Color.FromArgb(c.Red, c.Green, c.Blue);
                }
            }
            // Color.Empty means no entry has that index; otherwise the first match wins.
            return Color.Empty;
        }
    }
}
