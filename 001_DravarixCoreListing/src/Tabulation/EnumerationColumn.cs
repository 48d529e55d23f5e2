/*
 * Numbers rows in a table with letters (A, B, … Z, AA) or integers, depending on Mode. Its
 * counters persist across calls. GetHeader resets them, and EnterSubtable resets or advances them
 * according to the mode. EnterSubtable must run before GetContent, because the position given to a
 * finalized row is written into the Labels of each of its records under the current subtable's
 * table. Rows are numbered in the order GetContent is called.
 */
using System.Collections.Generic;
using System;
using System.Text;
using Dravarix.Base.Catalog.Listing;
using Dravarix.Base.Utils.App;

namespace Dravarix.Core.Listing.Tabulation
{
    public class EnumerationColumn : IColumn
    {
        public EnumerationColumn(string headerResourceKey, EnumerationMode mode)
        {
            this.GetHeaderResourceKey = _ => headerResourceKey;
            this.Mode = mode;
        }

        public Func<IReportConfig, string> GetHeaderResourceKey { get; }

        /// <summary>
        /// Set by EnterSubtable. GetContent reads its Table to key the labels.
        /// </summary>
        public ISubtable CurrentSubtable { get; set; }

        public EnumerationMode Mode { get; set; }

        /// <summary>
        /// The letter and number sequences are counted separately, so in split modes pipework
        /// letters do not use up steelwork numbers.
        /// </summary>
        public int LetterCounter { get; set; }
        public int NumberCounter { get; set; }

        public bool IsRequiredBy(IEnumerable<ISubtable> subtables, IReportConfig reportConfig)
        {
            return true;
        }

        public Cell GetHeader(IReportConfig reportConfig)
        {
            // PreparedTabular builds headers before any subtable, so each tabular starts again at
            // A and 1.
            this.LetterCounter = 0;
            this.NumberCounter = 0;
            return new Cell(reportConfig.GetResource(this.GetHeaderResourceKey(reportConfig)), null, CellAlignment.Right);
        }

        public void EnterSubtable(ISubtable subtable)
        {
            this.CurrentSubtable = subtable;
            switch (this.Mode)
            {
                // These modes restart both sequences in every subtable.
                case EnumerationMode.Split:
                case EnumerationMode.OnlyNumbers:
                case EnumerationMode.OnlyLetters:
                    
                    this.LetterCounter = 0;
                    this.NumberCounter = 0;
                    break;
                
                // These modes continue the counting from the previous subtable.
                case EnumerationMode.SplitNoReset:
                case EnumerationMode.OnlyNumbersNoReset:
                    break;
                case EnumerationMode.OnlyNumbersNextTen:
                    {
                        // Moves the counter to one below the next multiple of ten. For example, 23
                        // gives toGo = 10 - 3 - 1 = 6, so the counter becomes 29 and the next
                        // number is 30. A counter of 20 also moves to 29, and 0 moves to 9, so the
                        // first number is 10.
                        int toGo = 10 - (this.NumberCounter % 10) - 1;
                        this.NumberCounter += toGo;
                    }
                    
                    break;
                default:
                    break;
            }
        }

        public Cell GetContent(IRow row, IReportConfig reportConfig)
        {
            Cell returnCell = new EmptyCell();

            if (row is FinalizedData data)
            {
                switch (this.Mode)
                {
                    case EnumerationMode.Split:
                    case EnumerationMode.SplitNoReset:
                        // Pipework rows get letters and steelwork rows get numbers.
                        switch (data.Pivot.Source)
                        {
                            case Source.Pipework:
                                returnCell = GetLetterCell();
                                break;
                            case Source.Steelwork:
                                returnCell = GetNumberCell();
                                break;
                            case Source.Drawing:
                                // Enumerate automatic numbers from drawing with numbers
                                returnCell = int.TryParse((data.Pivot as IDrawingData)?.OriginalPosition, out _) ? GetNumberCell() : GetLetterCell();
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }
                        break;
                    case EnumerationMode.OnlyNumbersNextTen:
                    case EnumerationMode.OnlyNumbersNoReset:
                    case EnumerationMode.OnlyNumbers:
                        returnCell = GetNumberCell();
                        break;
                    case EnumerationMode.OnlyLetters:
                        returnCell = GetLetterCell();
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // Don't add continuous numbering labels for the drawing labels
                if (data.Pivot.Source != Source.Drawing)
                {
                    foreach (IData dataPart in data.Datas)
                    {
                        dataPart.Labels[this.CurrentSubtable.Table] = returnCell.Value.ToString();
                    }
                }
            }
            else if (row is OnlyEnumerationSupportRow supportRow)
            {
                // A support row uses up a position, but it returns directly, so no labels are
                // written.
                switch (this.Mode)
                {
                    case EnumerationMode.Split:
                    case EnumerationMode.SplitNoReset:
                        switch (supportRow.Source)
                        {
                            case Source.Pipework:
                                return GetLetterCell();
                            case Source.Steelwork:
                                return GetNumberCell();
                            case Source.Drawing:
                                DravarixLog.Warning("Unexpected usage of OnlyEnumerationSupportRow in Drawing");
                                // A drawing source is not expected here; it is logged and
                                // numbered.
                                return GetNumberCell();
                            default:
                                throw new ArgumentOutOfRangeException();
                        }
                    case EnumerationMode.OnlyNumbersNextTen:
                    case EnumerationMode.OnlyNumbersNoReset:
                    case EnumerationMode.OnlyNumbers:
                        return GetNumberCell();
                    case EnumerationMode.OnlyLetters:
                        return GetLetterCell();
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            return returnCell;
        }

        /// <summary>
        /// Converts the counter to bijective base 26. For 28: (27 % 26) = 1 gives B and num becomes
        /// 1; then (0 % 26) gives A, so the result is "AB". 26 gives Z and 27 gives AA.
        /// </summary>
        private Cell GetLetterCell()
        {
            this.LetterCounter++;

            int num = this.LetterCounter;
            StringBuilder sb = new StringBuilder();

            while (num > 0)
            {
                sb.Insert(0, (char)('A' + (num - 1) % 26));
                num = (num - 1) / 26;
            }

            return new Cell(sb.ToString(), null, CellAlignment.Right);
        }

        /// <summary>
        /// The cell value is the int counter itself, not a string.
        /// </summary>
        private Cell GetNumberCell()
        {
            this.NumberCounter++;

            return new Cell(this.NumberCounter, null, CellAlignment.Right);
        }
    }
}
