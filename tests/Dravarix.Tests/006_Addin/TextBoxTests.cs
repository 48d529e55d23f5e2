/*
 * Tests NumericTextBox and PositionTextBox through subclasses whose Type method sets the text and
 * then raises KeyUp, as a user typing would. Return confirms the text, while any other key only
 * marks it as changed. Invalid text turns the background LightSalmon and leaves the value as it
 * was. The position box parses and formats through the converter set on
 * AddinConfiguration.PositionConverter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Infrastructure;
using Dravarix.Base.Addin.UserInterface.TextBoxes;
using Dravarix.Base.Geometry;
using Xunit;

namespace Dravarix.Tests.Addin
{
    [Collection("006 Addin")]
    public class TextBoxTests
    {
        private class TypedNumericTextBox : NumericTextBox
        {
            public void Type(string text, Keys key)
            {
                // The text is set before the key event so that the box evaluates exactly this text
                // when the key is released.
                Text = text;
                OnKeyUp(new KeyEventArgs(key));
            }
        }

        private class TypedPositionTextBox : PositionTextBox
        {
            public void Type(string text, Keys key)
            {
                Text = text;
                OnKeyUp(new KeyEventArgs(key));
            }
        }

        /// <summary>
        ///     Positions written as three numbers, as the platform's converter writes them in its own way.
        /// </summary>
        private class NumbersPositionConverter : IConverter<IPosition>
        {
            public bool TryParse(string text, out IPosition value)
            {
                // Only exactly three space-separated numbers, parsed in the current culture, count
                // as a position.
                var parts = text.Split(' ');
                value = parts.Length == 3 && double.TryParse(parts[0], out var x) && double.TryParse(parts[1], out var y) && double.TryParse(parts[2], out var z)
                    ? new Position(x, y, z)
                    : null;
                return value != null;
            }

            public string Format(IPosition value) => $"{value.X} {value.Y} {value.Z}";
        }

        [Fact]
        public void NumericTextBoxConfirmsAValidNumberOnReturn()
        {
            var box = new TypedNumericTextBox { DefaultValue = 5 };
            var confirmed = 0;
            // The confirmation event should fire once for the valid text confirmed by Return.
            box.ValidValueChangeConfirmed += (s, e) => confirmed++;

            box.Type("12", Keys.Return);

            Assert.Equal(12, box.Value);
            Assert.Equal(1, confirmed);
            Assert.Equal(SystemColors.Window, box.BackColor);
        }

        [Fact]
        public void NumericTextBoxMarksInvalidTextAndKeepsTheValue()
        {
            var box = new TypedNumericTextBox { DefaultValue = 5 };
            var changed = 0;
            box.ValueChangedButNotConfirmed += (s, e) => changed++;

            // A key other than Return with unparsable text marks the box LightSalmon and raises
            // only the unconfirmed-change event.
            box.Type("twelve", Keys.D2);
            Assert.Equal(Color.LightSalmon, box.BackColor);
            Assert.Equal(1, changed);

            // Confirming the invalid text does not take it over; the value stays at the default 5.
            box.Type("twelve", Keys.Return);
            Assert.Equal(5, box.Value);
        }

        [Fact]
        public void NumericTextBoxReadsBackTheNumberItShowsUnderACommaCulture()
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // Under de-DE, 1.5 is shown as "1,5". Typing the shown text back must parse to 1.5
            // again under the same culture.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var box = new TypedNumericTextBox();
                box.SetValue(1.5);

                box.Type(box.Text, Keys.Return);

                Assert.Equal(1.5, box.Value);
            }
            finally
            {
                // The culture is restored even if an assertion fails, so later tests keep the
                // original culture.
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }

        [Theory]
        [InlineData("", 5d)]
        [InlineData("7 (default)", 7d)]
        public void NumericTextBoxTakesEmptyTextAsDefaultAndStripsTheHint(string text, double expected)
        {
            var box = new TypedNumericTextBox { DefaultValue = 5 };
            // The value 3 is set first so that the typed text visibly replaces it. Empty text
            // falls back to the default 5, and the hint " (default)" is stripped to leave 7.
            box.SetValue(3);

            box.Type(text, Keys.Return);

            Assert.Equal(expected, box.Value);
        }

        [Fact]
        public void PositionTextBoxConfirmsAValidPositionAndRejectsOtherText()
        {
            AddinConfiguration.PositionConverter = new NumbersPositionConverter();
            var box = new TypedPositionTextBox();
            box.SetValue(null);
            // A null position is shown as the text "unset".
            Assert.Equal("unset", box.Text);

            box.Type("1 2 3", Keys.Return);
            Assert.Equal(new[] { 1d, 2d, 3d }, new[] { box.ValueOrNull.X, box.ValueOrNull.Y, box.ValueOrNull.Z });

            box.Type("1 2", Keys.A);
            Assert.Equal(Color.LightSalmon, box.BackColor);
            // "1 2" is not a position, so Return keeps the earlier (1, 2, 3) and Z stays 3.
            box.Type("1 2", Keys.Return);
            Assert.Equal(3d, box.ValueOrNull.Z);

            // Typing the "unset" text back clears the value to null.
            box.Type("unset", Keys.Return);
            Assert.Null(box.ValueOrNull);
        }
    }
}
