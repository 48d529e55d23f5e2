/*
 * Exposes revision data stored as user-defined attributes on a text element. Each field is read
 * and written through a UDA factory that the static constructor creates once. The date is stored
 * as a compact yyyyMMddHHmmss string and converted for display into a short day-month-year text
 * that falls back through several formats. If the revision number definition does not exist, all
 * the factories stay null.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Attributes.Udas;
using Dravarix.Core.Elements.Design;
using System;
using System.Globalization;
using System.Text;
using Dravarix.Base.Utils.App;

namespace Dravarix.Core.Construction.Revision
{
    public class AvevaDesignRevision : IDesignRevision
    {
        private static readonly IUdaFactory RevisionNumUdaFactory;
        private static readonly IUdaFactory RevisionShortcutUdaFactory;
        private static readonly IUdaFactory RevisionDateUdaFactory;
        private static readonly IUdaFactory RevisionPlannerUdaFactory;
        private static readonly IUdaFactory RevisionDescriptionUdaFactory;

        static AvevaDesignRevision()
        {
            var udas = RevisionUdas.Instance;
            // Only the number definition is checked; when it is absent, none of the five factories
            // is created.
            if (!udas.Number.Exists()) return;

            RevisionNumUdaFactory = UdaFactory.Create(udas.Number);
            RevisionShortcutUdaFactory = UdaFactory.Create(udas.Shortcut);
            RevisionDateUdaFactory = UdaFactory.Create(udas.Date);
            RevisionPlannerUdaFactory = UdaFactory.Create(udas.Planner);
            RevisionDescriptionUdaFactory = UdaFactory.Create(udas.Description);
        }

        public AvevaDesignRevision(IText text)
        {
            TextElement = text;
        }

        private IText TextElement { get; }

        public int Number
        {
            get => RevisionNumUdaFactory.GetIntegerUda(TextElement).Get();
            set => RevisionNumUdaFactory.GetIntegerUda(TextElement).Set(value);
        }

        public string Shortcut
        {
            get => RevisionShortcutUdaFactory.GetStringUda(TextElement).Get();
            set => RevisionShortcutUdaFactory.GetStringUda(TextElement).Set(value);
        }

        public string InternalDate
        {
            get => RevisionDateUdaFactory.GetStringUda(TextElement).Get();
            set => RevisionDateUdaFactory.GetStringUda(TextElement).Set(value);
        }

        public string Planner
        {
            get => RevisionPlannerUdaFactory.GetStringUda(TextElement).Get();
            set => RevisionPlannerUdaFactory.GetStringUda(TextElement).Set(value);
        }

        public string Description
        {
            get => RevisionDescriptionUdaFactory.GetStringUda(TextElement).Get();
            set => RevisionDescriptionUdaFactory.GetStringUda(TextElement).Set(value);
        }

        /// <summary>
        /// Reads convert the stored string to display text, but writes store the value unchanged,
        /// so the setter expects the yyyyMMddHHmmss form rather than the display form.
        /// </summary>
        public string Date
        {
            get => DateTimeToUser(InternalToDateTimeOrNull(InternalDate));
            set => InternalDate = value;
        }

        /// <summary>
        /// The result of TryParseExact is ignored: a failed parse leaves DateTime.MinValue, which
        /// DateTimeToUser turns into "Invalid Date".
        /// </summary>
        private DateTime InternalToDateTimeOrNull(string internalDate)
        {
            DateTime.TryParseExact(internalDate, "yyyyMMddHHmmss",
                CultureInfo.InvariantCulture, DateTimeStyles.None, out var result);
            return result;
        }

        private string DateTimeToUser(DateTime dateTime)
        {
            if (dateTime.Equals(DateTime.MinValue))
                return "Invalid Date";

            //Rtf is really bad at displaying UTF-8
            //LanguageExtension with $Lde$ uses UTF-8 so it cannot be used here
            //The tag $Ldr$ does not uses UTF-8 but always display in English and is not helpful

            //First try the current culture
            var date = dateTime.ToString("dd MMM yyyy");
            // A candidate is accepted only if every character takes one byte in UTF-8 and the text
            // fits in 12 characters. For example, "05 März 2024" has 12 characters but 13 bytes
            // because of "ä", so the numeric form "05 03 2024" is tried next.
            if (Encoding.UTF8.GetByteCount(date) != date.Length || date.Length > 12)
                date = dateTime.ToString("dd MM yyyy");

            //Then switch to English
            if (Encoding.UTF8.GetByteCount(date) != date.Length || date.Length > 12)
                date = dateTime.ToString("dd MMM yyyy", CultureInfo.CreateSpecificCulture("en-US"));

            //Still, no success, probably UTF-8
            if (Encoding.UTF8.GetByteCount(date) != date.Length || date.Length > 12)
                date = dateTime.ToString("dd MM yyyy", CultureInfo.CreateSpecificCulture("en-US"));

            // If every check fails, the last candidate, the numeric en-US form, is returned
            // without further checking.
            return date;
        }
    }
}
