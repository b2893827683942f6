/*
 * Declares the COM interface of the topography context. It has one call that sets the height
 * thresholds to the data range, and accessors that return the stack, height map, intensity image,
 * profile overlay and measure overlay as bare COM objects. Callers cast these objects to their own
 * interfaces.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace ZenLightEditionImageViewer.Interop
{
    [ComImport,
    Guid("C26E1FBD-3007-4E82-8A1A-03F28B147213"),
    TypeLibType((short) 0x1040),
    SuppressUnmanagedCodeSecurity]
    public interface IAimImageViewerContextTopography
    {
        [DispId(6)]
        void SetHeightThresholdsToDataRange();
        [DispId(0x20)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Stack();
        [DispId(0x21)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object HeightMap();
        [DispId(0x22)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Intensity();
        [DispId(0x23)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object ProfileOverlay();
        [DispId(0x24)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object MeasureOverlay();
    }
}
