// Stand-in of the CAD host's core (Aveva.Core.Database): the internal current element and the draft commands it
// takes. DbElement.CoreValue gives the pointer the host's native core knows the element by; the native stand-in of
// Core.dll (stubs/AvevaCoreNative) hands it back from elGoto, and the element it names becomes the current element.
// A command the PML stand-in does not know otherwise goes, where the current element lies in a drawing database, to
// that element as a draft command "KEYWORD VALUE": the keywords below set their attribute to one of the words the
// host knows for it (upper case), CRIT to an expression (NULREF unsets it). Any other command, or a word not known
// for the keyword, is an error there. A draft primitive with a position is created with its draft point (PPOS).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Aveva.Core.Utilities.Messaging;

namespace Aveva.Core.Database
{
    internal static class DraftCommands
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        private delegate bool GotoFunction(IntPtr element);

        [DllImport("Core.dll")]
        private static extern void coreSetGoto(GotoFunction function);

        // Kept for as long as the native core may call it; each application domain has its own.
        private static readonly GotoFunction Goto = GoTo;

        private static readonly Dictionary<string, (DbAttribute Attribute, string[] Words)> Keywords =
            new Dictionary<string, (DbAttribute, string[])>(StringComparer.OrdinalIgnoreCase)
            {
                ["JUST"] = (DbAttributeInstance.JUST, Words("LEFT CENTRE RIGHT TEMPLATE")),
                ["ALIGN"] = (DbAttributeInstance.ALIGN, Words("BBODY HBODY TBODY BASE HHEIGHT TEMPLATE")),
                ["OCODE"] = (DbAttributeInstance.OCOD, Words("CENTRE LEFTSIDE RIGHTSIDE BOTTOMLEFT BOTTOMSIDE BOTTOMRIGHT TOPLEFT TOPSIDE TOPRIGHT CIRCUMREFERENCE FOCUS APEX BASE")),
                ["DTER"] = (DbAttributeInstance.DTER, Words("OFF DOTS NARROWDARTS OBLIQUES OPENARROWS OPENDOTS SLASHES WIDEDARTS ARROWS")),
                ["BAIN"] = (DbAttributeInstance.BAIN, Words("BEFORE AFTER")),
                ["RCODE"] = (DbAttributeInstance.RCOD, Words("LEFT UP RIGHT DOWN")),
                ["VTYPE"] = (DbAttributeInstance.VTYP, Words("WIRELINE MWIRELINE WIREHLINE LOCAL GLOBAL UNIVERSAL")),
            };

        private static readonly DbElementType[] PositionedPrimitives =
        {
            DbElementTypeInstance.TEXTPRIMITIVE, DbElementTypeInstance.RECTANGLE, DbElementTypeInstance.CIRCLE, DbElementTypeInstance.ELLIPSE,
            DbElementTypeInstance.DIAMOND, DbElementTypeInstance.ETRIANGLE, DbElementTypeInstance.SYMBOL, DbElementTypeInstance.TABLE,
        };

        private static string[] Words(string words) => words.Split(' ');

        /// <summary>The pointer that identifies the element to the native core.</summary>
        internal static IntPtr CoreValue(ElementData data)
        {
            // Given again each time: the native core is one a process, and another domain may have given its own.
            coreSetGoto(Goto);
            if (data.Core == IntPtr.Zero) data.Core = GCHandle.ToIntPtr(GCHandle.Alloc(data));
            return data.Core;
        }

        /// <summary>The native core's elGoto: the element of the pointer becomes the current element.</summary>
        private static bool GoTo(IntPtr element)
        {
            var target = DbElement.Of((ElementData)GCHandle.FromIntPtr(element).Target);
            if (!target.IsValid) return false;
            CurrentElement.Element = target;
            return true;
        }

        /// <summary>Applies a command to a current element of a drawing database; other current elements ignore it.</summary>
        internal static void Run(string command)
        {
            var element = CurrentElement.Element;
            if (!element.IsValid || element.Data.Db.Type != DbType.DRAFT) return;
            var parts = command.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            var value = parts.Length > 1 ? parts[1].Trim() : "";
            if (parts.Length > 0 && parts[0].Equals("CRIT", StringComparison.OrdinalIgnoreCase) && value.Length > 0)
            {
                if (value.Equals("NULREF", StringComparison.OrdinalIgnoreCase)) element.SetAttributeDefault(DbAttributeInstance.CRIT);
                else element.SetAttribute(DbAttributeInstance.CRIT, value);
            }
            else if (parts.Length > 0 && Keywords.TryGetValue(parts[0], out var keyword))
            {
                if (!keyword.Words.Contains(value.ToUpperInvariant()))
                    throw new PdmsException(new PdmsError(2, 202, $"{value} is not a value of {keyword.Attribute.Name}"));
                element.SetAttribute(keyword.Attribute, value.ToUpperInvariant());
            }
            else
            {
                throw new PdmsException(new PdmsError(41, 2, $"Unknown command {command} for {element.GetElementType().Name}"));
            }
        }

        /// <summary>A draft primitive with a position gets its draft point, which holds the position.</summary>
        internal static void AddDraftPoint(DbElement element)
        {
            if (PositionedPrimitives.Contains(element.GetElementType())) element.CreateLast(DbElementTypeInstance.PPOS);
        }
    }
}
