/*
 * Extends Description with a length provider. The provider supplies the actual length and the
 * labels that replace the {Length} and {ConsoleLength} placeholders in the part text. When the
 * length cannot be ordered and the text had no placeholder, an invalid-length note is appended
 * instead.
 */
using Dravarix.Base.Catalog.Data.Description.Part;
using Dravarix.Base.Catalog.Listing.Description;

namespace Dravarix.Core.Listing.Description
{
	public class LengthBasedDescription : Description
	{
		public const string LENGTH_PLACEHOLDER = "{Length}";
		public const string CONSOLE_LENGTH_PLACEHOLDER = "{ConsoleLength}";

		protected readonly ILengthProvider LengthProvider;

		/// <summary>
		/// The console flag is read from the German text whatever language is configured, so a part
		/// counts as console whenever its German text contains {ConsoleLength}.
		/// </summary>
		public LengthBasedDescription(IDescriptionConfig config, IPartDescription partDescription, ILengthProvider lengthProvider)
			: base(config, partDescription, partDescription.GetDescriptionText(Base.Catalog.Data.Description.Common.DravarixLanguage.German).Contains(CONSOLE_LENGTH_PLACEHOLDER))
		{
			LengthProvider = lengthProvider;
		}

		public override double? ActualLength => LengthProvider.ActualLength;

		public override string Text
		{
			get
			{
				var result = base.Text;
				// Recorded before replacement, because afterwards the placeholders are gone and
				// the check below could no longer see them.
				var hadPlaceholder = result.Contains(LENGTH_PLACEHOLDER) || result.Contains(CONSOLE_LENGTH_PLACEHOLDER);

				if (result.Contains(LENGTH_PLACEHOLDER))
					result = result.Replace(LENGTH_PLACEHOLDER, LengthLabel);

				if (result.Contains(CONSOLE_LENGTH_PLACEHOLDER))
					result = result.Replace(CONSOLE_LENGTH_PLACEHOLDER, ConsoleLengthLabel);


				// For example, "Rail" with an unorderable length becomes "Rail - " followed by the
				// localized invalid-length text, whereas "Rail {Length}" only gets its label.
				if (LengthProvider.ActualLengthIsNotOrderable && !hadPlaceholder)
					result += " - " + ResourceProvider.BaseResource.Get(Config.Language, "DESCRIPTION INVALID LENGTH");

				return result;
			}
		}

		protected virtual string LengthLabel => LengthProvider.LengthLabel;
		protected virtual string ConsoleLengthLabel => LengthProvider.ConsoleLengthLabel;
	}
}
