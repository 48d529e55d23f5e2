using Dravarix.Base.Addin.Infrastructure;

namespace Dravarix.Base.Addin.UserInterface.TextBoxes
{
	/// <summary>
	/// A text box for a distance, read and shown by the distance converter of the add-in.
	/// </summary>
	public class DistanceTextBox : NumericTextBox
	{
		public DistanceTextBox()
		{
			if (this.InDesignMode())
			{
				return;
			}

			MinimalChange = 0.25;
			FormatValueFunc = value => value.FormatAsDistance();
		}

		protected override bool TryParseText(string text, out double value) =>
			AddinConfiguration.DistanceConverter.TryParse(text, out value);
	}
}
