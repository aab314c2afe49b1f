using System;

using System.Drawing;
using System.Runtime.InteropServices;

namespace Microsoft.Drawing
{
    public struct TRIVERTEX 
    {
	    /// <summary>
	    /// X Coordinate
	    /// </summary>
	    public int x;
	    /// <summary>
	    /// Y Coordinate
	    /// </summary>
	    public int y;
	    /// <summary>
	    /// The red value
	    /// </summary>
	    public ushort Red;
	    /// <summary>
	    /// The green value
	    /// </summary>
	    public ushort Green;
	    /// <summary>
	    /// The blue value
	    /// </summary>
	    public ushort Blue;
	    /// <summary>
	    /// The alpha value
	    /// </summary>
	    public ushort Alpha;

	    /// <summary>
	    /// Creates a new instance of TRIVERTEX.
	    /// </summary>
	    /// <param name="x">The X position</param>
	    /// <param name="y">The Y position</param>
	    /// <param name="color">The color</param>
	    public TRIVERTEX(int x, int y, Color color) : 
		    this(x, y, color.R, color.G, color.B, color.A)
	    {
	    }

	    /// <summary>
	    /// Creates a new instance of TRIVERTEX.
	    /// </summary>
	    /// <param name="x">The X position</param>
	    /// <param name="y">The Y position</param>
	    /// <param name="red">The Red value</param>
	    /// <param name="green">The Green value</param>
	    /// <param name="blue">The Blue value</param>
	    /// <param name="alpha">The Alpha value</param>
	    public TRIVERTEX(int x, int y, ushort red, ushort green, ushort blue, ushort alpha)
	    {
		    this.x = x;
		    this.y = y;
		    // GradientFill takes 16-bit color channels, so each 8-bit value moves to the high
		    // byte. Example: 0xFF becomes 0xFF00, and 0x80 becomes 0x8000. Values above 255 lose
		    // their high bits in the ushort cast.
		    this.Red = (ushort) (red << 8);
		    this.Green = (ushort) (green << 8);
		    this.Blue = (ushort) (blue << 8);
		    this.Alpha = (ushort) (alpha << 8);
	    }
    }

    /// <summary>
    /// Holds indexes into the TRIVERTEX array passed to GradientFill, and those indexes must fall
    /// inside it.
    /// </summary>
    public struct GRADIENT_RECT 
    {
	    /// <summary>
	    /// The ndex of the upper-left vertex(as specified in the pVertex array) to use to define the triangle
	    /// </summary>
	    public uint UpperLeft;

	    /// <summary>
	    /// The ndex of the lower-right vertex (as specified in the pVertex array) to use to define the triangle
	    /// </summary>
	    public uint LowerRight;

	    /// <summary>
	    /// Creates a new instance of GRADIENT_RECT.
	    /// </summary>
	    /// <param name="ul">The ndex of the upper-left vertex</param>
	    /// <param name="lr">The ndex of the lower-right vertex</param>
	    public GRADIENT_RECT(uint ul, uint lr)
	    {
		    this.UpperLeft = ul;
		    this.LowerRight = lr;
	    }
    }
    public sealed class Win32Helper
    {
        //This one is horizontal
	    public const int GRADIENT_FILL_RECT_H = 0x00;
	    //This one is vertical
	    public const int GRADIENT_FILL_RECT_V = 0x01;

        /// <summary>
        /// dwNumVertex and dwNumMesh must match the array lengths. dwMode takes one of the
        /// GRADIENT_FILL_RECT constants. On a false return, Marshal.GetLastWin32Error gives the
        /// cause.
        /// </summary>
        [DllImport("coredll.dll", SetLastError=true)] 
        public static extern bool GradientFill(
            IntPtr hdc,
            TRIVERTEX[] pVertex,
            uint dwNumVertex,
            GRADIENT_RECT[] pMesh,
            uint dwNumMesh,
            uint dwMode);
    }
}
