/*
 * Plain data holder for a rectangular extent: a height and width plus an origin point given as y
 * and x, all starting at zero.
 */
namespace Migration.XMLPackage.SchemDesign
{
    public class paramextent
    {
        public double height { get; set; } // 高度
        public double width { get; set; }  // 宽度

        // 原点坐标(y,x)
        public double y { get; set; }
        public double x { get; set; }

        public paramextent()
        {
            this.height = 0;
            this.width = 0;
            this.y = 0;
            this.x = 0;
        }
    }

}
