/*
 * Fills a rectangle with a linear colour blend from a start colour to an end colour, either top to
 * bottom or left to right, by painting thin strips of solid colour.
 */
using System.Drawing;

namespace NORSALIO
{
	internal class ChartGradient
	{

		internal static void FillRectangle(Graphics g,Rectangle rect,Color start,Color end,GradientDirection direction)
		{
            if(direction == GradientDirection.Vertical)
			    DrawVertical(g,rect,start,end);
            else
                DrawHorizontal(g,rect,start,end);
		}

		private static void DrawVertical(Graphics g,Rectangle rect,Color start,Color end)
		{
			int height = rect.Height;//your client area
			// This works out to 1, so each strip is one row high.
			int count = rect.Height/height;
			float color_Red = start.R;
			// Per-row step of each channel; e.g. start red 0, end red 255 and height 255 give a
			// step of 1.
			float diff_Red = ((float)end.R - start.R)/height;
			float color_Green = start.G;
			float diff_Green = ((float)end.G - start.G)/height;
			float color_Blue = start.B;
			float diff_Blue = ((float)end.B - start.B)/height;
			for(int i =0;i<rect.Height;i+=count)  
			{
				g.FillRectangle(new SolidBrush(Color.FromArgb((int)color_Red,(int)color_Green,(int)color_Blue)),rect.Left,i+rect.Top,rect.Width,count);
				// A channel stops moving once it has reached or passed its end value.
				if((diff_Red > 0 && color_Red < end.R) || (diff_Red < 0 && color_Red > end.R)) 
					color_Red+=diff_Red;
				if((diff_Green > 0 && color_Green < end.G) || (diff_Green < 0 && color_Green > end.G)) 
					color_Green+=diff_Green;
				if((diff_Blue > 0 && color_Blue < end.B) || (diff_Blue < 0 && color_Blue > end.B)) 
					color_Blue+=diff_Blue;
			}
		}

		private static void DrawHorizontal(Graphics g,Rectangle rect,Color start,Color end)
		{
			int width = rect.Width;//your client area
			// Same scheme as the vertical fill, stepping per column instead of per row.
			int count = rect.Width/width;
			float color_Red = start.R;
			float diff_Red = ((float)end.R - start.R)/width;
			float color_Green = start.G;
			float diff_Green = ((float)end.G - start.G)/width;
			float color_Blue = start.B;
			float diff_Blue = ((float)end.B - start.B)/width;
			for(int i =0;i<rect.Width;i+=count)  
			{
				g.FillRectangle(new SolidBrush(Color.FromArgb((int)color_Red,(int)color_Green,(int)color_Blue)),i+rect.Left,rect.Top,count,rect.Height);
				if((diff_Red > 0 && color_Red < end.R) || (diff_Red < 0 && color_Red > end.R)) 
					color_Red+=diff_Red;
				if((diff_Green > 0 && color_Green < end.G) || (diff_Green < 0 && color_Green > end.G)) 
					color_Green+=diff_Green;
				if((diff_Blue > 0 && color_Blue < end.B) || (diff_Blue < 0 && color_Blue > end.B)) 
					color_Blue+=diff_Blue;
			}
		}
    }
}
