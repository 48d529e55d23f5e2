namespace Dravarix.Core.Interop.Design
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dravarix.Core.Fluent;
    using Dravarix.Core.Geometry;
    using Dravarix.Core.PmlNet;

    /// <summary>
    /// Provides a means of issuing commands to draw graphical aids according to constant
    /// style and colour.
    /// </summary>
    public class StyledGraphicalAids : IGraphicalAids
    {
        private readonly int AidNumber;
        private readonly AidLineStyle Style;
        private readonly int ColourCode;
        private readonly int Translucency;

        private bool IssuedTranslucencyCommand;
        private bool IssuedColorCodeInitializerCommand;
        private const string ColorCodeVariable = "!colourCode";
        private List<string> Commands;

        private bool HaveColorAndStyle
        {
            get
            {
                return this.ColourCode > 0;
            }
        }

        /// <summary>
        /// Initializes a new <see cref="StyledGraphicalAids"/>, which will use a solid line style and
        /// the system default aid colour to draw the aids.
        /// </summary>
        /// <param name="aidNumber">The aid number.</param>
        /// <param name="translucency">The translucency, a value between 0 and 100. Defaults to 0, which is fully opaque.</param>
        public StyledGraphicalAids(int aidNumber, int translucency = 0)
            : this(aidNumber, AidLineStyle.Solid, DefaultPdmsColor.Undefined, translucency)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="StyledGraphicalAids"/>, using the provided aid style, colour code,
        /// and translucency.
        /// </summary>
        /// <param name="aidNumber">The aid number.</param>
        /// <param name="style">The line style.</param>
        /// <param name="colourCode">The colour code. If zero (the default), the system default colour is used.</param>
        /// <param name="translucency">The translucency, a value between 0 and 100. Defaults to 0, which is fully opaque.</param>
        public StyledGraphicalAids(int aidNumber, AidLineStyle style, DefaultPdmsColor colourCode, int translucency = 0)
        {
            if (translucency < 0 || translucency > 100)
                throw new ArgumentOutOfRangeException(nameof(translucency));

            this.AidNumber = aidNumber;
            this.Style = style;
            this.ColourCode = (int)colourCode;
            this.Translucency = translucency;
            this.IssuedTranslucencyCommand = false;
            this.IssuedColorCodeInitializerCommand = false;
            this.Commands = new List<string>();
        }

        private void AddTranslucencyCommand()
        {
            if (this.IssuedTranslucencyCommand)
                return;
            this.Commands.Add($"AID TRANSLUCENCY {this.Translucency}");
            this.IssuedTranslucencyCommand = true;
        }

        private void AddColorCodeInitializerCommand()
        {
            if (this.IssuedColorCodeInitializerCommand)
                return;
            if (this.HaveColorAndStyle)
            {
                this.Commands.Add($"{ColorCodeVariable} = {this.ColourCode}");
            }
            else
            {
                this.Commands.Add($"var !colourName COLOUR AIDS");
                this.Commands.Add($"!colourObject = object COLOUR(!colourName)");
                this.Commands.Add($"{ColorCodeVariable} = !colourObject.code");
            }
        }

        /// <summary>
        /// Instructs the PDMS database to clear the graphical aids
        /// </summary>
        public void Clear()
        {
            this.Commands.Clear();
            this.IssuedTranslucencyCommand = false;
            this.IssuedColorCodeInitializerCommand = false;
            this.Commands.Add($"!!aidNumbers.hide({this.AidNumber})");
        }

        /// <summary>
        /// Draws an arc according to the specified parameters.
        /// </summary>
        /// <param name="plane">Oriented plane in which the line is drawn.</param>
        /// <param name="startAngle">The start angle in radians.</param>
        /// <param name="endAngle">The end angle in radians.</param>
        /// <param name="radius">The radius.</param>
        /// <param name="antiClockwise">If set to <c>true</c>, the arc is drawn anticlockwise; otherwise, it is drawn clockwise.</param>
        public void DrawArc(IOrientedPlane plane, double startAngle, double endAngle, double radius, bool antiClockwise)
        {
            if (plane == null)
                throw new ArgumentNullException(nameof(plane));
            if (radius <= 0)
                throw new ArgumentOutOfRangeException(nameof(radius));
            this.Commands.Add($"!arc = object Arc( {plane.AnchorPosition} wrt /* , {plane.Orientation} , {PmlCommands.ToPmlFormat(startAngle)} , {PmlCommands.ToPmlFormat(endAngle)} , {PmlCommands.ToPmlFormat(radius)} , {PmlCommands.ToPmlFormat(antiClockwise)})");
            this.AddColorCodeInitializerCommand();
            this.Commands.Add($"!arc.draw({this.AidNumber}, {(int)this.Style}, {ColorCodeVariable})");
        }

        /// <summary>
        /// Draws an arrow according to the specified parameters.
        /// </summary>
        public void DrawArrow(IPosition start, IDirection direction, double length, double headProportion)
        {
            if (start == null)
                throw new ArgumentNullException(nameof(start));
            if (direction == null)
                throw new ArgumentNullException(nameof(direction));
            if (length <= 0)
                throw new ArgumentOutOfRangeException(nameof(length));
            if (headProportion < 0 || headProportion > 1)
                throw new ArgumentOutOfRangeException(nameof(headProportion));
            this.Commands.Add($"AID ARROW NUMBER {this.AidNumber} AT {start} DIR {direction} HEIGHT {PmlCommands.ToPmlFormat(length)}mm PROP {PmlCommands.ToPmlFormat(headProportion)}");
        }

        /// <summary>
        /// Draws a filled box according to the specified parameters.
        /// </summary>
        /// <param name="center">The center of the box.</param>
        /// <param name="orientation">The orientation of the box.</param>
        /// <param name="xlen">The length of the side in the x-direction of the box.</param>
        /// <param name="ylen">The length of the side in the y-direction of the box.</param>
        /// <param name="zlen">The length of the side in the z-direction of the box.</param>
        public void DrawFilledBox(IPosition center, IOrientation orientation, double xlen, double ylen, double zlen)
        {
            if (center == null) throw new ArgumentNullException(nameof(center));
            if (orientation == null) throw new ArgumentNullException(nameof(orientation));
            if (xlen <= 0) throw new ArgumentOutOfRangeException(nameof(xlen));
            if (ylen <= 0) throw new ArgumentOutOfRangeException(nameof(ylen));
            if (zlen <= 0) throw new ArgumentOutOfRangeException(nameof(zlen));
            if (orientation == null)
                throw new ArgumentNullException(nameof(orientation));
            this.AddTranslucencyCommand();
            this.Commands.Add($"AID BOX NUMBER {this.AidNumber} AT {center} wrt /* ORI {orientation} XLEN {PmlCommands.ToPmlFormat(xlen)}mm YLEN {PmlCommands.ToPmlFormat(ylen)}mm ZLEN {PmlCommands.ToPmlFormat(zlen)}mm FILLED ON");
        }

        /// <summary>
        /// Draws a filled cylinder according to the specified parameters.
        /// </summary>
        /// <param name="center">The center of the cylinder.</param>
        /// <param name="orientation">The orientation of the cylinder.</param>
        /// <param name="diameter">The diameter.</param>
        /// <param name="height">The height.</param>
        public void DrawFilledCylinder(
            IPosition center, 
            IOrientation orientation,
            double diameter,
            double height)
        {
            if (center == null)
                throw new ArgumentNullException(nameof(center));
            if (orientation == null)
                throw new ArgumentNullException(nameof(orientation));
            if (diameter <= 0)
                throw new ArgumentOutOfRangeException(nameof(diameter));
            if (height <= 0)
                throw new ArgumentOutOfRangeException(nameof(height));
            this.AddTranslucencyCommand();
            this.Commands.Add($"AID CYLI NUMBER {this.AidNumber} AT {center} wrt /* ORI {orientation} DIA {PmlCommands.ToPmlFormat(diameter)}mm HEIG {PmlCommands.ToPmlFormat(height)}mm FILLED ON");
        }


        /// <summary>
        /// Draws a filled sphere according to the specified parameters.
        /// </summary>
        /// <param name="center">The center of the sphere.</param>
        /// <param name="diameter">The diameter.</param>
        public void DrawFilledSphere(
            IPosition center,
            double diameter)
        {
            if (center == null)
                throw new ArgumentNullException(nameof(center));
            if (diameter <= 0)
                throw new ArgumentOutOfRangeException(nameof(diameter));

            this.AddTranslucencyCommand();
            this.Commands.Add($"AID SPHERE NUMBER {this.AidNumber} AT {center} wrt /* DIA {PmlCommands.ToPmlFormat(diameter)}mm");
        }

        /// <summary>
        /// Draws a line between two given positions.
        /// </summary>
        public void DrawLine(IPosition start, IPosition end)
        {
            if (start == null)
                throw new ArgumentNullException(nameof(start));
            if (end == null)
                throw new ArgumentNullException(nameof(end));
            if (start.EqualsAlmost(end, 0.1))
                // Don't do anything. If PML creates a line aid from a to b, where |a-b|<precision, PDMS gives an error.
                return;
            if (this.HaveColorAndStyle)
            {
                this.Commands.Add($"!line = object Line( {start} wrt /* , {end} wrt /* )");
                this.Commands.Add($"!line.draw({this.AidNumber}, {(int)this.Style}, {this.ColourCode})");
            }
            else
            {
                this.Commands.Add($"AID LINE NUMBER {this.AidNumber} {start} wrt /* TO {end} wrt /*");
            }
        }

        /// <summary>
        /// Draws text at the specified position.
        /// </summary>
        public void DrawText(IPosition position, string text)
        {
            if (position == null)
                throw new ArgumentNullException(nameof(position));
            if (text == null)
                throw new ArgumentNullException(nameof(text));
            this.Commands.Add($"AID TEXT NUMBER {this.AidNumber} {PmlCommands.EnquoteString(text)} AT {position} wrt /*");
        }

        public IEnumerable<string> ResetCommands()
        {
            var result = this.Commands;
            this.Commands = new List<string>();
            return result;
        }

        public virtual void Flush()
        {
            try
            {
                if (this.Commands.Any())
                {
                    PmlCommandsEx.RunBatch(this.Commands);
                }
            }
            finally
            {
                this.Commands.Clear();
            }
        }
    }
}
