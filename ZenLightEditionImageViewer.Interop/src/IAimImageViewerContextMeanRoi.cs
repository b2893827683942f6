/*
 * Declares a COM interface with one indexed property, the upper threshold per channel, whose get_
 * and set_ halves share DispId 7.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace ZenLightEditionImageViewer.Interop
{
    [ComImport,
    Guid("6987DAAB-1BFC-495F-9052-30EDB747AE68"),
    TypeLibType((short) 0x1040),
    SuppressUnmanagedCodeSecurity]
    public interface IAimImageViewerContextMeanRoi
    {
        [DispId(7)]
        double get_UpperThreshold([In] int Channel);
        [DispId(7)]
        void set_UpperThreshold([In] int Channel, [In] double Threshold);
    }
}
