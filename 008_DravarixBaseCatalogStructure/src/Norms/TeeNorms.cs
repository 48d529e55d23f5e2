/*
 * Fills the shared norm catalog with tee-section tables the first time this type is initialized.
 * The static constructor is the only member. For each table it resolves a region with
 * Regions.GetOrNull and registers a TeeNorm through Norms.AddTeeNorm, passing a short code and a
 * longer text. It then feeds rows into the returned object with Add, one call per section carrying
 * a name and five numbers in a fixed order. Nothing is returned or kept here; the tables live
 * wherever Norms and TeeNorm store them, and tables and rows are added strictly in source order.
 */

namespace Dravarix.Base.Catalog.Structure.Norms
{
    /// <summary>
    /// T norms.
    /// </summary>
    internal static class TeeNorms
    {
        #region construction

        /// <summary>
        /// Runs once per application domain, before the first use of TeeNorms, and the runtime
        /// makes sure it never starts twice. The class declares no other members, so the tables
        /// exist only after something causes this type to initialize. If any call in here throws,
        /// the runtime wraps the exception in TypeInitializationException, and every later access
        /// to the type throws again. The runtime does not undo the work of calls that finished
        /// before the throw.
        /// </summary>
        static TeeNorms()
        {
            // Each table follows the same two-step pattern: AddTeeNorm is called first, then Add
            // is called on the object it returns. The region lookup result is passed straight
            // through, with no null check here. The local only carries that reference to the rows
            // that follow and is not read again once the next table starts. Here the code THEA and
            // the text 1/2HEA differ, and every row name in this table begins with the text
            // followed by a size.
            TeeNorm teeHEA = Norms.AddTeeNorm(Regions.GetOrNull("En"), "THEA", "1/2HEA");
            // Every Add call passes a name and then five numbers in one fixed positional order, so
            // a value placed in the wrong slot still compiles and shows only when compared with
            // neighbouring rows. Literals such as 66.5 are double, so these parameters accept
            // double, and integer literals such as 100 widen to it exactly; writing 8 or 8.0 gives
            // the same value. In this row the first number, 100, repeats the size in the name, and
            // the second, 48, sits just under 100 / 2 = 50.
            teeHEA.Add("1/2HEA100", 100, 48, 8, 5, 12);
            teeHEA.Add("1/2HEA120", 120, 57, 8, 5, 12);
            teeHEA.Add("1/2HEA140", 140, 66.5, 8.5, 5.5, 12);
            teeHEA.Add("1/2HEA160", 160, 76, 9, 6, 15);
            teeHEA.Add("1/2HEA180", 180, 85.5, 9.5, 6, 15);
            teeHEA.Add("1/2HEA200", 200, 95, 10, 6.5, 18);
            teeHEA.Add("1/2HEA220", 220, 105, 11, 7, 18);
            teeHEA.Add("1/2HEA240", 240, 115, 12, 7.5, 21);
            teeHEA.Add("1/2HEA260", 260, 125, 12.5, 7.5, 24);
            teeHEA.Add("1/2HEA280", 280, 135, 13, 8, 24);
            teeHEA.Add("1/2HEA300", 300, 145, 14, 8.5, 27);
            // From 1/2HEA320 on, the first value stops following the name and stays at 300 for
            // every larger size, while the second value keeps growing. It is 155 here and rises to
            // 495 for 1/2HEA1000, which is 5 less than 1000 / 2. Many rows in this table therefore
            // share a first value of 300, and only the name and the other four values tell them
            // apart.
            teeHEA.Add("1/2HEA320", 300, 155, 15.5, 9, 27);
            teeHEA.Add("1/2HEA340", 300, 165, 16.5, 9.5, 27);
            teeHEA.Add("1/2HEA360", 300, 175, 17.5, 10, 27);
            teeHEA.Add("1/2HEA400", 300, 195, 19, 11, 27);
            teeHEA.Add("1/2HEA450", 300, 220, 21, 11.5, 27);
            teeHEA.Add("1/2HEA500", 300, 245, 23, 12, 27);
            teeHEA.Add("1/2HEA550", 300, 270, 24, 12.5, 27);
            teeHEA.Add("1/2HEA600", 300, 295, 25, 13, 27);
            teeHEA.Add("1/2HEA650", 300, 320, 26, 13.5, 27);
            teeHEA.Add("1/2HEA700", 300, 345, 27, 14.5, 27);
            teeHEA.Add("1/2HEA800", 300, 395, 28, 15, 30);
            teeHEA.Add("1/2HEA900", 300, 445, 30, 16, 30);
            teeHEA.Add("1/2HEA1000", 300, 495, 31, 16.5, 30);
            // THEAA repeats the HEA pattern with the same region key and the same size list, so
            // each size appears in both tables under names that differ by the extra A. Comparing
            // 1/2HEA100 (48, 8, 5) with 1/2HEAA100 (45.5, 5.5, 4.2) shows that the second, third
            // and fourth values are smaller in this table. The first value, 100, and the fifth,
            // 12, are the same in both.
            TeeNorm teeHEAA = Norms.AddTeeNorm(Regions.GetOrNull("En"), "THEAA", "1/2HEAA");
            teeHEAA.Add("1/2HEAA100", 100, 45.5, 5.5, 4.2, 12);
            teeHEAA.Add("1/2HEAA120", 120, 54.5, 5.5, 4.2, 12);
            teeHEAA.Add("1/2HEAA140", 140, 64, 6, 4.3, 12);
            teeHEAA.Add("1/2HEAA160", 160, 74, 7, 4.5, 15);
            teeHEAA.Add("1/2HEAA180", 180, 83.5, 7.5, 5, 15);
            teeHEAA.Add("1/2HEAA200", 200, 93, 8, 5.5, 18);
            teeHEAA.Add("1/2HEAA220", 220, 102.5, 8.5, 6, 18);
            teeHEAA.Add("1/2HEAA240", 240, 112, 9, 6.5, 21);
            teeHEAA.Add("1/2HEAA260", 260, 122, 9.5, 6.5, 24);
            teeHEAA.Add("1/2HEAA280", 280, 132, 10, 7, 24);
            teeHEAA.Add("1/2HEAA300", 300, 141.5, 10.5, 7.5, 27);
            teeHEAA.Add("1/2HEAA320", 300, 150.5, 11, 8, 27);
            teeHEAA.Add("1/2HEAA340", 300, 160, 11.5, 8.5, 27);
            teeHEAA.Add("1/2HEAA360", 300, 169.5, 12, 9, 27);
            teeHEAA.Add("1/2HEAA400", 300, 189, 13, 9.5, 27);
            teeHEAA.Add("1/2HEAA450", 300, 212.5, 13.5, 10, 27);
            teeHEAA.Add("1/2HEAA500", 300, 236, 14, 10.5, 27);
            teeHEAA.Add("1/2HEAA550", 300, 261, 15, 11.5, 27);
            teeHEAA.Add("1/2HEAA600", 300, 285.5, 15.5, 12, 27);
            teeHEAA.Add("1/2HEAA650", 300, 310, 16, 12.5, 27);
            teeHEAA.Add("1/2HEAA700", 300, 335, 17, 13, 27);
            teeHEAA.Add("1/2HEAA800", 300, 385, 18, 14, 30);
            teeHEAA.Add("1/2HEAA900", 300, 435, 20, 15, 30);
            teeHEAA.Add("1/2HEAA1000", 300, 485, 21, 16, 30);
            // THEB is the third En table and keeps the same size list from 100 to 1000. Up to
            // 1/2HEB300 the first value equals the number in the name and the second value is
            // exactly half of it: 1/2HEB200 stores 200 and 200 / 2 = 100. The table ends at 300,
            // 500, 36, 19, 30 for 1/2HEB1000.
            TeeNorm teeHEB = Norms.AddTeeNorm(Regions.GetOrNull("En"), "THEB", "1/2HEB");
            teeHEB.Add("1/2HEB100", 100, 50, 10, 6, 12);
            teeHEB.Add("1/2HEB120", 120, 60, 11, 6.5, 12);
            teeHEB.Add("1/2HEB140", 140, 70, 12, 7, 12);
            teeHEB.Add("1/2HEB160", 160, 80, 13, 8, 15);
            teeHEB.Add("1/2HEB180", 180, 90, 14, 8.5, 15);
            teeHEB.Add("1/2HEB200", 200, 100, 15, 9, 18);
            teeHEB.Add("1/2HEB220", 220, 110, 16, 9.5, 18);
            teeHEB.Add("1/2HEB240", 240, 120, 17, 10, 21);
            teeHEB.Add("1/2HEB260", 260, 130, 17.5, 10, 24);
            teeHEB.Add("1/2HEB280", 280, 140, 18, 10.5, 24);
            teeHEB.Add("1/2HEB300", 300, 150, 19, 11, 27);
            // 1/2HEB320 is the first row where the name's number and the first value part ways.
            // Its second value, 160, is still exactly 320 / 2, and that halving holds to the last
            // row, where 1000 / 2 = 500. The fifth value steps from 27 to 30 only at 1/2HEB800,
            // the same place it steps in the HEA and HEAA tables above.
            teeHEB.Add("1/2HEB320", 300, 160, 20.5, 11.5, 27);
            teeHEB.Add("1/2HEB340", 300, 170, 21.5, 12, 27);
            teeHEB.Add("1/2HEB360", 300, 180, 22.5, 12.5, 27);
            teeHEB.Add("1/2HEB400", 300, 200, 24, 13.5, 27);
            teeHEB.Add("1/2HEB450", 300, 225, 26, 14, 27);
            teeHEB.Add("1/2HEB500", 300, 250, 28, 14.5, 27);
            teeHEB.Add("1/2HEB550", 300, 275, 29, 15, 27);
            teeHEB.Add("1/2HEB600", 300, 300, 30, 15.5, 27);
            teeHEB.Add("1/2HEB650", 300, 325, 31, 16, 27);
            teeHEB.Add("1/2HEB700", 300, 350, 32, 17, 27);
            teeHEB.Add("1/2HEB800", 300, 400, 33, 17.5, 30);
            teeHEB.Add("1/2HEB900", 300, 450, 35, 18.5, 30);
            teeHEB.Add("1/2HEB1000", 300, 500, 36, 19, 30);
            // THEM breaks the pattern of the earlier En tables because its first value is larger
            // than the size in the name: 106 for 1/2HEM100 and 310 for 1/2HEM300. Its third value
            // is double its HEB counterpart, 20 against 10 for size 100. Code that assumes the
            // first value never exceeds the name's number would misread these rows.
            TeeNorm teeHEM = Norms.AddTeeNorm(Regions.GetOrNull("En"), "THEM", "1/2HEM");
            teeHEM.Add("1/2HEM100", 106, 60, 20, 12, 12);
            teeHEM.Add("1/2HEM120", 126, 70, 21, 12.5, 12);
            teeHEM.Add("1/2HEM140", 146, 80, 22, 13, 12);
            teeHEM.Add("1/2HEM160", 166, 90, 23, 14, 15);
            teeHEM.Add("1/2HEM180", 186, 100, 24, 14.5, 15);
            teeHEM.Add("1/2HEM200", 206, 110, 25, 15, 18);
            teeHEM.Add("1/2HEM220", 226, 120, 26, 15.5, 18);
            // Between 1/2HEM220 and 1/2HEM240 the values jump rather than creep: the third value
            // goes from 26 to 32 and the second from 120 to 135. A similar jump, from 33 to 39 in
            // the third value, happens again at 1/2HEM300. Interpolating between neighbouring rows
            // of this table therefore does not reproduce these sizes.
            teeHEM.Add("1/2HEM240", 248, 135, 32, 18, 21);
            teeHEM.Add("1/2HEM260", 268, 145, 32.5, 18, 24);
            teeHEM.Add("1/2HEM280", 288, 155, 33, 18.5, 24);
            teeHEM.Add("1/2HEM300", 310, 170, 39, 21, 27);
            // From 1/2HEM320 to the end, the third and fourth values are fixed at 40 and 21. The
            // first value even shrinks slowly, from 309 here to 302 at 1/2HEM1000, while the
            // name's number keeps rising. Only the second value grows with the size, and the fifth
            // steps to 30 at 1/2HEM800, as in the other En tables.
            teeHEM.Add("1/2HEM320", 309, 179.5, 40, 21, 27);
            teeHEM.Add("1/2HEM340", 309, 188.5, 40, 21, 27);
            teeHEM.Add("1/2HEM360", 308, 197.5, 40, 21, 27);
            teeHEM.Add("1/2HEM400", 307, 216, 40, 21, 27);
            teeHEM.Add("1/2HEM450", 307, 239, 40, 21, 27);
            teeHEM.Add("1/2HEM500", 306, 262, 40, 21, 27);
            teeHEM.Add("1/2HEM550", 306, 286, 40, 21, 27);
            teeHEM.Add("1/2HEM600", 305, 310, 40, 21, 27);
            teeHEM.Add("1/2HEM650", 305, 334, 40, 21, 27);
            teeHEM.Add("1/2HEM700", 304, 358, 40, 21, 27);
            teeHEM.Add("1/2HEM800", 303, 407, 40, 21, 30);
            teeHEM.Add("1/2HEM900", 302, 455, 40, 21, 30);
            teeHEM.Add("1/2HEM1000", 302, 504, 40, 21, 30);
            // TIPE uses narrower first values than the HE tables: for 1/2IPE200 the first value is
            // 100 while the name says 200. The second value is exactly half the name's number in
            // every row, 40 for 80 and 300 for 600, so it can be recomputed from the name. The
            // first value cannot be recomputed that way, because it rises in uneven steps of 9, 10
            // and 15.
            TeeNorm teeIPE = Norms.AddTeeNorm(Regions.GetOrNull("En"), "TIPE", "1/2IPE");
            // The fifth value starts at 5 for 1/2IPE80 and rises in steps through 7, 9, 12, 15,
            // 18, 21 and 24. Several neighbouring sizes share each step, so the fifth value
            // follows a stepped scale rather than growing with every size.
            teeIPE.Add("1/2IPE80", 46, 40, 5.2, 3.8, 5);
            teeIPE.Add("1/2IPE100", 55, 50, 5.7, 4.1, 7);
            teeIPE.Add("1/2IPE120", 64, 60, 6.3, 4.4, 7);
            teeIPE.Add("1/2IPE140", 73, 70, 6.9, 4.7, 7);
            teeIPE.Add("1/2IPE160", 82, 80, 7.4, 5, 9);
            teeIPE.Add("1/2IPE180", 91, 90, 8, 5.3, 9);
            teeIPE.Add("1/2IPE200", 100, 100, 8.5, 5.6, 12);
            teeIPE.Add("1/2IPE220", 110, 110, 9.2, 5.9, 12);
            teeIPE.Add("1/2IPE240", 120, 120, 9.8, 6.2, 15);
            teeIPE.Add("1/2IPE270", 135, 135, 10.2, 6.6, 15);
            teeIPE.Add("1/2IPE300", 150, 150, 10.7, 7.1, 15);
            // At 1/2IPE330 the first value falls below the second for the first time, 160 against
            // 165, and it stays below for every larger size. Before this row the two are equal or
            // the first is larger, as with 46 against 40 for size 80 and 150 against 150 for size
            // 300. The ratio between the first two values is therefore not fixed within one table.
            teeIPE.Add("1/2IPE330", 160, 165, 11.5, 7.5, 18);
            teeIPE.Add("1/2IPE360", 170, 180, 12.7, 8, 18);
            teeIPE.Add("1/2IPE400", 180, 200, 13.5, 8.6, 21);
            teeIPE.Add("1/2IPE450", 190, 225, 14.6, 9.4, 21);
            teeIPE.Add("1/2IPE500", 200, 250, 16, 10.2, 21);
            teeIPE.Add("1/2IPE550", 210, 275, 17.2, 11.1, 24);
            teeIPE.Add("1/2IPE600", 220, 300, 19, 12, 24);
            // TIPEa mirrors TIPE size for size and keeps identical first and fifth values in every
            // row, so the two tables differ only in the second, third and fourth values. The
            // second value here is not an exact half: 1/2IPEa200 stores 98.5 against 200 / 2 =
            // 100. The gap is between 1 and 1.5 throughout, ending at 298.5 against 300 for size
            // 600.
            TeeNorm teeIPEa = Norms.AddTeeNorm(Regions.GetOrNull("En"), "TIPEa", "1/2IPEa");
            teeIPEa.Add("1/2IPEa80", 46, 39, 4.2, 3.3, 5);
            teeIPEa.Add("1/2IPEa100", 55, 49, 4.7, 3.6, 7);
            teeIPEa.Add("1/2IPEa120", 64, 59, 5.1, 3.8, 7);
            teeIPEa.Add("1/2IPEa140", 73, 68.5, 5.6, 3.8, 7);
            teeIPEa.Add("1/2IPEa160", 82, 78.5, 5.9, 4, 9);
            teeIPEa.Add("1/2IPEa180", 91, 88.5, 6.5, 4.3, 9);
            teeIPEa.Add("1/2IPEa200", 100, 98.5, 7, 4.5, 12);
            teeIPEa.Add("1/2IPEa220", 110, 108.5, 7.7, 5, 12);
            teeIPEa.Add("1/2IPEa240", 120, 118.5, 8.3, 5.2, 15);
            teeIPEa.Add("1/2IPEa270", 135, 133.5, 8.7, 5.5, 15);
            teeIPEa.Add("1/2IPEa300", 150, 148.5, 9.2, 6.1, 15);
            teeIPEa.Add("1/2IPEa330", 160, 163.5, 10, 6.5, 18);
            teeIPEa.Add("1/2IPEa360", 170, 179, 11.5, 6.6, 18);
            teeIPEa.Add("1/2IPEa400", 180, 198.5, 12, 7, 21);
            teeIPEa.Add("1/2IPEa450", 190, 223.5, 13.1, 7.6, 21);
            teeIPEa.Add("1/2IPEa500", 200, 248.5, 14.5, 8.4, 21);
            teeIPEa.Add("1/2IPEa550", 210, 273.5, 15.7, 9, 24);
            teeIPEa.Add("1/2IPEa600", 220, 298.5, 17.5, 9.8, 24);
            // TIPEo starts at size 180 rather than 80, so this table has no rows for sizes 80
            // through 160. Its values run above the matching TIPE rows: 1/2IPEo200 stores 102,
            // 101, 9.5 and 6.2, where 1/2IPE200 stores 100, 100, 8.5 and 5.6. The fifth value, 12,
            // is the same in both.
            TeeNorm teeIPEo = Norms.AddTeeNorm(Regions.GetOrNull("En"), "TIPEo", "1/2IPEo");
            teeIPEo.Add("1/2IPEo180", 92, 91, 9, 6, 9);
            teeIPEo.Add("1/2IPEo200", 102, 101, 9.5, 6.2, 12);
            teeIPEo.Add("1/2IPEo220", 112, 111, 10.2, 6.6, 12);
            teeIPEo.Add("1/2IPEo240", 122, 121, 10.8, 7, 15);
            teeIPEo.Add("1/2IPEo270", 136, 137, 12.2, 7.5, 15);
            teeIPEo.Add("1/2IPEo300", 152, 152, 12.7, 8, 15);
            teeIPEo.Add("1/2IPEo330", 162, 167, 13.5, 8.5, 18);
            teeIPEo.Add("1/2IPEo360", 172, 182, 14.7, 9.2, 18);
            teeIPEo.Add("1/2IPEo400", 182, 202, 15.5, 9.7, 21);
            teeIPEo.Add("1/2IPEo450", 192, 228, 17.6, 11, 21);
            teeIPEo.Add("1/2IPEo500", 202, 253, 19, 12, 21);
            teeIPEo.Add("1/2IPEo550", 212, 278, 20.2, 12.7, 24);
            teeIPEo.Add("1/2IPEo600", 224, 305, 24, 15, 24);
            // TIPEv holds only the five largest sizes, 400 to 600, and its values are larger again
            // than those in TIPEo. For size 400 the first four values are 182, 204, 17.5 and 10.6,
            // against 182, 202, 15.5 and 9.7 in TIPEo. The fifth values repeat those of TIPE for
            // the same sizes: 21 for 400 to 500 and 24 for 550 and 600.
            TeeNorm teeIPEv = Norms.AddTeeNorm(Regions.GetOrNull("En"), "TIPEv", "1/2IPEv");
            teeIPEv.Add("1/2IPEv400", 182, 204, 17.5, 10.6, 21);
            teeIPEv.Add("1/2IPEv450", 194, 230, 19.6, 12.4, 21);
            teeIPEv.Add("1/2IPEv500", 204, 257, 23, 14.2, 21);
            teeIPEv.Add("1/2IPEv550", 216, 283, 25.2, 17.1, 24);
            teeIPEv.Add("1/2IPEv600", 228, 309, 28, 18, 24);
            // TIBE750 differs from the other En tables in its naming. The size in the code is
            // fixed at 750, and each row name adds a second number after x, so all four rows share
            // one size and vary only by that suffix. The second value stays between 376.5 and 385
            // while the fourth grows from 11.5 to 15.6, and the fifth value is 17 in every row.
            TeeNorm teeIBE = Norms.AddTeeNorm(Regions.GetOrNull("En"), "TIBE750", "1/2IBE750");
            teeIBE.Add("1/2IBE750x137", 263, 376.5, 17, 11.5, 17);
            teeIBE.Add("1/2IBE750x147", 265, 376.5, 17, 13.2, 17);
            teeIBE.Add("1/2IBE750x173", 267, 381, 21.6, 14.4, 17);
            teeIBE.Add("1/2IBE750x196", 268, 385, 25.4, 15.6, 17);
            // MT is the first table under the Asme region key, and its code and text are
            // identical. Row names carry two numbers separated by x, and the rows run from MT6.25
            // down to MT2, so insertion order here is descending by the first number. Within MT6
            // the first value even rises again, from 78 to 82.5, as the trailing number falls.
            TeeNorm teeMT = Norms.AddTeeNorm(Regions.GetOrNull("Asme"), "MT", "MT");
            // Unlike the En tables, values here carry one decimal place, such as 95.3 and 7.9, and
            // the second value is the larger one in this row: 145 against 95.3. That relation
            // flips near the end of the table, where MT2.5x9.45 stores 127 and 42.8. Neither of
            // the first two values is therefore consistently the bigger one in this table.
            teeMT.Add("MT6.25x6.2", 95.3, 145, 5.8, 3.9, 7.9);
            teeMT.Add("MT6.25x5.8", 88.9, 144.4, 5.4, 3.9, 9.5);
            teeMT.Add("MT6x5.9", 78, 138.1, 5.7, 4.5, 7.9);
            teeMT.Add("MT6x5.4", 78, 137.8, 5.3, 4.1, 9.5);
            teeMT.Add("MT6x5", 82.5, 139.4, 4.6, 3.8, 7.9);
            teeMT.Add("MT5x4.5", 68.3, 112.7, 5.2, 4, 9.5);
            teeMT.Add("MT5x4", 68.3, 112.2, 4.6, 3.6, 9.5);
            teeMT.Add("MT5x3.75", 68.3, 115.9, 4.4, 3.3, 6.3);
            teeMT.Add("MT4x3.25", 57.9, 87.3, 4.8, 3.4, 9.5);
            teeMT.Add("MT4x3.1", 57.9, 90.5, 4.5, 3.3, 6.3);
            teeMT.Add("MT3x2.2", 46.7, 66.7, 4.3, 2.9, 4.8);
            teeMT.Add("MT3x1.85", 50.8, 67.2, 3.3, 2.5, 4.8);
            teeMT.Add("MT2.5x9.45", 127, 42.8, 10.6, 8, 9.5);
            teeMT.Add("MT2x3", 96.5, 35.6, 4.1, 3.3, 7.9);
            // The Asme WT table is by far the longest in the file and is grouped by the first
            // number in the name, from WT2 up to WT22. Within a group the trailing numbers mostly
            // ascend, but several groups restart partway through. Examples are WT18x128 followed
            // by WT18x123.5 and WT20x196 followed by WT20x99.5, so insertion order is not sorted
            // by name.
            TeeNorm teeWT = Norms.AddTeeNorm(Regions.GetOrNull("Asme"), "WT", "WT");
            // The first row is WT2x6.5 with 103.1 and 37.6, and WT2.5x8 follows with 127 and 47.
            // Group order here ascends by the first number in the name, the reverse of the MT
            // table just above. The fifth values in this table take many distinct values, from 6.3
            // up to 30.5, rather than a few repeated steps.
            teeWT.Add("WT2x6.5", 103.1, 37.6, 8.9, 7.1, 6.3);
            teeWT.Add("WT2.5x8", 127, 47, 9.1, 6.1, 7.6);
            teeWT.Add("WT2.5x9.5", 127.8, 47, 10.9, 6.9, 7.6);
            teeWT.Add("WT3x4.25", 100.1, 62.7, 5.1, 4.3, 6.3);
            teeWT.Add("WT3x4.5", 100.1, 63, 5.6, 4.3, 6.3);
            teeWT.Add("WT3x6", 101.6, 63.2, 7.1, 5.8, 6.3);
            teeWT.Add("WT3x8", 102.4, 63, 10.4, 6.6, 6.3);
            // Inside WT3, the first value jumps from 102.4 to 152.1 between WT3x8 and WT3x7.5, and
            // the trailing number drops from 8 to 7.5 at the same place. The group holds two
            // families of first values, each listed by increasing trailing number. The same split
            // recurs in most later groups, with each new family starting at a wider first value.
            teeWT.Add("WT3x7.5", 152.1, 62, 6.6, 5.8, 7.6);
            teeWT.Add("WT3x10", 152.9, 61.7, 9.4, 6.6, 7.6);
            teeWT.Add("WT3x12.5", 154.4, 63, 11.7, 8.1, 6.3);
            teeWT.Add("WT4x5", 100.1, 87.4, 5.3, 4.3, 7.6);
            teeWT.Add("WT4x6.5", 101.6, 87.4, 6.6, 5.8, 7.6);
            teeWT.Add("WT4x7.5", 102.1, 87.4, 8.1, 6.3, 7.6);
            teeWT.Add("WT4x9", 133.3, 87.4, 8.4, 5.8, 7.6);
            teeWT.Add("WT4x10.5", 133.9, 87.4, 10.2, 6.3, 7.6);
            // WT4x12 starts a wider family at 165.1. Its second value drops from 87.4 to 80.8
            // while the fifth rises from 7.6 to 9.9, so within one WT group a row with a larger
            // trailing number can have a smaller second value. The group ends at WT4x33.5 with a
            // first value of 210.3 and a third of 23.9.
            teeWT.Add("WT4x12", 165.1, 80.8, 10.2, 6.3, 9.9);
            teeWT.Add("WT4x14", 166.1, 80.5, 11.9, 7.4, 9.9);
            teeWT.Add("WT4x15.5", 203.2, 80.5, 11.2, 7.4, 9.9);
            teeWT.Add("WT4x17.5", 203.7, 80.5, 12.7, 7.9, 9.9);
            teeWT.Add("WT4x20", 205, 80.8, 14.2, 9.1, 9.9);
            teeWT.Add("WT4x24", 206, 80.3, 17.5, 10.2, 10.2);
            teeWT.Add("WT4x29", 208.8, 80.8, 20.6, 13, 9.9);
            teeWT.Add("WT4x33.5", 210.3, 80.3, 23.9, 14.5, 10.2);
            teeWT.Add("WT5x6", 100.6, 112.5, 5.3, 4.8, 7.6);
            teeWT.Add("WT5x7.5", 101.6, 112.5, 6.9, 5.8, 7.6);
            teeWT.Add("WT5x8.5", 101.9, 112.5, 8.4, 6.1, 7.6);
            teeWT.Add("WT5x9.5", 102.1, 112.3, 10.2, 6.3, 7.6);
            teeWT.Add("WT5x11", 146, 112.5, 9.1, 6.1, 7.6);
            teeWT.Add("WT5x13", 146.6, 112.5, 11.2, 6.6, 7.6);
            teeWT.Add("WT5x15", 147.6, 112.5, 13, 7.6, 7.6);
            teeWT.Add("WT5x16.5", 202.2, 99.8, 11.2, 7.4, 12.7);
            teeWT.Add("WT5x19.5", 202.9, 99.8, 13.5, 8.1, 12.7);
            teeWT.Add("WT5x22.5", 203.7, 99.8, 15.7, 8.9, 12.7);
            teeWT.Add("WT5x24.5", 254, 99.8, 14.2, 8.6, 12.7);
            teeWT.Add("WT5x27", 254, 99.6, 15.7, 9.4, 13);
            teeWT.Add("WT5x30", 256.5, 99.8, 17.3, 10.7, 12.7);
            teeWT.Add("WT5x34", 256.5, 99.8, 19.6, 11.9, 12.7);
            teeWT.Add("WT5x38.5", 259.1, 99.8, 22.1, 13.5, 12.7);
            teeWT.Add("WT5x44", 261.6, 99.8, 25.1, 15.5, 12.7);
            teeWT.Add("WT5x50", 261.6, 99.8, 28.4, 17.3, 12.7);
            teeWT.Add("WT5x56", 264.2, 99.8, 31.8, 19.3, 12.7);
            teeWT.Add("WT6x7", 100.8, 137.9, 5.8, 5.1, 7.6);
            teeWT.Add("WT6x8", 101.3, 137.9, 6.9, 5.6, 7.6);
            teeWT.Add("WT6x9.5", 101.9, 137.9, 8.9, 6.1, 7.6);
            teeWT.Add("WT6x11", 102.4, 137.9, 10.9, 6.6, 7.6);
            teeWT.Add("WT6x13", 164.8, 137.9, 9.7, 5.8, 7.6);
            teeWT.Add("WT6x15", 165.6, 137.9, 11.2, 6.6, 7.6);
            teeWT.Add("WT6x17.5", 166.6, 137.9, 13.2, 7.6, 7.6);
            // In WT6 the families widen from about 101 to 165, then 204 and 254, and finally 305
            // to 340. The second value drops from 137.9 to about 125 with this row and to about
            // 123 two rows later. From WT6x32.5 on, the second value stays at 123.2 or 123.4 while
            // the third climbs from 15.5 to 75.2, so the heaviest rows differ mainly in the first,
            // third and fourth values.
            teeWT.Add("WT6x20", 203.5, 125.5, 13.2, 7.6, 13);
            teeWT.Add("WT6x22.5", 204.5, 125.5, 14.7, 8.6, 13);
            teeWT.Add("WT6x25", 205.2, 126, 16.3, 9.4, 12.7);
            teeWT.Add("WT6x26.5", 254, 123.2, 14.7, 8.9, 15.2);
            teeWT.Add("WT6x29", 254, 123.4, 16.3, 9.1, 15.2);
            teeWT.Add("WT6x32.5", 304.8, 123.2, 15.5, 9.9, 15.2);
            teeWT.Add("WT6x36", 304.8, 123.4, 17, 10.9, 15.2);
            teeWT.Add("WT6x39.5", 307.3, 123.2, 18.8, 11.9, 15.2);
            teeWT.Add("WT6x43.5", 307.3, 123.4, 20.6, 13.2, 15.2);
            teeWT.Add("WT6x48", 309.9, 123.4, 22.9, 14, 15.2);
            teeWT.Add("WT6x53", 309.9, 123.4, 25.1, 15.5, 15.2);
            teeWT.Add("WT6x60", 312.4, 123.4, 28.2, 18, 15);
            teeWT.Add("WT6x68", 315, 123.4, 31.8, 20.1, 15.2);
            teeWT.Add("WT6x76", 317.5, 123.4, 35.6, 22.1, 15.2);
            teeWT.Add("WT6x85", 320, 123.4, 39.6, 24.4, 15.2);
            teeWT.Add("WT6x95", 322.6, 123.4, 44.2, 26.9, 15);
            teeWT.Add("WT6x105", 325.1, 123.4, 48.3, 30, 15.2);
            teeWT.Add("WT6x115", 327.7, 123.4, 52.6, 32.8, 15.2);
            teeWT.Add("WT6x126", 330.2, 123.4, 57.1, 35.6, 15.2);
            teeWT.Add("WT6x139.5", 332.7, 123.4, 62.7, 38.9, 15.2);
            teeWT.Add("WT6x152.5", 335.3, 123.4, 68.8, 41.4, 15);
            teeWT.Add("WT6x168", 340.4, 123.4, 75.2, 45.2, 15);
            teeWT.Add("WT7x11", 127, 155.7, 8.6, 5.8, 10.2);
            teeWT.Add("WT7x13", 127.8, 156, 10.7, 6.6, 10.2);
            teeWT.Add("WT7x15", 170.9, 155.7, 9.9, 6.9, 10.2);
            teeWT.Add("WT7x17", 171.4, 155.7, 11.7, 7.4, 10.2);
            teeWT.Add("WT7x19", 172, 155.7, 13.2, 7.9, 10.2);
            teeWT.Add("WT7x21.5", 203.2, 145, 13.5, 7.9, 15);
            teeWT.Add("WT7x24", 204, 144.8, 15.2, 8.6, 15.2);
            teeWT.Add("WT7x26.5", 204.7, 145, 16.8, 9.4, 15);
            teeWT.Add("WT7x30.5", 254, 144.8, 16.5, 9.7, 15.2);
            teeWT.Add("WT7x34", 254, 145, 18.3, 10.7, 15);
            teeWT.Add("WT7x37", 256.5, 144.8, 20.1, 11.4, 15.2);
            teeWT.Add("WT7x41", 256.5, 144.8, 21.8, 13, 15.2);
            // WT7x45 opens the widest WT7 family with 368.3, against 256.5 in the row before. The
            // second value holds at 144.8 for almost every row up to WT7x365, while the third
            // value grows from 18 to 124.7. The rows with 145, 144.3, 144.5 or 145.8 are the only
            // breaks in that run.
            teeWT.Add("WT7x45", 368.3, 144.8, 18, 11.2, 15.2);
            teeWT.Add("WT7x49.5", 370.8, 144.8, 19.8, 12.4, 15.2);
            teeWT.Add("WT7x54.5", 370.8, 144.8, 21.8, 13.5, 15.2);
            teeWT.Add("WT7x60", 373.4, 144.8, 23.9, 15, 15.2);
            teeWT.Add("WT7x66", 373.4, 144.8, 26.2, 16.5, 15.2);
            teeWT.Add("WT7x72.5", 393.7, 144.8, 27.7, 17.3, 15.2);
            teeWT.Add("WT7x79.5", 396.2, 144.8, 30.2, 19, 15.2);
            teeWT.Add("WT7x88", 398.8, 144.8, 33.3, 21.1, 15.2);
            teeWT.Add("WT7x96.5", 398.8, 144.8, 36.6, 22.6, 15.2);
            teeWT.Add("WT7x105.5", 401.3, 144.8, 39.6, 24.9, 15.2);
            teeWT.Add("WT7x116.5", 403.9, 144.8, 43.7, 27.2, 15.2);
            teeWT.Add("WT7x128.5", 406.4, 144.8, 48, 30, 15.2);
            teeWT.Add("WT7x141.5", 408.9, 144.8, 52.6, 32.8, 15.2);
            teeWT.Add("WT7x155.5", 411.5, 144.8, 57.4, 35.8, 15.2);
            teeWT.Add("WT7x171", 416.6, 144.8, 62.7, 39.1, 15.2);
            teeWT.Add("WT7x185", 419.1, 144.8, 67.6, 42.2, 15.2);
            teeWT.Add("WT7x199", 421.6, 145, 72.4, 45, 15);
            teeWT.Add("WT7x213", 424.2, 145, 77.2, 47.8, 15);
            teeWT.Add("WT7x227.5", 426.7, 144.8, 81.5, 51.3, 15.2);
            teeWT.Add("WT7x250", 431.8, 144.8, 88.9, 55.6, 15.2);
            teeWT.Add("WT7x275", 436.9, 144.3, 97, 60.5, 15.2);
            teeWT.Add("WT7x302.5", 442, 145.8, 105.7, 66, 15.2);
            teeWT.Add("WT7x332.5", 449.6, 144.3, 114.8, 71.9, 15.2);
            teeWT.Add("WT7x365", 454.7, 144.5, 124.7, 78, 15.2);
            teeWT.Add("WT8x13", 139.7, 180.3, 8.9, 6.3, 10.2);
            teeWT.Add("WT8x15.5", 140.5, 180.3, 11.2, 7.1, 10.2);
            teeWT.Add("WT8x18", 177.5, 180.3, 10.9, 7.6, 10.2);
            teeWT.Add("WT8x20", 177.8, 180.3, 13, 7.9, 10.2);
            teeWT.Add("WT8x22.5", 178.8, 180.3, 14.5, 8.9, 10.2);
            teeWT.Add("WT8x25", 179.6, 180.3, 16, 9.7, 10.2);
            teeWT.Add("WT8x28.5", 180.8, 180.1, 18.3, 10.9, 10.4);
            // WT8x33.5 steps up to a first value of 259.1 and a fifth of 18. WT8x50, three rows
            // later, drops back to a fifth of 10.4 and a second of 180.1, while its first value of
            // 264.2 equals that of WT8x44.5. The fifth value within one family is therefore not
            // constant, and rows that share a first value can still differ in every other field.
            teeWT.Add("WT8x33.5", 259.1, 172.5, 17, 10.2, 18);
            teeWT.Add("WT8x38.5", 261.6, 172.5, 19.3, 11.7, 18);
            teeWT.Add("WT8x44.5", 264.2, 172.5, 22.4, 13.5, 18);
            teeWT.Add("WT8x50", 264.2, 180.1, 25.1, 15, 10.4);
            teeWT.Add("WT9x17.5", 152.4, 203.7, 10.9, 7.6, 10.2);
            teeWT.Add("WT9x20", 152.9, 203.7, 13.5, 8.1, 10.2);
            teeWT.Add("WT9x23", 153.9, 203.5, 15.5, 9.1, 10.4);
            teeWT.Add("WT9x25", 190.5, 204, 14.5, 9.1, 10.2);
            teeWT.Add("WT9x27.5", 191.3, 204, 16, 9.9, 10.2);
            teeWT.Add("WT9x30", 192, 203.5, 17.8, 10.7, 10.4);
            teeWT.Add("WT9x32.5", 192.8, 204, 19, 11.4, 10.2);
            teeWT.Add("WT9x35.5", 194.1, 204, 20.6, 12.7, 10.2);
            // WT9x38 moves to a first value of 279.4. From there the second value stays at or near
            // 204 and the fifth stays at 10.2 up to WT9x129, after which the last two rows change
            // the fifth to 12.7. WT9x65 and WT9x71.5 have a first value of 284.5, smaller than the
            // 287 of WT9x59.5 just before, even though the trailing number keeps rising.
            teeWT.Add("WT9x38", 279.4, 204, 17.3, 10.9, 10.2);
            teeWT.Add("WT9x43", 281.9, 204, 19.6, 12.2, 10.2);
            teeWT.Add("WT9x48.5", 281.9, 204, 22.1, 13.7, 10.2);
            teeWT.Add("WT9x53", 284.5, 204, 23.9, 15, 10.2);
            teeWT.Add("WT9x59.5", 287, 204, 26.9, 16.8, 10.2);
            teeWT.Add("WT9x65", 284.5, 204, 30.5, 17, 10.2);
            teeWT.Add("WT9x71.5", 284.5, 204, 33.5, 18.5, 10.2);
            teeWT.Add("WT9x79", 287, 203.7, 36.6, 20.6, 10.2);
            teeWT.Add("WT9x87.5", 289.6, 203.5, 40.4, 22.6, 10.2);
            teeWT.Add("WT9x96", 292.1, 204.5, 44.4, 24.4, 10.2);
            teeWT.Add("WT9x105.5", 294.6, 202.9, 48.5, 26.9, 10.2);
            teeWT.Add("WT9x117", 297.2, 202.9, 53.6, 29.5, 10.2);
            teeWT.Add("WT9x129", 299.7, 203.2, 58.4, 32.5, 10.2);
            teeWT.Add("WT9x141.5", 302.3, 200.7, 63.5, 35.6, 12.7);
            teeWT.Add("WT9x155.5", 304.8, 202.2, 69.6, 38.6, 12.7);
            teeWT.Add("WT10.5x22", 165.1, 237.5, 11.4, 8.9, 12.7);
            teeWT.Add("WT10.5x25", 165.9, 237.5, 13.7, 9.7, 13);
            teeWT.Add("WT10.5x28.5", 166.6, 237.5, 16.5, 10.4, 12.7);
            // WT10.5x24 follows WT10.5x28.5 with a lower trailing number because it starts a new
            // family at 206.8, after the first family's 165.1 to 166.6. All rows of this group
            // keep the second value between 237.2 and 239.3, so that value says almost nothing
            // about which family a row belongs to. The first value does identify the family.
            teeWT.Add("WT10.5x24", 206.8, 238, 10.9, 8.9, 12.7);
            teeWT.Add("WT10.5x27.5", 208.8, 238.3, 13.2, 9.7, 12.7);
            teeWT.Add("WT10.5x31", 209.3, 238, 15.7, 10.2, 13);
            teeWT.Add("WT10.5x34", 210.1, 238.8, 17.5, 10.9, 13);
            teeWT.Add("WT10.5x36.5", 210.8, 237.7, 18.8, 11.7, 12.7);
            teeWT.Add("WT10.5x41.5", 212.3, 237.5, 21.3, 13.2, 13);
            teeWT.Add("WT10.5x46.5", 213.9, 238, 23.6, 14.7, 12.7);
            teeWT.Add("WT10.5x50.5", 312.4, 238.8, 20.3, 12.7, 12.7);
            teeWT.Add("WT10.5x55.5", 312.4, 239, 22.4, 14, 13);
            teeWT.Add("WT10.5x61", 315, 237.2, 24.4, 15.2, 12.7);
            teeWT.Add("WT10.5x66", 315, 237.7, 26.4, 16.5, 12.7);
            teeWT.Add("WT10.5x73.5", 317.5, 237.5, 29.2, 18.3, 12.7);
            teeWT.Add("WT10.5x83", 315, 237.2, 34.5, 19, 12.7);
            teeWT.Add("WT10.5x91", 317.5, 239.3, 37.6, 21.1, 12.7);
            teeWT.Add("WT10.5x100.5", 320, 238, 41.4, 23.1, 12.7);
            // The WT12 group has three families, with first values near 178, from 227.8 to 230.4,
            // and from 325 to 348. WT12x51.5 closes the middle family with a first value of 228.6,
            // slightly below the 230.4 of WT12x47 before it. WT12x52 then starts the widest family
            // with a trailing number only 0.5 above the row before, so names that look adjacent
            // can hold very different first values.
            teeWT.Add("WT12x27.5", 178.1, 273.8, 13, 10.2, 13);
            teeWT.Add("WT12x31", 178.8, 272, 15, 10.9, 15.2);
            teeWT.Add("WT12x34", 227.8, 274.3, 15, 10.7, 13);
            teeWT.Add("WT12x38", 228.3, 274.8, 17.3, 11.2, 12.7);
            teeWT.Add("WT12x42", 229.1, 275.1, 19.6, 11.9, 12.7);
            teeWT.Add("WT12x47", 230.4, 274.6, 22.4, 13.2, 13);
            teeWT.Add("WT12x51.5", 228.6, 274.8, 24.9, 14, 12.7);
            teeWT.Add("WT12x52", 325.1, 273, 19, 12.7, 12.7);
            teeWT.Add("WT12x58.5", 325.1, 273.1, 21.6, 14, 12.7);
            teeWT.Add("WT12x65.5", 327.7, 272.8, 24.4, 15.5, 12.7);
            teeWT.Add("WT12x73", 327.7, 274.6, 27.7, 16.5, 12.7);
            teeWT.Add("WT12x81", 330.2, 273.8, 31, 18, 12.7);
            teeWT.Add("WT12x88", 327.7, 273.3, 34, 19, 12.7);
            teeWT.Add("WT12x96", 330.2, 272.8, 37.1, 20.6, 12.7);
            teeWT.Add("WT12x103.5", 330.2, 275.1, 39.9, 22.1, 12.7);
            teeWT.Add("WT12x114.5", 332.7, 273.6, 43.9, 24.4, 12.7);
            teeWT.Add("WT12x125", 335.3, 274.6, 48, 26.4, 12.7);
            teeWT.Add("WT12x139.5", 337.8, 274.6, 53.1, 29.5, 12.7);
            teeWT.Add("WT12x153", 340.4, 274.8, 57.9, 32, 12.7);
            teeWT.Add("WT12x167.5", 342.9, 274.8, 63, 35.1, 12.7);
            teeWT.Add("WT12x185", 348, 273.8, 69.1, 38.6, 12.7);
            teeWT.Add("WT13.5x42", 254, 308.9, 16.3, 11.7, 15.2);
            teeWT.Add("WT13.5x47", 254, 308.6, 19, 12.4, 15.2);
            teeWT.Add("WT13.5x51", 254, 306.6, 21.1, 13.2, 15.2);
            teeWT.Add("WT13.5x57", 256.5, 306.6, 23.6, 14.5, 15.2);
            teeWT.Add("WT13.5x64.5", 254, 307.3, 27.9, 15.5, 15.2);
            teeWT.Add("WT13.5x73", 355.6, 303, 24.9, 15.5, 20.1);
            teeWT.Add("WT13.5x80.5", 355.6, 303, 27.4, 16.8, 20.1);
            teeWT.Add("WT13.5x89", 358.1, 302.8, 30.2, 18.5, 20.1);
            teeWT.Add("WT13.5x97", 355.6, 304, 34, 19, 20.1);
            teeWT.Add("WT13.5x108.5", 358.1, 302.5, 38.1, 21.1, 20.1);
            teeWT.Add("WT13.5x117.5", 360.7, 302.3, 40.9, 23.1, 20.1);
            teeWT.Add("WT13.5x129", 363.2, 303.3, 45, 24.9, 20.1);
            teeWT.Add("WT13.5x140.5", 365.8, 301.8, 49, 26.9, 20.1);
            teeWT.Add("WT13.5x153.5", 365.8, 302.8, 53.1, 29.5, 20.1);
            teeWT.Add("WT13.5x168", 370.8, 303, 57.9, 32, 20.1);
            teeWT.Add("WT13.5x184", 373.4, 303, 63, 35.1, 20.1);
            // The WT13.5 group ends with WT13.5x269.5, a jump from WT13.5x184 with no rows in
            // between. In that row the third and fourth values reach 89.9 and 50. The second value
            // stays between 301.8 and 308.9 for every row of the group.
            teeWT.Add("WT13.5x269.5", 388.6, 304, 89.9, 50, 20.1);
            // WT15 rows keep the fifth value at 16.5 for the narrower family, whose first values
            // run from 264.2 to 266.7. The fifth value switches to 19.8 or 20.1 for the wider
            // family that starts at WT15x86.5 with 381. The fifth value therefore follows the
            // family rather than the trailing number.
            teeWT.Add("WT15x45", 264.2, 343.9, 15.5, 11.9, 16.5);
            teeWT.Add("WT15x49.5", 266.7, 342.4, 17, 13.2, 16.5);
            teeWT.Add("WT15x54", 266.7, 342.6, 19.3, 14, 16.5);
            teeWT.Add("WT15x58", 266.7, 342.9, 21.6, 14.5, 16.5);
            teeWT.Add("WT15x62", 266.7, 343.4, 23.6, 15, 16.5);
            teeWT.Add("WT15x66", 266.7, 344.2, 25.4, 15.7, 16.5);
            teeWT.Add("WT15x74", 266.7, 342.1, 30, 16.5, 16.5);
            teeWT.Add("WT15x86.5", 381, 339.1, 27.2, 16.8, 19.8);
            teeWT.Add("WT15x95.5", 381, 338.6, 30.2, 18, 19.8);
            teeWT.Add("WT15x105.5", 383.5, 340.4, 33.5, 19.8, 19.8);
            teeWT.Add("WT15x117.5", 383.5, 340.6, 38.1, 21.1, 20.1);
            teeWT.Add("WT15x130.5", 386.1, 339.3, 41.9, 23.6, 20.1);
            teeWT.Add("WT15x146", 388.6, 339.3, 47, 25.9, 20.1);
            teeWT.Add("WT15x163", 391.2, 339.3, 52.1, 29, 20.1);
            teeWT.Add("WT15x178.5", 393.7, 339.6, 56.9, 31.5, 20.1);
            teeWT.Add("WT15x195.5", 396.2, 339.6, 62, 34.5, 20.1);
            teeWT.Add("WT16.5x59", 292.1, 380, 18.8, 14, 17.8);
            teeWT.Add("WT16.5x65", 292.1, 379.2, 21.8, 14.7, 18);
            teeWT.Add("WT16.5x70.5", 292.1, 382, 24.4, 15.5, 17.8);
            teeWT.Add("WT16.5x76", 294.6, 379.5, 26.9, 16.3, 17.8);
            teeWT.Add("WT16.5x84.5", 292.1, 380.5, 31, 17, 17.8);
            teeWT.Add("WT16.5x100.5", 398.8, 377.4, 29.2, 18.3, 20.1);
            teeWT.Add("WT16.5x110.5", 401.3, 379.5, 32.5, 19.8, 19.8);
            teeWT.Add("WT16.5x120.5", 403.9, 378.7, 35.6, 21.1, 20.1);
            teeWT.Add("WT16.5x131.5", 401.3, 379.5, 39.9, 22.1, 20.1);
            teeWT.Add("WT16.5x145.5", 403.9, 378, 43.9, 24.4, 20.1);
            teeWT.Add("WT16.5x159", 406.4, 379, 48, 26.4, 20.1);
            teeWT.Add("WT16.5x177", 408.9, 379, 53.1, 29.5, 20.1);
            teeWT.Add("WT16.5x193.5", 411.5, 379.2, 57.9, 32, 20.1);
            // WT18 has the clearest restart in the table. WT18x128 ends a family whose first
            // values are near 305 to 310, and WT18x123.5 begins one at 419.1 with a lower trailing
            // number. In that second family the fifth value is 24.1 in every row, against 19 in
            // the first.
            teeWT.Add("WT18x67.5", 304.8, 413, 20.1, 15.2, 19);
            teeWT.Add("WT18x75", 304.8, 411.7, 23.9, 16, 19);
            teeWT.Add("WT18x80", 304.8, 412.2, 25.9, 16.5, 19);
            teeWT.Add("WT18x85", 304.8, 412.8, 27.9, 17.3, 19);
            teeWT.Add("WT18x91", 307.3, 413.3, 30, 18.5, 19);
            teeWT.Add("WT18x97", 307.3, 411.2, 32, 19.6, 19);
            teeWT.Add("WT18x105", 309.9, 411.2, 34.5, 21.1, 19);
            teeWT.Add("WT18x115.5", 307.3, 413.5, 39.9, 22.1, 19);
            teeWT.Add("WT18x128", 309.9, 412, 43.9, 24.4, 19);
            teeWT.Add("WT18x123.5", 419.1, 398.8, 34.3, 20.3, 24.1);
            teeWT.Add("WT18x131", 421.6, 399, 36.6, 21.3, 24.1);
            teeWT.Add("WT18x141", 421.6, 400.8, 39.9, 22.6, 24.1);
            teeWT.Add("WT18x151", 424.2, 400.6, 42.7, 24.1, 24.1);
            teeWT.Add("WT18x165", 421.6, 398.8, 47, 25.9, 24.1);
            teeWT.Add("WT18x180.5", 424.2, 399.8, 51.1, 28.4, 24.1);
            teeWT.Add("WT18x197.5", 426.7, 400, 55.9, 31, 24.1);
            teeWT.Add("WT18x220.5", 431.8, 399, 62, 34.5, 24.1);
            teeWT.Add("WT18x243.5", 434.3, 408.2, 68.1, 38.1, 24.1);
            teeWT.Add("WT18x264.5", 436.9, 399.8, 73.9, 40.9, 24.1);
            teeWT.Add("WT18x326", 447, 399, 89.9, 50, 24.1);
            teeWT.Add("WT18x400", 457.2, 400.3, 109, 60.5, 24.1);
            // Every WT20 row has a fifth value of 30, except WT20x91.5 with 30.5. The first
            // family, with first values from 299.7 to 315, gives way to a second starting at 401.3
            // with WT20x99.5. That row's trailing number is well below the 196 of WT20x196, which
            // ends the first family.
            teeWT.Add("WT20x74.5", 299.7, 434.1, 21.1, 16, 30);
            teeWT.Add("WT20x83.5", 299.7, 434.1, 26.2, 16.5, 30);
            teeWT.Add("WT20x91.5", 299.7, 434.3, 30.5, 16.5, 30.5);
            teeWT.Add("WT20x105.5", 299.7, 434.3, 36.1, 19, 30);
            teeWT.Add("WT20x117.5", 302.3, 432.8, 40.1, 21.1, 30);
            teeWT.Add("WT20x132", 302.3, 434.1, 43.9, 24.4, 30);
            teeWT.Add("WT20x139", 304.8, 434.6, 46, 26.2, 30);
            teeWT.Add("WT20x147", 304.8, 434.1, 49, 26.9, 30);
            teeWT.Add("WT20x163.5", 307.3, 434.1, 54.1, 30, 30);
            teeWT.Add("WT20x165.5", 309.9, 434.1, 54.1, 31, 30);
            teeWT.Add("WT20x196", 315, 434.3, 64, 36.1, 30);
            teeWT.Add("WT20x99.5", 401.3, 433.1, 27.2, 16.5, 30);
            teeWT.Add("WT20x107.5", 401.3, 434.3, 31, 16.5, 30);
            teeWT.Add("WT20x124.5", 401.3, 434.3, 36.1, 19, 30);
            teeWT.Add("WT20x138.5", 401.3, 432.8, 40.1, 21.1, 30);
            teeWT.Add("WT20x148.5", 401.3, 433.6, 41.9, 23.6, 30);
            teeWT.Add("WT20x162", 403.9, 434.6, 46, 25.4, 30);
            teeWT.Add("WT20x181", 406.4, 434.6, 51.1, 28.4, 30);
            teeWT.Add("WT20x186", 408.9, 433.6, 52.1, 29.5, 30);
            teeWT.Add("WT20x198.5", 408.9, 434.8, 55.9, 31, 30);
            teeWT.Add("WT20x215.5", 411.5, 433.3, 59.9, 34, 30);
            teeWT.Add("WT20x251.5", 416.6, 433.3, 70.1, 39.1, 30);
            teeWT.Add("WT20x296.5", 424.2, 434.1, 82, 45.5, 30);
            // WT22 is the last Asme group and the shortest: four rows with a first value of 401.3,
            // except the last, which has 403.9. Its fifth value drops back to 20.1, lower than the
            // 30 used throughout WT20. The fifth value therefore does not grow steadily with the
            // first number in the name.
            teeWT.Add("WT22x115", 401.3, 495, 31, 18, 20.1);
            teeWT.Add("WT22x131", 401.3, 495, 36.1, 20.1, 20.1);
            teeWT.Add("WT22x145", 401.3, 493.5, 40.1, 22.1, 20.1);
            teeWT.Add("WT22x167.5", 403.9, 493.8, 45, 26.2, 20.1);
            // TB is the first table under the Bs region key, and it mixes two naming styles.
            // Metric names have three numbers, while names ending in (imperial) follow from
            // TB102x76x6.70(imperial) onward. Both kinds share one table, so the suffix is part of
            // the name string, and a name search must include it to match those rows.
            TeeNorm teeTB = Norms.AddTeeNorm(Regions.GetOrNull("Bs"), "TB", "TB");
            // In the metric rows the name gives the second stored value first and the first stored
            // value second: TB50x100x8.5 stores 100 then 50, and TB75x100x10.3 stores 100 then 74
            // although the name says 75. The third number in the name, 8.5 or 10.3, is not among
            // the values passed to Add, so it exists only in the name string.
            teeTB.Add("TB50x100x8.5", 100, 50, 8, 6, 8);
            teeTB.Add("TB62.5x125x11.8", 125, 62.5, 9, 6.5, 8);
            teeTB.Add("TB75x75x7.0", 75, 75, 7, 5, 8);
            teeTB.Add("TB75x100x10.3", 100, 74, 9, 6, 8);
            teeTB.Add("TB75x150x15.6", 150, 75, 10, 7, 8);
            teeTB.Add("TB87.5x90x9.0", 90, 87.5, 8, 5, 8);
            teeTB.Add("TB87.5x175x20.2", 175, 87.5, 11, 7.5, 13);
            // Several metric names share their first two numbers and differ only in the third, as
            // TB100x100x9.1, TB100x100x10.5 and TB100x100x10.7 do here. The last two of these have
            // identical first four values and differ only in the fifth, 8 against 11. The third
            // number in the name is therefore the only part of the name that separates such rows.
            teeTB.Add("TB100x100x9.1", 99, 99, 7, 4.5, 11);
            teeTB.Add("TB100x100x10.5", 100, 100, 8, 5.5, 8);
            teeTB.Add("TB100x100x10.7", 100, 100, 8, 5.5, 11);
            teeTB.Add("TB100x150x15.0", 150, 97, 9, 6, 8);
            teeTB.Add("TB100x150x15.3", 150, 97, 9, 6, 13);
            teeTB.Add("TB100x200x24.9", 200, 100, 12, 8, 13);
            teeTB.Add("TB100x200x28.1", 204, 100, 12, 12, 13);
            teeTB.Add("TB100x200x32.8", 202, 104, 16, 10, 13);
            teeTB.Add("TB125x125x12.8", 124, 124, 8, 5, 12);
            teeTB.Add("TB125x125x14.5", 125, 125, 9, 6, 8);
            teeTB.Add("TB125x125x14.8", 125, 125, 9, 6, 12);
            teeTB.Add("TB125x175x21.8", 175, 122, 11, 7, 13);
            teeTB.Add("TB125x175x22.1", 175, 122, 11, 7, 16);
            teeTB.Add("TB125x250x32.2", 252, 122, 11, 11, 16);
            teeTB.Add("TB125x250x33.2", 249, 124, 13, 8, 16);
            teeTB.Add("TB125x250x35.9", 250, 125, 14, 9, 13);
            teeTB.Add("TB125x250x36.2", 250, 125, 14, 9, 16);
            teeTB.Add("TB125x250x41.1", 255, 125, 14, 14, 16);
            teeTB.Add("TB150x150x16.0", 149, 149, 8, 5.5, 13);
            teeTB.Add("TB150x150x18.4", 150, 150, 9, 6.5, 13);
            teeTB.Add("TB150x200x27.9", 200, 147, 12, 8, 13);
            teeTB.Add("TB150x200x28.4", 200, 147, 12, 8, 18);
            teeTB.Add("TB150x200x32.7", 201, 149, 14, 9, 18);
            teeTB.Add("TB150x300x42.3", 302, 147, 12, 12, 18);
            teeTB.Add("TB150x300x43.5", 299, 149, 14, 9, 18);
            teeTB.Add("TB150x300x46.5", 300, 150, 15, 10, 13);
            teeTB.Add("TB150x300x47.0", 300, 150, 15, 10, 18);
            teeTB.Add("TB150x300x52.9", 305, 150, 15, 15, 18);
            // TB150x300x52.9 and this row would otherwise carry the same name, so this one gets a
            // trailing b. The two hold different values: 305, 150, 15, 15 against 301, 152, 17,
            // 11. Without the suffix, the table would hold two rows under one name.
            teeTB.Add("TB150x300x52.9b", 301, 152, 17, 11, 18);
            teeTB.Add("TB175x175x20.7", 174, 173, 9, 6, 14);
            teeTB.Add("TB175x175x24.7", 175, 175, 11, 7, 13);
            teeTB.Add("TB175x175x24.8", 175, 175, 11, 7, 14);
            teeTB.Add("TB175x250x34.6", 249, 168, 12, 8, 20);
            teeTB.Add("TB175x250x39.1", 250, 170, 14, 9, 13);
            teeTB.Add("TB175x250x39.8", 250, 170, 14, 9, 20);
            teeTB.Add("TB175x350x53.1", 351, 169, 13, 13, 20);
            teeTB.Add("TB175x350x57.3", 348, 172, 16, 10, 20);
            teeTB.Add("TB175x350x65.4", 354, 172, 16, 16, 20);
            teeTB.Add("TB175x350x67.5", 350, 175, 19, 12, 13);
            teeTB.Add("TB175x350x68.2", 350, 175, 19, 12, 20);
            teeTB.Add("TB175x350x77.9", 357, 175, 19, 19, 20);
            teeTB.Add("TB175x350x79.3", 352, 178, 22, 14, 20);
            teeTB.Add("TB200x200x28.3", 199, 198, 11, 7, 16);
            teeTB.Add("TB200x200x32.7", 200, 200, 13, 8, 13);
            teeTB.Add("TB200x200x33.0", 200, 200, 13, 8, 16);
            teeTB.Add("TB200x300x47.1", 299, 193, 14, 9, 22);
            teeTB.Add("TB200x300x52.3", 300, 195, 16, 10, 13);
            teeTB.Add("TB200x300x53.4", 300, 195, 16, 10, 22);
            teeTB.Add("TB200x400x70.0", 402, 194, 15, 15, 22);
            teeTB.Add("TB200x400x73.3", 398, 197, 18, 11, 22);
            teeTB.Add("TB200x400x84.1", 405, 197, 18, 18, 22);
            teeTB.Add("TB200x400x85.8", 400, 200, 21, 13, 22);
            teeTB.Add("TB200x400x98.4", 408, 200, 21, 21, 22);
            // The TB200x400 group runs to much heavier rows than its neighbours. From
            // TB200x400x116.0 on, the second value rises from 207 to 249 and the third from 28 to
            // 70, while the fifth stays at 22. For these rows the name's first number, 200, no
            // longer matches the stored second value.
            teeTB.Add("TB200x400x116.0", 405, 207, 28, 18, 22);
            teeTB.Add("TB200x400x142.0", 407, 214, 35, 20, 22);
            teeTB.Add("TB200x400x207.0", 417, 229, 50, 30, 22);
            teeTB.Add("TB200x400x302.0", 432, 249, 70, 45, 22);
            teeTB.Add("TB225x200x33.1", 199, 223, 12, 8, 18);
            teeTB.Add("TB225x200x37.5", 200, 225, 14, 9, 13);
            teeTB.Add("TB225x200x38.0", 200, 225, 14, 9, 18);
            teeTB.Add("TB225x300x53.0", 299, 217, 15, 10, 24);
            teeTB.Add("TB225x300x60.4", 300, 220, 18, 11, 13);
            teeTB.Add("TB225x300x61.8", 300, 220, 18, 11, 24);
            teeTB.Add("TB250x200x39.7", 199, 248, 14, 9, 20);
            teeTB.Add("TB250x200x44.1", 200, 250, 16, 10, 13);
            teeTB.Add("TB250x200x44.8", 200, 250, 16, 10, 20);
            teeTB.Add("TB250x200x51.5", 201, 253, 19, 11, 20);
            teeTB.Add("TB250x300x57.1", 300, 241, 15, 11, 26);
            teeTB.Add("TB250x300x62.5", 300, 244, 18, 11, 13);
            teeTB.Add("TB250x300x64.2", 300, 244, 18, 11, 26);
            teeTB.Add("TB300x200x47.3", 199, 298, 15, 10, 22);
            teeTB.Add("TB300x200x51.7", 200, 300, 17, 11, 13);
            teeTB.Add("TB300x200x52.8", 200, 300, 17, 11, 22);
            teeTB.Add("TB300x200x59.8", 201, 303, 20, 12, 22);
            teeTB.Add("TB300x200x67.0", 202, 306, 23, 13, 22);
            teeTB.Add("TB300x300x68.5", 300, 291, 17, 12, 28);
            teeTB.Add("TB300x300x73.5", 300, 294, 20, 12, 13);
            teeTB.Add("TB300x300x75.6", 300, 294, 20, 12, 28);
            teeTB.Add("TB300x300x87.3", 302, 297, 23, 14, 28);
            teeTB.Add("TB350x300x83.0", 300, 346, 20, 13, 28);
            teeTB.Add("TB350x300x90.9", 300, 350, 24, 13, 18);
            teeTB.Add("TB350x300x92.4", 300, 350, 24, 13, 28);
            teeTB.Add("TB400x300x95.6", 300, 396, 22, 14, 28);
            teeTB.Add("TB400x300x103.0", 300, 400, 26, 14, 18);
            teeTB.Add("TB400x300x105.0", 300, 400, 26, 14, 28);
            teeTB.Add("TB450x300x105.0", 299, 445, 23, 15, 18);
            teeTB.Add("TB450x300x120.0", 300, 450, 28, 16, 18);
            teeTB.Add("TB450x300x141.0", 302, 456, 34, 18, 18);
            teeTB.Add("TB450x300x152.0", 303, 459, 37, 19, 18);
            // From here on the names end in (imperial) and have a final part with two decimals,
            // such as 6.70. In these names the first number matches the first stored value, the
            // reverse of the metric rows above: TB102x76 stores 100.1 then 74.9, and
            // TB152x76x11.50 stores 152.2 then 76.1.
            teeTB.Add("TB102x76x6.70(imperial)", 100.1, 74.9, 5.5, 4.3, 6.4);
            teeTB.Add("TB102x76x8.93(imperial)", 101.6, 76.6, 7.1, 5.8, 6.4);
            teeTB.Add("TB102x76x11.91(imperial)", 102.4, 79.8, 10.3, 6.6, 6.4);
            teeTB.Add("TB102x127x11.00(imperial)", 101.6, 126.9, 6.8, 5.7, 7.6);
            teeTB.Add("TB102x127x12.60(imperial)", 101.9, 128.5, 8.4, 6, 7.6);
            teeTB.Add("TB102x127x14.20(imperial)", 102.2, 130.1, 10, 6.3, 7.6);
            teeTB.Add("TB102x152x12.40(imperial)", 101.6, 152.5, 7, 5.8, 7.6);
            teeTB.Add("TB102x152x14.10(imperial)", 101.8, 154.3, 8.8, 6, 7.6);
            teeTB.Add("TB102x152x16.40(imperial)", 102.4, 156.3, 10.8, 6.6, 7.6);
            teeTB.Add("TB127x152x18.50(imperial)", 123.4, 152.1, 10.7, 7.1, 8.9);
            teeTB.Add("TB127x152x21.00(imperial)", 124.3, 153.5, 12.1, 8.0, 8.9);
            teeTB.Add("TB127x152x24.00(imperial)", 125.3, 155.4, 14, 9, 8.9);
            teeTB.Add("TB127x178x16.50(imperial)", 125.4, 174.4, 8.5, 6, 10.2);
            teeTB.Add("TB127x178x19.50(imperial)", 126.0, 176.6, 10.7, 6.6, 10.2);
            teeTB.Add("TB133x102x12.50(imperial)", 133.2, 101.5, 7.8, 5.7, 7.6);
            teeTB.Add("TB133x102x15.00(imperial)", 133.9, 103.3, 9.6, 6.4, 7.6);
            teeTB.Add("TB140x203x19.50(imperial)", 141.8, 198.9, 8.6, 6.4, 10.2);
            teeTB.Add("TB140x203x23.00(imperial)", 142.2, 201.5, 11.2, 6.8, 10.2);
            teeTB.Add("TB146x127x15.60(imperial)", 146.1, 125.6, 8.6, 6, 7.6);
            teeTB.Add("TB146x127x18.50(imperial)", 146.4, 127.9, 10.9, 6.3, 7.6);
            teeTB.Add("TB146x127x21.50(imperial)", 147.3, 129.7, 12.7, 7.2, 7.6);
            teeTB.Add("TB152x76x11.50(imperial)", 152.2, 76.1, 6.8, 5.8, 7.6);
            teeTB.Add("TB152x76x15.00(imperial)", 152.9, 78.7, 9.4, 6.5, 7.6);
            teeTB.Add("TB152x76x18.50(imperial)", 154.4, 80.8, 11.5, 8.0, 7.6);
            teeTB.Add("TB152x229x26.20(imperial)", 152.4, 224.8, 10.9, 7.6, 10.2);
            teeTB.Add("TB152x229x29.90(imperial)", 152.9, 227.2, 13.3, 8.1, 10.2);
            teeTB.Add("TB152x229x33.60(imperial)", 153.8, 228.9, 15, 9, 10.2);
            teeTB.Add("TB152x229x34.23(imperial)", 153.9, 229.4, 15.4, 9.1, 10.2);
            teeTB.Add("TB152x229x37.10(imperial)", 154.4, 230.9, 17, 9.6, 10.2);
            teeTB.Add("TB152x229x41.00(imperial)", 155.3, 232.8, 18.9, 10.5, 10.2);
            teeTB.Add("TB165x102x17.86(imperial)", 165, 100.7, 10.2, 6.2, 10.2);
            teeTB.Add("TB165x102x20.83(imperial)", 166, 102.4, 11.8, 7.2, 10.2);
            teeTB.Add("TB165x152x19.35(imperial)", 164.8, 155.2, 9.7, 5.8, 7.6);
            teeTB.Add("TB165x152x20.10(imperial)", 165, 151.6, 10.2, 6, 8.9);
            teeTB.Add("TB165x152x22.32(imperial)", 165.6, 156.7, 11.2, 6.6, 7.6);
            teeTB.Add("TB165x152x23.10(imperial)", 165.7, 153.2, 11.8, 6.7, 8.9);
            teeTB.Add("TB165x152x26.04(imperial)", 166.6, 158.8, 13.2, 7.6, 7.6);
            teeTB.Add("TB165x152x27.00(imperial)", 166.9, 155.1, 13.7, 7.9, 8.9);
            teeTB.Add("TB165x267x32.74(imperial)", 165.1, 262.4, 11.4, 8.9, 12.7);
            teeTB.Add("TB165x267x37.20(imperial)", 165.9, 264.5, 13.6, 9.7, 12.7);
            teeTB.Add("TB165x267x42.41(imperial)", 166.5, 267.5, 16.5, 10.3, 12.7);
            teeTB.Add("TB171x178x22.50(imperial)", 171.1, 175.6, 9.7, 7, 10.2);
            teeTB.Add("TB171x178x25.50(imperial)", 171.5, 177.4, 11.5, 7.4, 10.2);
            teeTB.Add("TB171x178x28.50(imperial)", 172.2, 178.9, 13, 8.1, 10.2);
            teeTB.Add("TB171x178x33.50(imperial)", 173.2, 181.6, 15.7, 9.1, 10.2);
            teeTB.Add("TB178x203x27.10(imperial)", 177.7, 201.2, 10.9, 7.7, 10.2);
            teeTB.Add("TB178x203x30.00(imperial)", 177.9, 203.1, 12.8, 7.9, 10.2);
            teeTB.Add("TB178x203x33.60(imperial)", 178.8, 204.6, 14.3, 8.8, 10.2);
            teeTB.Add("TB178x203x37.10(imperial)", 179.5, 206.3, 16, 9.5, 10.2);
            teeTB.Add("TB178x203x42.41(imperial)", 180.8, 208.7, 18.2, 10.9, 10.2);
            teeTB.Add("TB178x305x40.92(imperial)", 177.9, 299.3, 12.8, 10, 12.7);
            teeTB.Add("TB178x305x46.13(imperial)", 178.8, 301.5, 15, 10.9, 12.7);
            teeTB.Add("TB191x229x33.60(imperial)", 189.9, 226.6, 12.7, 8.5, 10.2);
            teeTB.Add("TB191x229x37.10(imperial)", 190.4, 228.4, 14.5, 9, 10.2);
            teeTB.Add("TB191x229x41.00(imperial)", 191.3, 229.9, 16, 9.9, 10.2);
            teeTB.Add("TB191x229x44.60(imperial)", 191.9, 231.6, 17.7, 10.5, 10.2);
            teeTB.Add("TB191x229x48.37(imperial)", 192.8, 233.0, 19.1, 11.4, 10.2);
            teeTB.Add("TB191x229x49.20(imperial)", 192.8, 233.5, 19.6, 11.4, 10.2);
            teeTB.Add("TB191x229x52.83(imperial)", 193.9, 234.6, 20.6, 12.6, 10.2);
            teeTB.Add("TB203x102x23.00(imperial)", 203.6, 101.5, 11, 7.2, 10.2);
            teeTB.Add("TB203x102x26.00(imperial)", 204.3, 103.0, 12.5, 7.9, 10.2);
            teeTB.Add("TB203x102x30.00(imperial)", 205.8, 104.7, 14.2, 9.4, 10.2);
            teeTB.Add("TB203x102x35.50(imperial)", 206.4, 107.8, 17.3, 10.0, 10.2);
            teeTB.Add("TB203x102x43.00(imperial)", 209.1, 111.0, 20.5, 12.7, 10.2);
            teeTB.Add("TB203x102x49.85(imperial)", 210.3, 114.3, 23.8, 14.5, 10.2);
            teeTB.Add("TB203x127x24.55(imperial)", 202.2, 123.6, 11.1, 7.4, 12.7);
            teeTB.Add("TB203x127x29.02(imperial)", 202.8, 126.0, 13.5, 8.0, 12.7);
            teeTB.Add("TB203x127x33.48(imperial)", 203.7, 128.3, 15.8, 8.9, 12.7);
            teeTB.Add("TB203x152x29.76(imperial)", 203.3, 151.6, 13.1, 7.5, 15.2);
            teeTB.Add("TB203x152x33.48(imperial)", 204.3, 153.2, 14.6, 8.5, 15.2);
            teeTB.Add("TB203x152x37.20(imperial)", 205.2, 154.8, 16.3, 9.4, 15.2);
            teeTB.Add("TB210x267x41.10(imperial)", 208.8, 264.1, 13.2, 9.6, 12.7);
            teeTB.Add("TB210x267x46.10(imperial)", 209.3, 266.5, 15.6, 10.1, 12.7);
            teeTB.Add("TB210x267x50.50(imperial)", 210.0, 268.3, 17.4, 10.8, 12.7);
            teeTB.Add("TB210x267x54.50(imperial)", 210.8, 269.7, 18.8, 11.6, 12.7);
            teeTB.Add("TB210x267x61.00(imperial)", 211.9, 272.2, 21.3, 12.7, 12.7);
            teeTB.Add("TB210x267x61.76(imperial)", 212.2, 272.2, 21.2, 18.1, 12.7);
            teeTB.Add("TB210x267x69.20(imperial)", 213.9, 274.6, 23.6, 14.7, 12.7);
            teeTB.Add("TB229x305x50.60(imperial)", 227.6, 301.2, 14.8, 10.5, 12.7);
            teeTB.Add("TB229x305x56.50(imperial)", 228.2, 303.7, 17.3, 11.1, 12.7);
            teeTB.Add("TB229x305x62.50(imperial)", 229.0, 306.0, 19.6, 11.9, 12.7);
            teeTB.Add("TB229x305x69.90(imperial)", 230.2, 308.5, 22.1, 13.1, 12.7);
            teeTB.Add("TB254x127x36.50(imperial)", 254.6, 127.0, 14.2, 8.6, 12.7);
            teeTB.Add("TB254x127x40.18(imperial)", 254.8, 128.1, 15.6, 9.4, 12.7);
            teeTB.Add("TB254x127x44.50(imperial)", 256.3, 130.1, 17.3, 10.3, 12.7);
            teeTB.Add("TB254x127x50.60(imperial)", 257.3, 132.1, 19.6, 11.9, 12.7);
            teeTB.Add("TB254x127x53.50(imperial)", 258.8, 133.3, 20.5, 12.8, 12.7);
            teeTB.Add("TB254x127x57.29(imperial)", 258.8, 134.6, 22.1, 13.5, 12.7);
            teeTB.Add("TB254x127x66.00(imperial)", 261.3, 138.1, 25.3, 15.3, 12.7);
            teeTB.Add("TB254x127x74.41(imperial)", 262.6, 139.7, 28.4, 17.3, 12.7);
            teeTB.Add("TB254x127x83.34(imperial)", 264.5, 144.3, 31.8, 19.2, 12.7);
            teeTB.Add("TB254x178x45.39(imperial)", 253.9, 176.4, 16.4, 9.5, 15.2);
            teeTB.Add("TB254x178x50.60(imperial)", 254.9, 178.3, 18.3, 10.5, 15.2);
            teeTB.Add("TB254x178x55.06(imperial)", 255.8, 180.0, 20.9, 11.4, 15.2);
            teeTB.Add("TB254x178x61.01(imperial)", 257.3, 181.7, 21.7, 12.9, 15.2);
            teeTB.Add("TB254x343x62.60(imperial)", 253.0, 338.9, 16.2, 11.7, 15.2);
            teeTB.Add("TB254x343x69.94(imperial)", 253.7, 341.9, 18.9, 12.4, 15.2);
            teeTB.Add("TB254x343x75.90(imperial)", 254.4, 344, 21.1, 13.1, 15.2);
            teeTB.Add("TB254x343x84.83(imperial)", 255.8, 346.6, 23.6, 14.5, 15.2);
            teeTB.Add("TB267x381x73.66(imperial)", 265.4, 376.6, 17, 13.2, 16.5);
            teeTB.Add("TB267x381x80.36(imperial)", 266.1, 378.8, 19.3, 13.8, 16.5);
            teeTB.Add("TB267x381x86.31(imperial)", 266.6, 381.2, 21.6, 14.3, 16.5);
            teeTB.Add("TB267x381x92.27(imperial)", 267.1, 383.2, 23.6, 14.9, 16.5);
            teeTB.Add("TB267x381x98.22(imperial)", 267.8, 384.9, 25.4, 15.6, 16.5);
            teeTB.Add("TB279x229x56.55(imperial)", 280.3, 231.3, 17.3, 10.8, 10.2);
            teeTB.Add("TB279x229x64.00(imperial)", 281.7, 232.6, 19.6, 12.2, 10.2);
            teeTB.Add("TB279x229x72.18(imperial)", 283.1, 236.1, 22.1, 13.6, 10.2);
            teeTB.Add("TB279x229x78.87(imperial)", 284.5, 237.9, 23.9, 15.0, 10.2);
            teeTB.Add("TB279x229x88.55(imperial)", 286.1, 240.9, 26.9, 16.6, 10.2);
            teeTB.Add("TB292x419x87.80(imperial)", 291.6, 417.3, 18.8, 14.0, 17.8);
            teeTB.Add("TB292x419x96.70(imperial)", 292.4, 420.2, 21.7, 14.7, 17.8);
            teeTB.Add("TB292x419x104.90(imperial)", 293.0, 422.9, 24.4, 15.4, 17.8);
            teeTB.Add("TB292x419x113.1(imperial)", 293.8, 425.3, 26.8, 16.1, 17.8);
            // TB305x152 is the longest imperial run here: twelve rows whose first value grows from
            // 305.3 to 321.8 and whose second value grows from 153.9 to 182.6. The trailing name
            // number rises with them, so unlike the Asme WT groups this run is in ascending order
            // throughout.
            teeTB.Add("TB305x152x48.40(imperial)", 305.3, 153.9, 15.4, 9.9, 15.2);
            teeTB.Add("TB305x152x53.57(imperial)", 305.8, 155.6, 17.0, 10.9, 15.2);
            teeTB.Add("TB305x152x58.90(imperial)", 307.4, 157.2, 18.7, 12.0, 15.2);
            teeTB.Add("TB305x152x64.73(imperial)", 308.0, 159.1, 20.6, 13.1, 15.2);
            teeTB.Add("TB305x152x68.50(imperial)", 309.2, 160.2, 21.7, 13.8, 15.2);
            teeTB.Add("TB305x152x71.43(imperial)", 308.9, 161.4, 22.9, 14.0, 15.2);
            teeTB.Add("TB305x152x79.00(imperial)", 311.2, 163.5, 25.0, 15.8, 15.2);
            teeTB.Add("TB305x152x89.29(imperial)", 312.9, 166.6, 28.1, 18.0, 15.2);
            teeTB.Add("TB305x152x101.2(imperial)", 315.0, 170.3, 31.8, 20.1, 15.2);
            teeTB.Add("TB305x152x113.1(imperial)", 317.0, 174.1, 35.6, 22.1, 15.2);
            teeTB.Add("TB305x152x126.5(imperial)", 319.3, 178.2, 39.6, 24.4, 15.2);
            teeTB.Add("TB305x152x141.4(imperial)", 321.8, 182.6, 44.1, 26.9, 15.2);
            teeTB.Add("TB305x305x74.60(imperial)", 304.8, 306.1, 19.7, 11.8, 16.5);
            teeTB.Add("TB305x305x89.50(imperial)", 307.1, 310.0, 23.6, 14.1, 16.5);
            teeTB.Add("TB305x457x100.50(imperial)", 303.5, 451.5, 20.1, 15.2, 19.0);
            teeTB.Add("TB305x457x111.60(imperial)", 304.2, 455.3, 23.9, 15.9, 19.0);
            teeTB.Add("TB305x457x119.10(imperial)", 304.8, 457.3, 25.9, 16.5, 19.0);
            teeTB.Add("TB305x457x126.50(imperial)", 305.6, 459.4, 27.9, 17.3, 19.0);
            teeTB.Add("TB305x457x135.40(imperial)", 306.7, 461.4, 30.0, 18.4, 19.0);
            teeTB.Add("TB305x457x144.40(imperial)", 307.7, 463.4, 32.0, 19.4, 19.0);
            teeTB.Add("TB305x457x156.30(imperial)", 309.4, 466.0, 34.5, 21.1, 19.0);
            teeTB.Add("TB305x508x111.00(imperial)", 300.0, 485.0, 21.1, 16.0, 29.0);
            teeTB.Add("TB305x508x124.00(imperial)", 300.0, 490.0, 26.0, 16.5, 29.0);
            teeTB.Add("TB305x508x136.00(imperial)", 300.0, 495.0, 31.0, 16.5, 29.0);
            teeTB.Add("TB305x508x157.00(imperial)", 300.0, 500.0, 35.9, 19.1, 29.0);
            teeTB.Add("TB305x508x175.00(imperial)", 302.0, 504.0, 40.0, 21.1, 29.0);
            teeTB.Add("TB312x267x75.15(imperial)", 312.2, 271.3, 20.3, 12.7, 12.7);
            teeTB.Add("TB312x267x82.59(imperial)", 313.4, 273.2, 22.2, 14.0, 12.7);
            teeTB.Add("TB312x267x90.78(imperial)", 314.7, 275.3, 24.4, 15.2, 12.7);
            teeTB.Add("TB312x267x98.22(imperial)", 316.0, 277.2, 26.3, 16.5, 12.7);
            teeTB.Add("TB312x267x109.40(imperial)", 317.8, 280.2, 29.2, 18.3, 12.7);
            teeTB.Add("TB324x305x77.38(imperial)", 323.9, 305.6, 19.1, 12.7, 12.7);
            teeTB.Add("TB324x305x87.06(imperial)", 325.1, 308.1, 21.6, 14.0, 12.7);
            teeTB.Add("TB324x305x97.47(imperial)", 326.5, 310.9, 24.4, 15.4, 12.7);
            teeTB.Add("TB324x305x108.60(imperial)", 327.7, 314.2, 27.7, 16.5, 12.7);
            teeTB.Add("TB324x305x120.50(imperial)", 329.1, 317.5, 31.0, 17.9, 12.7);
            teeTB.Add("TB356x343x109.00(imperial)", 355.0, 348.0, 24.8, 15.4, 15.0);
            teeTB.Add("TB356x343x120.00(imperial)", 356.0, 350.0, 27.4, 16.8, 15.0);
            teeTB.Add("TB356x343x132.00(imperial)", 358.0, 353.0, 30.2, 18.4, 15.0);
            teeTB.Add("TB368x178x66.97(imperial)", 368.8, 178.1, 18.0, 11.3, 15.2);
            teeTB.Add("TB368x178x73.66(imperial)", 370.0, 179.8, 19.8, 12.3, 15.2);
            teeTB.Add("TB368x178x81.10(imperial)", 371.0, 181.9, 21.8, 13.3, 15.2);
            teeTB.Add("TB368x178x89.29(imperial)", 372.6, 183.9, 23.9, 15.0, 15.2);
            teeTB.Add("TB368x178x98.22(imperial)", 374.0, 186.2, 26.2, 16.4, 15.2);
            teeTB.Add("TB381x381x129.00(imperial)", 381.0, 387.0, 27.1, 16.6, 17.0);
            teeTB.Add("TB381x381x142.00(imperial)", 382.0, 390.0, 30.1, 18.0, 17.0);
            teeTB.Add("TB381x381x157.00(imperial)", 384.0, 393.0, 33.4, 19.7, 17.0);
            teeTB.Add("TB400x419x150.00(imperial)", 400.0, 428.0, 29.2, 18.2, 18.0);
            teeTB.Add("TB400x419x165.00(imperial)", 401.0, 431.0, 32.4, 19.7, 18.0);
            teeTB.Add("TB400x419x179.00(imperial)", 403.0, 434.0, 35.6, 21.1, 18.0);
            // In the TB406x178 rows, the stored first value is below the 406 in the name for the
            // lightest rows, starting at 393.7, and above it for the heaviest, reaching 432. The
            // third value reaches 88.9 in TB406x178x372.00. The fifth value switches from 15.2 to
            // 15.0 at TB406x178x211.00 and stays there to the end of the run.
            teeTB.Add("TB406x178x107.90(imperial)", 393.7, 187.7, 27.7, 17.3, 15.2);
            teeTB.Add("TB406x178x118.30(imperial)", 395.4, 190.2, 30.2, 18.9, 15.2);
            teeTB.Add("TB406x178x131.00(imperial)", 397.5, 193.3, 33.3, 21.1, 15.2);
            teeTB.Add("TB406x178x143.60(imperial)", 399.0, 197.0, 36.6, 22.6, 15.2);
            teeTB.Add("TB406x178x157.00(imperial)", 401.3, 199.6, 39.6, 24.9, 15.2);
            teeTB.Add("TB406x178x173.40(imperial)", 403.6, 203.7, 43.7, 27.2, 15.2);
            teeTB.Add("TB406x178x191.20(imperial)", 406.3, 208.0, 48.0, 29.8, 15.2);
            teeTB.Add("TB406x178x211.00(imperial)", 409.0, 213.0, 52.6, 32.8, 15.0);
            teeTB.Add("TB406x178x232.00(imperial)", 412.0, 217.0, 57.4, 35.8, 15.0);
            teeTB.Add("TB406x178x255.00(imperial)", 416.0, 223.0, 62.7, 39.1, 15.0);
            teeTB.Add("TB406x178x276.00(imperial)", 418.0, 228.0, 67.6, 42.0, 15.0);
            teeTB.Add("TB406x178x296.00(imperial)", 421.0, 232.0, 72.3, 45.0, 15.0);
            teeTB.Add("TB406x178x317.00(imperial)", 424.0, 237.0, 77.1, 47.6, 15.0);
            teeTB.Add("TB406x178x339.00(imperial)", 428.0, 242.0, 81.5, 51.2, 15.0);
            teeTB.Add("TB406x178x372.00(imperial)", 432.0, 249.0, 88.9, 55.6, 15.0);
            // The TB305x508, TB406x508 and TB457x508 rows all use 29.0 as the fifth value. Their
            // lightest rows share the second and third values 485.0 and 21.1. Those rows differ
            // only in the first value (300.0, 400.0, 450.0) and the fourth value (16.0, 16.5,
            // 18.0).
            teeTB.Add("TB406x508x129.00(imperial)", 400.0, 485.0, 21.1, 16.5, 29.0);
            teeTB.Add("TB406x508x148.00(imperial)", 400.0, 491.0, 27.1, 16.5, 29.0);
            teeTB.Add("TB406x508x160.00(imperial)", 400.0, 495.0, 31.0, 16.5, 29.0);
            teeTB.Add("TB406x508x186.00(imperial)", 400.0, 500.0, 36.1, 19.1, 29.0);
            teeTB.Add("TB406x508x206.00(imperial)", 402.0, 504.0, 40.0, 21.1, 29.0);
            teeTB.Add("TB419x457x171.00(imperial)", 418.0, 456.0, 32.0, 19.3, 24.0);
            teeTB.Add("TB419x457x182.00(imperial)", 419.0, 458.0, 34.3, 20.3, 24.0);
            teeTB.Add("TB419x457x194.00(imperial)", 420.0, 461.0, 36.6, 21.3, 24.0);
            teeTB.Add("TB419x457x209.00(imperial)", 422.0, 464.0, 39.9, 22.5, 24.0);
            teeTB.Add("TB419x457x224.00(imperial)", 423.0, 467.0, 42.7, 24.0, 24.0);
            teeTB.Add("TB457x508x143.00(imperial)", 450.0, 485.0, 21.1, 18.0, 29.0);
            teeTB.Add("TB457x508x164.00(imperial)", 450.0, 491.0, 27.1, 18.0, 29.0);
            teeTB.Add("TB457x508x182.00(imperial)", 450.0, 496.0, 32.0, 18.0, 29.0);
            teeTB.Add("TB457x508x199.00(imperial)", 451.0, 500.0, 35.9, 19.1, 29.0);
            teeTB.Add("TB457x508x222.00(imperial)", 453.0, 504.0, 40.0, 21.1, 29.0);
            teeTB.Add("TB457x508x244.00(imperial)", 455.0, 508.0, 43.9, 23.1, 29.0);
            // UKTUKC is the second Bs table. Its code contains no parentheses, but its text and
            // row names do, as UKT(UKC). Rows run in descending order within each group, starting
            // from UKT(UKC)305x152x79, the reverse of the TB table above. In these names the first
            // number matches the first stored value, and the final part is a whole number.
            TeeNorm teeUKTUKC = Norms.AddTeeNorm(Regions.GetOrNull("Bs"), "UKTUKC", "UKT(UKC)");
            // Many rows here repeat values already given in the TB table under another name. This
            // row has the same five numbers as TB305x152x79.00(imperial): 311.2, 163.5, 25, 15.8
            // and 15.2. Each Add call takes its own literals, so changing one copy leaves the
            // other as it is.
            teeUKTUKC.Add("UKT(UKC)305x152x79", 311.2, 163.5, 25, 15.8, 15.2);
            teeUKTUKC.Add("UKT(UKC)305x152x69", 309.2, 160.2, 21.7, 13.8, 15.2);
            teeUKTUKC.Add("UKT(UKC)305x152x59", 307.4, 157.2, 18.7, 12, 15.2);
            teeUKTUKC.Add("UKT(UKC)305x152x49", 305.3, 153.9, 15.4, 9.9, 15.2);
            teeUKTUKC.Add("UKT(UKC)254x127x84", 265.2, 144.5, 31.7, 19.2, 12.7);
            teeUKTUKC.Add("UKT(UKC)254x127x66", 261.3, 138.1, 25.3, 15.3, 12.7);
            teeUKTUKC.Add("UKT(UKC)254x127x54", 258.8, 133.3, 20.5, 12.8, 12.7);
            teeUKTUKC.Add("UKT(UKC)254x127x45", 256.3, 130.1, 17.3, 10.3, 12.7);
            teeUKTUKC.Add("UKT(UKC)254x127x37", 254.6, 127, 14.2, 8.6, 12.7);
            teeUKTUKC.Add("UKT(UKC)203x102x64", 213.9, 120.7, 30.1, 18.1, 10.2);
            teeUKTUKC.Add("UKT(UKC)203x102x57", 212.1, 117.5, 26.9, 16.3, 10.2);
            teeUKTUKC.Add("UKT(UKC)203x102x50", 210.3, 114.3, 23.7, 14.5, 10.2);
            teeUKTUKC.Add("UKT(UKC)203x102x43", 209.1, 111, 20.5, 12.7, 10.2);
            teeUKTUKC.Add("UKT(UKC)203x102x36", 206.4, 107.8, 17.3, 10, 10.2);
            teeUKTUKC.Add("UKT(UKC)203x102x30", 205.8, 104.7, 14.2, 9.4, 10.2);
            teeUKTUKC.Add("UKT(UKC)203x102x26", 204.3, 103, 12.5, 7.9, 10.2);
            teeUKTUKC.Add("UKT(UKC)203x102x23", 203.6, 101.5, 11, 7.2, 10.2);
            // The UKT(UKC)152x76 rows run from 26 down to 12. The lightest one, 152.2, 76.1, 6.8,
            // 5.8, 7.6, also appears in the TB table as TB152x76x11.50(imperial) and in the 1/2UC
            // table below as 1/2UC152x76x12.
            teeUKTUKC.Add("UKT(UKC)152x76x26", 157.4, 85.1, 15.7, 11, 7.6);
            teeUKTUKC.Add("UKT(UKC)152x76x22", 155.9, 83, 13.6, 9.5, 7.6);
            teeUKTUKC.Add("UKT(UKC)152x76x19", 154.4, 80.8, 11.5, 8, 7.6);
            teeUKTUKC.Add("UKT(UKC)152x76x15", 152.9, 78.7, 9.4, 6.5, 7.6);
            teeUKTUKC.Add("UKT(UKC)152x76x12", 152.2, 76.1, 6.8, 5.8, 7.6);
            // UKTUKB follows the same scheme as UKTUKC, but its groups are not in one overall
            // order. It begins with UKT(UKB)254x343x63 and the 305x305 group, then goes to
            // 229x305, 178x305 and 312x267. Within each group the rows descend by the final part
            // of the name.
            TeeNorm teeUKTUKB = Norms.AddTeeNorm(Regions.GetOrNull("Bs"), "UKTUKB", "UKT(UKB)");
            // This first row matches TB254x343x62.60(imperial) in every value: 253, 338.9, 16.2,
            // 11.7 and 15.2. 1/2UB254x343x63 further down repeats it again, so the same five
            // numbers are registered under three names in three Bs tables.
            teeUKTUKB.Add("UKT(UKB)254x343x63", 253, 338.9, 16.2, 11.7, 15.2);
            teeUKTUKB.Add("UKT(UKB)305x305x119", 311.4, 317.9, 31.4, 18.4, 16.5);
            teeUKTUKB.Add("UKT(UKB)305x305x90", 307.1, 310, 23.6, 14.1, 16.5);
            teeUKTUKB.Add("UKT(UKB)305x305x75", 304.8, 306.1, 19.7, 11.8, 16.5);
            teeUKTUKB.Add("UKT(UKB)229x305x70", 230.2, 308.5, 22.1, 13.1, 12.7);
            teeUKTUKB.Add("UKT(UKB)229x305x63", 229, 306, 19.6, 11.9, 12.7);
            teeUKTUKB.Add("UKT(UKB)229x305x57", 228.2, 303.7, 17.3, 11.1, 12.7);
            teeUKTUKB.Add("UKT(UKB)229x305x51", 227.6, 301.2, 14.8, 10.5, 12.7);
            teeUKTUKB.Add("UKT(UKB)178x305x50", 179.2, 303.7, 17.2, 11.3, 12.7);
            teeUKTUKB.Add("UKT(UKB)178x305x46", 178.8, 301.5, 15, 10.9, 12.7);
            teeUKTUKB.Add("UKT(UKB)178x305x41", 177.9, 299.3, 12.8, 10, 12.7);
            // UKT(UKB)312x267x137 stores 320.2, 288.8, 37.6, 21.1 and 12.7. The 1/2UB table below
            // registers the same five numbers as 1/2UB312x267x136, so for this one set of values
            // the final part of the name differs by one between the two tables.
            teeUKTUKB.Add("UKT(UKB)312x267x137", 320.2, 288.8, 37.6, 21.1, 12.7);
            teeUKTUKB.Add("UKT(UKB)312x267x110", 317.4, 280.4, 29.2, 18.3, 12.7);
            teeUKTUKB.Add("UKT(UKB)312x267x91", 314.5, 275.6, 24.4, 15.2, 12.7);
            teeUKTUKB.Add("UKT(UKB)312x267x75", 312.0, 271.5, 20.3, 12.7, 12.7);
            teeUKTUKB.Add("UKT(UKB)210x267x69", 213.9, 274.5, 23.6, 14.7, 12.7);
            teeUKTUKB.Add("UKT(UKB)210x267x61", 211.9, 272.2, 21.3, 12.7, 12.7);
            teeUKTUKB.Add("UKT(UKB)210x267x55", 210.8, 269.7, 18.8, 11.6, 12.7);
            teeUKTUKB.Add("UKT(UKB)210x267x51", 210.0, 268.3, 17.4, 10.8, 12.7);
            teeUKTUKB.Add("UKT(UKB)210x267x46", 209.3, 266.5, 15.6, 10.1, 12.7);
            teeUKTUKB.Add("UKT(UKB)210x267x41", 208.8, 264.1, 13.2, 9.6, 12.7);
            teeUKTUKB.Add("UKT(UKB)165x267x43", 166.5, 267.1, 16.5, 10.3, 12.7);
            teeUKTUKB.Add("UKT(UKB)165x267x37", 165.9, 264.5, 13.6, 9.7, 12.7);
            teeUKTUKB.Add("UKT(UKB)165x267x33", 165.1, 262.4, 11.4, 8.9, 12.7);
            teeUKTUKB.Add("UKT(UKB)191x229x81", 199.4, 246, 32, 18, 10.2);
            teeUKTUKB.Add("UKT(UKB)191x229x67", 196.7, 240.3, 26.3, 15.3, 10.2);
            teeUKTUKB.Add("UKT(UKB)191x229x53", 194.0, 234.6, 20.6, 12.6, 10.2);
            teeUKTUKB.Add("UKT(UKB)191x229x49", 192.8, 233.5, 19.6, 11.4, 10.2);
            teeUKTUKB.Add("UKT(UKB)191x229x45", 191.9, 231.6, 17.7, 10.5, 10.2);
            teeUKTUKB.Add("UKT(UKB)191x229x41", 191.3, 229.9, 16.0, 9.9, 10.2);
            teeUKTUKB.Add("UKT(UKB)191x229x37", 190.4, 228.4, 14.5, 9.0, 10.2);
            teeUKTUKB.Add("UKT(UKB)191x229x34", 189.9, 226.6, 12.7, 8.5, 10.2);
            teeUKTUKB.Add("UKT(UKB)152x229x41", 155.3, 232.8, 18.9, 10.5, 10.2);
            teeUKTUKB.Add("UKT(UKB)152x229x37", 154.4, 230.9, 17.0, 9.6, 10.2);
            teeUKTUKB.Add("UKT(UKB)152x229x34", 153.8, 228.9, 15.0, 9.0, 10.2);
            teeUKTUKB.Add("UKT(UKB)152x229x30", 152.9, 227.2, 13.3, 8.1, 10.2);
            teeUKTUKB.Add("UKT(UKB)152x229x26", 152.4, 224.8, 10.9, 7.6, 10.2);
            teeUKTUKB.Add("UKT(UKB)178x203x43", 181.9, 208.6, 18.2, 10.9, 10.2);
            teeUKTUKB.Add("UKT(UKB)178x203x37", 179.5, 206.3, 16.0, 9.5, 10.2);
            teeUKTUKB.Add("UKT(UKB)178x203x34", 178.8, 204.6, 14.3, 8.8, 10.2);
            teeUKTUKB.Add("UKT(UKB)178x203x30", 177.9, 203.1, 12.8, 7.9, 10.2);
            teeUKTUKB.Add("UKT(UKB)178x203x27", 177.7, 201.2, 10.9, 7.7, 10.2);
            teeUKTUKB.Add("UKT(UKB)140x203x27", 143.3, 203.3, 12.9, 7.9, 10.2);
            teeUKTUKB.Add("UKT(UKB)140x203x23", 142.2, 201.5, 11.2, 6.8, 10.2);
            teeUKTUKB.Add("UKT(UKB)140x203x20", 141.8, 198.9, 8.6, 6.4, 10.2);
            teeUKTUKB.Add("UKT(UKB)171x178x34", 173.2, 181.6, 15.7, 9.1, 10.2);
            teeUKTUKB.Add("UKT(UKB)171x178x29", 172.2, 178.9, 13.0, 8.1, 10.2);
            teeUKTUKB.Add("UKT(UKB)171x178x26", 171.5, 177.4, 11.5, 7.4, 10.2);
            teeUKTUKB.Add("UKT(UKB)171x178x23", 171.1, 175.6, 9.7, 7.0, 10.2);
            teeUKTUKB.Add("UKT(UKB)127x178x20", 126.0, 176.6, 10.7, 6.6, 10.2);
            teeUKTUKB.Add("UKT(UKB)127x178x17", 125.4, 174.4, 8.5, 6.0, 10.2);
            teeUKTUKB.Add("UKT(UKB)165x152x27", 166.9, 155.1, 13.7, 7.9, 8.9);
            teeUKTUKB.Add("UKT(UKB)165x152x23", 165.7, 153.2, 11.8, 6.7, 8.9);
            teeUKTUKB.Add("UKT(UKB)165x152x20", 165.0, 151.6, 10.2, 6.0, 8.9);
            teeUKTUKB.Add("UKT(UKB)127x152x24", 125.3, 155.4, 14.0, 9.0, 8.9);
            teeUKTUKB.Add("UKT(UKB)127x152x21", 124.3, 153.5, 12.1, 8.0, 8.9);
            teeUKTUKB.Add("UKT(UKB)127x152x19", 123.4, 152.1, 10.7, 7.1, 8.9);
            teeUKTUKB.Add("UKT(UKB)102x152x17", 102.4, 156.3, 10.8, 6.6, 7.6);
            teeUKTUKB.Add("UKT(UKB)102x152x14", 101.8, 154.3, 8.8, 6.0, 7.6);
            teeUKTUKB.Add("UKT(UKB)102x152x13", 101.6, 152.5, 7.0, 5.8, 7.6);
            teeUKTUKB.Add("UKT(UKB)146x127x22", 147.3, 129.7, 12.7, 7.2, 7.6);
            teeUKTUKB.Add("UKT(UKB)146x127x19", 146.4, 127.9, 10.9, 6.3, 7.6);
            teeUKTUKB.Add("UKT(UKB)146x127x16", 146.1, 125.6, 8.6, 6.0, 7.6);
            teeUKTUKB.Add("UKT(UKB)102x127x14", 102.2, 130.1, 10.0, 6.3, 7.6);
            teeUKTUKB.Add("UKT(UKB)102x127x13", 101.9, 128.5, 8.4, 6.0, 7.6);
            teeUKTUKB.Add("UKT(UKB)102x127x11", 101.6, 126.9, 6.8, 5.7, 7.6);
            teeUKTUKB.Add("UKT(UKB)133x102x15", 133.9, 103.3, 9.6, 6.4, 7.6);
            teeUKTUKB.Add("UKT(UKB)133x102x13", 133.2, 101.5, 7.8, 5.7, 7.6);
            // TUC uses the code TUC with 1/2UC as its text and row prefix, and it holds two naming
            // orders in one table. The first rows, 1/2UC76x153 to 1/2UC152x305, put the smaller
            // number first, so 1/2UC76x153x12 stores 152.4 then 76.2. The rows from 1/2UC152x76x12
            // on put the larger number first and store 152.2 then 76.1.
            TeeNorm teeTUC = Norms.AddTeeNorm(Regions.GetOrNull("Bs"), "TUC", "1/2UC");
            // The two name orders give close but not equal values for matching sizes.
            // 1/2UC76x153x12 stores 152.4, 76.2, 6.8, 6.1, while 1/2UC152x76x12 later in the table
            // stores 152.2, 76.1, 6.8, 5.8. Both are added, since their names differ.
            teeTUC.Add("1/2UC76x153x12", 152.4, 76.2, 6.8, 6.1, 7.6);
            teeTUC.Add("1/2UC76x153x15", 152.9, 78.7, 9.4, 6.6, 7.6);
            teeTUC.Add("1/2UC76x153x19", 154.4, 80.9, 11.5, 8.1, 7.6);
            teeTUC.Add("1/2UC102x203x23", 203.2, 101.6, 11.0, 7.3, 10.2);
            teeTUC.Add("1/2UC102x203x26", 203.9, 103.1, 12.5, 8.0, 10.2);
            teeTUC.Add("1/2UC102x203x30", 205.2, 104.8, 14.2, 9.3, 10.2);
            teeTUC.Add("1/2UC102x203x36", 206.2, 108.0, 17.3, 10.3, 10.2);
            teeTUC.Add("1/2UC102x203x43", 208.8, 111.1, 20.5, 13.0, 10.2);
            // 1/2UC127x254x37 stores 254 and 127, whereas its reversed-name counterpart
            // 1/2UC254x127x37 further down stores 254.6 and 127. The two halves of this table
            // therefore carry small differences in the first value for matching sizes.
            teeTUC.Add("1/2UC127x254x37", 254, 127, 14.2, 8.6, 12.7);
            teeTUC.Add("1/2UC127x254x45", 255.9, 130.2, 17.3, 10.5, 12.7);
            teeTUC.Add("1/2UC127x254x54", 258.3, 133.4, 20.5, 13.0, 12.7);
            teeTUC.Add("1/2UC127x254x66", 261.0, 138.2, 25.3, 15.6, 12.7);
            teeTUC.Add("1/2UC152x305x48", 304.8, 153.9, 15.4, 9.9, 15.2);
            teeTUC.Add("1/2UC152x305x59", 306.8, 157.2, 18.7, 11.9, 15.2);
            teeTUC.Add("1/2UC152x305x68", 308.7, 160.3, 21.7, 13.8, 15.2);
            teeTUC.Add("1/2UC152x305x79", 310.6, 163.6, 25.0, 15.7, 15.2);
            // From here on the table uses the larger-first name order, and the values repeat those
            // of the UKT(UKC) rows above. 1/2UC152x76x12 through 1/2UC305x152x79 match
            // UKT(UKC)152x76x12 through UKT(UKC)305x152x79, but they are listed here in ascending
            // order instead of descending.
            teeTUC.Add("1/2UC152x76x12", 152.2, 76.1, 6.8, 5.8, 7.6);
            teeTUC.Add("1/2UC152x76x15", 152.9, 78.7, 9.4, 6.5, 7.6);
            teeTUC.Add("1/2UC152x76x19", 154.4, 80.8, 11.5, 8.0, 7.6);
            teeTUC.Add("1/2UC152x76x22", 155.9, 83.0, 13.6, 9.5, 7.6);
            teeTUC.Add("1/2UC152x76x26", 157.4, 85.1, 15.7, 11.0, 7.6);
            teeTUC.Add("1/2UC203x102x23", 203.6, 101.5, 11.0, 7.2, 10.2);
            teeTUC.Add("1/2UC203x102x26", 204.3, 103.0, 12.5, 7.9, 10.2);
            teeTUC.Add("1/2UC203x102x30", 205.8, 104.7, 14.2, 9.4, 10.2);
            teeTUC.Add("1/2UC203x102x36", 206.4, 107.8, 17.3, 10.0, 10.2);
            teeTUC.Add("1/2UC203x102x43", 209.1, 111.0, 20.5, 12.7, 10.2);
            teeTUC.Add("1/2UC203x102x50", 210.3, 114.3, 23.7, 14.5, 10.2);
            teeTUC.Add("1/2UC203x102x57", 212.1, 117.5, 26.9, 16.3, 10.2);
            teeTUC.Add("1/2UC203x102x64", 213.9, 120.7, 30.1, 18.1, 10.2);
            teeTUC.Add("1/2UC254x127x37", 254.6, 127, 14.2, 8.6, 12.7);
            teeTUC.Add("1/2UC254x127x45", 256.3, 130.1, 17.3, 10.3, 12.7);
            teeTUC.Add("1/2UC254x127x54", 258.8, 133.3, 20.5, 12.8, 12.7);
            teeTUC.Add("1/2UC254x127x66", 261.3, 138.1, 25.3, 15.3, 12.7);
            teeTUC.Add("1/2UC254x127x84", 265.2, 144.5, 31.7, 19.2, 12.7);
            teeTUC.Add("1/2UC305x152x49", 305.3, 153.9, 15.4, 9.9, 15.2);
            teeTUC.Add("1/2UC305x152x59", 307.4, 157.2, 18.7, 12.0, 15.2);
            teeTUC.Add("1/2UC305x152x69", 309.2, 160.2, 21.7, 13.8, 15.2);
            teeTUC.Add("1/2UC305x152x79", 311.2, 163.5, 25.0, 15.8, 15.2);
            // TUB is the largest Bs table and, like TUC, holds two name orders. The first part,
            // 1/2UB133x102x13 through 1/2UB254x343x63, puts the first stored value first in the
            // name and mostly repeats the UKT(UKB) rows in ascending order. The part from
            // 1/2UB102x133x13 on puts the second stored value first and carries slightly different
            // numbers.
            TeeNorm teeTUB = Norms.AddTeeNorm(Regions.GetOrNull("Bs"), "TUB", "1/2UB");
            // This row and 1/2UB102x133x13 further down are named for the same two numbers in
            // opposite order, but they store different values. This row has 133.2, 101.5, 7.8,
            // 5.7, against 133.4, 101.6, 7.8, 5.8 for the other, so choosing by name selects
            // between these two sets.
            teeTUB.Add("1/2UB133x102x13", 133.2, 101.5, 7.8, 5.7, 7.6);
            teeTUB.Add("1/2UB133x102x15", 133.9, 103.3, 9.6, 6.4, 7.6);
            teeTUB.Add("1/2UB102x127x11", 101.6, 126.9, 6.8, 5.7, 7.6);
            teeTUB.Add("1/2UB102x127x13", 101.9, 128.5, 8.4, 6.0, 7.6);
            teeTUB.Add("1/2UB102x127x14", 102.2, 130.1, 10.0, 6.3, 7.6);
            teeTUB.Add("1/2UB146x127x16", 146.1, 125.6, 8.6, 6.0, 7.6);
            teeTUB.Add("1/2UB146x127x19", 146.4, 127.9, 10.9, 6.3, 7.6);
            teeTUB.Add("1/2UB146x127x22", 147.3, 129.7, 12.7, 7.2, 7.6);
            teeTUB.Add("1/2UB102x152x13", 101.6, 152.5, 7.0, 5.8, 7.6);
            teeTUB.Add("1/2UB102x152x14", 101.8, 154.3, 8.8, 6.0, 7.6);
            teeTUB.Add("1/2UB102x152x17", 102.4, 156.3, 10.8, 6.6, 7.6);
            teeTUB.Add("1/2UB127x152x19", 123.4, 152.1, 10.7, 7.1, 8.9);
            teeTUB.Add("1/2UB127x152x21", 124.3, 153.5, 12.1, 8.0, 8.9);
            teeTUB.Add("1/2UB127x152x24", 125.3, 155.4, 14.0, 9.0, 8.9);
            teeTUB.Add("1/2UB165x152x20", 165.0, 151.6, 10.2, 6.0, 8.9);
            teeTUB.Add("1/2UB165x152x23", 165.7, 153.2, 11.8, 6.7, 8.9);
            teeTUB.Add("1/2UB165x152x27", 166.9, 155.1, 13.7, 7.9, 8.9);
            teeTUB.Add("1/2UB127x178x17", 125.4, 174.4, 8.5, 6.0, 10.2);
            teeTUB.Add("1/2UB127x178x20", 126.0, 176.6, 10.7, 6.6, 10.2);
            teeTUB.Add("1/2UB171x178x23", 171.1, 175.6, 9.7, 7.0, 10.2);
            teeTUB.Add("1/2UB171x178x26", 171.5, 177.4, 11.5, 7.4, 10.2);
            teeTUB.Add("1/2UB171x178x29", 172.2, 178.9, 13.0, 8.1, 10.2);
            teeTUB.Add("1/2UB171x178x34", 173.2, 181.6, 15.7, 9.1, 10.2);
            teeTUB.Add("1/2UB140x203x20", 141.8, 198.9, 8.6, 6.4, 10.2);
            teeTUB.Add("1/2UB140x203x23", 142.2, 201.5, 11.2, 6.8, 10.2);
            teeTUB.Add("1/2UB140x203x27", 143.3, 203.3, 12.9, 7.9, 10.2);
            teeTUB.Add("1/2UB178x203x27", 177.7, 201.2, 10.9, 7.7, 10.2);
            teeTUB.Add("1/2UB178x203x30", 177.9, 203.1, 12.8, 7.9, 10.2);
            teeTUB.Add("1/2UB178x203x34", 178.8, 204.6, 14.3, 8.8, 10.2);
            teeTUB.Add("1/2UB178x203x37", 179.5, 206.3, 16.0, 9.5, 10.2);
            teeTUB.Add("1/2UB178x203x43", 181.9, 208.6, 18.2, 10.9, 10.2);
            teeTUB.Add("1/2UB152x229x26", 152.4, 224.8, 10.9, 7.6, 10.2);
            teeTUB.Add("1/2UB152x229x30", 152.9, 227.2, 13.3, 8.1, 10.2);
            teeTUB.Add("1/2UB152x229x34", 153.8, 228.9, 15.0, 9.0, 10.2);
            teeTUB.Add("1/2UB152x229x37", 154.4, 230.9, 17.0, 9.6, 10.2);
            teeTUB.Add("1/2UB152x229x41", 155.3, 232.8, 18.9, 10.5, 10.2);
            teeTUB.Add("1/2UB191x229x34", 189.9, 226.6, 12.7, 8.5, 10.2);
            teeTUB.Add("1/2UB191x229x37", 190.4, 228.4, 14.5, 9.0, 10.2);
            teeTUB.Add("1/2UB191x229x41", 191.3, 229.9, 16.0, 9.9, 10.2);
            teeTUB.Add("1/2UB191x229x45", 191.9, 231.6, 17.7, 10.5, 10.2);
            teeTUB.Add("1/2UB191x229x49", 192.8, 233.5, 19.6, 11.4, 10.2);
            teeTUB.Add("1/2UB191x229x53", 194, 234.6, 20.6, 12.6, 10.2);
            teeTUB.Add("1/2UB191x229x67", 196.7, 240.3, 26.3, 15.3, 10.2);
            teeTUB.Add("1/2UB191x229x81", 199.4, 246, 32, 18, 10.2);
            teeTUB.Add("1/2UB165x267x33", 165.1, 262.4, 11.4, 8.9, 12.7);
            teeTUB.Add("1/2UB165x267x37", 165.9, 264.5, 13.6, 9.7, 12.7);
            teeTUB.Add("1/2UB165x267x43", 166.5, 267.1, 16.5, 10.3, 12.7);
            teeTUB.Add("1/2UB210x267x41", 208.8, 264.1, 13.2, 9.6, 12.7);
            teeTUB.Add("1/2UB210x267x46", 209.3, 266.5, 15.6, 10.1, 12.7);
            teeTUB.Add("1/2UB210x267x51", 210, 268.3, 17.4, 10.8, 12.7);
            teeTUB.Add("1/2UB210x267x55", 210.8, 269.7, 18.8, 11.6, 12.7);
            teeTUB.Add("1/2UB210x267x61", 211.9, 272.2, 21.3, 12.7, 12.7);
            teeTUB.Add("1/2UB210x267x69", 213.9, 274.5, 23.6, 14.7, 12.7);
            teeTUB.Add("1/2UB312x267x75", 312, 271.5, 20.3, 12.7, 12.7);
            teeTUB.Add("1/2UB312x267x91", 314.5, 275.6, 24.4, 15.2, 12.7);
            teeTUB.Add("1/2UB312x267x110", 317.4, 280.4, 29.2, 18.3, 12.7);
            teeTUB.Add("1/2UB312x267x136", 320.2, 288.8, 37.6, 21.1, 12.7);
            teeTUB.Add("1/2UB178x305x41", 177.9, 299.3, 12.8, 10, 12.7);
            teeTUB.Add("1/2UB178x305x46", 178.8, 301.5, 15, 10.9, 12.7);
            teeTUB.Add("1/2UB178x305x50", 179.2, 303.7, 17.2, 11.3, 12.7);
            teeTUB.Add("1/2UB229x305x51", 227.6, 301.2, 14.8, 10.5, 12.7);
            teeTUB.Add("1/2UB229x305x57", 228.2, 303.7, 17.3, 11.1, 12.7);
            teeTUB.Add("1/2UB229x305x63", 229, 306, 19.6, 11.9, 12.7);
            teeTUB.Add("1/2UB229x305x70", 230.2, 308.5, 22.1, 13.1, 12.7);
            teeTUB.Add("1/2UB305x305x75", 304.8, 306.1, 19.7, 11.8, 16.5);
            teeTUB.Add("1/2UB305x305x90", 307.1, 310, 23.6, 14.1, 16.5);
            teeTUB.Add("1/2UB305x305x119", 311.4, 317.9, 31.4, 18.4, 16.5);
            teeTUB.Add("1/2UB254x343x63", 253, 338.9, 16.2, 11.7, 15.2);
            // From 1/2UB102x133x13 on, the name's first number tracks the second stored value: 102
            // here against 101.6, and 133 against the first value 133.4. This second part has no
            // rows for several groups of the first part, such as 312x267 and 305x305, so the two
            // halves do not mirror each other completely.
            teeTUB.Add("1/2UB102x133x13", 133.4, 101.6, 7.8, 5.8, 7.6);
            teeTUB.Add("1/2UB102x133x15", 133.8, 103.4, 9.6, 6.3, 7.6);
            teeTUB.Add("1/2UB127x146x16", 146.1, 125.7, 8.6, 6.1, 7.6);
            teeTUB.Add("1/2UB127x146x19", 146.4, 128.0, 10.9, 6.4, 7.6);
            teeTUB.Add("1/2UB127x146x22", 147.3, 129.8, 12.7, 7.3, 7.6);
            teeTUB.Add("1/2UB152x102x12", 101.6, 152.4, 6.8, 5.8, 7.6);
            teeTUB.Add("1/2UB152x102x14", 101.9, 154.4, 8.9, 6.1, 7.6);
            teeTUB.Add("1/2UB152x102x16", 102.4, 156.2, 10.8, 6.6, 7.6);
            teeTUB.Add("1/2UB152x165x20", 165.1, 151.9, 10.2, 6.1, 8.9);
            teeTUB.Add("1/2UB152x165x23", 165.7, 153.5, 11.8, 6.7, 8.9);
            teeTUB.Add("1/2UB152x165x27", 166.8, 155.4, 13.7, 7.7, 8.9);
            teeTUB.Add("1/2UB178x171x23", 171.0, 176.0, 9.7, 6.9, 10.2);
            teeTUB.Add("1/2UB178x171x26", 171.5, 177.8, 11.5, 7.3, 10.2);
            teeTUB.Add("1/2UB178x171x29", 172.1, 179.3, 13.0, 8.0, 10.2);
            teeTUB.Add("1/2UB178x171x34", 173.2, 182.0, 15.7, 9.1, 10.2);
            // 1/2UB203x140 has only two rows, with final parts 20 and 23, while the first part of
            // the table also lists 1/2UB140x203x27. A size present in one name order is therefore
            // not always present in the other.
            teeTUB.Add("1/2UB203x140x20", 141.8, 198.6, 8.6, 6.3, 10.2);
            teeTUB.Add("1/2UB203x140x23", 142.4, 201.2, 11.2, 6.9, 10.2);
            teeTUB.Add("1/2UB203x178x27", 177.6, 201.3, 10.9, 7.6, 10.2);
            teeTUB.Add("1/2UB203x178x30", 177.8, 203.2, 12.8, 7.8, 10.2);
            teeTUB.Add("1/2UB203x178x34", 178.8, 204.7, 14.3, 8.8, 10.2);
            teeTUB.Add("1/2UB203x178x37", 179.7, 206.4, 16.0, 9.7, 10.2);
            teeTUB.Add("1/2UB229x191x34", 189.9, 226.8, 12.7, 8.5, 10.2);
            teeTUB.Add("1/2UB229x191x37", 190.5, 228.6, 14.5, 9.1, 10.2);
            teeTUB.Add("1/2UB229x191x41", 191.3, 230.1, 16.0, 9.9, 10.2);
            teeTUB.Add("1/2UB229x191x45", 192.0, 231.8, 17.7, 10.6, 10.2);
            teeTUB.Add("1/2UB229x191x49", 192.8, 233.7, 19.6, 11.4, 10.2);
            teeTUB.Add("1/2UB267x210x41", 208.7, 264.2, 13.2, 9.6, 12.7);
            teeTUB.Add("1/2UB267x210x46", 209.3, 266.6, 15.6, 10.2, 12.7);
            teeTUB.Add("1/2UB267x210x51", 210.1, 268.4, 17.4, 10.9, 12.7);
            teeTUB.Add("1/2UB267x210x55", 210.7, 269.7, 18.8, 11.6, 12.7);
            teeTUB.Add("1/2UB267x210x61", 211.9, 272.3, 21.3, 12.8, 12.7);
            // The Cisc table again passes WT as both code and text, the same two strings as the
            // Asme WT table, so only the region argument separates the two registrations here. Its
            // groups run from WT460 down to WT50, the opposite of the Asme order. Rows inside each
            // group mostly descend by the final name part.
            TeeNorm teeWTCisc = Norms.AddTeeNorm(Regions.GetOrNull("Cisc"), "WT", "WT");
            // In this table the first two values are whole numbers and the rest use one decimal.
            // The fifth value sits near 31 to 32 in most rows of the large groups, above the 15 to
            // 24 used by Asme WT rows of similar size. For example, WT460x224.5 stores 423, 474,
            // 42.7, 24, 31.3, while the Asme WT22x167.5 stores 403.9, 493.8, 45, 26.2, 20.1.
            teeWTCisc.Add("WT460x224.5", 423, 474, 42.7, 24, 31.3);
            teeWTCisc.Add("WT460x210", 422, 472, 39.9, 22.5, 31.1);
            teeWTCisc.Add("WT460x195", 420, 468, 36.6, 21.3, 31.4);
            teeWTCisc.Add("WT460x184", 419, 466, 34.3, 20.3, 31.7);
            teeWTCisc.Add("WT460x172", 418, 464, 32, 19.3, 32);
            // WT460x156.5 begins a narrower WT460 family at 309, right after the 418 that closes
            // the wider one. This repeats the family restarts of the Asme table, but in descending
            // order. Its fifth value, 40.5, is the largest in this table, and the family falls
            // back to 31.1 by WT460x126.5.
            teeWTCisc.Add("WT460x156.5", 309, 466, 34.5, 21.1, 40.5);
            teeWTCisc.Add("WT460x144.5", 308, 464, 32, 19.4, 39);
            teeWTCisc.Add("WT460x135.5", 307, 462, 30, 18.4, 36);
            teeWTCisc.Add("WT460x126.5", 306, 460, 27.9, 17.3, 31.1);
            teeWTCisc.Add("WT460x119", 305, 458, 25.9, 16.5, 31.1);
            teeWTCisc.Add("WT460x111.5", 304, 456, 23.9, 15.9, 31.1);
            teeWTCisc.Add("WT460x100.5", 304, 452, 20.1, 15.2, 31.9);
            teeWTCisc.Add("WT420x179.5", 403, 434, 35.6, 21.1, 31.4);
            teeWTCisc.Add("WT420x164.5", 401, 431, 32.4, 19.7, 31.6);
            teeWTCisc.Add("WT420x149.5", 400, 428, 29.2, 18.2, 31.8);
            teeWTCisc.Add("WT420x113", 294, 426, 26.8, 16.1, 31.2);
            teeWTCisc.Add("WT420x105", 293, 423, 24.4, 15.4, 31.6);
            teeWTCisc.Add("WT420x96.5", 292, 420, 21.7, 14.7, 31.3);
            teeWTCisc.Add("WT420x88", 292, 418, 18.8, 14, 31.2);
            teeWTCisc.Add("WT380x157", 384, 393, 33.4, 19.7, 31.6);
            teeWTCisc.Add("WT380x142", 382, 390, 30.1, 18, 31.9);
            teeWTCisc.Add("WT380x128.5", 381, 387, 27.1, 16.6, 31.9);
            teeWTCisc.Add("WT380x98", 268, 385, 25.4, 15.6, 31.6);
            teeWTCisc.Add("WT380x92.5", 267, 383, 23.6, 14.9, 31.4);
            teeWTCisc.Add("WT380x86.5", 267, 381, 21.6, 14.4, 31.4);
            teeWTCisc.Add("WT380x80.5", 266, 379, 19.3, 13.8, 31.7);
            teeWTCisc.Add("WT380x73.5", 265, 377, 17, 13.2, 32);
            teeWTCisc.Add("WT345x132.5", 358, 353, 30.2, 18.4, 31.8);
            teeWTCisc.Add("WT345x120", 356, 351, 27.4, 16.8, 31.6);
            teeWTCisc.Add("WT345x108.5", 355, 348, 24.8, 15.4, 31.2);
            teeWTCisc.Add("WT345x85", 256, 347, 23.6, 14.5, 31.4);
            teeWTCisc.Add("WT345x76", 254, 344, 21.1, 13.1, 31.9);
            teeWTCisc.Add("WT345x70", 254, 342, 18.9, 12.4, 31.1);
            teeWTCisc.Add("WT345x62.5", 253, 339, 16.3, 11.7, 31.7);
            teeWTCisc.Add("WT305x120.5", 329, 318, 31, 17.9, 32);
            teeWTCisc.Add("WT305x108.5", 328, 314, 27.7, 16.5, 31.3);
            teeWTCisc.Add("WT305x97.5", 327, 311, 24.4, 15.4, 31.6);
            teeWTCisc.Add("WT305x87", 325, 308, 21.6, 14, 31.4);
            teeWTCisc.Add("WT305x77.5", 324, 306, 19, 12.7, 32);
            teeWTCisc.Add("WT305x70", 230, 309, 22.2, 13.1, 31.8);
            teeWTCisc.Add("WT305x62.5", 229, 306, 19.6, 11.9, 31.4);
            teeWTCisc.Add("WT305x56.5", 228, 304, 17.3, 11.2, 31.7);
            teeWTCisc.Add("WT305x50.5", 228, 302, 14.9, 10.5, 31.1);
            // WT305x46 and WT305x41 form the narrowest WT305 family, with first values of 179 and
            // 178. They also drop the fifth value to 23 and 22.2 from about 31.5. Within a group,
            // the fifth value changes together with the family width.
            teeWTCisc.Add("WT305x46", 179, 302, 15, 10.9, 23);
            teeWTCisc.Add("WT305x41", 178, 300, 12.8, 10, 22.2);
            teeWTCisc.Add("WT265x109.5", 318, 280, 29.2, 18.3, 31.8);
            teeWTCisc.Add("WT265x98", 316, 277, 26.3, 16.5, 31.7);
            teeWTCisc.Add("WT265x91", 315, 276, 24.4, 15.2, 31.6);
            teeWTCisc.Add("WT265x82.5", 313, 273, 22.2, 14, 31.8);
            teeWTCisc.Add("WT265x75", 312, 272, 20.3, 12.7, 31.7);
            teeWTCisc.Add("WT265x69", 214, 275, 23.6, 14.7, 20.4);
            teeWTCisc.Add("WT265x61.5", 212, 272, 21.2, 13.1, 20.8);
            teeWTCisc.Add("WT265x54.5", 211, 270, 18.8, 11.6, 20.2);
            teeWTCisc.Add("WT265x50.5", 210, 269, 17.4, 10.9, 20.6);
            teeWTCisc.Add("WT265x46", 209, 267, 15.6, 10.2, 20.4);
            teeWTCisc.Add("WT265x41", 209, 264, 13.3, 9.5, 20.7);
            // WT265x42.5 follows WT265x41 even though its final part is larger, because it starts
            // the narrowest WT265 family at 166. The descending order therefore holds within each
            // family but not across the whole group.
            teeWTCisc.Add("WT265x42.5", 166, 268, 16.5, 10.3, 20.5);
            teeWTCisc.Add("WT265x37", 166, 265, 13.6, 9.7, 20.4);
            teeWTCisc.Add("WT265x33", 165, 263, 11.4, 8.9, 20.6);
            teeWTCisc.Add("WT230x88.5", 286, 241, 26.9, 16.6, 22.1);
            teeWTCisc.Add("WT230x79", 284, 238, 23.9, 15, 22.1);
            teeWTCisc.Add("WT230x72", 283, 236, 22.1, 13.6, 21.9);
            teeWTCisc.Add("WT230x64", 282, 234, 19.6, 12.2, 21.4);
            teeWTCisc.Add("WT230x56.5", 280, 232, 17.3, 10.8, 21.7);
            teeWTCisc.Add("WT230x53", 194, 235, 20.6, 12.6, 18.4);
            teeWTCisc.Add("WT230x48.5", 193, 233, 19, 11.4, 19);
            teeWTCisc.Add("WT230x44.5", 192, 232, 17.7, 10.5, 18.3);
            teeWTCisc.Add("WT230x41", 191, 230, 16, 9.9, 19);
            teeWTCisc.Add("WT230x37", 190, 229, 14.5, 9, 18.5);
            teeWTCisc.Add("WT230x34", 154, 230, 15.4, 9.1, 18.6);
            teeWTCisc.Add("WT230x30", 153, 228, 13.3, 8, 18.7);
            teeWTCisc.Add("WT230x26", 152, 225, 10.8, 7.6, 18.2);
            teeWTCisc.Add("WT205x74.5", 265, 216, 25, 14.9, 22);
            teeWTCisc.Add("WT205x66", 263, 213, 22.2, 13.3, 21.8);
            teeWTCisc.Add("WT205x57", 261, 210, 19.3, 11.6, 21.7);
            teeWTCisc.Add("WT205x50", 260, 208, 16.9, 10, 22.1);
            teeWTCisc.Add("WT205x42.5", 181, 209, 18.2, 10.9, 20.8);
            teeWTCisc.Add("WT205x37", 180, 207, 16, 9.7, 21);
            teeWTCisc.Add("WT205x33.5", 179, 205, 14.4, 8.8, 20.6);
            teeWTCisc.Add("WT205x30", 178, 204, 12.8, 7.7, 20.2);
            teeWTCisc.Add("WT205x27", 177, 202, 10.9, 7.5, 20.1);
            teeWTCisc.Add("WT205x23", 140, 202, 11.2, 7, 18.8);
            teeWTCisc.Add("WT205x19.5", 140, 200, 8.8, 6.4, 18.2);
            // The WT180 group opens with the largest third value in the file: WT180x543 stores 125
            // and 78 as its third and fourth values. The group then runs down through several
            // families to WT180x16.5, with a first value of 127. The fifth value is 32 for the
            // four heaviest rows and stays between 31.1 and 32 until WT180x61, where it drops to
            // 22.3.
            teeWTCisc.Add("WT180x543", 454, 285, 125, 78, 32);
            teeWTCisc.Add("WT180x495", 448, 275, 115, 71.9, 32);
            teeWTCisc.Add("WT180x450", 442, 266, 106, 65.9, 32);
            teeWTCisc.Add("WT180x409", 437, 257, 97, 60.5, 32);
            teeWTCisc.Add("WT180x372", 432, 249, 88.9, 55.6, 31.1);
            teeWTCisc.Add("WT180x338.5", 428, 242, 81.5, 51.2, 31.5);
            teeWTCisc.Add("WT180x317", 424, 237, 77.1, 47.6, 31.9);
            teeWTCisc.Add("WT180x296", 421, 233, 72.3, 45, 31.7);
            teeWTCisc.Add("WT180x275.5", 418, 228, 67.6, 42, 31.4);
            teeWTCisc.Add("WT180x254.5", 416, 223, 62.7, 39.1, 31.3);
            teeWTCisc.Add("WT180x231.5", 412, 218, 57.4, 35.8, 31.6);
            teeWTCisc.Add("WT180x210.5", 409, 213, 52.6, 32.8, 31.4);
            teeWTCisc.Add("WT180x191", 406, 208, 48, 29.8, 32);
            teeWTCisc.Add("WT180x173.5", 404, 204, 43.7, 27.2, 31.3);
            teeWTCisc.Add("WT180x157", 401, 200, 39.6, 24.9, 31.4);
            teeWTCisc.Add("WT180x143.5", 399, 197, 36.6, 22.6, 31.4);
            teeWTCisc.Add("WT180x131", 398, 194, 33.3, 21.1, 31.7);
            teeWTCisc.Add("WT180x118.5", 395, 190, 30.2, 18.9, 31.8);
            teeWTCisc.Add("WT180x108", 394, 188, 27.7, 17.3, 31.3);
            teeWTCisc.Add("WT180x98", 374, 186, 26.2, 16.4, 31.8);
            teeWTCisc.Add("WT180x89.5", 373, 184, 23.9, 15, 31.1);
            teeWTCisc.Add("WT180x81", 371, 182, 21.8, 13.3, 31.2);
            teeWTCisc.Add("WT180x73.5", 370, 180, 19.8, 12.3, 31.2);
            teeWTCisc.Add("WT180x67", 369, 178, 18, 11.2, 32);
            teeWTCisc.Add("WT180x61", 257, 182, 21.7, 13, 22.3);
            teeWTCisc.Add("WT180x55", 256, 180, 19.9, 11.4, 22.1);
            teeWTCisc.Add("WT180x50.5", 255, 179, 18.3, 10.5, 21.7);
            teeWTCisc.Add("WT180x45.5", 254, 177, 16.4, 9.5, 21.6);
            teeWTCisc.Add("WT180x39.5", 205, 177, 16.8, 9.4, 22.2);
            teeWTCisc.Add("WT180x36", 204, 175, 15.1, 8.6, 21.9);
            teeWTCisc.Add("WT180x32", 203, 174, 13.5, 7.7, 21.5);
            teeWTCisc.Add("WT180x28.5", 172, 179, 13.1, 7.9, 17.9);
            teeWTCisc.Add("WT180x25.5", 171, 178, 11.6, 7.2, 18.4);
            teeWTCisc.Add("WT180x22.5", 171, 176, 9.8, 6.9, 18.2);
            teeWTCisc.Add("WT180x19.5", 128, 177, 10.7, 6.5, 18.3);
            teeWTCisc.Add("WT180x16.5", 127, 175, 8.5, 5.8, 18.5);
            // WT155 runs from WT155x250, with a first value of 340 and a third of 75.1, down to
            // WT155x10.5, with 101 and 5.7. Its fifth value stays between 21.4 and 22.3 until
            // WT155x26, after which it falls to about 17 and then to about 13. The last four rows
            // all have a first value of 101 or 102.
            teeWTCisc.Add("WT155x250", 340, 214, 75.1, 45.1, 21.9);
            teeWTCisc.Add("WT155x227", 336, 208, 68.7, 41.3, 22.3);
            teeWTCisc.Add("WT155x207.5", 334, 202, 62.7, 38.9, 22.3);
            teeWTCisc.Add("WT155x187.5", 330, 196, 57.2, 35.4, 21.8);
            teeWTCisc.Add("WT155x171", 328, 191, 52.6, 32.6, 21.4);
            teeWTCisc.Add("WT155x156.5", 325, 187, 48.3, 30, 21.7);
            teeWTCisc.Add("WT155x141.5", 322, 183, 44.1, 26.9, 21.9);
            teeWTCisc.Add("WT155x126.5", 319, 178, 39.6, 24.4, 21.4);
            teeWTCisc.Add("WT155x113", 317, 174, 35.6, 22.1, 21.4);
            teeWTCisc.Add("WT155x101", 315, 171, 31.8, 20.1, 22.2);
            teeWTCisc.Add("WT155x89.5", 313, 167, 28.1, 18, 21.9);
            teeWTCisc.Add("WT155x79", 310, 164, 25.1, 15.5, 21.9);
            teeWTCisc.Add("WT155x71.5", 309, 162, 22.9, 14, 22.1);
            teeWTCisc.Add("WT155x64.5", 308, 159, 20.6, 13.1, 21.4);
            teeWTCisc.Add("WT155x59", 307, 157, 18.7, 11.9, 22.3);
            teeWTCisc.Add("WT155x53.5", 306, 156, 17, 10.9, 22);
            teeWTCisc.Add("WT155x48.5", 305, 154, 15.4, 9.9, 21.6);
            teeWTCisc.Add("WT155x43", 254, 155, 16.3, 9.1, 21.7);
            teeWTCisc.Add("WT155x39.5", 254, 153, 14.6, 8.8, 21.4);
            teeWTCisc.Add("WT155x37", 205, 155, 16.3, 9.4, 21.7);
            teeWTCisc.Add("WT155x33.5", 204, 153, 14.6, 8.5, 21.4);
            teeWTCisc.Add("WT155x30", 203, 152, 13.1, 7.5, 21.9);
            teeWTCisc.Add("WT155x26", 167, 159, 13.2, 7.6, 17.8);
            teeWTCisc.Add("WT155x22.5", 166, 157, 11.2, 6.6, 17.8);
            teeWTCisc.Add("WT155x19.5", 165, 155, 9.7, 5.8, 17.3);
            teeWTCisc.Add("WT155x16.5", 102, 157, 10.8, 6.6, 13.2);
            teeWTCisc.Add("WT155x14", 102, 155, 8.9, 6, 13.1);
            teeWTCisc.Add("WT155x12", 101, 153, 6.7, 5.6, 13.3);
            teeWTCisc.Add("WT155x10.5", 101, 152, 5.7, 5.1, 13.3);
            teeWTCisc.Add("WT125x83.5", 265, 145, 31.8, 19.2, 20.2);
            teeWTCisc.Add("WT125x74.5", 263, 141, 28.4, 17.3, 20.6);
            teeWTCisc.Add("WT125x65.5", 261, 138, 25.1, 15.4, 20.9);
            teeWTCisc.Add("WT125x57.5", 259, 135, 22.1, 13.5, 20.9);
            teeWTCisc.Add("WT125x50.5", 257, 132, 19.6, 11.9, 20.4);
            teeWTCisc.Add("WT125x44.5", 256, 130, 17.3, 10.7, 20.7);
            teeWTCisc.Add("WT125x40", 255, 128, 15.6, 9.4, 20.4);
            teeWTCisc.Add("WT125x36.5", 254, 127, 14.2, 8.6, 20.8);
            teeWTCisc.Add("WT125x33.5", 204, 129, 15.7, 8.9, 20.3);
            teeWTCisc.Add("WT125x29", 203, 126, 13.5, 8, 20.5);
            teeWTCisc.Add("WT125x24.5", 202, 124, 11, 7.4, 21);
            teeWTCisc.Add("WT125x22.5", 148, 133, 13, 7.6, 16);
            teeWTCisc.Add("WT125x19.5", 147, 131, 11.2, 6.6, 15.8);
            teeWTCisc.Add("WT125x16.5", 146, 129, 9.1, 6.1, 14.9);
            teeWTCisc.Add("WT125x14", 102, 130, 10, 6.4, 14);
            teeWTCisc.Add("WT125x12.5", 102, 129, 8.4, 6.1, 13.6);
            teeWTCisc.Add("WT125x11", 102, 127, 6.9, 5.8, 13.1);
            teeWTCisc.Add("WT125x9", 101, 126, 5.3, 4.8, 13.7);
            // WT100x50 through WT100x7.5 span first values from 210 down to 100. The last row of
            // this group stores 100, 100, 5.2, 4.3, the same first four values as TR102x7.5 in the
            // Mx table below. Only the fifth value differs: 12.8 here against 10.7 there.
            teeWTCisc.Add("WT100x50", 210, 115, 23.7, 14.5, 16.3);
            teeWTCisc.Add("WT100x43", 209, 111, 20.6, 13, 16.4);
            teeWTCisc.Add("WT100x35.5", 206, 108, 17.4, 10.2, 16.6);
            teeWTCisc.Add("WT100x29.5", 205, 105, 14.2, 9.1, 16.8);
            teeWTCisc.Add("WT100x26", 204, 103, 12.6, 7.9, 16.4);
            teeWTCisc.Add("WT100x23", 203, 102, 11, 7.2, 17);
            teeWTCisc.Add("WT100x21", 166, 103, 11.8, 7.2, 14.2);
            teeWTCisc.Add("WT100x18", 165, 101, 10.2, 6.2, 14.8);
            teeWTCisc.Add("WT100x15.5", 134, 105, 10.2, 6.4, 11.8);
            teeWTCisc.Add("WT100x13.5", 133, 104, 8.4, 5.8, 11.6);
            teeWTCisc.Add("WT100x11", 102, 103, 8, 6.2, 12);
            teeWTCisc.Add("WT100x9.5", 102, 102, 6.5, 5.8, 12.5);
            teeWTCisc.Add("WT100x7.5", 100, 100, 5.2, 4.3, 12.8);
            teeWTCisc.Add("WT75x18.5", 154, 81, 11.6, 8.1, 12.4);
            teeWTCisc.Add("WT75x15", 153, 78.5, 9.3, 6.6, 12.7);
            teeWTCisc.Add("WT75x11", 152, 76, 6.6, 5.8, 12.4);
            teeWTCisc.Add("WT75x12", 102, 80, 10.3, 6.6, 11.7);
            teeWTCisc.Add("WT75x9", 102, 76.5, 7.1, 5.8, 11.9);
            teeWTCisc.Add("WT75x7", 100, 75, 5.5, 4.3, 11.5);
            teeWTCisc.Add("WT65x14", 128, 65.5, 10.9, 6.9, 12.1);
            teeWTCisc.Add("WT65x12", 127, 63.5, 9.1, 6.1, 11.9);
            // WT50x9.5 is the last Cisc row and the only WT50 entry. Group sizes in this table
            // therefore range from a single row to the more than thirty rows of WT180.
            teeWTCisc.Add("WT50x9.5", 103, 53, 8.8, 7.1, 12.2);
            //Mexican
            TeeNorm teeTR = Norms.AddTeeNorm(Regions.GetOrNull("Mx"), "TR", "TR");
            // TR under the Mx region key names its rows by a first number and a final decimal
            // part, from TR102x7.5 through TR457x223.3. Both the groups and the rows within them
            // are in ascending order. Many TR rows repeat the first four values of Cisc WT rows
            // but use a different fifth value, as this row does with 10.7 where WT100x7.5 has
            // 12.8.
            teeTR.Add("TR102x7.5", 100, 100, 5.2, 4.3, 10.7);
            teeTR.Add("TR102x9.7", 102, 101, 6.5, 5.8, 11);
            teeTR.Add("TR102x11.2", 102, 103, 8, 6.2, 11);
            teeTR.Add("TR102x13.3", 133, 103, 8.4, 5.8, 10.6);
            teeTR.Add("TR102x15.6", 134, 105, 10.8, 6.4, 9.8);
            teeTR.Add("TR102x17.9", 165, 101, 10.2, 6.2, 11.8);
            teeTR.Add("TR102x20.9", 166, 102, 11.8, 7.2, 12);
            teeTR.Add("TR102x23.1", 203, 102, 11, 7.2, 12.8);
            teeTR.Add("TR102x26.0", 204, 103, 12.6, 7.9, 12.8);
            teeTR.Add("TR102x29.7", 205, 105, 14.2, 9.1, 12.8);
            teeTR.Add("TR102x35.7", 206, 108, 17.4, 10.2, 12.8);
            teeTR.Add("TR102x43.3", 209, 111, 20.6, 13, 12.7);
            teeTR.Add("TR102x49.8", 210, 114, 23.7, 14.5, 12.8);
            // The first number in each TR name tracks the second stored value, not the first:
            // TR127x9.0 stores 101 then 125. Within one group the second value can rise well above
            // the number in the name as the rows get heavier, as in TR127x83.6, which stores 265
            // then 144.
            teeTR.Add("TR127x9.0", 101, 125, 5.3, 4.8, 10.6);
            teeTR.Add("TR127x11.2", 102, 127, 6.9, 5.8, 10.6);
            teeTR.Add("TR127x12.7", 102, 128, 8.4, 6.1, 10.6);
            teeTR.Add("TR127x14.2", 102, 130, 10, 6.4, 10.6);
            teeTR.Add("TR127x16.4", 146.5, 129, 9.1, 6.1, 9.9);
            teeTR.Add("TR127x19.3", 147, 131, 11.2, 6.6, 11);
            teeTR.Add("TR127x22.5", 148, 133, 13, 7.6, 10.8);
            // TR127x24.6 starts a wider family at 202, right after 148. The fifth value jumps from
            // about 11 to 16 at the same point, the same link between width and fifth value seen
            // in the WT tables above.
            teeTR.Add("TR127x24.6", 202, 124, 11, 7.4, 16);
            teeTR.Add("TR127x29.0", 203, 126, 13.5, 8, 15.1);
            teeTR.Add("TR127x33.6", 204, 128, 15.7, 8.9, 16.1);
            teeTR.Add("TR127x36.5", 254, 127, 14.2, 8.6, 16);
            teeTR.Add("TR127x40.0", 255, 128, 15.6, 9.4, 16.2);
            teeTR.Add("TR127x44.7", 256, 130, 17.3, 10.7, 16);
            teeTR.Add("TR127x50.6", 257, 132, 19.6, 11.9, 15.3);
            teeTR.Add("TR127x57.2", 259, 135, 22.1, 13.5, 16.0);
            teeTR.Add("TR127x65.3", 261, 138, 25.1, 15.4, 16.2);
            teeTR.Add("TR127x74.4", 263, 141, 28.4, 17.3, 16.1);
            teeTR.Add("TR127x83.6", 265, 144, 31.8, 19.2, 15.8);
            teeTR.Add("TR152x10.5", 101, 151, 5.7, 5.1, 11.8);
            teeTR.Add("TR152x12.0", 101, 152, 6.7, 5.6, 12.3);
            teeTR.Add("TR152x14.1", 102, 154, 8.9, 6.0, 11.7);
            teeTR.Add("TR152x16.4", 102, 156, 10.8, 6.6, 11.4);
            teeTR.Add("TR152x19.3", 165, 155, 9.7, 5.8, 12.5);
            teeTR.Add("TR152x22.3", 166, 157, 11.2, 6.6, 12.6);
            teeTR.Add("TR152x26.2", 167, 159, 13.2, 7.6, 12.2);
            teeTR.Add("TR152x29.8", 203, 152, 13.1, 7.5, 18.7);
            teeTR.Add("TR152x33.5", 204, 153, 14.6, 8.5, 17.2);
            teeTR.Add("TR152x37.2", 205, 155, 16.3, 9.4, 18.7);
            teeTR.Add("TR152x39.4", 254, 153, 14.6, 8.8, 17.2);
            teeTR.Add("TR152x43.1", 254, 155, 16.3, 9.1, 18.7);
            teeTR.Add("TR152x48.3", 305, 154, 15.4, 9.9, 17.9);
            teeTR.Add("TR152x53.7", 306, 156, 17.0, 10.9, 18.0);
            teeTR.Add("TR152x58.7", 307, 157, 18.7, 11.9, 17.8);
            teeTR.Add("TR152x64.8", 308, 159, 20.6, 13.1, 17.5);
            teeTR.Add("TR152x71.4", 309, 161, 22.9, 14.0, 18.4);
            teeTR.Add("TR152x79.0", 310, 164, 25.1, 15.5, 17.8);
            teeTR.Add("TR152x89.1", 313, 167, 28.1, 18.0, 17.9);
            teeTR.Add("TR152x101.3", 315, 170, 31.8, 20.1, 17.4);
            teeTR.Add("TR152x113.4", 317, 174, 35.6, 22.1, 18.4);
            teeTR.Add("TR152x126.6", 319, 178, 39.6, 24.4, 17.6);
            teeTR.Add("TR152x141.3", 322, 183, 44.1, 26.9, 17.8);
            teeTR.Add("TR152x156.5", 325, 187, 48.3, 30.0, 18.4);
            teeTR.Add("TR152x171.7", 328, 191, 52.6, 32.6, 17.2);
            teeTR.Add("TR152x187.4", 330, 196, 57.2, 35.4, 17.4);
            teeTR.Add("TR152x207.7", 334, 201, 62.7, 38.9, 18.3);
            teeTR.Add("TR152x226.9", 336, 207, 68.7, 41.3, 18.6);
            teeTR.Add("TR152x250.2", 340, 214, 75.1, 45.1, 18.6);
            teeTR.Add("TR178x16.5", 127, 174, 8.5, 5.8, 13.7);
            teeTR.Add("TR178x19.5", 128, 177, 10.7, 6.8, 13.1);
            teeTR.Add("TR178x22.4", 171, 176, 9.8, 6.9, 14.0);
            teeTR.Add("TR178x25.3", 171, 178, 11.6, 7.2, 13.8);
            teeTR.Add("TR178x28.3", 172, 179, 13.1, 7.8, 13.9);
            teeTR.Add("TR178x32.0", 203, 173, 13.5, 7.8, 19.8);
            teeTR.Add("TR178x35.8", 204, 175, 15.1, 8.6, 19.9);
            teeTR.Add("TR178x39.6", 205, 177, 16.8, 9.4, 19.7);
            teeTR.Add("TR178x45.4", 254, 176, 16.4, 9.5, 20.1);
            teeTR.Add("TR178x50.6", 255, 178, 18.3, 10.5, 19.8);
            teeTR.Add("TR178x55.2", 256, 180, 19.9, 11.4, 20.1);
            teeTR.Add("TR178x60.8", 257, 182, 21.7, 13.0, 19.6);
            // TR178x66.9 jumps to first values near 370, up from 257. Its fifth value, 17.0, is
            // lower than the 19.6 of the row before. In this table the fifth value moves in both
            // directions between rows and does not follow a stepped scale.
            teeTR.Add("TR178x66.9", 369, 178, 18.0, 11.2, 17.0);
            teeTR.Add("TR178x74.0", 370, 180, 19.8, 12.3, 16.7);
            teeTR.Add("TR178x81.0", 371, 182, 21.8, 13.3, 18.2);
            teeTR.Add("TR178x89.6", 373, 184, 23.9, 15.0, 17.4);
            teeTR.Add("TR178x98.3", 374, 186, 26.2, 16.4, 16.7);
            teeTR.Add("TR203x19.4", 140, 199, 8.8, 6.4, 18.2);
            teeTR.Add("TR203x23.1", 140, 202, 11.2, 7.0, 17.4);
            teeTR.Add("TR203x26.7", 177, 201, 10.9, 7.5, 17.7);
            teeTR.Add("TR203x29.8", 178, 203, 12.8, 7.8, 17.4);
            teeTR.Add("TR203x33.6", 179, 205, 14.4, 8.8, 17.4);
            teeTR.Add("TR203x37.3", 180, 207, 16.0, 9.7, 17.4);
            teeTR.Add("TR203x42.4", 181, 209, 18.2, 10.9, 16.7);
            teeTR.Add("TR203x49.8", 260, 207, 16.9, 10.0, 18.1);
            teeTR.Add("TR203x57.2", 261, 210, 19.3, 11.6, 17.2);
            teeTR.Add("TR203x66.3", 263, 213, 22.2, 13.3, 17.5);
            teeTR.Add("TR203x74.4", 265, 216, 25.0, 14.9, 17.9);
            teeTR.Add("TR229x26.1", 152, 225, 10.8, 7.6, 17.8);
            teeTR.Add("TR229x29.8", 153, 227, 13.3, 8.0, 16.9);
            teeTR.Add("TR229x34.3", 154, 229, 15.4, 9.1, 16.4);
            teeTR.Add("TR229x37.1", 190, 228, 14.5, 9.0, 17.3);
            teeTR.Add("TR229x41.0", 191, 230, 16.0, 9.9, 17.3);
            teeTR.Add("TR229x44.7", 192, 232, 17.7, 10.5, 17.3);
            teeTR.Add("TR229x48.4", 193, 233, 19.1, 11.4, 17.4);
            teeTR.Add("TR229x52.7", 194, 235, 20.6, 12.6, 17.5);
            teeTR.Add("TR229x56.7", 280, 231, 17.3, 10.8, 17.7);
            teeTR.Add("TR229x64.3", 282, 234, 19.6, 12.2, 16.9);
            teeTR.Add("TR229x72.4", 283, 236, 22.1, 13.6, 17.6);
            teeTR.Add("TR229x79.0", 284, 238, 23.9, 15.0, 17.4);
            teeTR.Add("TR229x88.6", 286, 241, 26.9, 16.6, 17.6);
            teeTR.Add("TR267x32.9", 165, 262, 11.4, 8.9, 18.8);
            teeTR.Add("TR267x37.3", 166, 265, 13.6, 9.7, 19.7);
            teeTR.Add("TR267x42.4", 166, 267, 16.5, 10.3, 18.5);
            teeTR.Add("TR267x46.2", 209, 267, 15.6, 10.2, 19.4);
            teeTR.Add("TR267x50.6", 210, 268, 17.4, 10.9, 19.1);
            teeTR.Add("TR267x54.2", 211, 270, 18.8, 11.6, 19.3);
            teeTR.Add("TR267x61.8", 212, 272, 21.2, 13.1, 18.5);
            teeTR.Add("TR267x69.4", 214, 275, 23.6, 14.7, 19.3);
            teeTR.Add("TR267x75.5", 312, 271, 20.3, 12.7, 19.4);
            teeTR.Add("TR267x82.6", 313, 273, 22.2, 14.0, 19.1);
            teeTR.Add("TR267x90.7", 315, 275, 24.4, 15.2, 18.5);
            teeTR.Add("TR267x98.3", 316, 277, 26.3, 16.5, 19.7);
            teeTR.Add("TR267x109.4", 318, 280, 29.2, 18.3, 18.4);
            teeTR.Add("TR305x41.0", 178, 299, 12.8, 10, 20.5);
            teeTR.Add("TR305x46.1", 179, 301, 15, 10.9, 20.0);
            teeTR.Add("TR305x50.6", 228, 301, 14.9, 10.5, 20.1);
            teeTR.Add("TR305x56.7", 228, 304, 17.3, 11.2, 19.2);
            teeTR.Add("TR305x62.8", 229, 306, 19.6, 11.9, 20.1);
            teeTR.Add("TR305x69.9", 230, 309, 22.2, 13.1, 19.1);
            teeTR.Add("TR305x77.5", 324, 306, 19.1, 12.7, 19.0);
            teeTR.Add("TR305x87.1", 325, 308, 21.6, 14.0, 19.7);
            teeTR.Add("TR305x97.7", 327, 311, 24.4, 15.4, 20.1);
            teeTR.Add("TR305x108.9", 328, 314, 27.7, 16.5, 19.9);
            teeTR.Add("TR305x121.0", 329, 318, 31.0, 17.9, 19.8);
            teeTR.Add("TR343x62.8", 253, 339, 16.3, 11.7, 18.7);
            teeTR.Add("TR343x69.9", 254, 342, 18.9, 12.4, 17.6);
            teeTR.Add("TR343x79.0", 254, 344, 21.1, 13.1, 18.6);
            teeTR.Add("TR343x85.1", 256, 347, 23.6, 14.5, 17.7);
            teeTR.Add("TR343x108.9", 355, 348, 24.8, 15.4, 18.1);
            teeTR.Add("TR343x120.0", 356, 350, 27.4, 16.8, 18.6);
            teeTR.Add("TR343x132.2", 358, 353, 30.2, 18.4, 17.4);
            teeTR.Add("TR381x73.4", 265, 377, 17.0, 13.2, 19.5);
            teeTR.Add("TR381x80.5", 266, 379, 19.3, 13.8, 20.7);
            teeTR.Add("TR381x86.6", 267, 381, 21.6, 14.4, 19.7);
            teeTR.Add("TR381x92.2", 267, 383, 23.6, 14.9, 19.3);
            teeTR.Add("TR381x98.3", 268, 385, 25.4, 15.6, 19.1);
            teeTR.Add("TR381x128.6", 381, 387, 27.1, 16.6, 20.5);
            teeTR.Add("TR381x142.3", 382, 390, 30.1, 18.0, 19.1);
            teeTR.Add("TR381x157.0", 384, 393, 33.4, 19.7, 20.6);
            teeTR.Add("TR419x87.6", 292, 417, 18.8, 14.0, 21.2);
            teeTR.Add("TR419x97.2", 294, 420, 21.7, 14.7, 21.2);
            teeTR.Add("TR419x105.3", 293, 423, 24.4, 15.4, 20.1);
            teeTR.Add("TR419x113.4", 294, 425, 26.8, 16.1, 20.8);
            // In the largest groups, the first value jumps into the 400s partway through. This
            // happens at TR419x149.4, after values near 292 to 294, and at TR457x171.2, after
            // values from 304 to 309. The fifth value rises to between 28.3 and 29.2 in that last
            // TR457 family.
            teeTR.Add("TR419x149.4", 400, 428, 29.2, 18.2, 20.0);
            teeTR.Add("TR419x164.6", 401, 431, 32.4, 19.7, 20.0);
            teeTR.Add("TR419x179.3", 403, 434, 35.6, 21.1, 20.0);
            teeTR.Add("TR457x100.8", 304, 451, 20.1, 15.2, 22.8);
            teeTR.Add("TR457x111.9", 304, 455, 23.9, 15.9, 23.7);
            teeTR.Add("TR457x119.0", 305, 457, 25.9, 16.5, 23.3);
            teeTR.Add("TR457x126.6", 306, 459, 27.9, 17.3, 22.9);
            teeTR.Add("TR457x135.7", 307, 461, 30.0, 18.4, 24.0);
            teeTR.Add("TR457x144.3", 308, 463, 32.0, 19.4, 23.6);
            teeTR.Add("TR457x156.5", 309, 466, 34.5, 21.1, 24.2);
            teeTR.Add("TR457x171.2", 418, 456, 32.0, 19.3, 28.3);
            teeTR.Add("TR457x182.3", 419, 458, 34.3, 20.3, 29.2);
            teeTR.Add("TR457x193.5", 420, 461, 36.6, 21.3, 28.5);
            teeTR.Add("TR457x208.7", 422, 464, 39.9, 22.5, 28.4);
            teeTR.Add("TR457x223.3", 423, 467, 42.7, 24.0, 28.7);
            //Brazil
            TeeNorm teeT = Norms.AddTeeNorm(Regions.GetOrNull("Br"), "T", "Welded Tees");
            // The Br table passes 0 as the fifth value in every row, and those are the only zeros
            // in the file. In every row the third and fourth values are equal, as are the first
            // and second: TE80x8 stores 80, 80, 6.3, 6.3. Row names begin with TE although the
            // code passed is T.
            teeT.Add("TE80x8", 80, 80, 6.3, 6.3, 0);
            teeT.Add("TE100x12", 100, 100, 8, 8, 0);
            teeT.Add("TE125x15", 125, 125, 8, 8, 0);
            teeT.Add("TE150x18", 150, 150, 8, 8, 0);
            teeT.Add("TE175x21", 175, 175, 8, 8, 0);
            teeT.Add("TE200x29", 200, 200, 9.5, 9.5, 0);
            teeT.Add("TE250x37", 250, 250, 9.5, 9.5, 0);
            teeT.Add("TE300x44", 300, 300, 9.5, 9.5, 0);
            // The Sk region gets the code T here, the same string used by the Br table before it
            // and the Ru table after it. Those three registrations share a code and differ only in
            // region and text. Row names give the second stored value first: T50x100 stores 100
            // then 50, the reverse of the name.
            TeeNorm teeTSk = Norms.AddTeeNorm(Regions.GetOrNull("Sk"), "T", "Half I-Beams with Parallel Flanges");
            // Rows are ordered by the name's first number, which runs from 50 to 404. Rows that
            // share that number are in no fixed order of first value; for example, T122x252 comes
            // before T122x175, and T125x255 comes before T125x125.
            teeTSk.Add("T50x100", 100, 50, 8, 6, 10);
            teeTSk.Add("T62.5x125", 125, 62, 9, 6.5, 10);
            teeTSk.Add("T75x75", 75, 75, 7, 5, 8);
            teeTSk.Add("T75x100", 100, 75, 9, 8, 11);
            teeTSk.Add("T75x150", 150, 75, 10, 7, 11);
            teeTSk.Add("T97x150", 150, 97, 9, 6, 13);
            teeTSk.Add("T100x100", 100, 100, 8, 5.5, 11);
            teeTSk.Add("T100x200", 200, 100, 12, 8, 13);
            teeTSk.Add("T100x204", 204, 100, 12, 12, 13);
            teeTSk.Add("T104x202", 202, 104, 16, 10, 13);
            teeTSk.Add("T122x252", 252, 122, 11, 11, 16);
            teeTSk.Add("T122x175", 175, 122, 11, 7, 16);
            teeTSk.Add("T124x249", 249, 124, 13, 8, 16);
            teeTSk.Add("T124x124", 124, 124, 8, 5, 12);
            teeTSk.Add("T125x250", 250, 125, 14, 9, 16);
            teeTSk.Add("T125x255", 255, 125, 14, 14, 16);
            teeTSk.Add("T125x125", 125, 125, 9, 6, 12);
            teeTSk.Add("T147x302", 302, 147, 12, 12, 18);
            teeTSk.Add("T147x200", 200, 147, 12, 8, 18);
            teeTSk.Add("T149x299", 299, 149, 14, 9, 18);
            teeTSk.Add("T149x201", 201, 149, 14, 9, 18);
            teeTSk.Add("T149x149", 149, 149, 8, 5.5, 13);
            teeTSk.Add("T150x300", 300, 150, 15, 10, 18);
            teeTSk.Add("T150x305", 305, 150, 15, 15, 18);
            teeTSk.Add("T150x150", 150, 150, 9, 6.5, 13);
            teeTSk.Add("T152x301", 301, 152, 17, 11, 18);
            teeTSk.Add("T168x249", 249, 168, 12, 8, 20);
            teeTSk.Add("T169x351", 351, 169, 13, 13, 20);
            teeTSk.Add("T170x250", 250, 170, 14, 9, 20);
            teeTSk.Add("T172x354", 354, 172, 16, 16, 20);
            teeTSk.Add("T172x348", 348, 172, 16, 10, 20);
            teeTSk.Add("T173x174", 174, 173, 9, 6, 14);
            teeTSk.Add("T175x357", 357, 175, 19, 19, 20);
            teeTSk.Add("T175x175", 175, 175, 11, 7, 14);
            teeTSk.Add("T175x350", 350, 175, 19, 12, 20);
            teeTSk.Add("T193x299", 299, 193, 14, 9, 22);
            teeTSk.Add("T194x402", 402, 194, 15, 15, 22);
            teeTSk.Add("T195x300", 300, 195, 16, 10, 22);
            teeTSk.Add("T196x199", 199, 196, 11, 7, 16);
            teeTSk.Add("T197x398", 398, 197, 18, 11, 22);
            teeTSk.Add("T197x405", 405, 197, 18, 18, 22);
            teeTSk.Add("T200x400", 400, 200, 21, 13, 22);
            teeTSk.Add("T200x408", 408, 200, 21, 21, 22);
            teeTSk.Add("T200x200", 200, 200, 13, 8, 16);
            teeTSk.Add("T203x403", 403, 203, 24, 16, 22);
            teeTSk.Add("T207x405", 405, 207, 28, 18, 22);
            teeTSk.Add("T214x407", 407, 214, 35, 20, 22);
            teeTSk.Add("T217x299", 299, 217, 15, 10, 24);
            teeTSk.Add("T220x300", 300, 220, 18, 11, 24);
            teeTSk.Add("T223x199", 199, 223, 12, 8, 18);
            teeTSk.Add("T225x200", 200, 225, 14, 9, 18);
            teeTSk.Add("T229x417", 417, 229, 50, 30, 22);
            teeTSk.Add("T241x300", 300, 241, 15, 11, 26);
            teeTSk.Add("T244x300", 300, 244, 18, 11, 26);
            teeTSk.Add("T248x199", 199, 248, 14, 9, 20);
            teeTSk.Add("T249x432", 432, 249, 70, 45, 22);
            teeTSk.Add("T250x200", 200, 250, 16, 10, 20);
            teeTSk.Add("T253x201", 201, 253, 19, 11, 20);
            teeTSk.Add("T291x300", 300, 291, 17, 12, 28);
            teeTSk.Add("T294x300", 300, 294, 20, 12, 28);
            teeTSk.Add("T297x302", 302, 297, 23, 14, 28);
            teeTSk.Add("T298x199", 199, 298, 15, 10, 22);
            teeTSk.Add("T300x200", 200, 300, 17, 11, 22);
            teeTSk.Add("T303x201", 201, 303, 20, 12, 22);
            teeTSk.Add("T306x202", 202, 306, 23, 13, 22);
            teeTSk.Add("T346x300", 300, 346, 20, 13, 28);
            teeTSk.Add("T350x300", 300, 350, 24, 13, 28);
            teeTSk.Add("T354x302", 302, 354, 28, 15, 28);
            teeTSk.Add("T396x300", 300, 396, 22, 14, 28);
            teeTSk.Add("T400x300", 300, 400, 26, 14, 28);
            teeTSk.Add("T404x302", 302, 404, 30, 16, 28);
            // TB under the Sk region uses the same code as the Bs TB table and a four-number name.
            // The first two numbers give the second and first stored values, and the last two give
            // the fourth and third. TB50x100x6x8 stores 100, 50, 8, 6, so each pair in the name is
            // in reverse order compared with the Add arguments.
            TeeNorm teeTBSk = Norms.AddTeeNorm(Regions.GetOrNull("Sk"), "TB", "Structural Tees (Cut Tees)");
            // Most rows here repeat the values of a row in the Sk T table above. TB50x100x6x8 and
            // T50x100 both store 100, 50, 8, 6, 10. Some pairs differ: TB75x100x6x9 has a fourth
            // value of 6 where T75x100 has 8, and TB100x150x6x9 has a second value of 100 where
            // T97x150 has 97.
            teeTBSk.Add("TB50x100x6x8", 100, 50, 8, 6, 10);
            teeTBSk.Add("TB62.5x125x6.5x9", 125, 62.5, 9, 6.5, 10);
            teeTBSk.Add("TB75x75x5x7", 75, 75, 7, 5, 8);
            teeTBSk.Add("TB75x100x6x9", 100, 75, 9, 6, 11);
            teeTBSk.Add("TB75x150x7x10", 150, 75, 10, 7, 11);
            teeTBSk.Add("TB100x100x5.5x8", 100, 100, 8, 5.5, 11);
            teeTBSk.Add("TB100x150x6x9", 150, 100, 9, 6, 13);
            teeTBSk.Add("TB100x200x8x12", 200, 100, 12, 8, 13);
            teeTBSk.Add("TB100x204x12x12", 204, 100, 12, 12, 13);
            teeTBSk.Add("TB104x202x10x16", 202, 104, 16, 10, 13);
            teeTBSk.Add("TB124x124x5x8", 124, 124, 8, 5, 12);
            teeTBSk.Add("TB125x125x6x9", 125, 125, 9, 6, 12);
            teeTBSk.Add("TB122x175x7x11", 175, 122, 11, 7, 16);
            teeTBSk.Add("TB122x252x11x11", 252, 122, 11, 11, 16);
            teeTBSk.Add("TB124x249x8x13", 249, 124, 13, 8, 16);
            teeTBSk.Add("TB125x250x9x14", 250, 125, 14, 9, 16);
            teeTBSk.Add("TB125x255x14x14", 255, 125, 14, 14, 16);
            teeTBSk.Add("TB149x149x5.5x8", 149, 149, 8, 5.5, 13);
            teeTBSk.Add("TB150x150x6.5x9", 150, 150, 9, 6.5, 13);
            teeTBSk.Add("TB147x200x8x12", 200, 147, 12, 8, 18);
            teeTBSk.Add("TB149x201x9x14", 201, 149, 14, 9, 18);
            teeTBSk.Add("TB147x302x12x12", 302, 147, 12, 12, 18);
            teeTBSk.Add("TB149x299x9x14", 299, 149, 14, 9, 18);
            teeTBSk.Add("TB150x300x10x15", 300, 150, 15, 10, 18);
            teeTBSk.Add("TB150x305x15x15", 305, 150, 15, 15, 18);
            teeTBSk.Add("TB152x301x11x17", 301, 152, 17, 11, 18);
            teeTBSk.Add("TB173x174x6x9", 174, 173, 9, 6, 14);
            teeTBSk.Add("TB175x175x7x11", 175, 175, 11, 7, 14);
            teeTBSk.Add("TB168x249x8x12", 249, 168, 12, 8, 20);
            teeTBSk.Add("TB170x250x9x14", 250, 170, 14, 9, 20);
            teeTBSk.Add("TB172x348x10x16", 348, 172, 16, 10, 20);
            teeTBSk.Add("TB172x354x16x16", 354, 172, 16, 16, 20);
            teeTBSk.Add("TB175x350x12x19", 350, 175, 19, 12, 20);
            teeTBSk.Add("TB175x357x19x19", 357, 175, 19, 19, 20);
            // TB169x351x13x13 comes after TB175x357x19x19 instead of sitting with the lower first
            // numbers, so rows here are grouped loosely rather than sorted by name. Its third and
            // fourth values are equal at 13, so the name's last two numbers match them in either
            // order.
            teeTBSk.Add("TB169x351x13x13", 351, 169, 13, 13, 20);
            teeTBSk.Add("TB198x199x7x11", 199, 198, 11, 7, 16);
            teeTBSk.Add("TB200x200x8x13", 200, 200, 13, 8, 16);
            teeTBSk.Add("TB193x299x9x14", 299, 193, 14, 9, 22);
            teeTBSk.Add("TB195x300x10x16", 300, 195, 16, 10, 22);
            teeTBSk.Add("TB194x402x15x15", 402, 194, 15, 15, 22);
            teeTBSk.Add("TB197x398x11x18", 398, 197, 18, 11, 22);
            teeTBSk.Add("TB197x405x18x18", 405, 197, 18, 18, 22);
            teeTBSk.Add("TB200x400x13x21", 400, 200, 21, 13, 22);
            teeTBSk.Add("TB200x408x21x21", 408, 200, 21, 21, 22);
            teeTBSk.Add("TB203x403x16x24", 403, 203, 24, 16, 22);
            teeTBSk.Add("TB207x405x18x28", 405, 207, 28, 18, 22);
            teeTBSk.Add("TB214x407x20x35", 407, 214, 35, 20, 22);
            teeTBSk.Add("TB229x417x30x50", 417, 229, 50, 30, 22);
            teeTBSk.Add("TB249x432x45x70", 432, 249, 70, 45, 22);
            teeTBSk.Add("TB223x199x8x12", 199, 223, 12, 8, 18);
            teeTBSk.Add("TB225x200x9x14", 200, 225, 14, 9, 18);
            teeTBSk.Add("TB217x299x10x15", 299, 217, 15, 10, 24);
            teeTBSk.Add("TB220x300x11x18", 300, 220, 18, 11, 24);
            teeTBSk.Add("TB248x199x9x14", 199, 248, 14, 9, 20);
            teeTBSk.Add("TB250x200x10x16", 200, 250, 16, 10, 20);
            teeTBSk.Add("TB253x201x11x19", 201, 253, 19, 11, 20);
            teeTBSk.Add("TB241x300x11x15", 300, 241, 15, 11, 26);
            teeTBSk.Add("TB244x300x11x18", 300, 244, 18, 11, 26);
            teeTBSk.Add("TB298x199x10x15", 199, 298, 15, 10, 22);
            teeTBSk.Add("TB300x200x11x17", 200, 300, 17, 11, 22);
            teeTBSk.Add("TB303x201x12x20", 201, 303, 20, 12, 22);
            teeTBSk.Add("TB306x202x13x23", 202, 306, 23, 13, 22);
            teeTBSk.Add("TB291x300x12x17", 300, 291, 17, 12, 28);
            teeTBSk.Add("TB294x300x12x20", 300, 294, 20, 12, 28);
            teeTBSk.Add("TB297x302x14x23", 302, 297, 23, 14, 28);
            teeTBSk.Add("TB346x300x13x20", 300, 346, 20, 13, 28);
            teeTBSk.Add("TB350x300x13x24", 300, 350, 24, 13, 28);
            teeTBSk.Add("TB354x302x15x28", 302, 354, 28, 15, 28);
            teeTBSk.Add("TB396x300x14x22", 300, 396, 22, 14, 28);
            teeTBSk.Add("TB400x300x14x26", 300, 400, 26, 14, 28);
            teeTBSk.Add("TB404x302x16x30", 302, 404, 30, 16, 28);
            // The Ru table uses the code T again and names each row with a size number, then ST
            // and a running index, from T10ST1 to T50ST2. Within each size group the second value
            // grows with the index. The first value stays close to one figure per group, such as
            // 150 for T10 and 400 for T50.
            TeeNorm teeTRu = Norms.AddTeeNorm(Regions.GetOrNull("Ru"), "T", "Round Edged Tees (Hot Rolled)");
            teeTRu.Add("T10ST1", 150, 95.9, 8.5, 5.8, 13);
            teeTRu.Add("T10ST2", 150, 97, 9.6, 5.8, 13);
            teeTRu.Add("T11.5ST1", 155, 110.5, 9.5, 6.3, 14);
            teeTRu.Add("T11.5ST2", 155.2, 112, 11, 6.5, 14);
            teeTRu.Add("T13ST1", 180, 125.4, 10.2, 6.8, 16);
            teeTRu.Add("T13ST2", 180.3, 126.8, 11.6, 7.1, 16);
            teeTRu.Add("T15ST1", 200, 145.5, 11.2, 7.5, 18);
            teeTRu.Add("T15ST2", 200.2, 147.3, 13, 7.7, 18);
            teeTRu.Add("T15ST3", 201.1, 148.9, 14.6, 8.6, 18);
            teeTRu.Add("T17.5ST1", 250, 169.3, 12.8, 8.5, 20);
            teeTRu.Add("T17.5ST2", 250.9, 170.5, 14, 9.4, 20);
            teeTRu.Add("T17.5ST3", 250.9, 172.5, 16, 9.4, 20);
            teeTRu.Add("T20ST1", 300, 194.3, 14.2, 9.5, 22);
            // T20ST3 is added before T20ST2, and T25ST3 likewise comes before T25ST2, so the index
            // in the name does not give the insertion order. In each pair the ST3 row has the
            // larger first and fourth values, 302 and 11.5 against 300 and 9.5. Its second and
            // third values are the same as those of ST2.
            teeTRu.Add("T20ST3", 302, 195.9, 15.8, 11.5, 22);
            teeTRu.Add("T20ST2", 300, 195.9, 15.8, 9.5, 22);
            teeTRu.Add("T20ST4", 302, 198.8, 18.7, 11.5, 22);
            teeTRu.Add("T25ST1", 300, 242.1, 15, 10.4, 26);
            teeTRu.Add("T25ST3", 303.8, 244.9, 17.8, 14.2, 26);
            teeTRu.Add("T25ST2", 300, 244.9, 17.8, 10.4, 26);
            teeTRu.Add("T25ST4", 303.8, 248.1, 21, 14.2, 26);
            teeTRu.Add("T30ST1", 320, 289.7, 17, 11.6, 28);
            teeTRu.Add("T30ST2", 320, 292.3, 19.6, 11.6, 28);
            teeTRu.Add("T30ST3", 321.4, 294.2, 21.5, 13, 28);
            teeTRu.Add("T30ST4", 325.9, 294.2, 21.5, 17.5, 28);
            teeTRu.Add("T30ST5", 325.9, 298.2, 25.5, 17.5, 28);
            teeTRu.Add("T35ST1", 320, 341.5, 19.2, 12.8, 30);
            teeTRu.Add("T35ST2", 320.3, 344.7, 22.4, 13.1, 30);
            teeTRu.Add("T35ST3", 321.7, 347, 24.7, 14.5, 30);
            teeTRu.Add("T35ST4", 323.2, 349.5, 27.2, 16, 30);
            teeTRu.Add("T35ST5", 324.7, 352, 29.7, 17.5, 30);
            // T35ST6 repeats the second and third values of T35ST5, 352 and 29.7. It differs only
            // in its larger first and fourth values, 327.7 and 20.5 against 324.7 and 17.5. T30ST4
            // and T30ST3 differ in the same way, so rows within a size group can vary in just
            // those two fields.
            teeTRu.Add("T35ST6", 327.7, 352, 29.7, 20.5, 30);
            teeTRu.Add("T40ST1", 340, 389.6, 21, 14.5, 32);
            teeTRu.Add("T40ST2", 340, 391.1, 24.5, 14.5, 32);
            teeTRu.Add("T40ST3", 341.5, 395.6, 27, 16, 32);
            teeTRu.Add("T45ST1", 360, 441, 23, 16, 36);
            teeTRu.Add("T45ST2", 360, 445, 27, 16, 36);
            teeTRu.Add("T45ST3", 361.5, 447.5, 29.5, 17.5, 36);
            teeTRu.Add("T50ST1", 400, 489, 25, 17, 36);
            // This is the final Add call; when it returns, the static constructor ends and every
            // table above has been passed to Norms. A new table placed before the closing brace
            // follows the same pattern. Its position affects only the order in which its rows are
            // added.
            teeTRu.Add("T50ST2", 400, 493, 29, 17, 36);
        }

        #endregion
    }
}
