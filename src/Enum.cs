/*
 * Named options for chart settings: gradient direction, chart kind, placement, scatter marker
 * shape and how a background image is laid out.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace NORSALIO
{
    public enum GradientDirection
    {
        Vertical,
        Horizontal
    }    
   
    public enum ChartType
    {
        Line,
        Bar,
        Pie,
        Scatter
    }
   
    /// <summary>
    /// Legend layout switches on these, and Bottom also serves as its fallback.
    /// </summary>
    public enum Position
    {
        Top,
        Left,
        Right,
        Bottom
    }

    public enum ScatterShape
    {
        Diamond,
        Triangle,
        Square,
        Circle
    }
   
    public enum ImageStyle
    {
        Stretched,
        Centered
    }    
}
