/*
 * Paints a two-color gradient over a rectangle through the native GradientFill call on the
 * Graphics object's device context. The top-left vertex gets startColor, the bottom-right vertex
 * gets endColor, fillDir is passed as the mode, and the native result is returned.
 */
using System;
using System.Drawing;

namespace Microsoft.Drawing
{
    public sealed class GradientFill
    {
        
        public static bool Fill(Graphics gr, Rectangle rc, Color startColor, Color endColor, FillDirection fillDir)
        {

            TRIVERTEX[] tva = new TRIVERTEX[2];
            // For example, rc at (10,20) with size 100×50 gives vertices (10,20) and (110,70).
            tva[0] = new TRIVERTEX(rc.X, rc.Y, startColor);
            tva[1] = new TRIVERTEX(rc.Right, rc.Bottom, endColor);
          
            GRADIENT_RECT[] gra = new GRADIENT_RECT[] { new GRADIENT_RECT(0, 1) };

            IntPtr hdc = gr.GetHdc();
            bool result = Win32Helper.GradientFill(hdc, tva, (uint) tva.Length, gra, (uint) gra.Length, (uint) fillDir);
            // The device context is released before returning so the Graphics can be drawn on
            // again.
            gr.ReleaseHdc(hdc);

            return result;
        }
    }
}
