/*
 * Buffers PML command strings for one aid number and sends them to the host as a single batch.
 * Each Draw method validates its arguments and appends one or more commands to the shared Commands
 * list. Some draws first add a once-per-batch translucency setting, or a colour-code setup that
 * the following draw call refers to. Flush runs the whole list through PmlCommands.RunBatch and
 * then empties it. ResetCommands instead hands the list to the caller unsent. Clear starts a new
 * batch with a command that hides everything already drawn under this aid number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.GraphicalAids;
using Dravarix.Base.Geometry;
using Dravarix.Core.Geometry;
using Dravarix.Core.Interop.Design;
using Dravarix.Core.PmlNet;
using Dravarix.Base.Addin.Infrastructure;

namespace Dravarix.Core.Interop.GraphicalAid
{
    /// <summary>
    /// Graphical aid functions using the 'aid' PML object.
    /// In contrast to the <see cref="Dravarix.Core.Interop.GraphicalAid.AvevaGraphicalAids"/> this class is meant
    /// for temporary graphical output at a specific number and with a specific color and style, not for permanent
    /// debug output.
    /// </summary>
    /// <seealso cref="IGraphicalAids" />
    public class StyledGraphicalAids : IGraphicalAids
    {
        #region Fields

        /// <summary>
        /// PML variable that the colour setup commands assign and that the arc draw command reads,
        /// so both must use this same name.
        /// </summary>
        private const string ColorCodeVariable = "!colourCode";

        /// <summary>
        /// Every command emitted by this instance carries this number, which lets Clear hide all of
        /// them together.
        /// </summary>
        private readonly int AidNumber;
        private readonly AidLineStyle Style;
        /// <summary>
        /// Holds the integer value of the DefaultPdmsColor passed in; HaveColorAndStyle tests
        /// whether it is above zero.
        /// </summary>
        private readonly int ColourCode;
        private readonly int Translucency;

        private List<string> Commands;

        /// <summary>
        /// Set when the translucency command is queued; only Clear sets these two flags back to
        /// false, while Flush and ResetCommands leave them as they are.
        /// </summary>
        private bool IssuedTranslucencyCommand;
        private bool IssuedColorCodeInitializerCommand;

        #endregion

        #region Constructors

        /// <summary>
        /// Uses a solid line style and the default colour, so whether colour-and-style drawing
        /// applies depends on the integer value of DefaultPdmsColor.Default.
        /// </summary>
        public StyledGraphicalAids(int aidNumber, int translucency = 0)
            : this(aidNumber, AidLineStyle.Solid, DefaultPdmsColor.Default, translucency)
        {
        }

        public StyledGraphicalAids(int aidNumber, AidLineStyle style, DefaultPdmsColor colourCode, int translucency = 0)
        {
            // Translucency is a percentage from 0 to 100; for example 50 becomes "AID TRANSLUCENCY
            // 50" the first time a solid shape is drawn.
            if (translucency < 0 || translucency > 100)
            {
                throw new ArgumentOutOfRangeException(nameof(translucency));
            }

            AidNumber = aidNumber;
            Style = style;
            ColourCode = (int)colourCode;
            Translucency = translucency;

            IssuedTranslucencyCommand = false;
            IssuedColorCodeInitializerCommand = false;
            Commands = new List<string>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// When false, lines use the plain AID LINE syntax, and arcs take their colour from the
        /// AIDS colour setting instead of ColourCode.
        /// </summary>
        private bool HaveColorAndStyle => ColourCode > 0;

        #endregion

        #region Mehtods

        /// <summary>
        /// Translucency applies to the filled shapes (box, cylinder, sphere), so it is queued just
        /// before the first of them after construction or Clear.
        /// </summary>
        private void AddTranslucencyCommand()
        {
            if (!IssuedTranslucencyCommand)
            {
                Commands.Add($"AID TRANSLUCENCY {Translucency}");
                IssuedTranslucencyCommand = true;
            }
        }

        /// <summary>
        /// Must run before any command that reads ColorCodeVariable, so that the variable holds a
        /// code when the draw executes.
        /// </summary>
        private void AddColorCodeInitializerCommand()
        {
            if (!IssuedColorCodeInitializerCommand)
            {
                // A positive code is assigned directly; for example, ColourCode 5 yields
                // "!colourCode = 5".
                if (HaveColorAndStyle)
                {
                    Commands.Add($"{ColorCodeVariable} = {ColourCode}");
                }
                else
                {
                    // With no explicit colour, the code is taken from the current AIDS colour
                    // through a COLOUR object.
                    Commands.Add("var !colourName COLOUR AIDS");
                    Commands.Add("!colourObject = object COLOUR(!colourName)");
                    Commands.Add($"{ColorCodeVariable} = !colourObject.code");
                }
            }
        }

        /// <summary>
        /// Drops any queued commands that have not been sent. The hide command then becomes the
        /// first command of the next batch, so the old graphics disappear when that batch is
        /// flushed.
        /// </summary>
        public void Clear()
        {
            Commands.Clear();

            IssuedTranslucencyCommand = false;
            IssuedColorCodeInitializerCommand = false;

            Commands.Add($"!!aidNumbers.hide({AidNumber})");
        }

        public void DrawArc(IOrientedPlane plane, double startAngle, double endAngle, double radius, bool antiClockwise)
        {
            if (plane == null)
            {
                throw new ArgumentNullException(nameof(plane));
            }

            if (radius <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(radius));
            }

            Commands.Add(
                $"!arc = object Arc( {plane.AnchorPosition.FormatAsAddinPosition()} WRT /* , {plane.Orientation} , {startAngle.FormatAsNumber()} , {endAngle.FormatAsNumber()} , {radius.FormatAsNumber()} , {antiClockwise.ToPmlFormat()})");

            // Queued between creating the arc object and drawing it, because the draw call passes
            // the colour variable by name.
            AddColorCodeInitializerCommand();

            // The line style enum is passed as its integer value.
            Commands.Add($"!arc.draw({AidNumber}, {(int)Style}, {ColorCodeVariable})");
        }

        public void DrawArc(IPosition start, IPosition end, IPosition through)
        {
            if (start == null)
            {
                throw new ArgumentNullException(nameof(start));
            }

            if (end == null)
            {
                throw new ArgumentNullException(nameof(end));
            }

            if (through == null)
            {
                throw new ArgumentNullException(nameof(through));
            }

            Commands.Add($"AID ARC NUMBER {AidNumber} {start.FormatAsAddinPosition()} WRT /* TO {end.FormatAsAddinPosition()} WRT /* THRU {through.FormatAsAddinPosition()}");

        }

        public void DrawArrow(IPosition start, IDirection direction, double length, double headProportion)
        {
            if (start == null)
            {
                throw new ArgumentNullException(nameof(start));
            }

            if (direction == null)
            {
                throw new ArgumentNullException(nameof(direction));
            }

            if (length <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(length));
            }

            // The arrow head proportion is a fraction of the whole arrow length; for example, 0.25
            // with length 100 gives a 25 mm head.
            if (headProportion < 0 || headProportion > 1)
            {
                throw new ArgumentOutOfRangeException(nameof(headProportion));
            }

            Commands.Add($"AID ARROW NUMBER {AidNumber} AT {start.FormatAsAddinPosition()} WRT /* DIR {direction.FormatAsAddinDirection()} HEIGHT {length.FormatAsNumber()}mm PROP {headProportion.FormatAsNumber()}");
        }

        public void DrawBox(IPosition center, IOrientation orientation, double xlen, double ylen, double zlen, bool fill = true)
        {
            if (center == null)
            {
                throw new ArgumentNullException(nameof(center));
            }

            if (orientation == null)
            {
                throw new ArgumentNullException(nameof(orientation));
            }

            if (xlen <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(xlen));
            }

            if (ylen <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(ylen));
            }

            if (zlen <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(zlen));
            }

            if (orientation == null)
            {
                throw new ArgumentNullException(nameof(orientation));
            }

            // Added before the box command so that the translucency setting takes effect before
            // the shape is drawn.
            AddTranslucencyCommand();

            Commands.Add($"AID BOX NUMBER {AidNumber} AT {center.FormatAsAddinPosition()} WRT /* ORI {orientation.ToPmlFormat()} XLEN {xlen.FormatAsNumber()}mm YLEN {ylen.FormatAsNumber()}mm ZLEN {zlen.FormatAsNumber()}mm FILLED {(fill ? "ON" : "OFF")}");
        }

        public void DrawFilledCylinder(IPosition center, IOrientation orientation, double diameter, double height)
        {
            if (center == null)
            {
                throw new ArgumentNullException(nameof(center));
            }

            if (orientation == null)
            {
                throw new ArgumentNullException(nameof(orientation));
            }

            if (diameter <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(diameter));
            }

            if (height <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(height));
            }

            AddTranslucencyCommand();

            Commands.Add($"AID CYLI NUMBER {AidNumber} AT {center.FormatAsAddinPosition()} WRT /* ORI {orientation.ToPmlFormat()} DIA {diameter.FormatAsNumber()}mm HEIG {height.FormatAsNumber()}mm FILLED ON");
        }

        public void DrawFilledSphere(IPosition center, double diameter)
        {
            if (center == null)
            {
                throw new ArgumentNullException(nameof(center));
            }

            if (diameter <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(diameter));
            }

            AddTranslucencyCommand();

            Commands.Add($"AID SPHERE NUMBER {AidNumber} {center.FormatAsAddinPosition()} WRT /* DIA {diameter.FormatAsNumber()}mm");
        }

        public void DrawLine(IPosition start, IPosition end)
        {
            if (start == null)
            {
                throw new ArgumentNullException(nameof(start));
            }

            if (end == null)
            {
                throw new ArgumentNullException(nameof(end));
            }

            // Points closer than 0.1 to each other count as identical, and no command is queued
            // for them.
            if (start.EqualsAlmost(end, 0.1))
            {
                // It is not allowed to draw a line from a point to itself
                return;
            }

            // The styled path draws through a Line object with the numeric colour directly, so it
            // does not need the colour variable setup that arcs use.
            if (HaveColorAndStyle)
            {
                Commands.Add($"!line = object Line( {start.FormatAsAddinPosition()} WRT /* , {end.FormatAsAddinPosition()} WRT /* )");
                Commands.Add($"!line.draw({AidNumber}, {(int)Style}, {ColourCode})");
            }
            else
            {
                Commands.Add($"AID LINE NUMBER {AidNumber} {start.FormatAsAddinPosition()} WRT /* TO {end.FormatAsAddinPosition()} WRT /*");
            }
        }

        public void DrawText(IPosition position, IOrientation orientation, string text, double fontSize)
        {
            if (position == null)
            {
                throw new ArgumentNullException(nameof(position));
            }

            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }

            // The text is quoted for PML by EnquoteString; orientation and fontSize are not
            // included in the command.
            Commands.Add($"AID TEXT NUMBER {AidNumber} {PmlCommands.EnquoteString(text)} AT {position.FormatAsAddinPosition()} WRT /*");

        }

        #endregion

        /// <summary>
        /// Returns the current commands and clears the list of commands
        /// </summary>
        public IEnumerable<string> ResetCommands()
        {
            // The caller takes the existing list, and a fresh list replaces it. Later draws
            // therefore go into the new list and never appear in the returned one.
            List<string> commands = Commands;
            Commands = new List<string>();
            return commands;
        }

        /// <summary>
        /// An empty buffer sends nothing to PML. The finally block empties the buffer even when
        /// RunBatch throws, so commands from a failed batch are discarded rather than sent again
        /// with the next Flush.
        /// </summary>
        public virtual void Flush()
        {
            try
            {
                //should only try if there is something in the list.
                //sometimes flush is called but nothing is out! i.e. in support templating window args
                if (Commands.Any())
                {
                    // All queued commands go to PML as one batch, in the order they were added.
                    PmlCommands.RunBatch(Commands);
                }
            }
            finally
            {
                Commands.Clear();
            }
        }
    }
}
