/*
 * Declares the coclass interfaces of the image viewer and its contexts. Each one carries the IID
 * of its default interface and derives from it without adding members, so a reference typed as
 * the coclass interface is used through the default interface. Where a creatable class exists,
 * CoClass names it. The viewer and the plain context have no class in this tree; they are only
 * returned by IAimImageViewerContext.Viewer and IAimImageViewer.GetContext.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace ZenLightEditionImageViewer.Interop
{
    [ComImport,
    Guid("41CE68B6-B051-4FDF-8274-3EF86FEE6753"),
    SuppressUnmanagedCodeSecurity]
    public interface AimImageViewer : IAimImageViewer
    {
    }

    [ComImport,
    Guid("47D17BAD-752C-40B7-8F8D-CFB6634089E0"),
    SuppressUnmanagedCodeSecurity]
    public interface AimImageViewerContext : IAimImageViewerContext
    {
    }

    [ComImport,
    Guid("B5D1DDE8-DCCB-49AB-917C-BB2A20F20D4F"),
    CoClass(typeof(AimImageViewerContextFretClass)),
    SuppressUnmanagedCodeSecurity]
    public interface AimImageViewerContextFret : IAimImageViewerContextFret
    {
    }

    [ComImport,
    Guid("C09F6CBC-BD73-4196-A09D-D24F18BD2149"),
    CoClass(typeof(AimImageViewerContextHistogramClass)),
    SuppressUnmanagedCodeSecurity]
    public interface AimImageViewerContextHistogram : IAimImageViewerContextHistogram
    {
    }

    [ComImport,
    Guid("AD3923D4-E9FA-4A25-8688-07D73ED48322"),
    CoClass(typeof(AimImageViewerContextIcsClass)),
    SuppressUnmanagedCodeSecurity]
    public interface AimImageViewerContextIcs : IAimImageViewerContextIcs
    {
    }

    [ComImport,
    Guid("6987DAAB-1BFC-495F-9052-30EDB747AE68"),
    CoClass(typeof(AimImageViewerContextMeanRoiClass)),
    SuppressUnmanagedCodeSecurity]
    public interface AimImageViewerContextMeanRoi : IAimImageViewerContextMeanRoi
    {
    }

    [ComImport,
    Guid("A464CFD4-8AD3-4409-8BDE-50AF862BAFCC"),
    CoClass(typeof(AimImageViewerContextPalClass)),
    SuppressUnmanagedCodeSecurity]
    public interface AimImageViewerContextPal : IAimImageViewerContextPal
    {
    }

    [ComImport,
    Guid("EB35719E-632B-47EA-B7B4-C674334A8908"),
    CoClass(typeof(AimImageViewerContextParticleTrackingClass)),
    SuppressUnmanagedCodeSecurity]
    public interface AimImageViewerContextParticleTracking : IAimImageViewerContextParticleTracking
    {
    }

    [ComImport,
    Guid("E577BF47-B6AA-4806-B0F1-4F5680BDE9DF"),
    CoClass(typeof(AimImageViewerContextProfileClass)),
    SuppressUnmanagedCodeSecurity]
    public interface AimImageViewerContextProfile : IAimImageViewerContextProfile
    {
    }

    [ComImport,
    Guid("C26E1FBD-3007-4E82-8A1A-03F28B147213"),
    CoClass(typeof(AimImageViewerContextTopographyClass)),
    SuppressUnmanagedCodeSecurity]
    public interface AimImageViewerContextTopography : IAimImageViewerContextTopography
    {
    }

    // Guid chosen here, the same as IAimImageViewerContextUnmixing; the type library's value is not in this tree.
    [ComImport,
    Guid("E59CEAC3-B6E1-4E21-B3AA-73C3173F3850"),
    CoClass(typeof(AimImageViewerContextUnmixingClass)),
    SuppressUnmanagedCodeSecurity]
    public interface AimImageViewerContextUnmixing : IAimImageViewerContextUnmixing
    {
    }
}
