/*
 * Asks the user for a rectangle, a line, a sheet position or an element through blocking PML
 * prompts, and turns the reply into the add-in's geometry or element types. Every pick follows the
 * same path: set the prompt text, run a PML batch that waits until the pick ends, build the
 * result, and restore the prompt line in a finally block. Only the escape error is caught inside
 * each pick. Other exceptions go to ExceptionHandling.WarnAndIgnoreException, and the captured
 * result then stays null when control returns.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Dravarix.Base.Addin;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Draft;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Interop.EventDrivenGraphics
{
    public static class DraftPicks
    {
        /// <summary>
        /// Returns null when the pick is escaped or fails; otherwise the two picked corners go to
        /// Rectangle.FromPoints in the order returned, in millimetres.
        /// </summary>
        public static Rectangle? PickRectangleOrNull(string? prompt = null)
        {
            Rectangle? rect = default;

            // Only the PML error with module 61 and number 528, which the code treats as an
            // escaped pick, is caught inside; any other exception leaves the lambda and reaches
            // ExceptionHandling.WarnAndIgnoreException with the caption given below.
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                // Unlike the other picks, this batch first dismisses any earlier prompt and
                // switches the prompt on and off before loading the new one; the finally block
                // then leaves the prompt line dismissed and on, whatever happened.
                try
                {
                    // A null or empty prompt falls back to the default text; the captured
                    // parameter itself is overwritten inside the lambda.
                    prompt = string.IsNullOrEmpty(prompt) ? "Pick rectangle:" : prompt;
                    // split returns values in mm
                    object[] area = (object[])PmlCommands.RunBatch(
                        "prompt dismiss"
                        , "prompt on"
                        , "prompt off"
                        , "prompt load escape " + PmlCommands.EnquoteString(prompt)
                        , "var !area RSHPOS @"
                        , "!split = !area.split()"
                        , "!result = object Array()"
                        , "!result.append(object Real(!split[2]) / 1mm)"
                        , "!result.append(object Real(!split[4]) / 1mm)"
                        , "!result.append(object Real(!split[6]) / 1mm)"
                        , "!result.append(object Real(!split[8]) / 1mm)"
                        , "return !result");
                    // RunBatch hands back the PML array as object[] of doubles built from split
                    // tokens 2, 4, 6 and 8, which this code reads as two x/y pairs: area[0..1] and
                    // area[2..3].
                    rect = Rectangle.FromPoints(
                        XYPositionExtensions.Create((double)area[0], (double)area[1]),
                            XYPositionExtensions.Create((double)area[2], (double)area[3]));
                }
                catch (Aveva.Core.PMLNet.PMLNetException exception)
                when (exception.ModuleNumber == 61 && exception.ErrorNumber == 528)
                {
                    // pick was escaped, do nothing
                }
                finally
                {
                    // don't leave an artifact on the screen
                    PmlCommands.Run("prompt dismiss", "prompt on");
                }
            },
            "Unhandled Exception");

            // Still null unless both the batch and the conversion completed.
            return rect;
        }

        /// <summary>
        /// Same flow as the rectangle pick but with LSHPOS, and the two returned points become the
        /// ends of an XYBoundedLine in the order returned; no leading prompt dismiss is sent.
        /// </summary>
        public static XYBoundedLine? PickLineOrNull(string? prompt = null)
        {
            XYBoundedLine? line = default;

            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                try
                {
                    prompt = string.IsNullOrEmpty(prompt) ? "Pick line:" : prompt;
                    // split returns values in mm
                    object[] area = (object[])PmlCommands.RunBatch(
                        "prompt off",
                        "prompt load escape " + PmlCommands.EnquoteString(prompt),
                        "var !area LSHPOS @",
                        "!split = !area.split()",
                        "!result = object Array()",
                        "!result.append(object Real(!split[2]) / 1mm)",
                        "!result.append(object Real(!split[4]) / 1mm)",
                        "!result.append(object Real(!split[6]) / 1mm)",
                        "!result.append(object Real(!split[8]) / 1mm)",
                        "return !result");
                    line = new XYBoundedLine(
                        XYPositionExtensions.Create((double)area[0], (double)area[1]),
                            XYPositionExtensions.Create((double)area[2], (double)area[3]));
                }
                catch (Aveva.Core.PMLNet.PMLNetException exception)
                when (exception.ModuleNumber == 61 && exception.ErrorNumber == 528)
                {
                    // pick was escaped, do nothing
                }
                finally
                {
                    // don't leave an artifact on the screen
                    PmlCommands.Run("prompt dismiss", "prompt on");
                }
            },
            "Unhandled Exception");

            return line;
        }

        /// <summary>
        /// Uses SHPOS, and the batch keeps only split tokens 2 and 4, so a single x/y pair in
        /// millimetres comes back.
        /// </summary>
        public static IXYPosition? PickSheetPositionOrNull(string? prompt = null)
        {
            IXYPosition? point = default;

            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                try
                {
                    prompt = string.IsNullOrEmpty(prompt) ? "Pick position:" : prompt;
                    // split returns values in mm
                    object[] area = (object[])PmlCommands.RunBatch(
                        "prompt off",
                        "prompt load escape " + PmlCommands.EnquoteString(prompt),
                        "var !point SHPOS @",
                        "!split = !point.split()",
                        "!result = object Array()",
                        "!result.append(object Real(!split[2]) / 1mm)",
                        "!result.append(object Real(!split[4]) / 1mm)",
                        "return !result");
                    point = XYPositionExtensions.Create((double)area[0], (double)area[1]);
                }
                catch (Aveva.Core.PMLNet.PMLNetException exception)
                when (exception.ModuleNumber == 61 && exception.ErrorNumber == 528)
                {
                    // pick was escaped, do nothing
                }
                finally
                {
                    // don't leave an artifact on the screen
                    PmlCommands.Run("prompt dismiss", "prompt on");
                }
            },
            "Unhandled Exception");

            return point;
        }

        /// <summary>
        /// The VIEW filter limits IDENTIFY to views, which is why the returned element is cast to
        /// IView.
        /// </summary>
        public static IView? PickViewOrNull(string? prompt = null)
            => (IView?)PickTypedElementOrNull("VIEW", prompt);

        /// <summary>
        /// An empty type string leaves IDENTIFY without a type filter, so any element can be
        /// picked.
        /// </summary>
        public static IElement? PickElementOrNull(string? prompt = null)
            => PickTypedElementOrNull("", prompt);

        /// <summary>
        /// Shared by the view and element picks; types is pasted unquoted into the IDENTIFY
        /// command, so it must be PML type text or empty.
        /// </summary>
        private static IElement? PickTypedElementOrNull(string types, string? prompt = null)
        {
            IElement? element = default;

            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                try
                {
                    prompt = string.IsNullOrEmpty(prompt) ? "Pick element:" : prompt;
                    // The batch returns the picked element's name as a string, and
                    // ElementFactory.GetOrNull resolves it; that result is returned as is.
                    var elementName = (string?)PmlCommands.RunBatch(
                        "prompt off",
                        "prompt load escape " + PmlCommands.EnquoteString(prompt),
                        $"var !name IDENTIFY {types} @",
                        "return !name");
                    element = ElementFactory.GetOrNull(elementName!);
                }
                catch (Aveva.Core.PMLNet.PMLNetException exception)
                when (exception.ModuleNumber == 61 && exception.ErrorNumber == 528)
                {
                    // pick was escaped, do nothing
                }
                finally
                {
                    // don't leave an artifact on the screen
                    PmlCommands.Run("prompt dismiss", "prompt on");
                }
            },
            "Unhandled Exception");
            return element;
        }
    }
}
