namespace Microsoft.Drawing
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The device's imaging COM interface; declared for ImagingFactory, whose members no screen
    /// calls.
    /// </summary>
    [ComImport, Guid("327ABDA7-072B-11D3-9D7B-0000F81EF32E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IImagingFactory
    {
    }

    /// <summary>
    /// Direction of a GradientFill, the mode value of the native call.
    /// </summary>
    public enum FillDirection
    {
        LeftToRight = Win32Helper.GRADIENT_FILL_RECT_H,
        TopToBottom = Win32Helper.GRADIENT_FILL_RECT_V
    }
}
