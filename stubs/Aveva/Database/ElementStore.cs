// Stand-in of the CAD host's API (Aveva.Core.Database): where the in-memory elements live, and the
// attributes the database works out from the tree instead of storing them (names, reference, owner
// data, database data, world transform, a primary joint's position, a section's orientation, P-lines and P-line names). Nothing here is canned: each answer comes from the elements.
using System;
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Geometry;
using Aveva.Core.Maths.Geometry;

namespace Aveva.Core.Database
{
    internal static class ElementStore
    {
        internal static ElementData Create(Db db, DbElementType type, ElementData owner, int index)
        {
            var data = new ElementData { Db = db, Sequence = ++db.LastSequence, Type = type, Owner = owner };
            owner?.Members.Insert(index, data);
            return data;
        }

        internal static IEnumerable<Db> Databases => MDB.CurrentMDB?.Databases ?? Enumerable.Empty<Db>();

        /// <summary>The element and everything below it, depth first.</summary>
        internal static IEnumerable<ElementData> Below(ElementData data)
        {
            yield return data;
            foreach (var member in data.Members.ToArray())
                foreach (var below in Below(member))
                    yield return below;
        }

        internal static IEnumerable<ElementData> All => Databases.SelectMany(db => db.Elements);

        internal static ElementData Find(int dbNumber, int sequence) =>
            All.FirstOrDefault(e => e.Db.Number == dbNumber && e.Sequence == sequence);

        internal static ElementData FindByName(string name) =>
            All.FirstOrDefault(e => e.Values.TryGetValue(DbAttributeInstance.NAME, out var n)
                                    && string.Equals((string)n, name, StringComparison.OrdinalIgnoreCase));

        internal static ElementData Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            name = name.Trim();
            if (name == "/*M" || name == "/*T") return MDB.CurrentMDB?.Admin?.Worlds.FirstOrDefault(w =>
                w.Type == (name == "/*M" ? DbElementTypeInstance.MDBW : DbElementTypeInstance.TEAMWORLD));
            if (name == "/*") return Databases.FirstOrDefault(db => db.Type == (CurrentElement.Element.IsValid
                ? CurrentElement.Element.Data.Db.Type : DbType.DESI))?.Worlds[0];
            if (name.StartsWith("="))
            {
                var parts = name.Substring(1).Split('/');
                return parts.Length == 2 && int.TryParse(parts[0], out var db) && int.TryParse(parts[1], out var seq)
                    ? Find(db, seq) : null;
            }
            return FindByName(name);
        }
    }

    /// <summary>Attributes worked out from the tree when they are not stored.</summary>
    internal static class Derived
    {
        internal static object Value(DbElement element, DbAttribute attribute, DbQualifier qualifier)
        {
            var data = element.Data;
            if ((attribute == DbAttributeInstance.PLST || attribute == DbAttributeInstance.PLEN || attribute == DbAttributeInstance.PLOR)
                && data.Type == DbElementTypeInstance.SCTN)
                return SectionPLine(element, attribute, qualifier?.Text);
            if (attribute == DbAttributeInstance.PLNA && data.Type == DbElementTypeInstance.SCTN)
                return PLines(element).Select(p => p.Values.TryGetValue(DbAttributeInstance.PKEY, out var k) ? Values.ToText(k) : "").ToArray();
            if (attribute == DbAttributeInstance.NAME || attribute == DbAttributeInstance.FLNM) return FullName(data);
            if (attribute == DbAttributeInstance.ISNAME)
                return data.Values.TryGetValue(DbAttributeInstance.NAME, out var name) && ((string)name).Length > 0;
            if (attribute == DbAttributeInstance.NAMTYP) return data.Type.Name + " " + FullName(data);
            if (attribute == DbAttributeInstance.REF) return element;
            if (attribute == DbAttributeInstance.DBFI) return data.Db.FileName;
            if (attribute == DbAttributeInstance.DBAC) return "UPDATE";
            if (attribute == DbAttributeInstance.DBWRIT || attribute == DbAttributeInstance.WRITABLE) return true;
            if (attribute == DbAttributeInstance.WTRANS) return WorldTransform(data).ToArray();
            if (attribute == DbAttributeInstance.TYSEQU)
                return data.Owner == null ? 0 : data.Owner.Members.Where(m => m.Type == data.Type).ToList().IndexOf(data) + 1;
            if (attribute == DbAttributeInstance.POS && data.Type == DbElementTypeInstance.PJOINT && data.Owner != null)
                return JointPosition(data);
            if (attribute == DbAttributeInstance.ORI && data.Type == DbElementTypeInstance.SCTN
                && data.Values.ContainsKey(DbAttributeInstance.POSS) && data.Values.ContainsKey(DbAttributeInstance.POSE))
                return SectionOrientation(data);
            if (attribute == DbAttributeInstance.ORI) return Orientation.Create();
            return attribute.Default;
        }

        /// <summary>A primary joint stands at its node's position (NPOS) moved by its DELP, in the node's owner's frame.</summary>
        private static Position JointPosition(ElementData data)
        {
            var node = Values.ToPosition(data.Owner.Values.TryGetValue(DbAttributeInstance.NPOS, out var npos) ? npos : null);
            var delta = Values.ToPosition(data.Values.TryGetValue(DbAttributeInstance.DELP, out var delp) ? delp : null);
            return new Position(node.V + delta.V);
        }

        /// <summary>
        /// A P-line of a section, by its key: the PLINE of the profile's P-line set (SPRE, its CATR, PSTR) moves the
        /// section's start (PLST) and end (PLEN) by its PX and PY along the section's X and Y; its orientation (PLOR)
        /// is the section's, turned so that Y is the P-line's axis (PLAX: X, Y, -X, -Y). A missing P-line or an
        /// offset that is no number cannot be worked out.
        /// </summary>
        private static object SectionPLine(DbElement section, DbAttribute attribute, string key)
        {
            var pline = PLines(section).FirstOrDefault(m =>
                m.Values.TryGetValue(DbAttributeInstance.PKEY, out var k) && string.Equals(Values.ToText(k), key, StringComparison.OrdinalIgnoreCase));
            if (pline == null) throw DbElement.Error(220, $"P-line {key} of {section} cannot be calculated");
            double Offset(DbAttribute name) => !pline.Values.TryGetValue(name, out var v) ? 0
                : v is double d ? d
                : double.TryParse(Values.ToText(v), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d) ? d
                : throw DbElement.Error(220, $"{name.Name} of P-line {key} of {section} cannot be calculated");
            var orientation = section.GetOrientation(DbAttributeInstance.ORI);
            var (x, y, z) = (orientation.XDir().V, orientation.YDir().V, orientation.ZDir().V);
            if (attribute == DbAttributeInstance.PLOR)
            {
                var axis = (pline.Values.TryGetValue(DbAttributeInstance.PLAX, out var a) ? Values.ToText(a) : "").Trim().ToUpperInvariant();
                var axisY = axis == "X" || axis == "+X" ? x : axis == "-X" ? x * -1 : axis == "-Y" ? y * -1 : y;
                return Orientation.Create(new Direction(axisY.Cross(z)), new Direction(axisY), new Direction(z));
            }
            var end = Values.ToPosition(section.GetAttribute(attribute == DbAttributeInstance.PLST ? DbAttributeInstance.POSS : DbAttributeInstance.POSE));
            return new Position(end.V + x * Offset(DbAttributeInstance.PX) + y * Offset(DbAttributeInstance.PY));
        }

        /// <summary>The PLINEs of a section's profile's P-line set (SPRE, its CATR, PSTR), whose keys (PKEY) are its P-line names (PLNA).</summary>
        private static IEnumerable<ElementData> PLines(DbElement section)
        {
            var spco = section.GetElement(DbAttributeInstance.SPRE);
            var component = spco.IsValid && spco.GetElement(DbAttributeInstance.CATR).IsValid ? spco.GetElement(DbAttributeInstance.CATR) : spco;
            var set = component.IsValid ? component.GetElement(DbAttributeInstance.PSTR) : component;
            return set.IsValid ? set.Data.Members.Where(m => m.Type == DbElementTypeInstance.PLINE) : Enumerable.Empty<ElementData>();
        }

        /// <summary>
        /// A section's orientation: Z from its start (POSS) to its end (POSE), Y up (north for a vertical section),
        /// turned about Z by its beta angle (BANG).
        /// </summary>
        private static Orientation SectionOrientation(ElementData data)
        {
            var z = (Values.ToPosition(data.Values[DbAttributeInstance.POSE]).V - Values.ToPosition(data.Values[DbAttributeInstance.POSS]).V).Unit;
            var up = Math.Abs(z.Dot(new V3(0, 0, 1))) > 0.999 ? new V3(0, 1, 0) : new V3(0, 0, 1);
            var x = up.Cross(z).Unit;
            var beta = data.Values.TryGetValue(DbAttributeInstance.BANG, out var bang) ? Values.ToDouble(bang) : 0;
            return Orientation.Create(new Direction(x.RotateAbout(z, beta)), new Direction(z.Cross(x).RotateAbout(z, beta)), new Direction(z));
        }

        internal static string FullName(ElementData data)
        {
            if (data.Values.TryGetValue(DbAttributeInstance.NAME, out var name) && ((string)name).Length > 0)
                return (string)name;
            if (data.Owner == null) return "/*";
            var index = data.Owner.Members.Where(m => m.Type == data.Type).ToList().IndexOf(data) + 1;
            return $"{data.Type.Name} {index} of {FullName(data.Owner)}";
        }

        /// <summary>Element to world: the owners' positions (POS) and orientations (ORI) chained.</summary>
        internal static D3Transform WorldTransform(ElementData data)
        {
            var local = D3Transform.Create();
            if (data.Values.TryGetValue(DbAttributeInstance.POS, out var pos) || data.Values.ContainsKey(DbAttributeInstance.ORI))
            {
                var p = Values.ToPosition(pos);
                var o = Values.ToOrientation(data.Values.TryGetValue(DbAttributeInstance.ORI, out var ori) ? ori : null);
                local = D3Transform.Create(o.XDir(), o.YDir(), o.ZDir(), p);
            }
            return data.Owner == null ? local : WorldTransform(data.Owner).Multiply(local);
        }

        /// <summary>A value read with a "wrt" qualifier: from the owner's frame into the frame of the qualifier's element.</summary>
        internal static Position Wrt(DbElement element, DbQualifier qualifier, Position value)
        {
            if (qualifier?.wrtQualifier == null || !qualifier.wrtQualifier.IsValid) return value;
            var toWorld = element.Data.Owner == null ? D3Transform.Create() : WorldTransform(element.Data.Owner);
            var p = WorldTransform(qualifier.wrtQualifier.Data).Inverse().Multiply(toWorld.Multiply(D3Point.Create(value.X, value.Y, value.Z)));
            return Position.Create(p.X, p.Y, p.Z);
        }

        internal static Direction Wrt(DbElement element, DbQualifier qualifier, Direction value)
        {
            if (qualifier?.wrtQualifier == null || !qualifier.wrtQualifier.IsValid) return value;
            var toWorld = element.Data.Owner == null ? D3Transform.Create() : WorldTransform(element.Data.Owner);
            var v = WorldTransform(qualifier.wrtQualifier.Data).Inverse().Multiply(toWorld.Multiply(D3Vector.Create(value.East, value.North, value.Up)));
            return Direction.Create(v.X, v.Y, v.Z);
        }

        internal static Orientation Wrt(DbElement element, DbQualifier qualifier, Orientation value)
        {
            if (qualifier?.wrtQualifier == null || !qualifier.wrtQualifier.IsValid) return value;
            return Orientation.Create(Wrt(element, qualifier, value.XDir()), Wrt(element, qualifier, value.YDir()), Wrt(element, qualifier, value.ZDir()));
        }
    }
}
