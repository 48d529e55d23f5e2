/*
 * Converts position, direction and orientation attributes of a DbElement between stored values and
 * world values, and wraps element-reference and word-length string attributes. Each getter reads
 * the stored value, converts it to the add-in geometry type and then applies OwnerToWorld with the
 * element. Each setter first applies WorldToOwner with the element and only then converts back to
 * the Aveva type, so getters and setters run the same steps in reverse order. Element references
 * are mapped to wrapper types through AvevaElementFactory. The geometry and element getters reject
 * null arguments with ArgumentNullException.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Geometry;

namespace Dravarix.Core.Elements
{
    /// <summary>
    /// Extension methods for Aveva: The <see cref="Aveva.Core.Database.DbElement"/>
    /// </summary>
    internal static class DbElementExtensions
    {
        #region Data Access: Position / World

        /// <summary>The element wrapped in its wrapper type, or null if it is invalid or not a T.</summary>
        public static T GetOrNull<T>(this DbElement element) where T : class, IAddinElement
            => AvevaElementFactory.GetOrNull<T>(element);

        public static IPosition GetWorldPosition(this DbElement element,
            DbAttribute attribute)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));
            if (attribute == null) throw new ArgumentNullException(nameof(attribute));
            return element.GetPosition(attribute).ToIPosition().OwnerToWorld(element);
        }

        public static IPosition GetWorldPosition(this DbElement element,
            DbAttribute attribute, DbQualifier qualifier)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));
            if (attribute == null) throw new ArgumentNullException(nameof(attribute));
            if (qualifier == null) throw new ArgumentNullException(nameof(qualifier));
            // A qualifier that already carries a wrtQualifier is refused with ArgumentException
            // before anything is read; the only frame step applied to the result is the
            // OwnerToWorld call below, so the qualifier may only carry other settings.
            if (qualifier.wrtQualifier != null)
                throw new ArgumentException("Must not specify a wrt qualifier.", nameof(qualifier));
            return element.GetPosition(attribute, qualifier).ToIPosition().OwnerToWorld(element);
        }

        public static void SetWorldPosition(this DbElement element,
            DbAttribute attribute, IPosition worldPosition)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));
            if (attribute == null) throw new ArgumentNullException(nameof(attribute));
            if (worldPosition == null) throw new ArgumentNullException(nameof(worldPosition));
            // WorldToOwner runs before ToAvevaPosition, the reverse of the getters' order, and the
            // result is written with SetAttribute without being read back.
            element.SetAttribute(attribute, worldPosition.WorldToOwner(element).ToAvevaPosition());
        }

        #endregion Data Access: Position / World

        #region Data Access: Direction / World

        public static IDirection GetWorldDirection(this DbElement element,
            DbAttribute attribute)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));
            if (attribute == null) throw new ArgumentNullException(nameof(attribute));
            // AvevaDirectionExtensions is called by its Geometry-qualified name rather than as an
            // extension, then OwnerToWorld is applied just as for positions.
            return Geometry.AvevaDirectionExtensions.ToIDirection(element.GetDirection(attribute)).OwnerToWorld(element);
        }

        public static IDirection GetWorldDirection(this DbElement element,
            DbAttribute attribute, DbQualifier qualifier)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));
            if (attribute == null) throw new ArgumentNullException(nameof(attribute));
            if (qualifier == null) throw new ArgumentNullException(nameof(qualifier));
            // Same wrtQualifier rule as the qualified position getter: a qualifier carrying one
            // raises ArgumentException before the database is read.
            if (qualifier.wrtQualifier != null)
                throw new ArgumentException("Must not specify a wrt qualifier.", nameof(qualifier));
            return Geometry.AvevaDirectionExtensions.ToIDirection(element.GetDirection(attribute, qualifier)).OwnerToWorld(element);
        }

        public static void SetWorldDirection(this DbElement element,
            DbAttribute attribute, IDirection worldDirection)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));
            if (attribute == null) throw new ArgumentNullException(nameof(attribute));
            if (worldDirection == null) throw new ArgumentNullException(nameof(worldDirection));
            element.SetAttribute(attribute, Geometry.AvevaDirectionExtensions.ToAvevaDirection(worldDirection.WorldToOwner(element)));
        }

        #endregion Data Access: Direction / World

        #region Data Access: Orientation / World

        public static IOrientation GetWorldOrientation(this DbElement element,
            DbAttribute attribute)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));
            if (attribute == null) throw new ArgumentNullException(nameof(attribute));
            return element.GetOrientation(attribute).ToIOrientation().OwnerToWorld(element);
        }

        public static IOrientation GetWorldOrientation(this DbElement element,
            DbAttribute attribute, DbQualifier qualifier)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));
            if (attribute == null) throw new ArgumentNullException(nameof(attribute));
            if (qualifier == null) throw new ArgumentNullException(nameof(qualifier));
            if (qualifier.wrtQualifier != null)
                throw new ArgumentException("Must not specify a wrt qualifier.", nameof(qualifier));
            return element.GetOrientation(attribute, qualifier).ToIOrientation().OwnerToWorld(element);
        }

        public static void SetWorldOrientation(this DbElement element,
            DbAttribute attribute, IOrientation worldOrientation)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));
            if (attribute == null) throw new ArgumentNullException(nameof(attribute));
            if (worldOrientation == null) throw new ArgumentNullException(nameof(worldOrientation));
            element.SetAttribute(attribute, worldOrientation.WorldToOwner(element).ToAvevaOrientation());
        }

        #endregion Data Access: Orientation / World

        #region Data Access: Elements

        public static T GetElement<T>(this DbElement element, DbAttribute attribute)
            where T : class, IAddinElement
        {
            if (element == null) throw new ArgumentNullException(nameof(element));
            if (attribute == null) throw new ArgumentNullException(nameof(attribute));

            // An attribute at its default yields null without reading the reference. Otherwise the
            // factory can still return null when the referenced element is invalid or not a T, so
            // null has two causes.
            if (element.AtDefault(attribute)) return null;

            return AvevaElementFactory.GetOrNull<T>(element.GetElement(attribute));
        }

        public static T[] GetElementArray<T>(this DbElement element, DbAttribute attribute)
            where T : class, IElement
        {
            if (element == null) throw new ArgumentNullException(nameof(element));
            if (attribute == null) throw new ArgumentNullException(nameof(attribute));

            // At default the result is an empty array, never null. Otherwise each reference maps
            // to one entry in the same order, with null where the factory cannot supply a T, so
            // the length equals the number of references.
            if (element.AtDefault(attribute)) return new T[0];

            return element.GetElementArray(attribute).Select(e => AvevaElementFactory.GetOrNull<T>(e)).ToArray();
        }

        public static void SetAttribute(this DbElement element,
            DbAttribute attribute, IElement value)
        {
            // A null value clears the reference by writing the element returned by the
            // parameterless DbElement.GetElement() rather than by SetAttributeDefault; a non-null
            // value is looked up again by its RefNo.
            if (value == null)
            {
                element.SetAttribute(attribute, DbElement.GetElement());
            }
            else
            {
                element.SetAttribute(attribute, DbElement.GetElement(value.RefNo));
            }
        }
        #endregion Data Access: Elements

        #region Data Access: Strings
        public static void SetWordAttribute(this DbElement element,
            DbAttribute attribute, string text)
        {
            // Null resets the attribute to its default and skips every check below.
            if (text == null)
            {
                element.SetAttributeDefault(attribute);
                return;
            }

            var tooLong = text;
            // Longer texts keep only their first four characters, with a warning; for example
            // "pipes" becomes "pipe". Truncation comes before case conversion, so the next warning
            // quotes the truncated text.
            if (tooLong.Length > 4)
            {
                tooLong = tooLong.Substring(0, 4);
                DravarixLog.Warning($"Attribute `{attribute.Name}` of element `{element.GetAttribute(DbAttributeInstance.FLNM)} must be a word. `{text}` is reduced to {tooLong}.");
            }

            var upper = tooLong.ToUpperInvariant();
            // Lowercase input is accepted but uppercased with a warning; continuing the example,
            // "pipe" becomes "PIPE" and is written.
            if (tooLong != upper)
            {
                DravarixLog.Warning($"Attribute `{attribute.Name}` of element `{element.GetAttribute(DbAttributeInstance.FLNM)} must be an uppercase word. `{tooLong}` is changed to {upper}.");
            }

            // The pattern needs at least one character and nothing but A to Z after uppercasing,
            // so an empty string, digits, spaces or letters such as "é" (uppercased to "É") reach
            // the exception; "ab1" becomes "AB1" and throws, and nothing is written, though
            // earlier warnings have already been logged.
            if (Regex.IsMatch(upper, @"^[A-Z]+$"))
            {
                element.SetAttribute(attribute, upper);
            }
            else
            {
                throw new Exception($@"Invalid input for word attribute `{attribute.Name}` of element `{element.GetAttribute(DbAttributeInstance.FLNM)}: `{upper}` does not contain only letters.");
            }
        }
        #endregion Data Access: Strings
    }
}
