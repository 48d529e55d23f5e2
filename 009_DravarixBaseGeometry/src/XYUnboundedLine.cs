namespace Dravarix.Base.Geometry {
    /// <summary>
    /// An unbounded line of infinite length in xy plane.
    /// </summary>
    public struct XYUnboundedLine {
        public IXYPosition Anchor {
            get;
        }

        public IXYPosition Direction {
            get;
        }

        public XYUnboundedLine(IXYPosition anchor, IXYPosition direction) {
            this.Anchor = anchor;
            this.Direction = direction;
        }
    }
}
