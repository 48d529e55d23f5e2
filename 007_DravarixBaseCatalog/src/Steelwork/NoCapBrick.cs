using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Utils;
using System.Drawing;

namespace Dravarix.Base.Catalog.Steelwork
{
    /// <summary>
    /// A brick that can be used as the last brick in a row to indicate
    /// that the position at the end of the row is open and may later be
    /// extended e.g. with another row.
    /// </summary>
    public class NoCapBrick : Brick, IPicturedCentralBrick
    {
        private NoCapBrick()
            : base("No Cap")
        {
            AddPredecessor(StartBrick.Any);
            AddSuccessor(SteelEndBricks.UnconnectedEnd);

            GetPic = Picturing.GetNoItem;
        }

        public static NoCapBrick Default = new NoCapBrick();

        public System.Func<Bitmap> GetPic { get; set; }
    }
}
