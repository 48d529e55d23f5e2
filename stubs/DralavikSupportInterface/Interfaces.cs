// Stand-in for the customer's support library DRALAVIK.Support.Interface: the members that part 003
// reads of a support and its parts, nothing more. The real library is outside code that can't be had.
using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace DRALAVIK.Support.Interface
{
    public interface IPoint
    {
        double X { get; }
        double Y { get; }
        double Z { get; }
    }

    /// <summary>Axes of a coordinate system.</summary>
    public interface ICoorSys
    {
        Vector3D X { get; }
        Vector3D Z { get; }
    }

    /// <summary>The pipe a support carries: its centre, outside diameter, axes and turn (degrees) around Z.</summary>
    public interface IPipe : IPoint
    {
        double Diameter { get; }
        double Zangle { get; }
        ICoorSys Orientation { get; }
    }

    /// <summary>One line of a support's part list; positions are relative to the pipe, Z downwards.</summary>
    public interface IPart
    {
        IPoint Position { get; }
        string PartNo { get; }
        string OrderPartNo { get; }
        string Description { get; }
        double E_Dim { get; }
        double Length { get; }
        double Width { get; }
        double PipeDiameter { get; }
        int Ori { get; }
        int Ori_Bottom { get; }
        int Rot90 { get; }
        int No { get; }
    }

    public interface ISupport
    {
        IPipe Pipe { get; }
        double Height { get; }
        IEnumerable<IPart> PartList { get; }
    }
}
