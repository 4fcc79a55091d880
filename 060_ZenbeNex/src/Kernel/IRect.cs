namespace ZenbeNex.Kernel
{
    /// <summary>
    /// definition Coordinate X1,Y1,X2,Y2
    /// and given width and height (X2-X1,Y2-Y1) as allways positive
    /// </summary>
    public interface IRect
    {
        /// <summary>
        /// Width and Height have no setters and are derived from the corners.
        /// </summary>
        double X1 { get; set; }

        double Y1 { get; set; }

        double X2 { get; set; }

        double Y2 { get; set; }

        double Width { get; }

        double Height { get; }
    }
}
