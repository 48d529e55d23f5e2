/*
 * Fills the catalogue of steel angle sections in one pass. A static constructor calls
 * Norms.AddAngleNorm once per standard, passing a region looked up by key through
 * Regions.GetOrNull, a series code and an optional description. It then feeds the returned
 * AngleNorm one Add call per profile. Every Add call gives the display name, then the shorter or
 * equal leg, the longer leg and the thickness, followed by zero to three further dimensions
 * depending on the series. No fields are kept here: all state lives in the AngleNorm objects,
 * which are filled in source order when the runtime first initializes the type.
 */
namespace Dravarix.Base.Catalog.Structure.Norms
{
    /// <summary>
    /// Static and internal, so it is never instantiated and is visible only inside its own
    /// assembly. It has no other members, so its whole effect is the registrations its static
    /// constructor performs.
    /// </summary>
    internal static class AngleNorms
    {
        /// <summary>
        /// The runtime runs this body at most once per application domain and makes other threads
        /// that touch the type wait until it finishes, so callers never see half a catalogue
        /// through this type. If any call here throws, the exception surfaces as a
        /// TypeInitializationException and the rows after it are never added. Every later use of
        /// the type then fails again, so one malformed new row can take out every standard, not
        /// just its own.
        /// </summary>
        static AngleNorms()
        {
            // European Angle
            AngleNorm china = Norms.AddAngleNorm(Regions.GetOrNull("En"), "L", "L-Winkel");
            // This norm is registered under region key "En" with code "L"; the local's name plays
            // no part, only the key does. Every row in this block passes the name, the shorter
            // leg, the longer leg, the thickness and two further values. On this row, the name
            // "30x20x3" lists the 30 leg first, yet the call passes 20 and then 30, followed by
            // thickness 3. Keep that shorter-then-longer order when adding rows: the name text is
            // separate from the numbers, and nothing in this file checks one against the other.
            china.Add("30x20x3", 20, 30, 3, 4, 2);
            china.Add("30x20x4", 20, 30, 4, 4, 2);
            china.Add("40x20x4", 20, 40, 4, 4, 2);
            china.Add("40x25x4", 25, 40, 4, 4, 2);
            // In this block the fifth value is always half the fourth, written to one decimal.
            // Here 4.5 halves to 2.25 and is written 2.3, while 4 gives 2 and 15 gives 7.5. That
            // ratio is a quick check on any new row for this norm.
            china.Add("45x30x4", 30, 45, 4, 4.5, 2.3);
            china.Add("50x30x5", 30, 50, 5, 5, 2.5);
            china.Add("60x30x5", 30, 60, 5, 5, 2.5);
            china.Add("60x40x5", 40, 60, 5, 6, 3);
            china.Add("60x40x6", 40, 60, 6, 6, 3);
            china.Add("65x50x5", 50, 65, 5, 6, 3);
            china.Add("70x50x6", 50, 70, 6, 7, 3.5);
            china.Add("75x50x6", 50, 75, 6, 7, 3.5);
            china.Add("75x50x8", 50, 75, 8, 7, 3.5);
            china.Add("80x40x6", 40, 80, 6, 7, 3.5);
            china.Add("80x40x8", 40, 80, 8, 7, 3.5);
            china.Add("80x60x7", 60, 80, 7, 8, 4);
            // The pair of extra values follows the leg-size group rather than the thickness. All
            // six 100x65 rows share 10 and 5, and both 100x50 rows share 8 and 4. Rows within a
            // size are listed thinnest first, but that is only the order of the calls; nothing
            // here sorts them.
            china.Add("100x50x6", 50, 100, 6, 8, 4);
            china.Add("100x50x8", 50, 100, 8, 8, 4);
            china.Add("100x65x7", 65, 100, 7, 10, 5);
            china.Add("100x65x8", 65, 100, 8, 10, 5);
            china.Add("100x65x9", 65, 100, 9, 10, 5);
            china.Add("100x65x10", 65, 100, 10, 10, 5);
            china.Add("100x65x11", 65, 100, 11, 10, 5);
            china.Add("100x65x12", 65, 100, 12, 10, 5);
            china.Add("100x75x8", 75, 100, 8, 10, 5);
            china.Add("100x75x10", 75, 100, 10, 10, 5);
            china.Add("100x75x12", 75, 100, 12, 10, 5);
            china.Add("110x70x10", 70, 110, 10, 10, 5);
            china.Add("110x70x12", 70, 110, 12, 10, 5);
            // Long legs of 120 to 140 all map to 11 and 5.5 whatever the short leg is. For
            // example, 120x80, 125x75, 130x90, 135x65 and 140x90 all pass the same pair at every
            // thickness.
            china.Add("120x80x8", 80, 120, 8, 11, 5.5);
            china.Add("120x80x10", 80, 120, 10, 11, 5.5);
            china.Add("120x80x12", 80, 120, 12, 11, 5.5);
            china.Add("125x75x8", 75, 125, 8, 11, 5.5);
            china.Add("125x75x10", 75, 125, 10, 11, 5.5);
            china.Add("125x75x12", 75, 125, 12, 11, 5.5);
            china.Add("130x90x10", 90, 130, 10, 11, 5.5);
            china.Add("130x90x12", 90, 130, 12, 11, 5.5);
            china.Add("130x90x14", 90, 130, 14, 11, 5.5);
            china.Add("135x65x8", 65, 135, 8, 11, 5.5);
            china.Add("135x65x10", 65, 135, 10, 11, 5.5);
            china.Add("140x90x8", 90, 140, 8, 11, 5.5);
            china.Add("140x90x10", 90, 140, 10, 11, 5.5);
            china.Add("140x90x12", 90, 140, 12, 11, 5.5);
            china.Add("140x90x14", 90, 140, 14, 11, 5.5);
            // From a 150 long leg the pair rises to 12 and 6, and the short leg still does not
            // change it. 150x75, 150x90 and 150x100 all pass 12 and 6, from thickness 9 up to 15.
            china.Add("150x75x9", 75, 150, 9, 12, 6);
            china.Add("150x75x10", 75, 150, 10, 12, 6);
            china.Add("150x75x12", 75, 150, 12, 12, 6);
            china.Add("150x75x15", 75, 150, 15, 12, 6);
            china.Add("150x90x10", 90, 150, 10, 12, 6);
            china.Add("150x90x11", 90, 150, 11, 12, 6);
            china.Add("150x90x12", 90, 150, 12, 12, 6);
            china.Add("150x90x15", 90, 150, 15, 12, 6);
            china.Add("150x100x10", 100, 150, 10, 12, 6);
            china.Add("150x100x12", 100, 150, 12, 12, 6);
            china.Add("150x100x14", 100, 150, 14, 12, 6);
            // The 200 long-leg sizes close the unequal list with 15 and 7.5. The equal-leg rows
            // that follow are added to the same AngleNorm object, so unequal and equal profiles
            // sit in one norm and differ only in whether the two leg arguments match.
            china.Add("200x100x10", 100, 200, 10, 15, 7.5);
            china.Add("200x100x12", 100, 200, 12, 15, 7.5);
            china.Add("200x100x14", 100, 200, 14, 15, 7.5);
            china.Add("200x100x15", 100, 200, 15, 15, 7.5);
            china.Add("200x100x16", 100, 200, 16, 15, 7.5);
            china.Add("200x150x12", 150, 200, 12, 15, 7.5);
            china.Add("200x150x15", 150, 200, 15, 15, 7.5);

            // Equal-leg rows pass the same value twice for the legs, for example 20 and 20 for
            // "20x20x3". The pair still halves exactly: 3.5 and 1.75, written 1.8. At 25x25x5 the
            // pair moves to 4 and 2 while the thinner 25 rows keep 3.5 and 1.8, so the pair can
            // change inside a single leg size.
            china.Add("20x20x3", 20, 20, 3, 3.5, 1.8);
            china.Add("25x25x3", 25, 25, 3, 3.5, 1.8);
            china.Add("25x25x4", 25, 25, 4, 3.5, 1.8);
            china.Add("25x25x5", 25, 25, 5, 4, 2);
            china.Add("30x30x3", 30, 30, 3, 5, 2.5);
            china.Add("30x30x4", 30, 30, 4, 5, 2.5);
            china.Add("30x30x5", 30, 30, 5, 5, 2.5);
            china.Add("35x35x3", 35, 35, 3, 5, 2.5);
            // Fractional thicknesses keep a decimal point in both the name and the argument, as
            // "35x35x3.5" passing 3.5. Name and number are separate arguments, so a change to one
            // must be made to the other by hand.
            china.Add("35x35x3.5", 35, 35, 3.5, 5, 2.5);
            china.Add("35x35x4", 35, 35, 4, 5, 2.5);
            china.Add("35x35x5", 35, 35, 5, 5, 2.5);
            china.Add("38x38x4.5", 38, 38, 4.5, 6, 3);
            china.Add("38x38x6", 38, 38, 6, 6, 3);
            china.Add("40x40x3", 40, 40, 3, 6, 3);
            china.Add("40x40x4", 40, 40, 4, 6, 3);
            china.Add("40x40x5", 40, 40, 5, 6, 3);
            china.Add("40x40x6", 40, 40, 6, 6, 3);
            china.Add("45x45x3", 45, 45, 3, 7, 3.5);
            china.Add("45x45x4", 45, 45, 4, 7, 3.5);
            china.Add("45x45x4.5", 45, 45, 4.5, 7, 3.5);
            china.Add("45x45x5", 45, 45, 5, 7, 3.5);
            china.Add("45x45x6", 45, 45, 6, 7, 3.5);
            china.Add("45x45x7", 45, 45, 7, 7, 3.5);
            china.Add("50x50x3", 50, 50, 3, 7, 3.5);
            china.Add("50x50x4", 50, 50, 4, 7, 3.5);
            china.Add("50x50x5", 50, 50, 5, 7, 3.5);
            china.Add("50x50x6", 50, 50, 6, 7, 3.5);
            china.Add("50x50x7", 50, 50, 7, 7, 3.5);
            china.Add("50x50x8", 50, 50, 8, 7, 3.5);
            china.Add("50x50x9", 50, 50, 9, 7, 3.5);
            china.Add("55x55x4", 55, 55, 4, 8, 4);
            china.Add("55x55x5", 55, 55, 5, 8, 4);
            china.Add("55x55x6", 55, 55, 6, 8, 4);
            china.Add("60x60x4", 60, 60, 4, 8, 4);
            china.Add("60x60x5", 60, 60, 5, 8, 4);
            china.Add("60x60x6", 60, 60, 6, 8, 4);
            china.Add("60x60x7", 60, 60, 7, 8, 4);
            china.Add("60x60x8", 60, 60, 8, 8, 4);
            china.Add("60x60x10", 60, 60, 10, 8, 4);
            // The 63 size sits between the round metric sizes and uses 9 and 4.5, the same pair as
            // the 65 to 76 sizes around it. Its 6.5 thickness is entered exactly as it appears in
            // the name.
            china.Add("63x63x5", 63, 63, 5, 9, 4.5);
            china.Add("63x63x6", 63, 63, 6, 9, 4.5);
            china.Add("63x63x6.5", 63, 63, 6.5, 9, 4.5);
            china.Add("65x65x4", 65, 65, 4, 9, 4.5);
            china.Add("65x65x5", 65, 65, 5, 9, 4.5);
            china.Add("65x65x6", 65, 65, 6, 9, 4.5);
            china.Add("65x65x7", 65, 65, 7, 9, 4.5);
            china.Add("65x65x8", 65, 65, 8, 9, 4.5);
            china.Add("65x65x9", 65, 65, 9, 9, 4.5);
            china.Add("65x65x10", 65, 65, 10, 9, 4.5);
            china.Add("65x65x11", 65, 65, 11, 9, 4.5);
            china.Add("70x70x5", 70, 70, 5, 9, 4.5);
            china.Add("70x70x6", 70, 70, 6, 9, 4.5);
            china.Add("70x70x7", 70, 70, 7, 9, 4.5);
            china.Add("70x70x8", 70, 70, 8, 9, 4.5);
            china.Add("70x70x9", 70, 70, 9, 9, 4.5);
            china.Add("70x70x10", 70, 70, 10, 9, 4.5);
            china.Add("75x75x4", 75, 75, 4, 9, 4.5);
            china.Add("75x75x5", 75, 75, 5, 9, 4.5);
            china.Add("75x75x6", 75, 75, 6, 9, 4.5);
            china.Add("75x75x7", 75, 75, 7, 9, 4.5);
            china.Add("75x75x8", 75, 75, 8, 9, 4.5);
            china.Add("75x75x9", 75, 75, 9, 9, 4.5);
            china.Add("75x75x10", 75, 75, 10, 9, 4.5);
            // The 76 size keeps decimal thicknesses 6.5 and 9.5 in its names and arguments. It
            // shares the 9 and 4.5 pair of the 75 size, so at this point the pair depends on leg
            // size alone.
            china.Add("76x76x5", 76, 76, 5, 9, 4.5);
            china.Add("76x76x6.5", 76, 76, 6.5, 9, 4.5);
            china.Add("76x76x8", 76, 76, 8, 9, 4.5);
            china.Add("76x76x9.5", 76, 76, 9.5, 9, 4.5);
            china.Add("80x80x5", 80, 80, 5, 10, 5);
            china.Add("80x80x6", 80, 80, 6, 10, 5);
            china.Add("80x80x7", 80, 80, 7, 10, 5);
            china.Add("80x80x8", 80, 80, 8, 10, 5);
            china.Add("80x80x9", 80, 80, 9, 10, 5);
            china.Add("80x80x10", 80, 80, 10, 10, 5);
            // The 90 size uses 11 and 5.5 for every thickness from 5 to 16. The listed thicknesses
            // jump from 11 to 16; only the thicknesses added here exist for that size in this
            // norm.
            china.Add("90x90x5", 90, 90, 5, 11, 5.5);
            china.Add("90x90x6", 90, 90, 6, 11, 5.5);
            china.Add("90x90x7", 90, 90, 7, 11, 5.5);
            china.Add("90x90x8", 90, 90, 8, 11, 5.5);
            china.Add("90x90x9", 90, 90, 9, 11, 5.5);
            china.Add("90x90x10", 90, 90, 10, 11, 5.5);
            china.Add("90x90x11", 90, 90, 11, 11, 5.5);
            china.Add("90x90x16", 90, 90, 16, 11, 5.5);
            china.Add("100x100x6", 100, 100, 6, 12, 6);
            china.Add("100x100x7", 100, 100, 7, 12, 6);
            china.Add("100x100x8", 100, 100, 8, 12, 6);
            china.Add("100x100x9", 100, 100, 9, 12, 6);
            china.Add("100x100x10", 100, 100, 10, 12, 6);
            china.Add("100x100x11", 100, 100, 11, 12, 6);
            china.Add("100x100x12", 100, 100, 12, 12, 6);
            china.Add("100x100x13", 100, 100, 13, 12, 6);
            china.Add("100x100x14", 100, 100, 14, 12, 6);
            china.Add("100x100x15", 100, 100, 15, 12, 6);
            china.Add("100x100x16", 100, 100, 16, 12, 6);
            china.Add("110x110x6", 110, 110, 6, 12, 6);
            china.Add("110x110x7", 110, 110, 7, 12, 6);
            china.Add("110x110x8", 110, 110, 8, 12, 6);
            china.Add("110x110x9", 110, 110, 9, 12, 6);
            // Within the 110 size the pair steps from 12 and 6 to 13 and 6.5 at thickness 10. Copy
            // the values for each row from a row of the same size and thickness, rather than
            // assuming one pair per leg size.
            china.Add("110x110x10", 110, 110, 10, 13, 6.5);
            china.Add("110x110x11", 110, 110, 11, 13, 6.5);
            china.Add("110x110x12", 110, 110, 12, 13, 6.5);
            china.Add("120x120x7", 120, 120, 7, 13, 6.5);
            china.Add("120x120x8", 120, 120, 8, 13, 6.5);
            china.Add("120x120x9", 120, 120, 9, 13, 6.5);
            china.Add("120x120x10", 120, 120, 10, 13, 6.5);
            china.Add("120x120x11", 120, 120, 11, 13, 6.5);
            china.Add("120x120x12", 120, 120, 12, 13, 6.5);
            china.Add("120x120x13", 120, 120, 13, 13, 6.5);
            china.Add("120x120x14", 120, 120, 14, 13, 6.5);
            china.Add("120x120x15", 120, 120, 15, 13, 6.5);
            china.Add("120x120x16", 120, 120, 16, 13, 6.5);
            china.Add("130x130x8", 130, 130, 8, 14, 7);
            china.Add("130x130x9", 130, 130, 9, 14, 7);
            china.Add("130x130x10", 130, 130, 10, 14, 7);
            china.Add("130x130x11", 130, 130, 11, 14, 7);
            china.Add("130x130x12", 130, 130, 12, 14, 7);
            china.Add("130x130x13", 130, 130, 13, 14, 7);
            china.Add("130x130x14", 130, 130, 14, 14, 7);
            china.Add("130x130x15", 130, 130, 15, 14, 7);
            china.Add("130x130x16", 130, 130, 16, 14, 7);
            china.Add("140x140x9", 140, 140, 9, 15, 7.5);
            china.Add("140x140x10", 140, 140, 10, 15, 7.5);
            china.Add("140x140x11", 140, 140, 11, 15, 7.5);
            china.Add("140x140x12", 140, 140, 12, 15, 7.5);
            china.Add("140x140x13", 140, 140, 13, 15, 7.5);
            china.Add("140x140x14", 140, 140, 14, 15, 7.5);
            china.Add("140x140x15", 140, 140, 15, 15, 7.5);
            china.Add("140x140x16", 140, 140, 16, 15, 7.5);
            china.Add("140x140x18", 140, 140, 18, 15, 7.5);
            // Each step up in leg size from 150 to 180 raises the fourth value by 1 and the fifth
            // by 0.5: 16 and 8 for 150, 17 and 8.5 for 160, then 18 and 9 for 180. The halving
            // rule holds at each step.
            china.Add("150x150x10", 150, 150, 10, 16, 8);
            china.Add("150x150x11", 150, 150, 11, 16, 8);
            china.Add("150x150x12", 150, 150, 12, 16, 8);
            china.Add("150x150x13", 150, 150, 13, 16, 8);
            china.Add("150x150x14", 150, 150, 14, 16, 8);
            china.Add("150x150x15", 150, 150, 15, 16, 8);
            china.Add("150x150x16", 150, 150, 16, 16, 8);
            china.Add("150x150x17", 150, 150, 17, 16, 8);
            china.Add("150x150x18", 150, 150, 18, 16, 8);
            china.Add("150x150x19", 150, 150, 19, 16, 8);
            china.Add("150x150x20", 150, 150, 20, 16, 8);
            china.Add("160x160x12", 160, 160, 12, 17, 8.5);
            china.Add("160x160x13", 160, 160, 13, 17, 8.5);
            china.Add("160x160x14", 160, 160, 14, 17, 8.5);
            china.Add("160x160x15", 160, 160, 15, 17, 8.5);
            china.Add("160x160x16", 160, 160, 16, 17, 8.5);
            china.Add("160x160x17", 160, 160, 17, 17, 8.5);
            china.Add("160x160x18", 160, 160, 18, 17, 8.5);
            china.Add("160x160x19", 160, 160, 19, 17, 8.5);
            china.Add("160x160x20", 160, 160, 20, 17, 8.5);
            china.Add("180x180x13", 180, 180, 13, 18, 9);
            china.Add("180x180x14", 180, 180, 14, 18, 9);
            china.Add("180x180x15", 180, 180, 15, 18, 9);
            china.Add("180x180x16", 180, 180, 16, 18, 9);
            china.Add("180x180x17", 180, 180, 17, 18, 9);
            china.Add("180x180x18", 180, 180, 18, 18, 9);
            china.Add("180x180x19", 180, 180, 19, 18, 9);
            china.Add("180x180x20", 180, 180, 20, 18, 9);
            // From 200 upward the pair stays at 18 and 9 for every leg size, including 250 and
            // 300, so it no longer grows with the section. The 200 size runs from thickness 13 to
            // 28 in steps of 1.
            china.Add("200x200x13", 200, 200, 13, 18, 9);
            china.Add("200x200x14", 200, 200, 14, 18, 9);
            china.Add("200x200x15", 200, 200, 15, 18, 9);
            china.Add("200x200x16", 200, 200, 16, 18, 9);
            china.Add("200x200x17", 200, 200, 17, 18, 9);
            china.Add("200x200x18", 200, 200, 18, 18, 9);
            china.Add("200x200x19", 200, 200, 19, 18, 9);
            china.Add("200x200x20", 200, 200, 20, 18, 9);
            china.Add("200x200x21", 200, 200, 21, 18, 9);
            china.Add("200x200x22", 200, 200, 22, 18, 9);
            china.Add("200x200x23", 200, 200, 23, 18, 9);
            china.Add("200x200x24", 200, 200, 24, 18, 9);
            china.Add("200x200x25", 200, 200, 25, 18, 9);
            china.Add("200x200x26", 200, 200, 26, 18, 9);
            china.Add("200x200x27", 200, 200, 27, 18, 9);
            china.Add("200x200x28", 200, 200, 28, 18, 9);
            china.Add("250x250x17", 250, 250, 17, 18, 9);
            china.Add("250x250x18", 250, 250, 18, 18, 9);
            china.Add("250x250x19", 250, 250, 19, 18, 9);
            china.Add("250x250x20", 250, 250, 20, 18, 9);
            china.Add("250x250x21", 250, 250, 21, 18, 9);
            china.Add("250x250x22", 250, 250, 22, 18, 9);
            china.Add("250x250x23", 250, 250, 23, 18, 9);
            china.Add("250x250x24", 250, 250, 24, 18, 9);
            china.Add("250x250x25", 250, 250, 25, 18, 9);
            china.Add("250x250x26", 250, 250, 26, 18, 9);
            china.Add("250x250x27", 250, 250, 27, 18, 9);
            china.Add("250x250x28", 250, 250, 28, 18, 9);
            china.Add("250x250x29", 250, 250, 29, 18, 9);
            china.Add("250x250x30", 250, 250, 30, 18, 9);
            china.Add("250x250x31", 250, 250, 31, 18, 9);
            china.Add("250x250x32", 250, 250, 32, 18, 9);
            china.Add("250x250x33", 250, 250, 33, 18, 9);
            china.Add("250x250x34", 250, 250, 34, 18, 9);
            china.Add("250x250x35", 250, 250, 35, 18, 9);
            // The 300 size is the last one registered in this norm. Its rows run from thickness 25
            // to 35 with the same 18 and 9 pair, and the next statement starts a new norm.
            china.Add("300x300x25", 300, 300, 25, 18, 9);
            china.Add("300x300x26", 300, 300, 26, 18, 9);
            china.Add("300x300x27", 300, 300, 27, 18, 9);
            china.Add("300x300x28", 300, 300, 28, 18, 9);
            china.Add("300x300x29", 300, 300, 29, 18, 9);
            china.Add("300x300x30", 300, 300, 30, 18, 9);
            china.Add("300x300x31", 300, 300, 31, 18, 9);
            china.Add("300x300x32", 300, 300, 32, 18, 9);
            china.Add("300x300x33", 300, 300, 33, 18, 9);
            china.Add("300x300x34", 300, 300, 34, 18, 9);
            china.Add("300x300x35", 300, 300, 35, 18, 9);

            // American Angle
            AngleNorm america = Norms.AddAngleNorm(Regions.GetOrNull("Asme"), "L", null);
            // Region key "Asme", code "L" and a null description. "L" is the same code the "En"
            // norm used, so only the region argument separates the two. Names are in inches and
            // numbers in millimetres: each leg is the inch value times 25.4, so "L2.5x1.5" gives
            // 63.5 and 38.1, and 0.1875 in gives 4.7625, passed as 4.8. The shorter leg still
            // comes first in the call, even though the name lists the 2.5 leg first.
            america.Add("L2.5x1.5x0.1875", 38.1, 63.5, 4.8, 6.3, 3.2);
            america.Add("L2.5x1.5x0.25", 38.1, 63.5, 6.3, 6.3, 4.2);

            // Within an American size the fourth value stays near a fixed figure, while the fifth
            // tracks the thickness at about two thirds of it. For the 2.5x2 rows, 4.8 gives 3.2,
            // 6.3 gives 4.2 and 7.9 gives 5.2. The fourth value moves by a tenth from row to row
            // (6.3, 6.4, 6.2), so copy it per row.
            america.Add("L2.5x2x0.1875", 50.8, 63.5, 4.8, 6.3, 3.2);
            america.Add("L2.5x2x0.25", 50.8, 63.5, 6.3, 6.3, 4.2);
            america.Add("L2.5x2x0.3125", 50.8, 63.5, 7.9, 6.4, 5.2);
            america.Add("L2.5x2x0.375", 50.8, 63.5, 9.7, 6.2, 6.4);

            america.Add("L3x2x0.1875", 50.8, 76.2, 4.8, 7.9, 3.2);
            america.Add("L3x2x0.25", 50.8, 76.2, 6.3, 8, 4.2);
            america.Add("L3x2x0.3125", 50.8, 76.2, 7.9, 8, 5.2);
            america.Add("L3x2x0.375", 50.8, 76.2, 9.7, 7.8, 6.4);
            // Half an inch converts exactly, 0.5 × 25.4 = 12.7, and its fifth value 8.5 is two
            // thirds of that, rounded to one decimal.
            america.Add("L3x2x0.5", 50.8, 76.2, 12.7, 8, 8.5);

            // With a 3 in long leg, the fourth value rises to about 9.5 for every short leg. The
            // fifth keeps following the thickness: 4.8 gives 3.2 and 11.2 gives 7.5.
            america.Add("L3x2.5x0.1875", 63.5, 76.2, 4.8, 9.5, 3.2);
            america.Add("L3x2.5x0.25", 63.5, 76.2, 6.3, 9.5, 4.2);
            america.Add("L3x2.5x0.3125", 63.5, 76.2, 7.9, 9.6, 5.2);
            america.Add("L3x2.5x0.375", 63.5, 76.2, 9.7, 9.4, 6.4);
            america.Add("L3x2.5x0.4375", 63.5, 76.2, 11.2, 9.5, 7.5);
            america.Add("L3x2.5x0.5", 63.5, 76.2, 12.7, 9.5, 8.5);

            america.Add("L3.5x2.5x0.25", 63.5, 88.9, 6.3, 9.5, 4.2);
            america.Add("L3.5x2.5x0.3125", 63.5, 88.9, 7.9, 9.6, 5.2);
            america.Add("L3.5x2.5x0.375", 63.5, 88.9, 9.7, 9.4, 6.4);
            america.Add("L3.5x2.5x0.5", 63.5, 88.9, 12.7, 9.5, 8.5);

            america.Add("L3.5x3x0.25", 76.2, 88.9, 6.3, 9.5, 4.2);
            america.Add("L3.5x3x0.3125", 76.2, 88.9, 7.9, 9.6, 5.2);
            america.Add("L3.5x3x0.375", 76.2, 88.9, 9.7, 9.4, 6.4);
            america.Add("L3.5x3x0.4375", 76.2, 88.9, 11.2, 9.5, 7.5);
            america.Add("L3.5x3x0.5", 76.2, 88.9, 12.7, 9.5, 8.5);

            // The 4x3 rows go up to 0.625 in, which is 15.875 mm and is passed as 16. Its fifth
            // value, 10.7, still sits near two thirds of the thickness.
            america.Add("L4x3x0.25", 76.2, 101.6, 6.3, 9.5, 4.2);
            america.Add("L4x3x0.3125", 76.2, 101.6, 7.9, 9.6, 5.2);
            america.Add("L4x3x0.375", 76.2, 101.6, 9.7, 9.4, 6.4);
            america.Add("L4x3x0.5", 76.2, 101.6, 12.7, 9.5, 8.5);
            america.Add("L4x3x0.625", 76.2, 101.6, 16, 9.4, 10.7);

            america.Add("L4x3.5x0.25", 88.9, 101.6, 6.3, 9.5, 4.2);
            america.Add("L4x3.5x0.3125", 88.9, 101.6, 7.9, 9.6, 5.2);
            america.Add("L4x3.5x0.375", 88.9, 101.6, 9.7, 9.4, 6.4);
            america.Add("L4x3.5x0.5", 88.9, 101.6, 12.7, 9.5, 8.5);

            // A 5 in long leg moves the fourth value to about 11, whether the short leg is 3 in or
            // 3.5 in. L5x3.5x0.75 passes 19 for 0.75 in, which is 19.05 mm.
            america.Add("L5x3x0.25", 76.2, 127, 6.3, 11.1, 4.2);
            america.Add("L5x3x0.3125", 76.2, 127, 7.9, 11.2, 5.2);
            america.Add("L5x3x0.375", 76.2, 127, 9.7, 11, 6.4);
            america.Add("L5x3x0.4375", 76.2, 127, 11.2, 11, 7.5);
            america.Add("L5x3x0.5", 76.2, 127, 12.7, 11.1, 8.5);

            america.Add("L5x3.5x0.25", 88.9, 127, 6.3, 11.1, 4.2);
            america.Add("L5x3.5x0.3125", 88.9, 127, 7.9, 11.2, 5.2);
            america.Add("L5x3.5x0.375", 88.9, 127, 9.7, 11, 6.4);
            america.Add("L5x3.5x0.5", 88.9, 127, 12.7, 11.1, 8.5);
            america.Add("L5x3.5x0.625", 88.9, 127, 16, 10.9, 10.7);
            america.Add("L5x3.5x0.75", 88.9, 127, 19, 11.2, 12.7);

            // From 6 in long legs up to the 8x6 rows, the fourth value settles near 12.7, which is
            // half an inch. The fifth keeps its ratio to the thickness: L8x4x1 passes 25.4 with
            // 16.9.
            america.Add("L6x3.5x0.3125", 88.9, 152.4, 7.9, 12.8, 5.2);
            america.Add("L6x3.5x0.375", 88.9, 152.4, 9.7, 12.6, 6.4);
            america.Add("L6x3.5x0.5", 88.9, 152.4, 12.7, 12.7, 8.5);

            america.Add("L6x4x0.3125", 101.6, 152.4, 7.9, 12.8, 5.2);
            america.Add("L6x4x0.375", 101.6, 152.4, 9.7, 12.6, 6.4);
            america.Add("L6x4x0.4375", 101.6, 152.4, 11.2, 12.6, 7.5);
            america.Add("L6x4x0.5", 101.6, 152.4, 12.7, 12.7, 8.5);
            america.Add("L6x4x0.5625", 101.6, 152.4, 14.2, 12.7, 9.5);
            america.Add("L6x4x0.625", 101.6, 152.4, 16, 12.7, 10.7);
            america.Add("L6x4x0.75", 101.6, 152.4, 19, 12.7, 12.7);
            america.Add("L6x4x0.875", 101.6, 152.4, 22.4, 12.7, 14.9);

            america.Add("L7x4x0.375", 101.6, 177.8, 9.7, 12.6, 6.4);
            america.Add("L7x4x0.4375", 101.6, 177.8, 11.2, 12.6, 7.5);
            america.Add("L7x4x0.5", 101.6, 177.8, 12.7, 12.7, 8.5);
            america.Add("L7x4x0.625", 101.6, 177.8, 16, 12.7, 10.7);
            america.Add("L7x4x0.75", 101.6, 177.8, 19, 12.7, 12.7);

            america.Add("L8x4x0.4375", 101.6, 203.2, 11.2, 12.6, 7.5);
            america.Add("L8x4x0.5", 101.6, 203.2, 12.7, 12.7, 8.5);
            america.Add("L8x4x0.5625", 101.6, 203.2, 14.2, 12.7, 9.5);
            america.Add("L8x4x0.625", 101.6, 203.2, 16, 12.7, 10.7);
            america.Add("L8x4x0.75", 101.6, 203.2, 19, 12.7, 12.7);
            america.Add("L8x4x0.875", 101.6, 203.2, 22.4, 12.7, 14.9);
            america.Add("L8x4x1", 101.6, 203.2, 25.4, 12.7, 16.9);

            // The 8x6 rows end the unequal American list. The remaining rows of this norm are
            // equal-leg and pass the same inch-converted value for both legs.
            america.Add("L8x6x0.4375", 152.4, 203.2, 11.2, 12.6, 7.5);
            america.Add("L8x6x0.5", 152.4, 203.2, 12.7, 12.7, 8.5);
            america.Add("L8x6x0.5625", 152.4, 203.2, 14.2, 12.7, 9.5);
            america.Add("L8x6x0.625", 152.4, 203.2, 16, 12.7, 10.7);
            america.Add("L8x6x0.75", 152.4, 203.2, 19, 12.7, 12.7);
            america.Add("L8x6x0.875", 152.4, 203.2, 22.4, 12.7, 14.9);
            america.Add("L8x6x1", 152.4, 203.2, 25.4, 12.7, 16.9);

            // First equal-leg American row: 2 in becomes 50.8 for both legs. From here each size
            // is again listed by ascending thickness, with the fifth value still about two thirds
            // of the thickness, for example 3.3 giving 2.2.
            america.Add("L2x2x0.125", 50.8, 50.8, 3.3, 6.2, 2.2);
            america.Add("L2x2x0.1875", 50.8, 50.8, 4.8, 6.3, 3.2);
            america.Add("L2x2x0.25", 50.8, 50.8, 6.3, 6.3, 4.2);
            america.Add("L2x2x0.3125", 50.8, 50.8, 7.9, 6.4, 5.2);
            america.Add("L2x2x0.375", 50.8, 50.8, 9.7, 6.2, 6.4);

            america.Add("L2.5x2.5x0.1875", 63.5, 63.5, 4.8, 6.3, 3.2);
            america.Add("L2.5x2.5x0.25", 63.5, 63.5, 6.3, 6.3, 4.2);
            america.Add("L2.5x2.5x0.3125", 63.5, 63.5, 7.9, 6.4, 5.2);
            america.Add("L2.5x2.5x0.375", 63.5, 63.5, 9.7, 6.2, 6.4);
            america.Add("L2.5x2.5x0.5", 63.5, 63.5, 12.7, 6.3, 8.5);

            america.Add("L3x3x0.1875", 76.2, 76.2, 4.8, 9.5, 3.2);
            america.Add("L3x3x0.25", 76.2, 76.2, 6.3, 9.5, 4.2);
            america.Add("L3x3x0.3125", 76.2, 76.2, 7.9, 9.6, 5.2);
            america.Add("L3x3x0.375", 76.2, 76.2, 9.7, 9.4, 6.4);
            america.Add("L3x3x0.4375", 76.2, 76.2, 11.2, 9.5, 7.5);
            america.Add("L3x3x0.5", 76.2, 76.2, 12.7, 9.5, 8.5);

            america.Add("L3.5x3.5x0.25", 88.9, 88.9, 6.3, 9.5, 4.2);
            america.Add("L3.5x3.5x0.3125", 88.9, 88.9, 7.9, 9.6, 5.2);
            america.Add("L3.5x3.5x0.375", 88.9, 88.9, 9.7, 9.4, 6.4);
            america.Add("L3.5x3.5x0.4375", 88.9, 88.9, 11.2, 9.5, 7.5);
            america.Add("L3.5x3.5x0.5", 88.9, 88.9, 12.7, 9.5, 8.5);

            america.Add("L4x4x0.25", 101.6, 101.6, 6.3, 9.5, 4.2);
            america.Add("L4x4x0.3125", 101.6, 101.6, 7.9, 9.6, 5.2);
            america.Add("L4x4x0.375", 101.6, 101.6, 9.7, 9.4, 6.4);
            america.Add("L4x4x0.4375", 101.6, 101.6, 11.2, 9.5, 7.5);
            america.Add("L4x4x0.5", 101.6, 101.6, 12.7, 9.5, 8.5);
            america.Add("L4x4x0.625", 101.6, 101.6, 16, 9.4, 10.7);
            america.Add("L4x4x0.75", 101.6, 101.6, 19, 9.7, 12.7);

            // The equal 5 and 6 in sizes use a fourth value near 12.7, the same as the unequal
            // rows with those long legs. L4x4 stays near 9.5, like the other 4 in long legs.
            america.Add("L5x5x0.3125", 127, 127, 7.9, 12.8, 5.2);
            america.Add("L5x5x0.375", 127, 127, 9.7, 12.6, 6.4);
            america.Add("L5x5x0.4375", 127, 127, 11.2, 12.6, 7.5);
            america.Add("L5x5x0.5", 127, 127, 12.7, 12.7, 8.5);
            america.Add("L5x5x0.625", 127, 127, 16, 12.7, 10.7);
            america.Add("L5x5x0.75", 127, 127, 19, 12.7, 12.7);
            america.Add("L5x5x0.875", 127, 127, 22.4, 12.7, 14.9);

            america.Add("L6x6x0.3125", 152.4, 152.4, 7.9, 12.8, 5.2);
            america.Add("L6x6x0.375", 152.4, 152.4, 9.7, 12.6, 6.4);
            america.Add("L6x6x0.4375", 152.4, 152.4, 11.2, 12.6, 7.5);
            america.Add("L6x6x0.5", 152.4, 152.4, 12.7, 12.7, 8.5);
            america.Add("L6x6x0.5625", 152.4, 152.4, 14.2, 12.7, 9.5);
            america.Add("L6x6x0.625", 152.4, 152.4, 16, 12.7, 10.7);
            america.Add("L6x6x0.75", 152.4, 152.4, 19, 12.7, 12.7);
            america.Add("L6x6x0.875", 152.4, 152.4, 22.4, 12.7, 14.9);
            america.Add("L6x6x1", 152.4, 152.4, 25.4, 12.7, 16.9);

            // The 8x8 rows raise the fourth value to about 16, alternating between 16 and 15.7
            // from row to row, so each row's figure has to be copied individually rather than from
            // the group.
            america.Add("L8x8x0.5", 203.2, 203.2, 12.7, 16, 8.5);
            america.Add("L8x8x0.5625", 203.2, 203.2, 14.2, 16, 9.5);
            america.Add("L8x8x0.625", 203.2, 203.2, 16, 15.7, 10.7);
            america.Add("L8x8x0.75", 203.2, 203.2, 19, 16, 12.7);
            america.Add("L8x8x0.875", 203.2, 203.2, 22.4, 15.7, 14.9);
            america.Add("L8x8x1", 203.2, 203.2, 25.4, 16, 16.9);
            america.Add("L8x8x1.125", 203.2, 203.2, 28.7, 15.7, 19.1);

            // The 10x10 rows put the fourth value near 20.7 and the fifth near two thirds of the
            // thickness: 25.4 gives 17, and 31.8 gives 21.3.
            america.Add("L10x10x0.75", 254, 254, 19, 20.7, 12.8);
            america.Add("L10x10x0.875", 254, 254, 22.2, 20.7, 14.9);
            america.Add("L10x10x1", 254, 254, 25.4, 20.7, 17);
            america.Add("L10x10x1.125", 254, 254, 28.7, 20.5, 19.2);
            america.Add("L10x10x1.25", 254, 254, 31.8, 20.7, 21.3);
            america.Add("L10x10x1.375", 254, 254, 35.1, 20.5, 23.5);

            // L12x12 passes a smaller fourth value (about 17.5) than L10x10 (about 20.7). The
            // extra values therefore do not grow steadily with leg size and cannot be interpolated
            // from neighbouring sizes.
            america.Add("L12x12x1", 304.8, 304.8, 25.4, 17.5, 17);
            america.Add("L12x12x1.125", 304.8, 304.8, 28.7, 17.3, 19.2);
            america.Add("L12x12x1.25", 304.8, 304.8, 31.8, 17.5, 21.3);
            america.Add("L12x12x1.375", 304.8, 304.8, 35.1, 17.3, 23.5);

            // American Short Leg Angle
            AngleNorm americaShort = Norms.AddAngleNorm(Regions.GetOrNull("Asme"), "LS", null);
            // Second "Asme" norm, kept apart by code "LS". Its calls pass only the name and three
            // numbers: shorter leg, longer leg and thickness, with no further values. Names use
            // inch fractions, with an underscore joining a whole number to a fraction:
            // "LS1_1/4x1x1/8" reads 1 1/4 in (31.75 mm, passed as 31.8) by 1 in (25.4) by 1/8 in
            // (3.175, passed as 3.2).
            americaShort.Add("LS1x3/4x1/8", 19, 25.4, 3.2);
            americaShort.Add("LS1_1/4x1x1/8", 25.4, 31.8, 3.2);
            americaShort.Add("LS1_1/2x3/4x1/8", 19, 38.1, 3.2);
            americaShort.Add("LS1_1/2x1x1/8", 25.4, 38.1, 3.2);
            americaShort.Add("LS1_1/2x1x3/16", 25.4, 38.1, 4.8);
            americaShort.Add("LS1_1/2x1_1/4x1/8", 31.8, 38.1, 3.2);

            americaShort.Add("LS1_3/4x1x1/8", 25.4, 44.4, 3.2);
            americaShort.Add("LS2x1x1/8", 25.4, 50.8, 3.2);
            americaShort.Add("LS2x1x3/16", 25.4, 50.8, 4.8);
            americaShort.Add("LS2x1_1/2x1/8", 38.1, 50.8, 3.2);
            americaShort.Add("LS2x1_1/2x3/16", 38.1, 50.8, 4.8);

            // Mixed fractions add the whole inches: 2_1/2 is 2.5 in, so 63.5 mm, and 1_1/2 is 38.1
            // mm. Thickness fractions convert the same way: 3/16 in is 4.7625 and is passed as
            // 4.8.
            americaShort.Add("LS2_1/2x1x1/8", 25.4, 63.5, 3.2);
            americaShort.Add("LS2_1/2x1_1/2x1/8", 38.1, 63.5, 3.2);
            americaShort.Add("LS21/2x2x1/8", 50.8, 63.5, 3.2);
            americaShort.Add("LS2_1/2x2x3/16", 50.8, 63.5, 4.8);

            // The 3x2 rows cover 1/8, 1/4 and 3/8 in thickness. 3/8 in is 9.525 mm and is passed
            // as 9.5, while 1/4 in is passed as 6.3.
            americaShort.Add("LS3x1x1/8", 25.4, 76.2, 3.2);
            americaShort.Add("LS3x2x1/8", 50.8, 76.2, 3.2);
            americaShort.Add("LS3x2x1/4", 50.8, 76.2, 6.3);
            americaShort.Add("LS3x2x3/8", 50.8, 76.2, 9.5);
            americaShort.Add("LS3x2_1/2x1/4", 63.5, 76.2, 6.3);

            americaShort.Add("LS3_1/2x1_1/4x1/8", 31.8, 88.9, 3.2);

            americaShort.Add("LS4x2x1/8", 50.8, 101.6, 3.2);
            americaShort.Add("LS4x2x1/4", 50.8, 101.6, 6.3);
            americaShort.Add("LS4x3x1/8", 76.2, 101.6, 3.2);

            americaShort.Add("LS5x3x1/8", 76.2, 127, 3.2);
            americaShort.Add("LS5x3x1/4", 76.2, 127, 6.3);
            americaShort.Add("LS5x4x1/8", 101.6, 127, 3.2);
            // Two mixed fractions at once: 5_1/4 in is 5.25 × 25.4 = 133.35, passed as 133.3, and
            // 2_1/4 in is 57.15, passed as 57.1. The shorter 57.1 still goes first.
            americaShort.Add("LS5_1/4x2_1/4x1/8", 57.1, 133.3, 3.2);

            // Equal-leg short-leg rows start here, with 1 in legs passed as 25.4 twice. As in the
            // rest of this norm, nothing follows the thickness, so these sections carry only legs
            // and thickness.
            americaShort.Add("LS1x1x1/8", 25.4, 25.4, 3.2);
            americaShort.Add("LS1x1x3/16", 25.4, 25.4, 4.8);
            americaShort.Add("LS1x1x1/4", 25.4, 25.4, 6.3);

            americaShort.Add("LS1_1/4x1_1/4x1/8", 31.8, 31.8, 3.2);
            americaShort.Add("LS1_1/4x1_1/4x3/16", 31.8, 31.8, 4.8);
            americaShort.Add("LS1_1/4x1_1/4x1/4", 31.8, 31.8, 6.3);

            americaShort.Add("LS1_1/2x1_1/2x1/8", 38.1, 38.1, 3.2);
            americaShort.Add("LS1_1/2x1_1/2x3/16", 38.1, 38.1, 4.8);
            americaShort.Add("LS1_1/2x1_1/2x1/4", 38.1, 38.1, 6.3);

            americaShort.Add("LS1_3/4x1_3/4x1/8", 44.4, 44.4, 3.2);
            americaShort.Add("LS1_3/4x1_3/4x3/16", 44.4, 44.4, 4.8);
            americaShort.Add("LS1_3/4x1_3/4x1/4", 44.4, 44.4, 6.3);

            americaShort.Add("LS2x2x1/8", 50.8, 50.8, 3.2);
            americaShort.Add("LS2x2x3/16", 50.8, 50.8, 4.8);
            americaShort.Add("LS2x2x1/4", 50.8, 50.8, 6.3);

            americaShort.Add("LS2_1/2x2_1/2x1/8", 63.5, 63.5, 3.2);
            americaShort.Add("LS2_1/2x2_1/2x3/16", 63.5, 63.5, 4.8);
            americaShort.Add("LS2_1/2x2_1/2x1/4", 63.5, 63.5, 6.3);
            americaShort.Add("LS2_1/2x2_1/2x5/16", 63.5, 63.5, 7.9);

            americaShort.Add("LS3x3x1/8", 76.2, 76.2, 3.2);
            americaShort.Add("LS3x3x3/16", 76.2, 76.2, 4.8);
            americaShort.Add("LS3x3x1/4", 76.2, 76.2, 6.3);
            americaShort.Add("LS3x3x5/16", 76.2, 76.2, 7.9);

            // Some sizes offer a single thickness, such as LS3_1/2x3_1/2 with only 1/8 in. Nothing
            // in this file requires a size to have several thicknesses.
            americaShort.Add("LS3_1/2x3_1/2x1/8", 88.9, 88.9, 3.2);

            americaShort.Add("LS4x4x1/8", 101.6, 101.6, 3.2);
            americaShort.Add("LS4x4x1/4", 101.6, 101.6, 6.3);

            // British Angle (BS)
            AngleNorm britishEu = Norms.AddAngleNorm(Regions.GetOrNull("Bs"), "UKA", null);
            // Region key "Bs", code "UKA", description null. The values repeat the "En" rows of
            // the same size: 100x65x7 passes 65, 100, 7, 10, 5 in both norms, and only the name
            // gains the series prefix. The unequal rows keep both legs in the name, while the
            // equal rows further down name only one leg.
            britishEu.Add("UKA100x65x7", 65, 100, 7, 10, 5);
            britishEu.Add("UKA100x65x8", 65, 100, 8, 10, 5);
            britishEu.Add("UKA100x65x10", 65, 100, 10, 10, 5);
            britishEu.Add("UKA100x75x8", 75, 100, 8, 10, 5);
            britishEu.Add("UKA100x75x10", 75, 100, 10, 10, 5);
            britishEu.Add("UKA100x75x12", 75, 100, 12, 10, 5);

            britishEu.Add("UKA125x75x8", 75, 125, 8, 11, 5.5);
            britishEu.Add("UKA125x75x10", 75, 125, 10, 11, 5.5);
            britishEu.Add("UKA125x75x12", 75, 125, 12, 11, 5.5);

            britishEu.Add("UKA150x75x10", 75, 150, 10, 12, 6);
            britishEu.Add("UKA150x75x12", 75, 150, 12, 12, 6);
            britishEu.Add("UKA150x75x15", 75, 150, 15, 12, 6);
            britishEu.Add("UKA150x90x10", 90, 150, 10, 12, 6);
            britishEu.Add("UKA150x90x12", 90, 150, 12, 12, 6);
            britishEu.Add("UKA150x90x15", 90, 150, 15, 12, 6);

            britishEu.Add("UKA200x100x10", 100, 200, 10, 15, 7.5);
            britishEu.Add("UKA200x100x12", 100, 200, 12, 15, 7.5);
            britishEu.Add("UKA200x100x15", 100, 200, 15, 15, 7.5);
            britishEu.Add("UKA200x150x12", 150, 200, 12, 15, 7.5);
            britishEu.Add("UKA200x150x15", 150, 200, 15, 15, 7.5);
            britishEu.Add("UKA200x150x18", 150, 200, 18, 15, 7.5);

            // Equal UKA names give one leg and a thickness, so "UKA90x7" means legs 90 and 90. The
            // call therefore passes 90 twice, both taken from the name's single leg figure.
            britishEu.Add("UKA90x7", 90, 90, 7, 11, 5.5);
            britishEu.Add("UKA90x8", 90, 90, 8, 11, 5.5);
            britishEu.Add("UKA90x10", 90, 90, 10, 11, 5.5);
            britishEu.Add("UKA90x12", 90, 90, 12, 11, 5.5);

            britishEu.Add("UKA100x8", 100, 100, 8, 12, 6);
            britishEu.Add("UKA100x10", 100, 100, 10, 12, 6);
            britishEu.Add("UKA100x12", 100, 100, 12, 12, 6);
            britishEu.Add("UKA100x15", 100, 100, 15, 12, 6);

            britishEu.Add("UKA120x8", 120, 120, 8, 13, 6.5);
            britishEu.Add("UKA120x10", 120, 120, 10, 13, 6.5);
            britishEu.Add("UKA120x12", 120, 120, 12, 13, 6.5);
            britishEu.Add("UKA120x15", 120, 120, 15, 13, 6.5);

            britishEu.Add("UKA150x10", 150, 150, 10, 16, 8);
            britishEu.Add("UKA150x12", 150, 150, 12, 16, 8);
            britishEu.Add("UKA150x15", 150, 150, 15, 16, 8);
            britishEu.Add("UKA150x18", 150, 150, 18, 16, 8);

            // The largest UKA size, 200, jumps from thickness 20 to 24; only the listed
            // thicknesses exist in this norm.
            britishEu.Add("UKA200x16", 200, 200, 16, 18, 9);
            britishEu.Add("UKA200x18", 200, 200, 18, 18, 9);
            britishEu.Add("UKA200x20", 200, 200, 20, 18, 9);
            britishEu.Add("UKA200x24", 200, 200, 24, 18, 9);

            AngleNorm britishEnEu = Norms.AddAngleNorm(Regions.GetOrNull("Bs"), "EA", null);
            // Second "Bs" norm, code "EA", with one row per leg size. Its values match the "En"
            // rows where both exist: EA40x40x4 passes 40, 40, 4, 6, 3, exactly like "40x40x4".
            // EA125 and EA175 have no counterpart there and carry their own pairs, 13.5 and 6.8,
            // and 15 and 7.5.
            britishEnEu.Add("EA40x40x4", 40, 40, 4, 6, 3);
            britishEnEu.Add("EA45x45x4.5", 45, 45, 4.5, 7, 3.5);
            britishEnEu.Add("EA50x50x5", 50, 50, 5, 7, 3.5);
            britishEnEu.Add("EA60x60x6", 60, 60, 6, 8, 4);
            britishEnEu.Add("EA65x65x7", 65, 65, 7, 9, 4.5);
            britishEnEu.Add("EA70x70x7", 70, 70, 7, 9, 4.5);
            britishEnEu.Add("EA75x75x8", 75, 75, 8, 9, 4.5);
            britishEnEu.Add("EA80x80x8", 80, 80, 8, 10, 5);
            britishEnEu.Add("EA90x90x9", 90, 90, 9, 11, 5.5);
            britishEnEu.Add("EA100x100x10", 100, 100, 10, 12, 6);
            britishEnEu.Add("EA110x110x12", 110, 110, 12, 13, 6.5);
            britishEnEu.Add("EA120x120x12", 120, 120, 12, 13, 6.5);
            britishEnEu.Add("EA125x125x12", 125, 125, 12, 13.5, 6.8);
            britishEnEu.Add("EA130x130x12", 130, 130, 12, 14, 7);
            britishEnEu.Add("EA140x140x13", 140, 140, 13, 15, 7.5);
            britishEnEu.Add("EA150x150x15", 150, 150, 15, 16, 8);
            britishEnEu.Add("EA160x160x15", 160, 160, 15, 17, 8.5);
            britishEnEu.Add("EA175x175x15", 175, 175, 15, 15, 7.5);
            britishEnEu.Add("EA180x180x18", 180, 180, 18, 18, 9);
            britishEnEu.Add("EA200x200x20", 200, 200, 20, 18, 9);
            britishEnEu.Add("EA250x250x28", 250, 250, 28, 18, 9);

            // British Angle
            AngleNorm britishCorus = Norms.AddAngleNorm(Regions.GetOrNull("Bs"), "L", null);
            // A third "Bs" norm reuses code "L", which the "En", "Asme", "Cisc" and "Jp" norms
            // also use; the region argument is the only difference between these calls. Names
            // carry a trailing ".0" that exists only in the text: "L30x20x3.0" passes thickness 3.
            britishCorus.Add("L30x20x3.0", 20, 30, 3, 4, 2);
            britishCorus.Add("L30x20x4.0", 20, 30, 4, 4, 2);
            britishCorus.Add("L40x20x4.0", 20, 40, 4, 4, 2);
            britishCorus.Add("L40x25x4.0", 25, 40, 4, 4, 2);
            britishCorus.Add("L45x30x4.0", 30, 45, 4, 4.5, 2.3);
            britishCorus.Add("L50x30x5.0", 30, 50, 5, 5, 2.5);
            britishCorus.Add("L60x30x5.0", 30, 60, 5, 5, 2.5);
            britishCorus.Add("L60x40x5.0", 40, 60, 5, 6, 3);
            britishCorus.Add("L60x40x6.0", 40, 60, 6, 6, 3);
            britishCorus.Add("L65x50x5.0", 50, 65, 5, 6, 3);
            britishCorus.Add("L70x50x6.0", 50, 70, 6, 7, 3.5);
            britishCorus.Add("L75x50x6.0", 50, 75, 6, 7, 3.5);
            britishCorus.Add("L75x50x8.0", 50, 75, 8, 7, 3.5);
            britishCorus.Add("L80x40x6.0", 40, 80, 6, 7, 3.5);
            britishCorus.Add("L80x40x8.0", 40, 80, 8, 7, 3.5);
            britishCorus.Add("L80x60x7.0", 60, 80, 7, 8, 4);
            britishCorus.Add("L100x50x6.0", 50, 100, 6, 8, 4);
            britishCorus.Add("L100x50x8.0", 50, 100, 8, 8, 4);
            britishCorus.Add("L100x65x7.0", 65, 100, 7, 10, 5);
            britishCorus.Add("L100x65x8.0", 65, 100, 8, 10, 5);
            britishCorus.Add("L100x65x10.0", 65, 100, 10, 10, 5);
            britishCorus.Add("L100x75x8.0", 75, 100, 8, 10, 5);
            britishCorus.Add("L100x75x10.0", 75, 100, 10, 10, 5);
            britishCorus.Add("L100x75x12.0", 75, 100, 12, 10, 5);
            britishCorus.Add("L125x75x8.0", 75, 125, 8, 11, 5.5);
            britishCorus.Add("L125x75x10.0", 75, 125, 10, 11, 5.5);
            britishCorus.Add("L125x75x12.0", 75, 125, 12, 11, 5.5);
            britishCorus.Add("L150x75x10.0", 75, 150, 10, 12, 6);
            britishCorus.Add("L150x75x12.0", 75, 150, 12, 12, 6);
            britishCorus.Add("L150x75x15.0", 75, 150, 15, 12, 6);
            britishCorus.Add("L150x90x10.0", 90, 150, 10, 12, 6);
            britishCorus.Add("L150x90x12.0", 90, 150, 12, 12, 6);
            britishCorus.Add("L150x90x15.0", 90, 150, 15, 12, 6);
            britishCorus.Add("L200x100x10.0", 100, 200, 10, 15, 7.5);
            britishCorus.Add("L200x100x12.0", 100, 200, 12, 15, 7.5);
            britishCorus.Add("L200x100x15.0", 100, 200, 15, 15, 7.5);
            britishCorus.Add("L200x150x12.0", 150, 200, 12, 15, 7.5);
            britishCorus.Add("L200x150x15.0", 150, 200, 15, 15, 7.5);
            britishCorus.Add("L200x150x18.0", 150, 200, 18, 15, 7.5);

            // These larger equal rows drop the ".0" suffix from their names, while the small equal
            // rows after them keep it. The suffix therefore tells nothing about a row; the numbers
            // carry the dimensions.
            britishCorus.Add("L150x150x10", 150, 150, 10, 16, 8);
            britishCorus.Add("L150x150x12", 150, 150, 12, 16, 8);
            britishCorus.Add("L150x150x15", 150, 150, 15, 16, 8);
            britishCorus.Add("L150x150x18", 150, 150, 18, 16, 8);
            britishCorus.Add("L200x200x16", 200, 200, 16, 18, 9);
            britishCorus.Add("L200x200x18", 200, 200, 18, 18, 9);
            britishCorus.Add("L200x200x20", 200, 200, 20, 18, 9);
            britishCorus.Add("L200x200x24", 200, 200, 24, 18, 9);

            // Small equal-leg rows with the same values as the "En" rows of the same size, for
            // example 20, 20, 3, 3.5, 1.8. Here the name repeats both legs.
            britishCorus.Add("L20x20x3.0", 20, 20, 3, 3.5, 1.8);
            britishCorus.Add("L25x25x3.0", 25, 25, 3, 3.5, 1.8);
            britishCorus.Add("L25x25x4.0", 25, 25, 4, 3.5, 1.8);
            britishCorus.Add("L30x30x3.0", 30, 30, 3, 5, 2.5);
            britishCorus.Add("L30x30x4.0", 30, 30, 4, 5, 2.5);
            britishCorus.Add("L35x35x4.0", 35, 35, 4, 5, 2.5);
            britishCorus.Add("L40x40x4.0", 40, 40, 4, 6, 3);
            britishCorus.Add("L40x40x5.0", 40, 40, 5, 6, 3);
            britishCorus.Add("L45x45x4.5", 45, 45, 4.5, 7, 3.5);
            britishCorus.Add("L50x50x4.0", 50, 50, 4, 7, 3.5);
            britishCorus.Add("L50x50x5.0", 50, 50, 5, 7, 3.5);
            britishCorus.Add("L50x50x6.0", 50, 50, 6, 7, 3.5);
            britishCorus.Add("L60x60x5.0", 60, 60, 5, 8, 4);
            britishCorus.Add("L60x60x6.0", 60, 60, 6, 8, 4);
            britishCorus.Add("L60x60x8.0", 60, 60, 8, 8, 4);
            britishCorus.Add("L65x65x7.0", 65, 65, 7, 9, 4.5);
            britishCorus.Add("L70x70x6.0", 70, 70, 6, 9, 4.5);
            britishCorus.Add("L70x70x7.0", 70, 70, 7, 9, 4.5);
            britishCorus.Add("L75x75x6.0", 75, 75, 6, 9, 4.5);
            britishCorus.Add("L75x75x8.0", 75, 75, 8, 9, 4.5);
            britishCorus.Add("L80x80x8.0", 80, 80, 8, 10, 5);
            britishCorus.Add("L80x80x10.0", 80, 80, 10, 10, 5);
            britishCorus.Add("L90x90x7.0", 90, 90, 7, 11, 5.5);
            britishCorus.Add("L90x90x8.0", 90, 90, 8, 11, 5.5);
            britishCorus.Add("L90x90x10.0", 90, 90, 10, 11, 5.5);
            britishCorus.Add("L90x90x12.0", 90, 90, 12, 11, 5.5);
            britishCorus.Add("L100x100x8.0", 100, 100, 8, 12, 6);
            britishCorus.Add("L100x100x10.0", 100, 100, 10, 12, 6);
            britishCorus.Add("L100x100x12.0", 100, 100, 12, 12, 6);
            britishCorus.Add("L100x100x15.0", 100, 100, 15, 12, 6);
            britishCorus.Add("L120x120x8.0", 120, 120, 8, 13, 6.5);
            britishCorus.Add("L120x120x10.0", 120, 120, 10, 13, 6.5);
            britishCorus.Add("L120x120x12.0", 120, 120, 12, 13, 6.5);
            britishCorus.Add("L120x120x15.0", 120, 120, 15, 13, 6.5);

            AngleNorm britishCorus2 = Norms.AddAngleNorm(Regions.GetOrNull("Bs"), "UA", null);
            // Fourth "Bs" norm, code "UA". Most rows equal the "Bs" "L" rows, but UA100x50 passes
            // 9 and 4.5 where L100x50 uses 8 and 4. The same size can therefore carry different
            // values in different norms, so copy from the norm being edited.
            britishCorus2.Add("UA75x50x5", 50, 75, 5, 7, 3.5);
            britishCorus2.Add("UA75x50x6", 50, 75, 6, 7, 3.5);
            britishCorus2.Add("UA75x50x8", 50, 75, 8, 7, 3.5);
            britishCorus2.Add("UA80x40x6", 40, 80, 6, 7, 3.5);
            britishCorus2.Add("UA80x40x8", 40, 80, 8, 7, 3.5);
            britishCorus2.Add("UA100x50x6", 50, 100, 6, 9, 4.5);
            britishCorus2.Add("UA100x50x8", 50, 100, 8, 9, 4.5);
            britishCorus2.Add("UA100x50x10", 50, 100, 10, 9, 4.5);
            britishCorus2.Add("UA100x65x7", 65, 100, 7, 10, 5);
            britishCorus2.Add("UA100x65x8", 65, 100, 8, 10, 5);
            britishCorus2.Add("UA100x65x10", 65, 100, 10, 10, 5);
            britishCorus2.Add("UA100x75x8", 75, 100, 8, 10, 5);
            britishCorus2.Add("UA100x75x10", 75, 100, 10, 10, 5);
            britishCorus2.Add("UA100x75x12", 75, 100, 12, 10, 5);
            britishCorus2.Add("UA120x80x8", 80, 120, 8, 11, 5.5);
            britishCorus2.Add("UA120x80x10", 80, 120, 10, 11, 5.5);
            britishCorus2.Add("UA120x80x12", 80, 120, 12, 11, 5.5);
            britishCorus2.Add("UA125x75x8", 75, 125, 8, 11, 5.5);
            britishCorus2.Add("UA125x75x10", 75, 125, 10, 11, 5.5);
            britishCorus2.Add("UA125x75x12", 75, 125, 12, 11, 5.5);
            britishCorus2.Add("UA150x75x10", 75, 150, 10, 12, 6);
            britishCorus2.Add("UA150x75x12", 75, 150, 12, 12, 6);
            britishCorus2.Add("UA150x75x15", 75, 150, 15, 12, 6);
            britishCorus2.Add("UA150x90x10", 90, 150, 10, 12, 6);
            britishCorus2.Add("UA150x90x12", 90, 150, 12, 12, 6);
            britishCorus2.Add("UA150x90x15", 90, 150, 15, 12, 6);
            britishCorus2.Add("UA150x100x10", 100, 150, 10, 12, 6);
            britishCorus2.Add("UA150x100x12", 100, 150, 12, 12, 6);
            britishCorus2.Add("UA200x100x10", 100, 200, 10, 15, 7.5);
            britishCorus2.Add("UA200x100x12", 100, 200, 12, 15, 7.5);
            britishCorus2.Add("UA200x100x15", 100, 200, 15, 15, 7.5);
            // UA250x90 has the longest leg in the British norms. Its rows keep the 15 and 7.5 pair
            // of the 200 sizes and run from thickness 10 to 16.
            britishCorus2.Add("UA250x90x10", 90, 250, 10, 15, 7.5);
            britishCorus2.Add("UA250x90x12", 90, 250, 12, 15, 7.5);
            britishCorus2.Add("UA250x90x14", 90, 250, 14, 15, 7.5);
            britishCorus2.Add("UA250x90x16", 90, 250, 16, 15, 7.5);

            // Canadian Angle
            AngleNorm canadian = Norms.AddAngleNorm(Regions.GetOrNull("Cisc"), "L", "Angle");
            // Region key "Cisc", code "L", description "Angle". Names use rounded millimetre
            // sizes, while the arguments keep one decimal: "L203x152x25" passes thickness 25.4.
            // Both extra values scale with the thickness rather than the leg size, at about 1.17
            // and 0.67 times it: 25.4 gives 29.6 and 16.9, and 12.7 gives 14.8 and 8.5. Rows
            // within each size are listed thickest first, the reverse of most other norms here.
            canadian.Add("L203x152x25", 152, 203, 25.4, 29.6, 16.9);
            canadian.Add("L203x152x22", 152, 203, 22.2, 25.9, 14.8);
            canadian.Add("L203x152x19", 152, 203, 19, 22.2, 12.7);
            canadian.Add("L203x152x16", 152, 203, 15.9, 18.6, 10.6);
            canadian.Add("L203x152x14", 152, 203, 14.3, 16.7, 9.5);
            canadian.Add("L203x152x13", 152, 203, 12.7, 14.8, 8.5);
            canadian.Add("L203x152x11", 152, 203, 11.1, 12.9, 7.4);

            canadian.Add("L203x102x25", 102, 203, 25.4, 29.6, 16.9);
            canadian.Add("L203x102x22", 102, 203, 22.2, 25.9, 14.8);
            canadian.Add("L203x102x19", 102, 203, 19, 22.2, 12.7);
            canadian.Add("L203x102x16", 102, 203, 15.9, 18.6, 10.6);
            canadian.Add("L203x102x14", 102, 203, 14.3, 16.7, 9.5);
            canadian.Add("L203x102x13", 102, 203, 12.7, 14.8, 8.5);
            canadian.Add("L203x102x11", 102, 203, 11.1, 12.9, 7.4);

            canadian.Add("L178x102x19", 102, 178, 19, 22.2, 12.7);
            canadian.Add("L178x102x16", 102, 178, 15.9, 18.6, 10.6);
            canadian.Add("L178x102x13", 102, 178, 12.7, 14.8, 8.5);
            canadian.Add("L178x102x11", 102, 178, 11.1, 12.9, 7.4);
            canadian.Add("L178x102x9.5", 102, 178, 9.5, 11.1, 6.3);

            canadian.Add("L152x102x22", 102, 152, 22.2, 25.9, 14.8);
            canadian.Add("L152x102x19", 102, 152, 19, 22.2, 12.7);
            canadian.Add("L152x102x16", 102, 152, 15.9, 18.6, 10.6);
            canadian.Add("L152x102x14", 102, 152, 14.3, 16.7, 9.5);
            canadian.Add("L152x102x13", 102, 152, 12.7, 14.8, 8.5);
            canadian.Add("L152x102x11", 102, 152, 11.1, 12.9, 7.4);
            canadian.Add("L152x102x9.5", 102, 152, 9.5, 11.1, 6.3);
            canadian.Add("L152x102x7.9", 102, 152, 7.9, 9.3, 5.3);

            // The name rounds 88.9 to 89 while the call passes 88.9, so figures in names and
            // arguments can differ by rounding; the numbers, not the name, carry the dimensions.
            canadian.Add("L152x89x13", 88.9, 152, 12.7, 14.8, 8.5);
            canadian.Add("L152x89x9.5", 88.9, 152, 9.5, 11.1, 6.3);
            canadian.Add("L152x89x7.9", 88.9, 152, 7.9, 9.3, 5.3);

            canadian.Add("L127x89x19", 88.9, 127, 19, 22.2, 12.7);
            canadian.Add("L127x89x16", 88.9, 127, 15.9, 18.6, 10.6);
            canadian.Add("L127x89x13", 88.9, 127, 12.7, 14.8, 8.5);
            canadian.Add("L127x89x9.5", 88.9, 127, 9.5, 11.1, 6.3);
            canadian.Add("L127x89x7.9", 88.9, 127, 7.9, 9.3, 5.3);
            canadian.Add("L127x89x6.4", 88.9, 127, 6.3, 7.4, 4.2);

            // For a given thickness the extra values are the same across sizes: 9.5 gives 11.1 and
            // 6.3, and 7.9 gives 9.3 and 5.3. A new Canadian row can take its pair from any
            // existing row of the same thickness.
            canadian.Add("L127x76x13", 76.2, 127, 12.7, 14.8, 8.5);
            canadian.Add("L127x76x11", 76.2, 127, 11.1, 12.9, 7.4);
            canadian.Add("L127x76x9.5", 76.2, 127, 9.5, 11.1, 6.3);
            canadian.Add("L127x76x7.9", 76.2, 127, 7.9, 9.3, 5.3);
            canadian.Add("L127x76x6.4", 76.2, 127, 6.3, 7.4, 4.2);

            canadian.Add("L102x89x13", 88.9, 102, 12.7, 14.8, 8.5);
            canadian.Add("L102x89x9.5", 88.9, 102, 9.5, 11.1, 6.3);
            canadian.Add("L102x89x7.9", 88.9, 102, 7.9, 9.3, 5.3);
            canadian.Add("L102x89x6.4", 88.9, 102, 6.3, 7.4, 4.2);

            canadian.Add("L102x76x16", 76.2, 102, 15.9, 18.6, 10.6);
            canadian.Add("L102x76x13", 76.2, 102, 12.7, 14.8, 8.5);
            canadian.Add("L102x76x9.5", 76.2, 102, 9.5, 11.1, 6.3);
            canadian.Add("L102x76x7.9", 76.2, 102, 7.9, 9.3, 5.3);
            canadian.Add("L102x76x6.4", 76.2, 102, 6.3, 7.4, 4.2);

            canadian.Add("L89x76x13", 76.2, 88.9, 12.7, 14.8, 8.5);
            canadian.Add("L89x76x11", 76.2, 88.9, 11.1, 12.9, 7.4);
            canadian.Add("L89x76x9.5", 76.2, 88.9, 9.5, 11.1, 6.3);
            canadian.Add("L89x76x7.9", 76.2, 88.9, 7.9, 9.3, 5.3);
            canadian.Add("L89x76x6.4", 76.2, 88.9, 6.3, 7.4, 4.2);

            canadian.Add("L89x64x13", 63.5, 88.9, 12.7, 14.8, 8.5);
            canadian.Add("L89x64x9.5", 63.5, 88.9, 9.5, 11.1, 6.3);
            canadian.Add("L89x64x7.9", 63.5, 88.9, 7.9, 9.3, 5.3);
            canadian.Add("L89x64x6.4", 63.5, 88.9, 6.3, 7.4, 4.2);

            canadian.Add("L76x64x13", 63.5, 76.2, 12.7, 14.8, 8.5);
            canadian.Add("L76x64x11", 63.5, 76.2, 11.1, 12.9, 7.4);
            canadian.Add("L76x64x9.5", 63.5, 76.2, 9.5, 11.1, 6.3);
            canadian.Add("L76x64x7.9", 63.5, 76.2, 7.9, 9.3, 5.3);
            canadian.Add("L76x64x6.4", 63.5, 76.2, 6.3, 7.4, 4.2);
            // The thinnest Canadian sizes use thickness 4.8 with 5.5 and 3.2, and those same three
            // numbers recur at every size that offers 4.8.
            canadian.Add("L76x64x4.8", 63.5, 76.2, 4.8, 5.5, 3.2);

            canadian.Add("L76x51x13", 50.8, 76.2, 12.7, 14.8, 8.5);
            canadian.Add("L76x51x9.5", 50.8, 76.2, 9.5, 11.1, 6.3);
            canadian.Add("L76x51x7.9", 50.8, 76.2, 7.9, 9.3, 5.3);
            canadian.Add("L76x51x6.4", 50.8, 76.2, 6.3, 7.4, 4.2);
            canadian.Add("L76x51x4.8", 50.8, 76.2, 4.8, 5.5, 3.2);

            canadian.Add("L64x51x9.5", 50.8, 63.5, 9.5, 11.1, 6.3);
            canadian.Add("L64x51x7.9", 50.8, 63.5, 7.9, 9.3, 5.3);
            canadian.Add("L64x51x6.4", 50.8, 63.5, 6.3, 7.4, 4.2);
            canadian.Add("L64x51x4.8", 50.8, 63.5, 4.8, 5.5, 3.2);

            canadian.Add("L64x38x6.4", 38.1, 63.5, 6.3, 7.4, 4.2);
            canadian.Add("L64x38x4.8", 38.1, 63.5, 4.8, 5.5, 3.2);

            canadian.Add("L51x38x6.4", 38.1, 50.8, 6.3, 7.4, 4.2);
            canadian.Add("L51x38x4.8", 38.1, 50.8, 4.8, 5.5, 3.2);
            // Thickness 3.2 pairs with 3.7 and 2.1. The L51x38 rows finish the unequal list, and
            // the equal-leg rows begin next with the 254 size.
            canadian.Add("L51x38x3.2", 38.1, 50.8, 3.2, 3.7, 2.1);

            // Equal-leg rows start with the largest size and work downward, thickest first within
            // each size. L254x254x32 passes 31.8 with 37.1 and 21.2, again about 1.17 and 0.67
            // times the thickness.
            canadian.Add("L254x254x32", 254, 254, 31.8, 37.1, 21.2);
            canadian.Add("L254x254x29", 254, 254, 28.6, 33.4, 19.1);
            canadian.Add("L254x254x25", 254, 254, 25.4, 29.6, 16.9);
            canadian.Add("L254x254x22", 254, 254, 22.2, 25.9, 14.8);
            canadian.Add("L254x254x19", 254, 254, 19.1, 22.3, 12.7);

            canadian.Add("L203x203x29", 203, 203, 28.6, 33.4, 19.1);
            canadian.Add("L203x203x25", 203, 203, 25.4, 29.6, 16.9);
            canadian.Add("L203x203x22", 203, 203, 22.2, 25.9, 14.8);
            canadian.Add("L203x203x19", 203, 203, 19, 22.2, 12.7);
            canadian.Add("L203x203x16", 203, 203, 15.9, 18.6, 10.6);
            canadian.Add("L203x203x14", 203, 203, 14.3, 16.7, 9.5);
            canadian.Add("L203x203x13", 203, 203, 12.7, 14.8, 8.5);

            canadian.Add("L152x152x25", 152, 152, 25.4, 29.6, 16.9);
            canadian.Add("L152x152x22", 152, 152, 22.2, 25.9, 14.8);
            canadian.Add("L152x152x19", 152, 152, 19, 22.2, 12.7);
            canadian.Add("L152x152x16", 152, 152, 15.9, 18.6, 10.6);
            canadian.Add("L152x152x14", 152, 152, 14.3, 16.7, 9.5);
            canadian.Add("L152x152x13", 152, 152, 12.7, 14.8, 8.5);
            canadian.Add("L152x152x11", 152, 152, 11.1, 12.9, 7.4);
            canadian.Add("L152x152x9.5", 152, 152, 9.5, 11.1, 6.3);
            canadian.Add("L152x152x7.9", 152, 152, 7.9, 9.3, 5.3);

            canadian.Add("L127x127x22", 127, 127, 22.2, 25.9, 14.8);
            canadian.Add("L127x127x19", 127, 127, 19, 22.2, 12.7);
            canadian.Add("L127x127x16", 127, 127, 15.9, 18.6, 10.6);
            canadian.Add("L127x127x13", 127, 127, 12.7, 14.8, 8.5);
            canadian.Add("L127x127x11", 127, 127, 11.1, 12.9, 7.4);
            canadian.Add("L127x127x9.5", 127, 127, 9.5, 11.1, 6.3);
            canadian.Add("L127x127x7.9", 127, 127, 7.9, 9.3, 5.3);

            canadian.Add("L102x102x19", 102, 102, 19, 22.2, 12.7);
            canadian.Add("L102x102x16", 102, 102, 15.9, 18.6, 10.6);
            canadian.Add("L102x102x13", 102, 102, 12.7, 14.8, 8.5);
            canadian.Add("L102x102x11", 102, 102, 11.1, 12.9, 7.4);
            canadian.Add("L102x102x9.5", 102, 102, 9.5, 11.1, 6.3);
            canadian.Add("L102x102x7.9", 102, 102, 7.9, 9.3, 5.3);
            canadian.Add("L102x102x6.4", 102, 102, 6.3, 7.4, 4.2);

            canadian.Add("L89x89x13", 89, 89, 12.7, 14.8, 8.5);
            canadian.Add("L89x89x11", 89, 89, 11.1, 12.9, 7.4);
            canadian.Add("L89x89x9.5", 89, 89, 9.5, 11.1, 6.3);
            canadian.Add("L89x89x7.9", 89, 89, 7.9, 9.3, 5.3);
            canadian.Add("L89x89x6.4", 89, 89, 6.3, 7.4, 4.2);

            canadian.Add("L76x76x13", 76.2, 76.2, 12.7, 14.8, 8.5);
            canadian.Add("L76x76x11", 76.2, 76.2, 11.1, 12.9, 7.4);
            canadian.Add("L76x76x9.5", 76.2, 76.2, 9.5, 11.1, 6.3);
            canadian.Add("L76x76x7.9", 76.2, 76.2, 7.9, 9.3, 5.3);
            canadian.Add("L76x76x6.4", 76.2, 76.2, 6.3, 7.4, 4.2);
            canadian.Add("L76x76x4.8", 76.2, 76.2, 4.8, 5.5, 3.2);

            canadian.Add("L64x64x13", 63.5, 63.5, 12.7, 14.8, 8.5);
            canadian.Add("L64x64x9.5", 63.5, 63.5, 9.5, 11.1, 6.3);
            canadian.Add("L64x64x7.9", 63.5, 63.5, 7.9, 9.3, 5.3);
            canadian.Add("L64x64x6.4", 63.5, 63.5, 6.3, 7.4, 4.2);
            canadian.Add("L64x64x4.8", 63.5, 63.5, 4.8, 5.5, 3.2);

            canadian.Add("L51x51x9.5", 50.8, 50.8, 9.5, 11.1, 6.3);
            canadian.Add("L51x51x7.9", 50.8, 50.8, 7.9, 9.3, 5.3);
            canadian.Add("L51x51x6.4", 50.8, 50.8, 6.3, 7.4, 4.2);
            canadian.Add("L51x51x4.8", 50.8, 50.8, 4.8, 5.5, 3.2);
            canadian.Add("L51x51x3.2", 50.8, 50.8, 3.2, 3.7, 2.1);

            canadian.Add("L44x44x6.4", 44.5, 44.5, 6.3, 7.4, 4.2);
            canadian.Add("L44x44x4.8", 44.5, 44.5, 4.8, 5.5, 3.2);
            canadian.Add("L44x44x3.2", 44.5, 44.5, 3.2, 3.7, 2.1);

            canadian.Add("L38x38x6.4", 38.1, 38.1, 6.3, 7.4, 4.2);
            canadian.Add("L38x38x4.8", 38.1, 38.1, 4.8, 5.5, 3.2);
            // L38x38x4 is the only Canadian row with a 4 mm thickness. Its pair follows the same
            // ratios: 4 × 1.17 ≈ 4.6 and 4 × 0.67 ≈ 2.6.
            canadian.Add("L38x38x4", 38.1, 38.1, 4, 4.6, 2.6);
            canadian.Add("L38x38x3.2", 38.1, 38.1, 3.2, 3.7, 2.1);

            canadian.Add("L32x32x6.4", 31.8, 31.8, 6.3, 7.4, 4.2);
            canadian.Add("L32x32x4.8", 31.8, 31.8, 4.8, 5.5, 3.2);
            canadian.Add("L32x32x3.2", 31.8, 31.8, 3.2, 3.7, 2.1);

            canadian.Add("L25x25x6.4", 25.4, 25.4, 6.3, 7.4, 4.2);
            canadian.Add("L25x25x4.8", 25.4, 25.4, 4.8, 5.5, 3.2);
            canadian.Add("L25x25x3.2", 25.4, 25.4, 3.2, 3.7, 2.1);

            // The smallest Canadian section, with legs of 19.1, ends this norm, and the next
            // statement registers a new region.
            canadian.Add("L19x19x3.2", 19.1, 19.1, 3.2, 3.7, 2.1);

            // Mexican Angle (Unequal Leg)
            AngleNorm franceLess = Norms.AddAngleNorm(Regions.GetOrNull("Mx"), "LD", null);
            // Region key "Mx", code "LD"; the key decides the region, not the local's name. The
            // fourth value is fixed per size, 9.5 for 102x76 and 12.7 for 132x102, and the fifth
            // is about two thirds of the thickness: 6 gives 4, 13 gives 8.7 and 19 gives 12.7.
            // Thicknesses here are whole millimetres and match the names exactly.
            franceLess.Add("LD102x76x6", 76, 102, 6, 9.5, 4);
            franceLess.Add("LD102x76x8", 76, 102, 8, 9.5, 5.3);
            franceLess.Add("LD102x76x10", 76, 102, 10, 9.5, 6.7);
            franceLess.Add("LD102x76x11", 76, 102, 11, 9.5, 7.3);
            franceLess.Add("LD102x76x13", 76, 102, 13, 9.5, 8.7);
            franceLess.Add("LD102x76x16", 76, 102, 16, 9.5, 10.7);
            franceLess.Add("LD102x76x19", 76, 102, 19, 9.5, 12.7);

            // The 132x102 size runs from thickness 8 to 25, and its fifth value keeps the
            // two-thirds rule all the way to 25, which gives 16.7.
            franceLess.Add("LD132x102x8", 102, 132, 8, 12.7, 5.3);
            franceLess.Add("LD132x102x10", 102, 132, 10, 12.7, 6.7);
            franceLess.Add("LD132x102x11", 102, 132, 11, 12.7, 7.3);
            franceLess.Add("LD132x102x13", 102, 132, 13, 12.7, 8.7);
            franceLess.Add("LD132x102x16", 102, 132, 16, 12.7, 10.7);
            franceLess.Add("LD132x102x19", 102, 132, 19, 12.7, 12.7);
            franceLess.Add("LD132x102x22", 102, 132, 22, 12.7, 14.7);
            franceLess.Add("LD132x102x25", 102, 132, 25, 12.7, 16.7);

            // Mexican Angle (Equal Leg)
            AngleNorm franceEqual = Norms.AddAngleNorm(Regions.GetOrNull("Mx"), "LI", null);
            // Equal-leg "Mx" norm, code "LI". Names give one leg and a thickness, so "LI19x3"
            // passes 19 twice, then 3. The fourth value steps with leg size: 3.2 up to 25, 4.7 for
            // 32 and 38, 6.3 for 44 to 64, and 7.9 for 76. The fifth keeps the two-thirds rule: 3
            // gives 2 and 5 gives 3.3.
            franceEqual.Add("LI19x3", 19, 19, 3, 3.2, 2);
            franceEqual.Add("LI19x5", 19, 19, 5, 3.2, 3.3);
            franceEqual.Add("LI22x3", 22, 22, 3, 3.2, 2);
            franceEqual.Add("LI22x5", 22, 22, 5, 3.2, 3.3);
            franceEqual.Add("LI25x3", 25, 25, 3, 3.2, 2);
            franceEqual.Add("LI25x5", 25, 25, 5, 3.2, 3.3);
            franceEqual.Add("LI25x6", 25, 25, 6, 3.2, 4);
            franceEqual.Add("LI32x3", 32, 32, 3, 4.7, 2);
            franceEqual.Add("LI32x5", 32, 32, 5, 4.7, 3.3);
            franceEqual.Add("LI32x6", 32, 32, 6, 4.7, 4);
            franceEqual.Add("LI38x3", 38, 38, 3, 4.7, 2);
            franceEqual.Add("LI38x5", 38, 38, 5, 4.7, 3.3);
            franceEqual.Add("LI38x6", 38, 38, 6, 4.7, 4);
            franceEqual.Add("LI38x8", 38, 38, 8, 4.7, 5.3);
            franceEqual.Add("LI38x10", 38, 38, 10, 4.7, 6.7);
            franceEqual.Add("LI44x3", 44, 44, 3, 6.3, 2);
            franceEqual.Add("LI44x5", 44, 44, 5, 6.3, 3.3);
            franceEqual.Add("LI44x6", 44, 44, 6, 6.3, 4);
            franceEqual.Add("LI44x8", 44, 44, 8, 6.3, 5.3);
            franceEqual.Add("LI51x3", 51, 51, 3, 6.3, 2);
            franceEqual.Add("LI51x5", 51, 51, 5, 6.3, 3.3);
            franceEqual.Add("LI51x6", 51, 51, 6, 6.3, 4);
            franceEqual.Add("LI51x8", 51, 51, 8, 6.3, 5.3);
            franceEqual.Add("LI51x10", 51, 51, 10, 6.3, 6.7);
            franceEqual.Add("LI64x4", 64, 64, 4, 6.3, 2.7);
            franceEqual.Add("LI64x5", 64, 64, 5, 6.3, 3.3);
            franceEqual.Add("LI64x6", 64, 64, 6, 6.3, 4);
            franceEqual.Add("LI64x8", 64, 64, 8, 6.3, 5.3);
            franceEqual.Add("LI64x10", 64, 64, 10, 6.3, 6.7);
            franceEqual.Add("LI76x5", 76, 76, 5, 7.9, 3.3);
            franceEqual.Add("LI76x6", 76, 76, 6, 7.9, 4);
            franceEqual.Add("LI76x8", 76, 76, 8, 7.9, 5.3);
            franceEqual.Add("LI76x10", 76, 76, 10, 7.9, 6.7);
            franceEqual.Add("LI76x11", 76, 76, 11, 7.9, 7.3);
            franceEqual.Add("LI76x13", 76, 76, 13, 7.9, 8.7);
            franceEqual.Add("LI76x16", 76, 76, 16, 7.9, 10.7);
            // The 89 size is the one group whose fourth value falls as the thickness rises, from
            // 8.4 at 5 down to 7.6 at 13, so its rows cannot share one figure.
            franceEqual.Add("LI89x5", 89, 89, 5, 8.4, 3.3);
            franceEqual.Add("LI89x6", 89, 89, 6, 8.3, 4);
            franceEqual.Add("LI89x8", 89, 89, 8, 8.1, 5.3);
            franceEqual.Add("LI89x10", 89, 89, 10, 8, 6.7);
            franceEqual.Add("LI89x13", 89, 89, 13, 7.6, 8.7);
            franceEqual.Add("LI102x6", 102, 102, 6, 9.5, 4);
            franceEqual.Add("LI102x8", 102, 102, 8, 9.5, 5.3);
            franceEqual.Add("LI102x10", 102, 102, 10, 9.5, 6.7);
            franceEqual.Add("LI102x11", 102, 102, 11, 9.5, 7.3);
            franceEqual.Add("LI102x13", 102, 102, 13, 9.5, 8.7);
            franceEqual.Add("LI102x16", 102, 102, 16, 9.5, 10.7);
            franceEqual.Add("LI102x19", 102, 102, 19, 9.5, 12.7);
            // The 127 and 152 sizes share a fourth value of 12.7. The fifth runs from 6.7 at
            // thickness 10 to 16.7 at 25, still about two thirds of the thickness.
            franceEqual.Add("LI127x10", 127, 127, 10, 12.7, 6.7);
            franceEqual.Add("LI127x11", 127, 127, 11, 12.7, 7.3);
            franceEqual.Add("LI127x13", 127, 127, 13, 12.7, 8.7);
            franceEqual.Add("LI127x16", 127, 127, 16, 12.7, 10.7);
            franceEqual.Add("LI127x19", 127, 127, 19, 12.7, 12.7);
            franceEqual.Add("LI152x10", 152, 152, 10, 12.7, 6.7);
            franceEqual.Add("LI152x11", 152, 152, 11, 12.7, 7.3);
            franceEqual.Add("LI152x13", 152, 152, 13, 12.7, 8.7);
            franceEqual.Add("LI152x14", 152, 152, 14, 12.7, 9.3);
            franceEqual.Add("LI152x16", 152, 152, 16, 12.7, 10.7);
            franceEqual.Add("LI152x19", 152, 152, 19, 12.7, 12.7);
            franceEqual.Add("LI152x22", 152, 152, 22, 12.7, 14.7);
            franceEqual.Add("LI152x25", 152, 152, 25, 12.7, 16.7);

            // Brazilian Angle
            AngleNorm taiwan = Norms.AddAngleNorm(Regions.GetOrNull("Br"), "ColdL", "Cold-Formed Equal Leg Angles");
            // Region key "Br", code "ColdL", with a description naming cold-formed equal legs.
            // Every row passes 0 as the fifth value. Name thicknesses have two decimals while the
            // arguments keep one: "L30x2.25" passes 2.3 and "L50x3.35" passes 3.4. Up to 6.30, the
            // fourth value equals the thickness argument, so 2 gives 2 and 4.8 gives 4.8.
            taiwan.Add("L30x2.00", 30, 30, 2, 2, 0);
            taiwan.Add("L30x2.25", 30, 30, 2.3, 2.3, 0);
            taiwan.Add("L30x2.65", 30, 30, 2.6, 2.6, 0);
            taiwan.Add("L30x3.00", 30, 30, 3, 3, 0);

            taiwan.Add("L40x2.00", 40, 40, 2, 2, 0);
            taiwan.Add("L40x2.25", 40, 40, 2.3, 2.3, 0);
            taiwan.Add("L40x2.65", 40, 40, 2.6, 2.6, 0);
            taiwan.Add("L40x3.00", 40, 40, 3, 3, 0);

            taiwan.Add("L50x2.00", 50, 50, 2, 2, 0);
            taiwan.Add("L50x2.25", 50, 50, 2.3, 2.3, 0);
            taiwan.Add("L50x2.65", 50, 50, 2.6, 2.6, 0);
            taiwan.Add("L50x3.00", 50, 50, 3, 3, 0);
            taiwan.Add("L50x3.35", 50, 50, 3.4, 3.4, 0);
            taiwan.Add("L50x3.75", 50, 50, 3.8, 3.8, 0);
            taiwan.Add("L50x4.25", 50, 50, 4.3, 4.3, 0);
            taiwan.Add("L50x4.75", 50, 50, 4.8, 4.8, 0);
            taiwan.Add("L50x6.30", 50, 50, 6.3, 6.3, 0);

            taiwan.Add("L60x2.00", 60, 60, 2, 2, 0);
            taiwan.Add("L60x2.25", 60, 60, 2.3, 2.3, 0);
            taiwan.Add("L60x2.65", 60, 60, 2.6, 2.6, 0);
            taiwan.Add("L60x3.00", 60, 60, 3, 3, 0);
            taiwan.Add("L60x3.35", 60, 60, 3.4, 3.4, 0);
            taiwan.Add("L60x3.75", 60, 60, 3.8, 3.8, 0);
            taiwan.Add("L60x4.25", 60, 60, 4.3, 4.3, 0);
            taiwan.Add("L60x4.75", 60, 60, 4.8, 4.8, 0);
            taiwan.Add("L60x6.30", 60, 60, 6.3, 6.3, 0);

            taiwan.Add("L80x3.00", 80, 80, 3, 3, 0);
            taiwan.Add("L80x3.35", 80, 80, 3.4, 3.4, 0);
            taiwan.Add("L80x3.75", 80, 80, 3.8, 3.8, 0);
            taiwan.Add("L80x4.25", 80, 80, 4.3, 4.3, 0);
            taiwan.Add("L80x4.75", 80, 80, 4.8, 4.8, 0);
            taiwan.Add("L80x6.30", 80, 80, 6.3, 6.3, 0);
            // From 8.00 upward the fourth value becomes one and a half times the thickness: 8
            // gives 12, 9.5 gives 14.25 written 14.3, 12.5 gives 18.75 written 18.8, 16 gives 24,
            // and 19 gives 28.5.
            taiwan.Add("L80x8.00", 80, 80, 8, 12, 0);

            taiwan.Add("L100x3.75", 100, 100, 3.8, 3.8, 0);
            taiwan.Add("L100x4.25", 100, 100, 4.3, 4.3, 0);
            taiwan.Add("L100x4.75", 100, 100, 4.8, 4.8, 0);
            taiwan.Add("L100x6.30", 100, 100, 6.3, 6.3, 0);
            taiwan.Add("L100x8.00", 100, 100, 8, 12, 0);
            taiwan.Add("L100x9.50", 100, 100, 9.5, 14.3, 0);
            taiwan.Add("L100x12.50", 100, 100, 12.5, 18.8, 0);

            taiwan.Add("L125x4.75", 125, 125, 4.8, 4.8, 0);
            taiwan.Add("L125x6.30", 125, 125, 6.3, 6.3, 0);
            taiwan.Add("L125x8.00", 125, 125, 8, 12, 0);
            taiwan.Add("L125x9.50", 125, 125, 9.5, 14.3, 0);
            taiwan.Add("L125x12.50", 125, 125, 12.5, 18.8, 0);
            taiwan.Add("L125x16.00", 125, 125, 16, 24, 0);

            taiwan.Add("L150x4.75", 150, 150, 4.8, 4.8, 0);
            taiwan.Add("L150x6.30", 150, 150, 6.3, 6.3, 0);
            taiwan.Add("L150x8.00", 150, 150, 8, 12, 0);
            taiwan.Add("L150x9.50", 150, 150, 9.5, 14.3, 0);
            taiwan.Add("L150x12.50", 150, 150, 12.5, 18.8, 0);
            taiwan.Add("L150x16.00", 150, 150, 16, 24, 0);

            taiwan.Add("L175x4.75", 175, 175, 4.8, 4.8, 0);
            taiwan.Add("L175x6.30", 175, 175, 6.3, 6.3, 0);
            taiwan.Add("L175x8.00", 175, 175, 8, 12, 0);
            taiwan.Add("L175x9.50", 175, 175, 9.5, 14.3, 0);
            taiwan.Add("L175x12.50", 175, 175, 12.5, 18.8, 0);
            taiwan.Add("L175x16.00", 175, 175, 16, 24, 0);

            // The 200 size is the only one that reaches 19.00. As in the other sizes, each
            // thickness of 6.30 or less repeats itself as the fourth value.
            taiwan.Add("L200x4.75", 200, 200, 4.8, 4.8, 0);
            taiwan.Add("L200x6.30", 200, 200, 6.3, 6.3, 0);
            taiwan.Add("L200x8.00", 200, 200, 8, 12, 0);
            taiwan.Add("L200x9.50", 200, 200, 9.5, 14.3, 0);
            taiwan.Add("L200x12.50", 200, 200, 12.5, 18.8, 0);
            taiwan.Add("L200x16.00", 200, 200, 16, 24, 0);
            taiwan.Add("L200x19.00", 200, 200, 19, 28.5, 0);

            // Indian Angle
            AngleNorm india = Norms.AddAngleNorm(Regions.GetOrNull("In"), "HotL", "Round Edged Unequal Leg Angles (Hot Rolled)");
            // Region key "In", code "HotL". These unequal rows pass only four numbers after the
            // name: shorter leg, longer leg, thickness and one further value, which is usually
            // fixed per size (4.5 for every 30x20 row, 4 for 40x20). Because the argument count
            // differs from the five-number rows further down, these calls resolve to a different
            // Add signature, or rely on its defaults.
            india.Add("L30x20x3", 20, 30, 3, 4.5);
            india.Add("L30x20x4", 20, 30, 4, 4.5);
            india.Add("L30x20x5", 20, 30, 5, 4.5);

            india.Add("L40x20x3", 20, 40, 3, 4);
            india.Add("L40x20x4", 20, 40, 4, 4);
            india.Add("L40x20x5", 20, 40, 5, 4);

            india.Add("L40x25x3", 25, 40, 3, 5);
            india.Add("L40x25x4", 25, 40, 4, 5);
            india.Add("L40x25x5", 25, 40, 5, 5);
            india.Add("L40x25x6", 25, 40, 6, 5);

            india.Add("L45x30x3", 30, 45, 3, 5);
            india.Add("L45x30x4", 30, 45, 4, 5);
            india.Add("L45x30x5", 30, 45, 5, 5);
            india.Add("L45x30x6", 30, 45, 6, 5);

            india.Add("L50x30x3", 30, 50, 3, 5.5);
            india.Add("L50x30x4", 30, 50, 4, 5.5);
            india.Add("L50x30x5", 30, 50, 5, 5.5);
            india.Add("L50x30x6", 30, 50, 6, 5.5);

            // Sizes are grouped by long leg, then by short leg, with thicknesses ascending inside
            // each group. L60x30 has only thicknesses 5 and 6, so only those rows exist in this
            // norm.
            india.Add("L60x30x5", 30, 60, 5, 6);
            india.Add("L60x30x6", 30, 60, 6, 6);

            india.Add("L60x40x5", 40, 60, 5, 6);
            india.Add("L60x40x6", 40, 60, 6, 6);
            india.Add("L60x40x7", 40, 60, 7, 6);
            india.Add("L60x40x8", 40, 60, 8, 6);

            india.Add("L65x45x5", 45, 65, 5, 6);
            india.Add("L65x45x6", 45, 65, 6, 6);
            india.Add("L65x45x8", 45, 65, 8, 6);

            india.Add("L65x50x5", 50, 65, 5, 6);
            india.Add("L65x50x6", 50, 65, 6, 6);
            india.Add("L65x50x7", 50, 65, 7, 6);
            india.Add("L65x50x8", 50, 65, 8, 6);

            india.Add("L70x45x5", 45, 70, 5, 6.5);
            india.Add("L70x45x6", 45, 70, 6, 6.5);
            india.Add("L70x45x8", 45, 70, 8, 6.5);
            india.Add("L70x45x10", 45, 70, 10, 6.5);

            india.Add("L70x50x5", 50, 70, 5, 6);
            india.Add("L70x50x6", 50, 70, 6, 6);
            india.Add("L70x50x7", 50, 70, 7, 6);
            india.Add("L70x50x8", 50, 70, 8, 6);

            india.Add("L75x50x5", 50, 75, 5, 6.5);
            india.Add("L75x50x6", 50, 75, 6, 6.5);
            india.Add("L75x50x7", 50, 75, 7, 7);
            india.Add("L75x50x8", 50, 75, 8, 6.5);
            india.Add("L75x50x10", 50, 75, 10, 6.5);

            // The 80 long-leg sizes use 7 for every 80x40 and 80x50 row but 8 for 80x60, so here
            // the value depends on the short leg as well as the long one.
            india.Add("L80x40x5", 40, 80, 5, 7);
            india.Add("L80x40x6", 40, 80, 6, 7);
            india.Add("L80x40x7", 40, 80, 7, 7);
            india.Add("L80x40x8", 40, 80, 8, 7);
            india.Add("L80x50x5", 50, 80, 5, 7);
            india.Add("L80x50x6", 50, 80, 6, 7);
            india.Add("L80x50x8", 50, 80, 8, 7);
            india.Add("L80x50x10", 50, 80, 10, 7);
            india.Add("L80x60x6", 60, 80, 6, 8);
            india.Add("L80x60x7", 60, 80, 7, 8);
            india.Add("L80x60x8", 60, 80, 8, 8);

            india.Add("L90x60x6", 60, 90, 6, 7.5);
            india.Add("L90x60x8", 60, 90, 8, 7.5);
            india.Add("L90x60x10", 60, 90, 10, 7.5);
            india.Add("L90x60x12", 60, 90, 12, 7.5);

            india.Add("L90x65x6", 65, 90, 6, 8);
            india.Add("L90x65x7", 65, 90, 7, 8);
            india.Add("L90x65x8", 65, 90, 8, 8);
            india.Add("L90x65x10", 65, 90, 10, 8);

            india.Add("L100x50x6", 50, 100, 6, 9);
            india.Add("L100x50x7", 50, 100, 7, 9);
            india.Add("L100x50x8", 50, 100, 8, 9);
            india.Add("L100x50x10", 50, 100, 10, 9);

            india.Add("L100x65x6", 65, 100, 6, 8);
            india.Add("L100x65x7", 65, 100, 7, 10);
            india.Add("L100x65x8", 65, 100, 8, 8);
            india.Add("L100x65x10", 65, 100, 10, 8);

            // 100x75 uses 8.5 for all four thicknesses, a value no other unequal size in this norm
            // uses.
            india.Add("L100x75x6", 75, 100, 6, 8.5);
            india.Add("L100x75x8", 75, 100, 8, 8.5);
            india.Add("L100x75x10", 75, 100, 10, 8.5);
            india.Add("L100x75x12", 75, 100, 12, 8.5);

            india.Add("L120x80x8", 80, 120, 8, 11);
            india.Add("L120x80x10", 80, 120, 10, 11);
            india.Add("L120x80x12", 80, 120, 12, 11);

            india.Add("L125x75x6", 75, 125, 6, 9);
            india.Add("L125x75x8", 75, 125, 8, 9);
            india.Add("L125x75x10", 75, 125, 10, 9);
            india.Add("L125x75x12", 75, 125, 12, 11);

            // From L125x95 on, every unequal row passes a fifth value, always 4.8 whatever the
            // size or thickness. The fourth value still varies by row: 9, 11, 10, 12, 13.5 or 15.
            india.Add("L125x95x6", 95, 125, 6, 9, 4.8);
            india.Add("L125x95x8", 95, 125, 8, 9, 4.8);
            india.Add("L125x95x10", 95, 125, 10, 9, 4.8);
            india.Add("L125x95x12", 95, 125, 12, 9, 4.8);

            india.Add("L135x65x8", 65, 135, 8, 11, 4.8);
            india.Add("L135x65x10", 65, 135, 10, 11, 4.8);
            india.Add("L135x65x12", 65, 135, 12, 11, 4.8);

            india.Add("L150x75x8", 75, 150, 8, 10, 4.8);
            india.Add("L150x75x9", 75, 150, 9, 11, 4.8);
            india.Add("L150x75x10", 75, 150, 10, 10, 4.8);
            india.Add("L150x75x12", 75, 150, 12, 10, 4.8);
            india.Add("L150x75x15", 75, 150, 15, 11, 4.8);
            india.Add("L150x90x10", 90, 150, 10, 12, 4.8);
            india.Add("L150x90x12", 90, 150, 12, 12, 4.8);
            india.Add("L150x90x15", 90, 150, 15, 12, 4.8);
            india.Add("L150x115x8", 115, 150, 8, 11, 4.8);
            india.Add("L150x115x10", 115, 150, 10, 11, 4.8);
            india.Add("L150x115x12", 115, 150, 12, 11, 4.8);
            india.Add("L150x115x16", 115, 150, 16, 11, 4.8);

            // Within the 200 sizes the fourth value changes with thickness (12, 15 and 12 for
            // 100x10, 100x15 and 100x16), so each row's figure must be taken individually.
            india.Add("L200x100x10", 100, 200, 10, 12, 4.8);
            india.Add("L200x100x12", 100, 200, 12, 12, 4.8);
            india.Add("L200x100x15", 100, 200, 15, 15, 4.8);
            india.Add("L200x100x16", 100, 200, 16, 12, 4.8);
            india.Add("L200x150x10", 150, 200, 10, 13.5, 4.8);
            india.Add("L200x150x12", 150, 200, 12, 13.5, 4.8);
            india.Add("L200x150x15", 150, 200, 15, 15, 4.8);
            india.Add("L200x150x16", 150, 200, 16, 13.5, 4.8);
            india.Add("L200x150x18", 150, 200, 18, 15, 4.8);
            india.Add("L200x150x20", 150, 200, 20, 13.5, 4.8);

            // Equal-leg rows start here, in the same norm as the unequal ones. They pass equal
            // legs and an explicit 0 as the fifth value, a different call shape from the
            // four-number unequal rows at the start of this norm.
            india.Add("L20x20x3", 20, 20, 3, 4, 0);
            india.Add("L20x20x4", 20, 20, 4, 4, 0);

            india.Add("L25x25x3", 25, 25, 3, 4.5, 0);
            india.Add("L25x25x4", 25, 25, 4, 4.5, 0);
            india.Add("L25x25x5", 25, 25, 5, 4.5, 0);

            india.Add("L30x30x3", 30, 30, 3, 5, 0);
            india.Add("L30x30x4", 30, 30, 4, 5, 0);
            india.Add("L30x30x5", 30, 30, 5, 5, 0);

            india.Add("L35x35x3", 35, 35, 3, 5, 0);
            india.Add("L35x35x4", 35, 35, 4, 5, 0);
            india.Add("L35x35x5", 35, 35, 5, 5, 0);
            india.Add("L35x35x6", 35, 35, 6, 5, 0);

            india.Add("L40x40x3", 40, 40, 3, 5.5, 0);
            india.Add("L40x40x4", 40, 40, 4, 5.5, 0);
            india.Add("L40x40x5", 40, 40, 5, 5.5, 0);
            india.Add("L40x40x6", 40, 40, 6, 5.5, 0);

            india.Add("L45x45x3", 45, 45, 3, 5.5, 0);
            india.Add("L45x45x4", 45, 45, 4, 5.5, 0);
            india.Add("L45x45x5", 45, 45, 5, 5.5, 0);
            india.Add("L45x45x6", 45, 45, 6, 5.5, 0);

            india.Add("L50x50x3", 50, 50, 3, 6, 0);
            india.Add("L50x50x4", 50, 50, 4, 6, 0);
            india.Add("L50x50x5", 50, 50, 5, 6, 0);
            india.Add("L50x50x6", 50, 50, 6, 6, 0);
            india.Add("L50x50x7", 50, 50, 7, 7, 0);
            india.Add("L50x50x8", 50, 50, 8, 7, 0);

            india.Add("L55x55x5", 55, 55, 5, 6.5, 0);
            india.Add("L55x55x6", 55, 55, 6, 6.5, 0);
            india.Add("L55x55x8", 55, 55, 8, 6.5, 0);
            india.Add("L55x55x10", 55, 55, 10, 6.5, 0);

            india.Add("L60x60x4", 60, 60, 4, 8, 0);
            india.Add("L60x60x5", 60, 60, 5, 6.5, 0);
            india.Add("L60x60x6", 60, 60, 6, 6.5, 0);
            india.Add("L60x60x8", 60, 60, 8, 6.5, 0);
            india.Add("L60x60x10", 60, 60, 10, 6.5, 0);

            india.Add("L65x65x5", 65, 65, 5, 6.5, 0);
            india.Add("L65x65x6", 65, 65, 6, 6.5, 0);
            india.Add("L65x65x8", 65, 65, 8, 6.5, 0);
            india.Add("L65x65x10", 65, 65, 10, 6.5, 0);

            india.Add("L70x70x5", 70, 70, 5, 7, 0);
            india.Add("L70x70x6", 70, 70, 6, 7, 0);
            india.Add("L70x70x7", 70, 70, 7, 9, 0);
            india.Add("L70x70x8", 70, 70, 8, 7, 0);
            india.Add("L70x70x10", 70, 70, 10, 7, 0);

            india.Add("L75x75x5", 75, 75, 5, 7, 0);
            india.Add("L75x75x6", 75, 75, 6, 7, 0);
            india.Add("L75x75x8", 75, 75, 8, 7, 0);
            india.Add("L75x75x10", 75, 75, 10, 7, 0);

            // From L80 upward the fourth value follows leg size in half steps, 8 for 80 and 8.5
            // for 90, with the fifth value still 0.
            india.Add("L80x80x6", 80, 80, 6, 8, 0);
            india.Add("L80x80x8", 80, 80, 8, 8, 0);
            india.Add("L80x80x10", 80, 80, 10, 8, 0);
            india.Add("L80x80x12", 80, 80, 12, 8, 0);

            india.Add("L90x90x6", 90, 90, 6, 8.5, 0);
            india.Add("L90x90x8", 90, 90, 8, 8.5, 0);
            india.Add("L90x90x10", 90, 90, 10, 8.5, 0);
            india.Add("L90x90x12", 90, 90, 12, 8.5, 0);

            india.Add("L100x100x6", 100, 100, 6, 8.5, 0);
            india.Add("L100x100x7", 100, 100, 7, 12, 0);
            india.Add("L100x100x8", 100, 100, 8, 8.5, 0);
            india.Add("L100x100x10", 100, 100, 10, 8.5, 0);
            india.Add("L100x100x12", 100, 100, 12, 8.5, 0);
            india.Add("L100x100x15", 100, 100, 15, 12, 0);

            // From L110 upward the equal rows pass 4.8 instead of 0 as the fifth value, the same
            // constant the larger unequal rows use. The change therefore follows the size, not
            // whether the legs are equal.
            india.Add("L110x110x8", 110, 110, 8, 10, 4.8);
            india.Add("L110x110x10", 110, 110, 10, 10, 4.8);
            india.Add("L110x110x12", 110, 110, 12, 10, 4.8);
            india.Add("L110x110x16", 110, 110, 16, 10, 4.8);
            india.Add("L120x120x8", 120, 120, 8, 13, 4.8);
            india.Add("L120x120x10", 120, 120, 10, 13, 4.8);
            india.Add("L120x120x12", 120, 120, 12, 13, 4.8);
            india.Add("L120x120x15", 120, 120, 15, 13, 4.8);
            india.Add("L130x130x8", 130, 130, 8, 10, 4.8);
            india.Add("L130x130x9", 130, 130, 9, 13, 4.8);
            india.Add("L130x130x10", 130, 130, 10, 10, 4.8);
            india.Add("L130x130x12", 130, 130, 12, 10, 4.8);
            india.Add("L130x130x16", 130, 130, 16, 10, 4.8);

            india.Add("L150x150x10", 150, 150, 10, 12, 4.8);
            india.Add("L150x150x12", 150, 150, 12, 12, 4.8);
            india.Add("L150x150x15", 150, 150, 15, 16, 4.8);
            india.Add("L150x150x16", 150, 150, 16, 12, 4.8);
            india.Add("L150x150x18", 150, 150, 18, 16, 4.8);
            india.Add("L150x150x20", 150, 150, 20, 12, 4.8);
            // The 180 and 200 sizes end this norm. The 180 rows all use 18, while among the 200
            // rows thicknesses 12, 16, 20 and 25 use 15 and thickness 24 uses 18.
            india.Add("L180x180x15", 180, 180, 15, 18, 4.8);
            india.Add("L180x180x18", 180, 180, 18, 18, 4.8);
            india.Add("L180x180x20", 180, 180, 20, 18, 4.8);
            india.Add("L200x200x12", 200, 200, 12, 15, 4.8);
            india.Add("L200x200x16", 200, 200, 16, 15, 4.8);
            india.Add("L200x200x20", 200, 200, 20, 15, 4.8);
            india.Add("L200x200x24", 200, 200, 24, 18, 4.8);
            india.Add("L200x200x25", 200, 200, 25, 15, 4.8);

            // Japan
            AngleNorm japanInv = Norms.AddAngleNorm(Regions.GetOrNull("Jp"), "IL", "Inverted Angles");
            // Region key "Jp", code "IL", description "Inverted Angles"; these are the only calls
            // with six numbers. The name "L200x90x9x14" lists legs 200 and 90 and two thicknesses,
            // 9 and 14. The call passes 90, 200, then 14 (the larger name thickness), then 14 and
            // 7, and finally 9 (the smaller one). The fourth and fifth values keep a 2:1 ratio in
            // every row: 17 and 8.5, 19 and 9.5, 24 and 12.
            japanInv.Add("L200x90x9x14", 90, 200, 14, 14, 7, 9);
            japanInv.Add("L250x90x10x15", 90, 250, 15, 17, 8.5, 10);
            japanInv.Add("L250x90x12x16", 90, 250, 16, 17, 8.5, 12);
            japanInv.Add("L300x90x11x16", 90, 300, 16, 19, 9.5, 11);
            japanInv.Add("L300x90x13x17", 90, 300, 17, 19, 9.5, 13);
            japanInv.Add("L350x100x12x17", 100, 350, 17, 22, 11, 12);
            japanInv.Add("L400x100x13x18", 100, 400, 18, 24, 12, 13);

            // Japan (Unequal Leg)
            AngleNorm japanUnequal = Norms.AddAngleNorm(Regions.GetOrNull("Jp"), "L", "Round Edged Unequal Leg Angles (Hot Rolled)");
            // A second "Jp" norm, code "L", back to the five-number layout. Here the fifth value
            // follows the thickness rather than the fourth: 7 gives 5, while 10 and 13 give 7. Two
            // rows with the same fourth value, 10, can therefore differ in the fifth.
            japanUnequal.Add("L90x75x9", 75, 90, 9, 8.5, 6);
            japanUnequal.Add("L100x75x7", 75, 100, 7, 10, 5);
            japanUnequal.Add("L100x75x10", 75, 100, 10, 10, 7);
            japanUnequal.Add("L125x75x7", 75, 125, 7, 10, 5);
            japanUnequal.Add("L125x75x10", 75, 125, 10, 10, 7);
            japanUnequal.Add("L125x75x13", 75, 125, 13, 10, 7);
            japanUnequal.Add("L125x90x10", 90, 125, 10, 10, 7);
            japanUnequal.Add("L125x90x13", 90, 125, 13, 10, 7);
            // The 150 long-leg rows use 12 as the fourth value; the fifth is 6 at thickness 9 and
            // 8.5 at 12 and 15.
            japanUnequal.Add("L150x90x9", 90, 150, 9, 12, 6);
            japanUnequal.Add("L150x90x12", 90, 150, 12, 12, 8.5);
            japanUnequal.Add("L150x100x9", 100, 150, 9, 12, 6);
            japanUnequal.Add("L150x100x12", 100, 150, 12, 12, 8.5);
            japanUnequal.Add("L150x100x15", 100, 150, 15, 12, 8.5);

            // Japan (Equal Leg)
            AngleNorm japanEqual = Norms.AddAngleNorm(Regions.GetOrNull("Jp"), "LE", "Round Edged Equal Leg Angles");
            // Equal-leg "Jp" norm, code "LE". Names give one leg, so "L25x3" means legs 25 and 25
            // with thickness 3. The fourth value is set per leg size, and the fifth climbs with
            // thickness inside a size: 65 uses 8.5 throughout, with 3, 4 and 6 for thicknesses 5,
            // 6 and 8.
            japanEqual.Add("L25x3", 25, 25, 3, 4, 2);
            japanEqual.Add("L30x3", 30, 30, 3, 4, 2);
            japanEqual.Add("L40x3", 40, 40, 3, 4.5, 2);
            japanEqual.Add("L40x5", 40, 40, 5, 4.5, 3);
            japanEqual.Add("L45x4", 45, 45, 4, 6.5, 3);
            japanEqual.Add("L45x5", 45, 45, 5, 6.5, 3);
            japanEqual.Add("L50x4", 50, 50, 4, 6.5, 3);
            japanEqual.Add("L50x5", 50, 50, 5, 6.5, 3);
            japanEqual.Add("L50x6", 50, 50, 6, 6.5, 4.5);
            japanEqual.Add("L60x4", 60, 60, 4, 6.5, 3);
            japanEqual.Add("L60x5", 60, 60, 5, 6.5, 3);
            japanEqual.Add("L65x5", 65, 65, 5, 8.5, 3);
            japanEqual.Add("L65x6", 65, 65, 6, 8.5, 4);
            japanEqual.Add("L65x8", 65, 65, 8, 8.5, 6);
            japanEqual.Add("L70x6", 70, 70, 6, 8.5, 4);
            japanEqual.Add("L75x6", 75, 75, 6, 8.5, 4);
            japanEqual.Add("L75x9", 75, 75, 9, 8.5, 6);
            japanEqual.Add("L75x12", 75, 75, 12, 8.5, 6);
            japanEqual.Add("L80x6", 80, 80, 6, 8.5, 4);
            japanEqual.Add("L90x6", 90, 90, 6, 10, 5);
            japanEqual.Add("L90x7", 90, 90, 7, 10, 5);
            japanEqual.Add("L90x10", 90, 90, 10, 10, 7);
            japanEqual.Add("L90x13", 90, 90, 13, 10, 7);
            japanEqual.Add("L100x7", 100, 100, 7, 10, 5);
            japanEqual.Add("L100x10", 100, 100, 10, 10, 7);
            japanEqual.Add("L100x13", 100, 100, 13, 10, 7);
            japanEqual.Add("L120x8", 120, 120, 8, 12, 5);
            japanEqual.Add("L130x9", 130, 130, 9, 12, 6);
            japanEqual.Add("L130x12", 130, 130, 12, 12, 8.5);
            japanEqual.Add("L130x15", 130, 130, 15, 12, 8.5);
            // The largest sizes raise the fourth value with leg size, 14 for 150, 15 for 175, 17
            // for 200 and 24 for 250, while the fifth values lie between 7 and 18.
            japanEqual.Add("L150x12", 150, 150, 12, 14, 7);
            japanEqual.Add("L150x15", 150, 150, 15, 14, 10);
            japanEqual.Add("L150x19", 150, 150, 19, 14, 10);
            japanEqual.Add("L175x12", 175, 175, 12, 15, 11);
            japanEqual.Add("L175x15", 175, 175, 15, 15, 11);
            japanEqual.Add("L200x15", 200, 200, 15, 17, 12);
            japanEqual.Add("L200x20", 200, 200, 20, 17, 12);
            japanEqual.Add("L200x25", 200, 200, 25, 17, 12);
            japanEqual.Add("L250x25", 250, 250, 25, 24, 12);
            japanEqual.Add("L250x35", 250, 250, 35, 24, 18);

            // Registered under region key "Jp" whatever the local's name says. The same code
            // "UNL", description and rows are registered again under "Sk" further down. The two
            // are separate AngleNorm objects, so a row changed in one must also be changed in the
            // other if they are to agree. Most rows also match the "Jp" "L" norm: L100x75x7 passes
            // 75, 100, 7, 10, 5 in both.
            AngleNorm koreaUnequal = Norms.AddAngleNorm(Regions.GetOrNull("Jp"), "UNL", "Unequal Angles (with Edge)");
            koreaUnequal.Add("L100x75x7", 75, 100, 7, 10, 5);
            koreaUnequal.Add("L100x75x10", 75, 100, 10, 10, 7);
            koreaUnequal.Add("L125x75x7", 75, 125, 7, 10, 5);
            // L125x75x9 appears here but not in the "Jp" "L" norm, and L150x90x10 is also only
            // here, so the two unequal "Jp" norms are not copies of each other.
            koreaUnequal.Add("L125x75x9", 75, 125, 9, 10, 7);
            koreaUnequal.Add("L125x75x10", 75, 125, 10, 10, 7);
            koreaUnequal.Add("L125x75x13", 75, 125, 13, 10, 7);
            koreaUnequal.Add("L150x90x9", 90, 150, 9, 12, 6);
            koreaUnequal.Add("L150x90x10", 90, 150, 10, 12, 6);
            koreaUnequal.Add("L150x90x12", 90, 150, 12, 12, 8.5);

            // Korean Angle
            AngleNorm koreaEqual = Norms.AddAngleNorm(Regions.GetOrNull("Sk"), "EQL", "Round Edged Equal Leg Angles (Hot Rolled)");
            // Region key "Sk", code "EQL". Rows use the single-leg name form and, where sizes
            // overlap, the same values as the "Jp" "LE" norm: L50x6 passes 50, 50, 6, 6.5, 4.5 in
            // both. This norm adds thicknesses the "Jp" one lacks, such as L80x7, L80x8, L90x8 and
            // L90x9.
            koreaEqual.Add("L25x3", 25, 25, 3, 4, 2);
            koreaEqual.Add("L30x3", 30, 30, 3, 4, 2);
            koreaEqual.Add("L40x5", 40, 40, 5, 4.5, 3);
            koreaEqual.Add("L45x4", 45, 45, 4, 6.5, 3);
            koreaEqual.Add("L45x5", 45, 45, 5, 6.5, 3);
            koreaEqual.Add("L50x4", 50, 50, 4, 6.5, 3);
            koreaEqual.Add("L50x5", 50, 50, 5, 6.5, 3);
            koreaEqual.Add("L50x6", 50, 50, 6, 6.5, 4.5);
            koreaEqual.Add("L60x4", 60, 60, 4, 6.5, 3);
            koreaEqual.Add("L60x5", 60, 60, 5, 6.5, 3);
            koreaEqual.Add("L60x6", 60, 60, 6, 6.5, 4.5);
            koreaEqual.Add("L65x5", 65, 65, 5, 8.5, 3);
            koreaEqual.Add("L65x6", 65, 65, 6, 8.5, 4);
            koreaEqual.Add("L65x8", 65, 65, 8, 8.5, 6);
            koreaEqual.Add("L70x6", 70, 70, 6, 8.5, 4);
            koreaEqual.Add("L75x6", 75, 75, 6, 8.5, 4);
            koreaEqual.Add("L75x9", 75, 75, 9, 8.5, 6);
            koreaEqual.Add("L75x12", 75, 75, 12, 8.5, 6);
            koreaEqual.Add("L80x6", 80, 80, 6, 8.5, 4);
            koreaEqual.Add("L80x7", 80, 80, 7, 8.5, 4);
            koreaEqual.Add("L80x8", 80, 80, 8, 8.5, 4);
            koreaEqual.Add("L90x6", 90, 90, 6, 10, 5);
            koreaEqual.Add("L90x7", 90, 90, 7, 10, 5);
            koreaEqual.Add("L90x8", 90, 90, 8, 10, 7);
            koreaEqual.Add("L90x9", 90, 90, 9, 10, 7);
            koreaEqual.Add("L90x10", 90, 90, 10, 10, 7);
            koreaEqual.Add("L90x13", 90, 90, 13, 10, 7);
            koreaEqual.Add("L100x7", 100, 100, 7, 10, 5);
            koreaEqual.Add("L100x8", 100, 100, 8, 10, 8);
            koreaEqual.Add("L100x10", 100, 100, 10, 10, 7);
            koreaEqual.Add("L100x13", 100, 100, 13, 10, 7);
            koreaEqual.Add("L120x8", 120, 120, 8, 12, 5);
            koreaEqual.Add("L130x9", 130, 130, 9, 12, 6);
            koreaEqual.Add("L130x10", 130, 130, 10, 12, 6);
            koreaEqual.Add("L130x12", 130, 130, 12, 12, 8.5);
            koreaEqual.Add("L130x15", 130, 130, 15, 12, 8.5);
            // The 150 size gains a thickness-10 row here. Its values, 14 and 7, are those of
            // L150x12, which shows the fourth value shared across the rows of one size.
            koreaEqual.Add("L150x10", 150, 150, 10, 14, 7);
            koreaEqual.Add("L150x12", 150, 150, 12, 14, 7);
            koreaEqual.Add("L150x15", 150, 150, 15, 14, 10);
            koreaEqual.Add("L150x19", 150, 150, 19, 14, 10);
            koreaEqual.Add("L175x12", 175, 175, 12, 15, 11);
            koreaEqual.Add("L175x15", 175, 175, 15, 15, 11);
            koreaEqual.Add("L200x15", 200, 200, 15, 17, 12);
            koreaEqual.Add("L200x20", 200, 200, 20, 17, 12);
            koreaEqual.Add("L200x25", 200, 200, 25, 17, 12);
            koreaEqual.Add("L250x25", 250, 250, 25, 24, 12);
            koreaEqual.Add("L250x35", 250, 250, 35, 24, 18);

            // Region key "Sk", code "InvL". It uses the same names and legs as the "Jp" inverted
            // norm but only five numbers. For "L200x90x9x14" the call passes 90, 200, 9, 14, 7:
            // the smaller name thickness comes third, followed by the 2:1 pair, and the larger
            // name thickness is not passed. Values therefore line up with the "Jp" rows in the
            // fourth and fifth positions but not in the third.
            AngleNorm koreaInv = Norms.AddAngleNorm(Regions.GetOrNull("Sk"), "InvL", "Inverted Angles");
            koreaInv.Add("L200x90x9x14", 90, 200, 9, 14, 7);
            koreaInv.Add("L250x90x10x15", 90, 250, 10, 17, 8.5);
            koreaInv.Add("L250x90x12x16", 90, 250, 12, 17, 8.5);
            koreaInv.Add("L300x90x11x16", 90, 300, 11, 19, 9.5);
            koreaInv.Add("L300x90x13x17", 90, 300, 13, 19, 9.5);
            koreaInv.Add("L350x100x12x17", 100, 350, 12, 22, 11);
            koreaInv.Add("L400x100x13x18", 100, 400, 13, 24, 12);

            // A third "Sk" norm, code "LE", the same code the "Jp" equal norm uses. Names spell
            // out both legs ("L25x25x3"), while the "EQL" norm of the same region writes "L25x3"
            // for the same 25, 25, 3, 4, 2 row. The two norms hold separate copies of largely the
            // same data.
            AngleNorm koreaEq = Norms.AddAngleNorm(Regions.GetOrNull("Sk"), "LE", "Equal Angles");
            koreaEq.Add("L25x25x3", 25, 25, 3, 4, 2);
            koreaEq.Add("L30x30x3", 30, 30, 3, 4, 2);
            koreaEq.Add("L40x40x5", 40, 40, 5, 4.5, 3);
            koreaEq.Add("L45x45x4", 45, 45, 4, 6.5, 3);
            koreaEq.Add("L45x45x5", 45, 45, 5, 6.5, 3);
            koreaEq.Add("L50x50x4", 50, 50, 4, 6.5, 3);
            koreaEq.Add("L50x50x5", 50, 50, 5, 6.5, 3);
            koreaEq.Add("L50x50x6", 50, 50, 6, 6.5, 4.5);
            koreaEq.Add("L60x60x4", 60, 60, 4, 6.5, 3);
            koreaEq.Add("L60x60x5", 60, 60, 5, 6.5, 3);
            koreaEq.Add("L60x60x6", 60, 60, 6, 6.5, 4.5);
            koreaEq.Add("L65x65x5", 65, 65, 5, 8.5, 3);
            koreaEq.Add("L65x65x6", 65, 65, 6, 8.5, 4);
            koreaEq.Add("L65x65x8", 65, 65, 8, 8.5, 6);
            koreaEq.Add("L70x70x6", 70, 70, 6, 8.5, 4);
            koreaEq.Add("L75x75x6", 75, 75, 6, 8.5, 4);
            koreaEq.Add("L75x75x9", 75, 75, 9, 8.5, 6);
            koreaEq.Add("L75x75x12", 75, 75, 12, 8.5, 6);
            koreaEq.Add("L80x80x6", 80, 80, 6, 8.5, 4);
            koreaEq.Add("L80x80x7", 80, 80, 7, 8.5, 4);
            koreaEq.Add("L90x90x6", 90, 90, 6, 10, 5);
            koreaEq.Add("L90x90x7", 90, 90, 7, 10, 5);
            koreaEq.Add("L90x90x8", 90, 90, 8, 10, 7);
            koreaEq.Add("L90x90x9", 90, 90, 9, 10, 7);
            koreaEq.Add("L90x90x10", 90, 90, 10, 10, 7);
            koreaEq.Add("L90x90x13", 90, 90, 13, 10, 7);
            koreaEq.Add("L100x100x7", 100, 100, 7, 10, 5);
            koreaEq.Add("L100x100x8", 100, 100, 8, 10, 8);
            koreaEq.Add("L100x100x10", 100, 100, 10, 10, 7);
            koreaEq.Add("L100x100x13", 100, 100, 13, 10, 7);
            koreaEq.Add("L120x120x8", 120, 120, 8, 12, 5);
            koreaEq.Add("L130x130x9", 130, 130, 9, 12, 6);
            // L130x130x10 passes 12 and 8 here, while the matching "EQL" row passes 12 and 6, so
            // the two copies do differ in places; compare both before treating them as
            // interchangeable.
            koreaEq.Add("L130x130x10", 130, 130, 10, 12, 8);
            koreaEq.Add("L130x130x12", 130, 130, 12, 12, 8.5);
            koreaEq.Add("L130x130x15", 130, 130, 15, 12, 8.5);
            koreaEq.Add("L150x150x10", 150, 150, 10, 14, 7);
            koreaEq.Add("L150x150x12", 150, 150, 12, 14, 7);
            koreaEq.Add("L150x150x15", 150, 150, 15, 14, 10);
            koreaEq.Add("L150x150x19", 150, 150, 19, 14, 10);
            koreaEq.Add("L175x175x12", 175, 175, 12, 15, 11);
            koreaEq.Add("L175x175x15", 175, 175, 15, 15, 11);
            koreaEq.Add("L200x200x15", 200, 200, 15, 17, 12);
            koreaEq.Add("L200x200x20", 200, 200, 20, 17, 12);
            koreaEq.Add("L200x200x25", 200, 200, 25, 17, 12);
            koreaEq.Add("L250x250x25", 250, 250, 25, 24, 12);
            koreaEq.Add("L250x250x35", 250, 250, 35, 24, 18);

            AngleNorm koreaUnL = Norms.AddAngleNorm(Regions.GetOrNull("Sk"), "UNL", "Unequal Angles (with Edge)");
            // These rows match the "Jp" "UNL" norm value for value, now registered under "Sk". The
            // code and description text are identical as well, so only the region tells the two
            // norms apart.
            koreaUnL.Add("L100x75x7", 75, 100, 7, 10, 5);
            koreaUnL.Add("L100x75x10", 75, 100, 10, 10, 7);
            koreaUnL.Add("L125x75x7", 75, 125, 7, 10, 5);
            koreaUnL.Add("L125x75x9", 75, 125, 9, 10, 7);
            koreaUnL.Add("L125x75x10", 75, 125, 10, 10, 7);
            koreaUnL.Add("L125x75x13", 75, 125, 13, 10, 7);
            koreaUnL.Add("L150x90x9", 90, 150, 9, 12, 6);
            koreaUnL.Add("L150x90x10", 90, 150, 10, 12, 6);
            koreaUnL.Add("L150x90x12", 90, 150, 12, 12, 8.5);

            // Russia
            AngleNorm russiaUnequal = Norms.AddAngleNorm(Regions.GetOrNull("Ru"), "CFUL", "Cold-Formed Unequal Leg Angles");
            // Region key "Ru", code "CFUL". Names put a slash between the legs: "L32/25x2" means
            // legs 32 and 25 with thickness 2, passed as 25, 32, 2. Only four numbers follow the
            // name, and the fourth is mostly one and a half times the thickness: 4 gives 6, 6
            // gives 9 and 8 gives 12, while 2 and 3 give 3 and 4.
            russiaUnequal.Add("L32/25x2", 25, 32, 2, 3);
            russiaUnequal.Add("L32/25x2.5", 25, 32, 2.5, 3);

            russiaUnequal.Add("L50/35x3.2", 35, 50, 3.2, 5);

            russiaUnequal.Add("L60/40x3", 40, 60, 3, 4);

            russiaUnequal.Add("L70/50x4", 50, 70, 4, 6);

            russiaUnequal.Add("L80/63x4", 63, 80, 4, 6);

            russiaUnequal.Add("L85/35x4", 35, 85, 4, 6);

            russiaUnequal.Add("L90/70x4", 70, 90, 4, 6);

            russiaUnequal.Add("L100/65x4", 65, 100, 4, 6);

            russiaUnequal.Add("L105/100x3", 100, 105, 3, 4);

            russiaUnequal.Add("L115/65x5", 65, 115, 5, 7);

            russiaUnequal.Add("L120/100x8", 100, 120, 8, 12);

            russiaUnequal.Add("L180/140x6", 140, 180, 6, 9);

            AngleNorm russiaUnequal2 = Norms.AddAngleNorm(Regions.GetOrNull("Ru"), "CFUL2", "Cold-Formed Unequal Leg Angles (2)");
            // Second cold-formed "Ru" unequal norm, code "CFUL2". Its fourth value is larger than
            // in "CFUL" for the same thickness: 10 for 4 and 5, and 20 for 8. "L90/70x4" is
            // present in both norms and passes 6 in one and 10 in the other, so the name alone
            // does not identify a row across norms.
            russiaUnequal2.Add("L40/25x2.5", 25, 40, 2.5, 6);

            // "L70/50x4B" carries a trailing letter only in its name; its numbers follow the usual
            // layout, 50, 70, 4, 10.
            russiaUnequal2.Add("L70/50x4B", 50, 70, 4, 10);

            russiaUnequal2.Add("L85/67x4", 67, 85, 4, 10);

            russiaUnequal2.Add("L90/70x4", 70, 90, 4, 10);

            russiaUnequal2.Add("L110/90x5", 90, 110, 5, 10);

            russiaUnequal2.Add("L115/65x5", 65, 115, 5, 10);

            russiaUnequal2.Add("L147/125x8", 125, 147, 8, 20);

            russiaUnequal2.Add("L152/100x5.5", 100, 152, 5.5, 12);

            russiaUnequal2.Add("L155/100x6", 100, 155, 6, 14);

            // Russia
            AngleNorm russiaUnequal3 = Norms.AddAngleNorm(Regions.GetOrNull("Ru"), "HRREUL", "Round Edged Unequal Leg Angles (Hot Rolled)");
            // Hot-rolled "Ru" unequal norm, code "HRREUL", back to five numbers. The fifth value
            // is the fourth divided by three, rounded to one decimal: 3.5 gives 1.2, 6 gives 2, 8
            // gives 2.7 and 14 gives 4.7. The fourth depends on size and sometimes on thickness:
            // 40x25 uses 3.5 at thicknesses 3 and 4, but 4 at thickness 5.
            russiaUnequal3.Add("L30x20x3", 20, 30, 3, 3.5, 1.2);
            russiaUnequal3.Add("L30x20x4", 20, 30, 4, 3.5, 1.2);

            russiaUnequal3.Add("L32x20x3", 20, 32, 3, 3.5, 1.2);
            russiaUnequal3.Add("L32x20x4", 20, 32, 4, 3.5, 1.2);

            russiaUnequal3.Add("L40x25x3", 25, 40, 3, 3.5, 1.2);
            russiaUnequal3.Add("L40x25x4", 25, 40, 4, 3.5, 1.2);
            russiaUnequal3.Add("L40x25x5", 25, 40, 5, 4, 1.3);

            russiaUnequal3.Add("L40x30x4", 30, 40, 4, 4, 1.3);
            russiaUnequal3.Add("L40x30x5", 30, 40, 5, 4, 1.3);

            russiaUnequal3.Add("L45x28x3", 28, 45, 3, 5, 1.7);
            russiaUnequal3.Add("L45x28x4", 28, 45, 4, 5, 1.7);

            russiaUnequal3.Add("L50x32x3", 32, 50, 3, 5.5, 1.8);
            russiaUnequal3.Add("L50x32x4", 32, 50, 4, 5.5, 1.8);

            russiaUnequal3.Add("L56x36x4", 36, 56, 4, 6, 2);
            russiaUnequal3.Add("L56x36x5", 36, 56, 5, 6, 2);

            // 63x40 shows the fourth value changing inside one size: 6 and 2 at thickness 4, then
            // 7 and 2.3 from thickness 5 upward. The one-third rule holds in both cases.
            russiaUnequal3.Add("L63x40x4", 40, 63, 4, 6, 2);
            russiaUnequal3.Add("L63x40x5", 40, 63, 5, 7, 2.3);
            russiaUnequal3.Add("L63x40x6", 40, 63, 6, 7, 2.3);
            russiaUnequal3.Add("L63x40x8", 40, 63, 8, 7, 2.3);

            russiaUnequal3.Add("L65x50x5", 50, 65, 5, 6, 2);
            russiaUnequal3.Add("L65x50x6", 50, 65, 6, 6, 2);
            russiaUnequal3.Add("L65x50x7", 50, 65, 7, 6, 2);
            russiaUnequal3.Add("L65x50x8", 50, 65, 8, 6, 2);

            russiaUnequal3.Add("L70x45x5", 45, 70, 5, 7.5, 2.5);

            russiaUnequal3.Add("L75x50x5", 50, 75, 5, 8, 2.7);
            russiaUnequal3.Add("L75x50x6", 50, 75, 6, 8, 2.7);
            russiaUnequal3.Add("L75x50x7", 50, 75, 7, 8, 2.7);
            russiaUnequal3.Add("L75x50x8", 50, 75, 8, 8, 2.7);

            russiaUnequal3.Add("L80x50x5", 50, 80, 5, 8, 2.7);
            russiaUnequal3.Add("L80x50x6", 50, 80, 6, 8, 2.7);
            russiaUnequal3.Add("L80x60x6", 60, 80, 6, 8, 2.7);
            russiaUnequal3.Add("L80x60x7", 60, 80, 7, 8, 2.7);
            russiaUnequal3.Add("L80x60x8", 60, 80, 8, 8, 2.7);

            russiaUnequal3.Add("L90x56x5.5", 56, 90, 6, 8, 2.7);
            russiaUnequal3.Add("L90x56x6", 56, 90, 6, 9, 3);
            russiaUnequal3.Add("L90x56x8", 56, 90, 8, 9, 3);

            russiaUnequal3.Add("L100x63x6", 63, 100, 6, 9, 3);
            russiaUnequal3.Add("L100x63x7", 63, 100, 7, 9, 3);
            russiaUnequal3.Add("L100x63x8", 63, 100, 8, 9, 3);
            russiaUnequal3.Add("L100x63x10", 63, 100, 10, 9, 3);

            russiaUnequal3.Add("L100x65x7", 65, 100, 7, 10, 3.3);
            russiaUnequal3.Add("L100x65x8", 65, 100, 8, 10, 3.3);
            russiaUnequal3.Add("L100x65x10", 65, 100, 10, 10, 3.3);

            russiaUnequal3.Add("L110x70x6.5", 70, 110, 7, 10, 3.3);
            russiaUnequal3.Add("L110x70x8", 70, 110, 8, 10, 3.3);

            russiaUnequal3.Add("L125x80x7", 80, 125, 7, 11, 3.7);
            russiaUnequal3.Add("L125x80x8", 80, 125, 8, 11, 3.7);
            russiaUnequal3.Add("L125x80x10", 80, 125, 10, 11, 3.7);
            russiaUnequal3.Add("L125x80x12", 80, 125, 12, 11, 3.7);

            russiaUnequal3.Add("L140x90x8", 90, 140, 8, 12, 4);
            russiaUnequal3.Add("L140x90x10", 90, 140, 10, 12, 4);

            // The 160 to 200 long legs use 13 and 4.3 or 14 and 4.7. Since 13 / 3 = 4.33 and 14 /
            // 3 = 4.67, both round to the fifth values passed.
            russiaUnequal3.Add("L160x100x9", 100, 160, 9, 13, 4.3);
            russiaUnequal3.Add("L160x100x10", 100, 160, 10, 13, 4.3);
            russiaUnequal3.Add("L160x100x12", 100, 160, 12, 13, 4.3);
            russiaUnequal3.Add("L160x100x14", 100, 160, 14, 13, 4.3);

            russiaUnequal3.Add("L180x110x10", 110, 180, 10, 13, 4.3);
            russiaUnequal3.Add("L180x110x12", 110, 180, 12, 13, 4.3);

            russiaUnequal3.Add("L200x125x11", 125, 200, 11, 14, 4.7);
            russiaUnequal3.Add("L200x125x12", 125, 200, 12, 14, 4.7);
            russiaUnequal3.Add("L200x125x14", 125, 200, 14, 14, 4.7);
            russiaUnequal3.Add("L200x125x16", 125, 200, 16, 14, 4.7);

            // L25x16 is the smallest size but is added last, after the 200 series. Rows are added
            // in call order, so this one is registered after all the larger sizes.
            russiaUnequal3.Add("L25x16x3", 16, 25, 3, 3.5, 1.2);

            AngleNorm russiaEqual = Norms.AddAngleNorm(Regions.GetOrNull("Ru"), "CFEL", "Cold-Formed Equal Leg Angles");
            // Cold-formed "Ru" equal norm, code "CFEL", with four numbers per row and single-leg
            // names: "L36x3" passes 36, 36, 3, 4. The fourth value rises with thickness in steps,
            // regardless of leg size: 3 gives 4, 4 gives 6, 5 gives 7, and both 6 and 7 give 9.
            russiaEqual.Add("L36x3", 36, 36, 3, 4);

            russiaEqual.Add("L40x2.5", 40, 40, 2.5, 3);
            russiaEqual.Add("L40x3", 40, 40, 3, 4);

            russiaEqual.Add("L50x3", 50, 50, 3, 4);
            russiaEqual.Add("L50x4", 50, 50, 4, 6);

            russiaEqual.Add("L60x3", 60, 60, 3, 4);
            russiaEqual.Add("L60x4", 60, 60, 4, 6);

            russiaEqual.Add("L70x4", 70, 70, 4, 6);

            russiaEqual.Add("L80x3", 80, 80, 3, 4);
            russiaEqual.Add("L80x4", 80, 80, 4, 6);
            russiaEqual.Add("L80x5", 80, 80, 5, 7);
            russiaEqual.Add("L80x6", 80, 80, 6, 9);
            russiaEqual.Add("L80x7", 80, 80, 7, 9);

            russiaEqual.Add("L100x4", 100, 100, 4, 6);
            russiaEqual.Add("L100x5", 100, 100, 5, 7);
            russiaEqual.Add("L100x6", 100, 100, 6, 9);
            russiaEqual.Add("L100x7", 100, 100, 7, 9);

            russiaEqual.Add("L120x5", 120, 120, 5, 7);
            russiaEqual.Add("L120x6", 120, 120, 6, 9);

            AngleNorm russiaEqual2 = Norms.AddAngleNorm(Regions.GetOrNull("Ru"), "CFEL2", "Cold-Formed Equal Leg Angles (2)");
            // Second cold-formed equal norm, code "CFEL2". Its fourth value is larger than in
            // "CFEL" for the same thickness: 7 at thickness 3, 10 at 4 and 5, and 14 at 6. "L80x4"
            // therefore passes 6 in "CFEL" and 10 here.
            russiaEqual2.Add("L55x3", 55, 55, 3, 7);

            russiaEqual2.Add("L60x3", 60, 60, 3, 7);

            russiaEqual2.Add("L70x4", 70, 70, 4, 10);

            russiaEqual2.Add("L80x4", 80, 80, 4, 10);
            russiaEqual2.Add("L80x5", 80, 80, 5, 10);

            russiaEqual2.Add("L100x4", 100, 100, 4, 10);
            russiaEqual2.Add("L100x5", 100, 100, 5, 10);
            russiaEqual2.Add("L100x6", 100, 100, 6, 14);

            russiaEqual2.Add("L120x5", 120, 120, 5, 10);

            russiaEqual2.Add("L160x4", 160, 160, 4, 10);

            AngleNorm russia = Norms.AddAngleNorm(Regions.GetOrNull("Ru"), "HRREEL", "Round Edged Equal Leg Angles (Hot Rolled)");
            // Hot-rolled "Ru" equal norm, code "HRREEL", with five numbers per row. As in the
            // hot-rolled unequal norm, the fifth value is a third of the fourth: 5.5 gives 1.8 and
            // 24 gives 8. The fourth is fixed per leg size here, 5.5 for 50, 7 for 63 and 12 for
            // 100.
            russia.Add("L50x4", 50, 50, 4, 5.5, 1.8);
            russia.Add("L50x5", 50, 50, 5, 5.5, 1.8);

            russia.Add("L56x4", 56, 56, 4, 6, 2);
            russia.Add("L56x5", 56, 56, 5, 6, 2);

            russia.Add("L63x4", 63, 63, 4, 7, 2.3);
            russia.Add("L63x5", 63, 63, 5, 7, 2.3);
            russia.Add("L63x6", 63, 63, 6, 7, 2.3);

            russia.Add("L70x5", 70, 70, 5, 8, 2.7);
            russia.Add("L70x6", 70, 70, 6, 8, 2.7);
            russia.Add("L70x7", 70, 70, 7, 8, 2.7);

            russia.Add("L75x5", 75, 75, 5, 9, 3);
            russia.Add("L75x6", 75, 75, 6, 9, 3);
            russia.Add("L75x8", 75, 75, 8, 9, 3);

            russia.Add("L80x6", 80, 80, 6, 9, 3);
            russia.Add("L80x8", 80, 80, 8, 9, 3);

            russia.Add("L90x6", 90, 90, 6, 10, 3.3);
            russia.Add("L90x7", 90, 90, 7, 10, 3.3);
            russia.Add("L90x8", 90, 90, 8, 10, 3.3);

            russia.Add("L100x7", 100, 100, 7, 12, 4);
            russia.Add("L100x8", 100, 100, 8, 12, 4);
            russia.Add("L100x10", 100, 100, 10, 12, 4);
            russia.Add("L100x12", 100, 100, 12, 12, 4);

            russia.Add("L110x7", 110, 110, 7, 12, 4);
            russia.Add("L110x8", 110, 110, 8, 12, 4);

            russia.Add("L125x8", 125, 125, 8, 14, 4.6);
            russia.Add("L125x10", 125, 125, 10, 14, 4.6);
            russia.Add("L125x14", 125, 125, 14, 14, 4.6);

            russia.Add("L140x9", 140, 140, 9, 14, 4.6);
            russia.Add("L140x10", 140, 140, 10, 14, 4.6);
            russia.Add("L140x12", 140, 140, 12, 14, 4.6);

            russia.Add("L160x10", 160, 160, 10, 16, 5.3);
            russia.Add("L160x11", 160, 160, 11, 16, 5.3);
            russia.Add("L160x14", 160, 160, 14, 16, 5.3);

            russia.Add("L180x11", 180, 180, 11, 16, 5.3);
            russia.Add("L180x12", 180, 180, 12, 16, 5.3);

            russia.Add("L200x12", 200, 200, 12, 18, 6);
            russia.Add("L200x13", 200, 200, 13, 18, 6);
            russia.Add("L200x14", 200, 200, 14, 18, 6);

            russia.Add("L220x14", 220, 220, 14, 21, 7);
            russia.Add("L220x16", 220, 220, 16, 21, 7);

            // The 250 size uses 24 and 8 for thicknesses 16 to 30. Its last thickness, 35, is
            // added separately as the final call of the constructor.
            russia.Add("L250x16", 250, 250, 16, 24, 8);
            russia.Add("L250x18", 250, 250, 18, 24, 8);
            russia.Add("L250x20", 250, 250, 20, 24, 8);
            russia.Add("L250x22", 250, 250, 22, 24, 8);
            russia.Add("L250x25", 250, 250, 25, 24, 8);
            russia.Add("L250x28", 250, 250, 28, 24, 8);
            russia.Add("L250x30", 250, 250, 30, 24, 8);

            // The small sizes from 20 up are appended after the 250 rows. L50 reappears here with
            // thicknesses 3, 6, 7 and 8, while 4 and 5 were added at the start of this norm.
            // Because a size's rows can be split like this, search the whole norm for a name
            // before adding a row.
            russia.Add("L20x3", 20, 20, 3, 3.5, 1.2);
            russia.Add("L20x4", 20, 20, 4, 3.5, 1.2);

            russia.Add("L25x3", 25, 25, 3, 3.5, 1.2);
            russia.Add("L25x4", 25, 25, 4, 3.5, 1.2);
            russia.Add("L25x5", 25, 25, 5, 3.5, 1.2);

            russia.Add("L28x3", 28, 28, 3, 4, 1.3);

            russia.Add("L30x3", 30, 30, 3, 4, 1.3);
            russia.Add("L30x4", 30, 30, 4, 4, 1.3);
            russia.Add("L30x5", 30, 30, 5, 4, 1.3);

            russia.Add("L32x3", 32, 32, 3, 4.5, 1.5);
            russia.Add("L32x4", 32, 32, 4, 4.5, 1.5);

            russia.Add("L35x3", 35, 35, 3, 4.5, 1.5);
            russia.Add("L35x4", 35, 35, 4, 4.5, 1.5);
            russia.Add("L35x5", 35, 35, 5, 4.5, 1.5);

            russia.Add("L40x3", 40, 40, 3, 5, 1.7);
            russia.Add("L40x4", 40, 40, 4, 5, 1.7);
            russia.Add("L40x5", 40, 40, 5, 5, 1.7);
            russia.Add("L40x6", 40, 40, 6, 5, 1.7);

            russia.Add("L45x3", 45, 45, 3, 5, 1.7);
            russia.Add("L45x4", 45, 45, 4, 5, 1.7);
            russia.Add("L45x5", 45, 45, 5, 5, 1.7);
            russia.Add("L45x6", 45, 45, 6, 5, 1.7);

            russia.Add("L50x3", 50, 50, 3, 5.5, 1.8);
            russia.Add("L50x6", 50, 50, 6, 5.5, 1.8);
            russia.Add("L50x7", 50, 50, 7, 5.5, 1.8);
            russia.Add("L50x8", 50, 50, 8, 5.5, 1.8);

            russia.Add("L60x4", 60, 60, 4, 7, 2.3);
            russia.Add("L60x5", 60, 60, 5, 7, 2.3);
            russia.Add("L60x6", 60, 60, 6, 7, 2.3);
            russia.Add("L60x8", 60, 60, 8, 7, 2.3);
            russia.Add("L60x10", 60, 60, 10, 7, 2.3);

            russia.Add("L65x6", 65, 65, 6, 7, 2.3);
            russia.Add("L65x8", 65, 65, 8, 7, 2.3);

            russia.Add("L70x8", 70, 70, 8, 8, 2.7);
            russia.Add("L70x10", 70, 70, 10, 8, 2.7);

            russia.Add("L75x7", 75, 75, 7, 9, 3);
            russia.Add("L75x9", 75, 75, 9, 9, 3);

            russia.Add("L80x7", 80, 80, 7, 9, 3);
            russia.Add("L80x10", 80, 80, 10, 9, 3);
            russia.Add("L80x12", 80, 80, 12, 9, 3);

            russia.Add("L90x9", 90, 90, 9, 10, 3.3);
            russia.Add("L90x10", 90, 90, 10, 10, 3.3);
            russia.Add("L90x12", 90, 90, 12, 10, 3.3);

            // L100 gets its thicker rows, 14 to 16, here, with the same 12 and 4 as the earlier
            // L100 rows of this norm.
            russia.Add("L100x14", 100, 100, 14, 12, 4);
            russia.Add("L100x15", 100, 100, 15, 12, 4);
            russia.Add("L100x16", 100, 100, 16, 12, 4);

            russia.Add("L120x8", 120, 120, 8, 12, 4);
            russia.Add("L120x10", 120, 120, 10, 12, 4);
            russia.Add("L120x12", 120, 120, 12, 12, 4);
            russia.Add("L120x15", 120, 120, 15, 12, 4);

            russia.Add("L125x9", 125, 125, 9, 14, 4.6);
            russia.Add("L125x12", 125, 125, 12, 14, 4.6);
            russia.Add("L125x16", 125, 125, 16, 14, 4.6);

            // The 150 size does not appear in the first part of this norm. It uses 14 and 4.6,
            // like the 125 and 140 sizes.
            russia.Add("L150x10", 150, 150, 10, 14, 4.6);
            russia.Add("L150x12", 150, 150, 12, 14, 4.6);
            russia.Add("L150x15", 150, 150, 15, 14, 4.6);
            russia.Add("L150x18", 150, 150, 18, 14, 4.6);

            russia.Add("L160x12", 160, 160, 12, 16, 5.3);
            russia.Add("L160x16", 160, 160, 16, 16, 5.3);
            russia.Add("L160x18", 160, 160, 18, 16, 5.3);
            russia.Add("L160x20", 160, 160, 20, 16, 5.3);

            russia.Add("L180x15", 180, 180, 15, 16, 5.3);
            russia.Add("L180x18", 180, 180, 18, 16, 5.3);
            russia.Add("L180x20", 180, 180, 20, 16, 5.3);

            russia.Add("L200x16", 200, 200, 16, 18, 6);
            russia.Add("L200x18", 200, 200, 18, 18, 6);
            russia.Add("L200x20", 200, 200, 20, 18, 6);
            russia.Add("L200x24", 200, 200, 24, 18, 6);
            russia.Add("L200x25", 200, 200, 25, 18, 6);
            russia.Add("L200x30", 200, 200, 30, 18, 6);

            // This is the last registration in the static constructor; once it returns, every norm
            // and row in this file has been added.
            russia.Add("L250x35", 250, 250, 35, 24, 8);
        }
    }
}
