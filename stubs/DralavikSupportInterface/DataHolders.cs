// Stand-in for the customer's support library DRALAVIK.Support.Interface: plain data holders that a
// caller fills to describe a support for part 003.
using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace DRALAVIK.Support.Interface
{
    public class Point : IPoint
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }

    public class CoorSys : ICoorSys
    {
        public Vector3D X { get; set; } = new Vector3D(1, 0, 0);
        public Vector3D Z { get; set; } = new Vector3D(0, 0, 1);
    }

    public class Pipe : Point, IPipe
    {
        public double Diameter { get; set; }
        public double Zangle { get; set; }
        public ICoorSys Orientation { get; set; } = new CoorSys();
    }

    public class Part : IPart
    {
        public IPoint Position { get; set; } = new Point();
        public string PartNo { get; set; } = "";
        public string OrderPartNo { get; set; } = "";
        public string Description { get; set; } = "";
        public double E_Dim { get; set; }
        public double Length { get; set; }
        public double Width { get; set; }
        public double PipeDiameter { get; set; }
        public int Ori { get; set; }
        public int Ori_Bottom { get; set; }
        public int Rot90 { get; set; }
        public int No { get; set; }
    }

    public class Support : ISupport
    {
        public IPipe Pipe { get; set; } = new Pipe();
        public double Height { get; set; }
        public List<IPart> PartList { get; set; } = new List<IPart>();
        IEnumerable<IPart> ISupport.PartList => PartList;
    }
}
