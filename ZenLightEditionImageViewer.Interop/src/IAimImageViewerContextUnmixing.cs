/*
 * Declares the COM interface of the unmixing context: the extraction palette per channel, the
 * extraction end channel per destination channel, automatic component extraction, the set-up
 * calls that take linear unmixing and acquisition objects as bare IUnknown, and the spectra list.
 * The members and their order are those of AimImageViewerContextUnmixingClass, which implements
 * this interface.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace ZenLightEditionImageViewer.Interop
{
    // Guid chosen here; the type library's value is not in this tree.
    [ComImport,
    Guid("E59CEAC3-B6E1-4E21-B3AA-73C3173F3850"),
    TypeLibType((short) 0x1040),
    SuppressUnmanagedCodeSecurity]
    public interface IAimImageViewerContextUnmixing
    {
        [DispId(4)]
        void GetExtractionPalette([In] int Channel, [In] int Start, [In] int Entries, [In] ref byte Red, [In] ref byte Green, [In] ref byte Blue);
        [DispId(5)]
        void SetExtractionPalette([In] int Channel, [In] int Start, [In] int Entries, out byte Red, out byte Green, out byte Blue);
        [DispId(7)]
        int get_ExtractionEndChannel([In] int DestinationChannel);
        [DispId(7)]
        void set_ExtractionEndChannel([In] int DestinationChannel, [In] int SourceChannel);
        [DispId(12)]
        void AutomaticComponentExtraction([In] int Compontents);
        [DispId(13)]
        void InitializeExtractChannels([MarshalAs(UnmanagedType.IUnknown), In] object pLinearUnmixing);
        [DispId(14)]
        void InitializeLinearUnmixing([MarshalAs(UnmanagedType.IUnknown), In] object LinearUnmixing);
        [DispId(15)]
        void ToAcqisitionParameters([MarshalAs(UnmanagedType.IUnknown), In] object AcquisitionController);
        [DispId(0x10)]
        void GetSpectraList([MarshalAs(UnmanagedType.IUnknown), In, Out] ref object ppSpectraList);
    }
}
