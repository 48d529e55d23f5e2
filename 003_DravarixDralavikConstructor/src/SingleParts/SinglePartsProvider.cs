/*
 * Holds a fixed set of part types as static read-only properties, each a SimpleDralavikType or
 * MultiShapeType built from a caption, a picture name, an optional filter pattern and the fillable
 * parameters it is given. All of them are created once, in declaration order, the first time the
 * class is used, and the static constructor then sets a chosen group of them to not selectable.
 * Because every instance is a shared static, that Selectable flag and any later change to it are
 * seen by all callers. Categories is likewise one list instance shared by everyone who reads it.
 */
using System.Collections.Generic;

namespace Dravarix.Dralavik.Constructor.SingleParts {

    internal static class SinglePartsProvider {
        /// <summary>
        /// The getter always returns the same List created during type initialization, so any
        /// addition or removal made through it is visible to every other caller.
        /// </summary>
        internal static IList<IDralavikType> Categories { get; } = new List<IDralavikType>();

        #region Simple Dralavik Types
        /// <summary>
        /// With a parameter as the third argument, the overload without a filter is chosen and
        /// passes a null filter on, so Type 11 has no filter, unlike the Type 12 to 14 entries
        /// below.
        /// </summary>
        private static IDralavikType Type11 { get; } =
            new SimpleDralavikType("Type 11", "Typ11",
                Parameters.EForT1x, Parameters.BlockPos);

        /// <summary>
        /// In regular-expression syntax, "12.[^9](?!45)" matches "12", any character, then a
        /// character other than 9 that is not followed by "45"; Type1X_9's "1[234].9(?!45)" covers
        /// the same prefixes with 9 in that position.
        /// </summary>
        private static IDralavikType Type12 { get; } =
            new SimpleDralavikType("Type 12", "Typ12", "12.[^9](?!45)",
                Parameters.EForT1x, Parameters.BlockPos);

        private static IDralavikType Type13 { get; } =
            new SimpleDralavikType("Type 13", "Typ13", "13.[^9](?!45)",
                Parameters.EForT1x, Parameters.BlockPos);

        private static IDralavikType Type14 { get; } =
            new SimpleDralavikType("Type 14", "Typ14", "14.[^9](?!45)",
                Parameters.EForT1x, Parameters.BlockPos);

        /// <summary>
        /// The filter is the bare string "71" while the caption refers to Type 11, and both entries
        /// pass the same two parameters.
        /// </summary>
        private static IDralavikType Type71 { get; } =
            new SimpleDralavikType("Type 11 with support brackets (type 71)", "Typ71", "71",
                Parameters.EForT1x, Parameters.BlockPos);

        /// <summary>
        /// This entry and the two below get a null filter, because the overload without a filter is
        /// chosen; only the Type 12 to 14 patterns mention 45, through their (?!45) lookahead.
        /// </summary>
        private static IDralavikType Type12__45 { get; } =
            new SimpleDralavikType("Type 12..45", "Typ12_45",
                Parameters.EForT1x, Parameters.BlockPos);

        private static IDralavikType Type13__45 { get; } =
            new SimpleDralavikType("Type 13..45", "Typ13_45", Parameters.EForT1x, Parameters.BlockPos);

        private static IDralavikType Type14__45 { get; } =
            new SimpleDralavikType("Type 14..45", "Typ14_45",
                Parameters.EForT1x, Parameters.BlockPos);

        /// <summary>
        /// No parameters follow, so params yields an empty array; the third argument is a string,
        /// so it becomes the filter, and this type is among those set not selectable below.
        /// </summary>
        private static IDralavikType Type1X_9 { get; } =
            new SimpleDralavikType("Type 1[234].9..", "nopic", "1[234].9(?!45)");

        /// <summary>
        /// The two alternatives joined by | are "16..[15][567]" and "16D.[15]9"; Type16__B has the
        /// same shape with [26], while Type16__C's "16[^D].[234][^5]" rules out D in the third
        /// position.
        /// </summary>
        private static IDralavikType Type16__A { get; } =
            new SimpleDralavikType("Type 16..[15][567]", "Typ16_15", "16..[15][567]|16D.[15]9",
                Parameters.EForT1xInvert, Parameters.BlockNeg, Parameters.InvertE);

        private static IDralavikType Type16__B { get; } =
            new SimpleDralavikType("Type 16..[26]5", "Typ16_25", "16..[26]5|16D.[26]9",
                Parameters.EForT1xInvert, Parameters.BlockNeg, Parameters.InvertE);

        private static IDralavikType Type16__C { get; } =
            new SimpleDralavikType("Type 16..[234][679]", "Typ16_9", "16[^D].[234][^5]",
                Parameters.EForT1xInvert, Parameters.BlockNeg, Parameters.InvertE);

        private static IDralavikType Type18 { get; } =
            new SimpleDralavikType("Type 18", "Typ18",
                Parameters.EForT1x, Parameters.BlockPos);

        /// <summary>
        /// Only BlockNeg is passed and no filter, so the two 19 entries differ in caption and
        /// picture name alone here.
        /// </summary>
        private static IDralavikType Type19__A { get; } =
            new SimpleDralavikType("Type 19..[12][67]", "Typ19",
                Parameters.BlockNeg);

        private static IDralavikType Type19__B { get; } =
            new SimpleDralavikType("Type 19..[3478][67]", "Typ19G",
                Parameters.BlockNeg);

        /// <summary>
        /// Four parameters here against three for Type79__7; they reach the base constructor in the
        /// order written.
        /// </summary>
        private static IDralavikType Type79__5 { get; } =
            new SimpleDralavikType("Type 79..[1256][35]", "Typ79_15",
                Parameters.EForT1x, Parameters.BlockPos, Parameters.LAsWidth, Parameters.Z);

        private static IDralavikType Type79__7 { get; } =
            new SimpleDralavikType("Type 79..[1256]7", "Typ79_17",
                Parameters.EForT1x, Parameters.BlockPos, Parameters.LAsWidth);

        /// <summary>
        /// GetFromCataPara is called once, during type initialization, and its result is stored
        /// with this type like any other parameter.
        /// </summary>
        private static IDralavikType Type20 { get; } =
            new SimpleDralavikType("Type 20.[23]..", "Typ20",
                Parameters.UseExtension, Parameters.GetFromCataPara("F", 5));

        private static IDralavikType Type20_9 { get; } =
            new SimpleDralavikType("Type 20.9..", "Typ20_9", Parameters.LAsE);

        private static IDralavikType Type21 { get; } =
            new SimpleDralavikType("Type 21", "Typ21",
                Parameters.EForT2x, Parameters.BlockPos);

        private static IDralavikType Type22 { get; } =
            new SimpleDralavikType("Type 22", "Typ22",
                Parameters.EForT2x, Parameters.BlockPos);

        private static IDralavikType Type25 { get; } =
            new SimpleDralavikType("Type 25", "Typ25",
                Parameters.EForT2xTmp, Parameters.BlockNeg);

        private static IDralavikType Type26 { get; } =
            new SimpleDralavikType("Type 26", "Typ26",
                Parameters.EForT2xTmp, Parameters.BlockNeg);

        private static IDralavikType Type27 { get; } =
            new SimpleDralavikType("Type 27.2..", "Typ27",
                Parameters.UseExtension, Parameters.GetFromCataPara("F", 4));

        private static IDralavikType Type27_9 { get; } =
            new SimpleDralavikType("Type 27.9..", "Typ27_19", Parameters.LAsLength);

        /// <summary>
        /// With only caption and picture name, the params array is empty and the filter is null;
        /// many entries below are built the same way.
        /// </summary>
        private static IDralavikType Type28 { get; } =
            new SimpleDralavikType("Type 28", "Typ28");

        private static IDralavikType Type29 { get; } =
            new SimpleDralavikType("Type 29..[15][6789]", "Typ29_1");

        private static IDralavikType Type29_9 { get; } =
            new SimpleDralavikType("Type 29.9[15]5", "Typ29_9", Parameters.LAsEFor29x9);

        private static IDralavikType Type29_2 { get; } =
            new SimpleDralavikType("Type 29..2.", "Typ29_2",
                Parameters.E, Parameters.BlockNeg);

        private static IDralavikType Type79_9 { get; } =
            new SimpleDralavikType("Type 79..[1256]9", "Typ79_19",
                Parameters.EForT2x, Parameters.BlockPos, Parameters.LAsWidthMaxFromPart);

        private static IDralavikType Type79_1 { get; } =
            new SimpleDralavikType("Type 79..[1256]1", "Typ79_11",
                Parameters.EForT2x, Parameters.BlockPos, Parameters.LAsWidth);

        private static IDralavikType Type30 { get; } =
            new SimpleDralavikType("Type 30", "Typ30",
                Parameters.E, Parameters.UseExtension, Parameters.GetFromCataPara("F", 4));

        private static IDralavikType Type31 { get; } =
            new SimpleDralavikType("Type 31", "Typ31",
                Parameters.E);

        private static IDralavikType Type32 { get; } =
            new SimpleDralavikType("Type 32", "Typ32",
                Parameters.E);

        private static IDralavikType Type33 { get; } =
            new SimpleDralavikType("Type 33", "Typ33",
                Parameters.LAsE);

        /// <summary>
        /// MultiShapeType takes the same argument shape as SimpleDralavikType; "34[^P]" rejects P
        /// in the third position, the case named by Type34P, which is set not selectable.
        /// </summary>
        private static IDralavikType Type34 { get; } =
            new MultiShapeType("Type 34", "Typ34", "34[^P]",
                Parameters.LAsLength);

        private static IDralavikType Type34P { get; } =
            new SimpleDralavikType("Type 34P", "nopic");

        private static IDralavikType Type35 { get; } =
            new SimpleDralavikType("Type 35", "Typ35");

        private static IDralavikType Type36 { get; } =
            new SimpleDralavikType("Type 36", "Typ36",
                Parameters.E);

        private static IDralavikType Type37 { get; } =
            new SimpleDralavikType("Type 37", "Typ37");

        private static IDralavikType Type39 { get; } =
            new MultiShapeType("Type 39", "Typ39",
                Parameters.E);

        private static IDralavikType Type40 { get; } =
            new SimpleDralavikType("Type 40", "Typ40");

        /// <summary>
        /// Shares the picture name "Typ40" with Type40 but has its own filter "2-40", and it is
        /// among the types set not selectable.
        /// </summary>
        private static IDralavikType Type2_40 { get; } =
            new SimpleDralavikType("Type 2-40", "Typ40", "2-40");

        private static IDralavikType Type41Pipe { get; } =
            new SimpleDralavikType("Type 41...[12]", "Typ41_Pipe");

        private static IDralavikType Type41Elbow { get; } =
            new SimpleDralavikType("Type 41...[3456]", "Typ41_Elbow");

        /// <summary>
        /// This pattern and the next both require "42" not followed by "00", then two characters;
        /// this one rejects "17" next, while Type42__17 requires it.
        /// </summary>
        private static IDralavikType Type42 { get; } =
            new SimpleDralavikType("Type 42", "Typ42", "42(?!00)..(?!17)");

        private static IDralavikType Type42__17 { get; } =
            new SimpleDralavikType("Type 42..17", "Typ42_17", "42(?!00)..17");

        private static IDralavikType Type43 { get; } =
            new SimpleDralavikType("Type 43", "Typ43");

        /// <summary>
        /// The lookahead rejects a 5 in the fifth position, the case named by Type44__5, which has
        /// no filter.
        /// </summary>
        private static IDralavikType Type44 { get; } =
            new SimpleDralavikType("Type 44", "Typ44", "44..(?!5).");

        private static IDralavikType Type44__5 { get; } =
            new SimpleDralavikType("Type 44..5.", "Typ44_5");

        private static IDralavikType Type45 { get; } =
            new MultiShapeType("Type 45", "Typ45",
                Parameters.LAsWidth);

        private static IDralavikType Type46 { get; } =
            new MultiShapeType("Type 46", "Typ46",
                Parameters.LAsWidth);

        private static IDralavikType Type48 { get; } =
            new MultiShapeType("Type 48", "Typ48",
                Parameters.LAsWidth);

        /// <summary>
        /// Two alternatives: "49" not followed by "00", four characters, then "-" not followed by
        /// "IP"; or, anchored by ^ and $, "49" not followed by "00", two characters and two digits
        /// from 1 to 9. The (?!00) lookahead keeps both from matching a "4900" prefix, which
        /// Type4900's filter names.
        /// </summary>
        private static IDralavikType Type49 { get; } =
            new SimpleDralavikType("Type 49", "Typ49_134", "49(?!00)....-(?!IP)|^49(?!00)..[1-9]{2}$");

        /// <summary>
        /// The G2A, G2P, G3, G4 and FP entries share the "49(?!00)...." prefix and differ only in
        /// the suffix after it.
        /// </summary>
        private static IDralavikType Type49_G2A { get; } =
            new SimpleDralavikType("Type 49 G2A", "Typ49_134G2A", "49(?!00)....G2A");

        private static IDralavikType Type49_G2P { get; } =
            new SimpleDralavikType("Type 49 G2P", "Typ49_134G2P", "49(?!00)....G2P");

        private static IDralavikType Type49_G3 { get; } =
            new SimpleDralavikType("Type 49 G3", "Typ49_134G3", "49(?!00)....G3");

        private static IDralavikType Type49_G4 { get; } =
            new SimpleDralavikType("Type 49 G4", "Typ49_134G4", "49(?!00)....G4");

        private static IDralavikType Type49FP { get; } =
            new SimpleDralavikType("Type 49 FP", "Typ49_FP", "49(?!00)....FP");

        private static IDralavikType Type4900 { get; } =
            new SimpleDralavikType("Type 4900", "Typ4900", "4900", Parameters.LAsWidthFor4900);

        private static IDralavikType Type4H { get; } =
            new SimpleDralavikType("Type 4H", "Typ4H", Parameters.E2);

        private static IDralavikType Type51 { get; } =
            new SimpleDralavikType("Type 51", "Typ51");

        /// <summary>
        /// The trailing $ ties "19" and "29" to the end of the text; the Type 53 and Type 54
        /// entries below pass no filter.
        /// </summary>
        private static IDralavikType Type52_19 { get; } =
            new SimpleDralavikType("Type 52..19", "Typ52_19", "52..19$");

        private static IDralavikType Type52_29 { get; } =
            new SimpleDralavikType("Type 52..29", "Typ52_29", "52..29$");

        private static IDralavikType Type53__19 { get; } =
            new SimpleDralavikType("Type 53..19", "Typ53_19");

        private static IDralavikType Type53__29 { get; } =
            new SimpleDralavikType("Type 53..29", "Typ53_29", Parameters.WegS);

        private static IDralavikType Type54__19 { get; } =
            new SimpleDralavikType("Type 54..19", "Typ54");

        private static IDralavikType Type54__29 { get; } =
            new SimpleDralavikType("Type 54..29", "Typ54_29");

        private static IDralavikType Type54__39 { get; } =
            new SimpleDralavikType("Type 54..39", "Typ54_39");

        private static IDralavikType Type56 { get; } =
            new SimpleDralavikType("Type 56", "Typ56");

        private static IDralavikType Type57 { get; } =
            new SimpleDralavikType("Type 57..[2-9].", "Typ57");

        private static IDralavikType Type57__11 { get; } =
            new SimpleDralavikType("Type 57..11", "Typ57_weld");

        private static IDralavikType Type57__12 { get; } =
            new SimpleDralavikType("Type 57..12", "Typ57_weld2");

        private static IDralavikType Type58_A { get; } =
            new SimpleDralavikType("Type 58...[12]", "Typ58",
                Parameters.E);

        private static IDralavikType Type58_B { get; } =
            new SimpleDralavikType("Type 58...[3456]", "Typ58_3456",
                Parameters.E);

        private static IDralavikType Type60 { get; } =
            new SimpleDralavikType("Type 60", "Typ60");

        private static IDralavikType Type61 { get; } =
            new SimpleDralavikType("Type 61", "Typ61");

        private static IDralavikType Type62 { get; } =
            new SimpleDralavikType("Type 62", "Typ62");

        /// <summary>
        /// The alternation accepts either "63" or "TYP63".
        /// </summary>
        private static IDralavikType Type63 { get; } =
            new SimpleDralavikType("Type 63", "Typ63", "(63|TYP63)");

        private static IDralavikType Type64 { get; } =
            new SimpleDralavikType("Type 64", "Typ64");

        private static IDralavikType Type65 { get; } =
            new SimpleDralavikType("Type 65", "Typ65");

        /// <summary>
        /// Type 66 and Type 67 share the L6x parameter; "67.(?!1)..." rejects a 1 in the fourth
        /// position, the case named by Type67_1.
        /// </summary>
        private static IDralavikType Type66 { get; } =
            new SimpleDralavikType("Type 66", "Typ66", "66....",
                Parameters.L6x);

        private static IDralavikType Type67 { get; } =
            new SimpleDralavikType("Type 67", "Typ67", "67.(?!1)...",
                Parameters.L6x);

        private static IDralavikType Type67_1 { get; } =
            new SimpleDralavikType("Type 67.1..", "Typ67_1");

        private static IDralavikType Type70_1 { get; } =
            new SimpleDralavikType("Type 70..1.", "Typ70_1");

        private static IDralavikType Type70_23 { get; } =
            new SimpleDralavikType("Type 70..[23].", "Typ70_23");

        private static IDralavikType Type72 { get; } =
            new SimpleDralavikType("Type 72", "Typ72");

        private static IDralavikType Type73 { get; } =
            new SimpleDralavikType("Type 73", "Typ73");

        private static IDralavikType Type74 { get; } =
            new SimpleDralavikType("Type 74", "Typ74");

        private static IDralavikType Type75 { get; } =
            new SimpleDralavikType("Type 75", "Typ75");

        /// <summary>
        /// Both 7600 entries take the same two parameters in the same order and differ only in
        /// caption and picture name.
        /// </summary>
        private static IDralavikType Type76001 { get; } =
            new SimpleDralavikType("Type 7600[1][1234]", "Typ76001",
                Parameters.LAsWidthFor7600, Parameters.EUnlimited);

        private static IDralavikType Type76002 { get; } =
            new SimpleDralavikType("Type 7600[2][1234]", "Typ76002",
                Parameters.LAsWidthFor7600, Parameters.EUnlimited);

        /// <summary>
        /// GetFromCataPara gets ("c", 11) here and ("c", 12) in Type76_17, each call made once at
        /// type initialization.
        /// </summary>
        private static IDralavikType Type76_16 { get; } =
            new SimpleDralavikType("Type 76..[15]6", "Typ76_16",
                Parameters.BAsWidth, Parameters.LAsLength, Parameters.GetFromCataPara("c", 11));

        private static IDralavikType Type76_17 { get; } =
            new SimpleDralavikType("Type 76..[15]7", "Typ76_17",
                Parameters.BAsWidth, Parameters.LAsLength, Parameters.GetFromCataPara("c", 12));

        private static IDralavikType Type76_18 { get; } =
            new SimpleDralavikType("Type 76..[15]8", "Typ76");

        private static IDralavikType Type77 { get; } =
            new SimpleDralavikType("Type 77", "Typ77");

        private static IDralavikType Type78 { get; } =
            new MultiShapeType("Type 78", "Typ78",
                Parameters.BAsWidthFor78);

        private static IDralavikType Type79_E { get; } =
            new MultiShapeType("Type 79..[38][49]", "Typ79_34",
                Parameters.LSpecial);

        private static IDralavikType Type79_F { get; } =
            new MultiShapeType("Type 79..[38]7", "nopic",
                Parameters.LAsWidth);

        private static IDralavikType Type4200 { get; } =
            new SimpleDralavikType("Type 4200", "Typ4200", Parameters.LAsWidthUnlimited);

        private static IDralavikType Type3_IP { get; } =
            new SimpleDralavikType("Type [34].....-IP", "nopic");

        private static IDralavikType Type3L { get; } =
            new SimpleDralavikType("Type 3L", "nopic");

        private static IDralavikType Type4P { get; } =
            new SimpleDralavikType("Type 4P", "nopic");
        #endregion
        #region Special Dralavik Type
        /// <summary>
        /// Six prefixes joined by |; this type is set not selectable in the static constructor.
        /// </summary>
        private static IDralavikType TypePlates { get; } =
            new SimpleDralavikType("Plates", "nopic", "(FISCHER|HILTI|PLT|R-H|R-I|R-U)");

        private static IDralavikType TypeT1 { get; } =
            new SimpleDralavikType("Type T1", "nopic");

        private static IDralavikType TypeT9 { get; } =
            new SimpleDralavikType("Type T9", "nopic");

        private static IDralavikType TypeV1 { get; } =
            new SimpleDralavikType("Type V1", "nopic");

        private static IDralavikType TypeV2 { get; } =
            new SimpleDralavikType("Type V2", "nopic");

        private static IDralavikType TypeLugTru { get; } =
            new SimpleDralavikType("Lugs and Trunnions", "nopic", "TYP_Lug-");

        /// <summary>
        /// Specials and Fremd use filters of the same shape that differ only in the letter before
        /// the closing slash, and both are set not selectable.
        /// </summary>
        private static IDralavikType Specials { get; } =
            new SimpleDralavikType("Special Supports", "nopic", "/DRALAVIK3.0S/");

        private static IDralavikType Type52_OLD { get; } =
            new SimpleDralavikType("Type 52 OLD", "nopic", "52...._old");

        private static IDralavikType Dummy_Consoles { get; } =
            new SimpleDralavikType("Dummy Consoles", "nopic", "79.DMY");

        /// <summary>
        /// Unlike Type63's "(63|TYP63)", this filter starts with M followed by two characters.
        /// </summary>
        private static IDralavikType Type63_OLD { get; } =
            new SimpleDralavikType("Type 63 OLD", "nopic", "M..");

        private static IDralavikType Fremd { get; } =
            new SimpleDralavikType("DIN 3015", "nopic", "/DRALAVIK3.0F/");
        #endregion

        /// <summary>
        /// The static property initializers above run before this body, so every entry it names is
        /// already built; it runs once, before the first access to any static member such as
        /// Categories. If any initializer throws, every later access to the class raises
        /// TypeInitializationException.
        /// </summary>
        static SinglePartsProvider() {
            // Eighteen types are listed here; a type left out of this array keeps whatever
            // Selectable value it started with.
            foreach (IDralavikType type in new[]
                {
                    TypeLugTru, TypePlates, Type3_IP, TypeT1, TypeT9, TypeV1, TypeV2, Type2_40,
                    Type1X_9, Type34P, Type3L, Type76_18, Type77, Specials, Type52_OLD, Dummy_Consoles,
                    Type63_OLD, Fremd
                }) {
                // The flag is set on the shared instance, so it stays false for every caller
                // unless something sets it back.
                type.Selectable = false;   
            }
        }
    }
}
