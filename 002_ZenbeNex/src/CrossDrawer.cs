/*
 * Holds the pixel coordinates of a cross made of one horizontal and one vertical segment, plus the
 * size of an ellipse drawn with it. DrawUtil.DrawCenterCross draws both lines and uses
 * HorizontalStartX and VerticalStartY as the ellipse's top-left corner.
 */
namespace ZenbeNex
{
    public class CrossDrawer
    {
        public CrossDrawer(float hx0, float hy0, float hx1, float hy1, float vx0, float vy0, float vx1, float vy1)
        {
            HorizontalStartX = hx0;
            HorizontalStartY = hy0;
            HorizontalEndX = hx1;
            HorizontalEndY = hy1;
            VerticalStartX = vx0;
            VerticalStartY = vy0;
            VerticalEndX = vx1;
            VerticalEndY = vy1;

            // The ellipse size starts at zero and has to be set through the properties.
            Width = 0;
            Height = 0; 
        }
        public float HorizontalStartX { get; set; }           
        public float HorizontalStartY { get; set; }           
        public float HorizontalEndX { get; set; }             
        public float HorizontalEndY { get; set; }             
        public float VerticalStartX { get; set; }             
        public float VerticalStartY { get; set; }            
        public float VerticalEndX { get; set; }               
        public float VerticalEndY { get; set; }            
        public float Width { get; set; }                      
        public float Height { get; set; }   
    }
}
