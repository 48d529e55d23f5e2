/*
 * Start shapes for the steel assembler; None is 0 and the default, followed by A11 to A33 and the
 * One, Parallel and PlusX families.
 */
namespace Dravarix.Base.Catalog.Steelwork.Assembler
{
    public enum StartShape
    {
        None,
        A11,
        A12,
        A13,
        A21,
        A22,
        A23,
        A31,
        A32,
        A33,
        One,
        Two,
        Three,
        ParallelOne,
        ParallelTwo,
        ParallelThree,
        PlusX,
        PlusXTwo,
        PlusXThree
    }
}
