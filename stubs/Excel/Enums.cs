// Stand-in for the Excel interop enumerations that 001 names (Excel itself is an outside program).
namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0,
    }

    public enum XlHAlign
    {
        xlHAlignCenter = -4108,
        xlHAlignGeneral = 1,
        xlHAlignLeft = -4131,
        xlHAlignRight = -4152,
    }
}

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1,
    }

    public enum XlColorIndex
    {
        xlColorIndexAutomatic = -4105,
    }

    public enum XlCellType
    {
        xlCellTypeLastCell = 11,
    }
}
