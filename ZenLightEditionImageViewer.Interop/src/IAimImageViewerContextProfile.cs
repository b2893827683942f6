/*
 * Declares a one-method COM interface that returns the profile context's cut line length as a
 * double.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace ZenLightEditionImageViewer.Interop
{
    [ComImport,
    Guid("E577BF47-B6AA-4806-B0F1-4F5680BDE9DF"),
    TypeLibType((short) 0x1040),
    SuppressUnmanagedCodeSecurity]
    public interface IAimImageViewerContextProfile
    {
        [DispId(11)]
        double GetCutLineLength();
    }
}
