/*
 * Declares the coclass interfaces of the FCS display components. Each one carries the IID of its
 * default interface, derives from it without adding members and names its creatable class through
 * CoClass, so a reference typed as the coclass interface is used through the default interface.
 */
namespace ZenLightEditionFcsViewer.Interop
{
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>Coclass interface for AimFcsDisplayFitParametersClass</summary>
    [ComImport()]
    [Guid("9A11EFAF-3196-4FFC-AE18-11683EE5E10A")]
    [CoClass(typeof(AimFcsDisplayFitParametersClass))]
    [SuppressUnmanagedCodeSecurity()]
    public interface AimFcsDisplayFitParameters : IAimFcsDisplayFitParameters
    {
    }

    /// <summary>Coclass interface for AimFcsDisplayPhotonCountHistogramClass</summary>
    [ComImport()]
    [Guid("A14E06DA-8CB5-464E-9861-8E9ECC2CF476")]
    [CoClass(typeof(AimFcsDisplayPhotonCountHistogramClass))]
    [SuppressUnmanagedCodeSecurity()]
    public interface AimFcsDisplayPhotonCountHistogram : IAimFcsDisplayPhotonCountHistogram
    {
    }

    /// <summary>Coclass interface for AimFcsDisplayPinholeAdjustmentDialogClass</summary>
    [ComImport()]
    [Guid("778417EE-F33A-4124-87AE-043D59E08793")]
    [CoClass(typeof(AimFcsDisplayPinholeAdjustmentDialogClass))]
    [SuppressUnmanagedCodeSecurity()]
    public interface AimFcsDisplayPinholeAdjustmentDialog : IAimFcsDisplayPinholeAdjustmentDialog
    {
    }

    /// <summary>Coclass interface for AimFcsDisplayPreviewClass</summary>
    [ComImport()]
    [Guid("DAC99E86-C029-489E-BDB3-97A66779CB37")]
    [CoClass(typeof(AimFcsDisplayPreviewClass))]
    [SuppressUnmanagedCodeSecurity()]
    public interface AimFcsDisplayPreview : IAimFcsDisplayPreview
    {
    }

    /// <summary>Coclass interface for AimFcsDisplayPulseDistanceHistogramClass</summary>
    [ComImport()]
    [Guid("3CF7B03A-83BE-4CCB-A0A7-AAF451E4CA62")]
    [CoClass(typeof(AimFcsDisplayPulseDistanceHistogramClass))]
    [SuppressUnmanagedCodeSecurity()]
    public interface AimFcsDisplayPulseDistanceHistogram : IAimFcsDisplayPulseDistanceHistogram
    {
    }

    /// <summary>Coclass interface for AimFcsDisplayReCorrelateDialogClass</summary>
    [ComImport()]
    [Guid("D77B1DB3-839F-4CB4-B257-DE267DF12FAD")]
    [CoClass(typeof(AimFcsDisplayReCorrelateDialogClass))]
    [SuppressUnmanagedCodeSecurity()]
    public interface AimFcsDisplayReCorrelateDialog : IAimFcsDisplayReCorrelateDialog
    {
    }

    /// <summary>Coclass interface for AimFcsDisplayScanWindowClass</summary>
    [ComImport()]
    [Guid("7B5AD4E0-0693-436F-BF4B-DD6C7DD112F6")]
    [CoClass(typeof(AimFcsDisplayScanWindowClass))]
    [SuppressUnmanagedCodeSecurity()]
    public interface AimFcsDisplayScanWindow : IAimFcsDisplayScanWindow
    {
    }

    /// <summary>Coclass interface for AimFcsDisplayTableClass</summary>
    [ComImport()]
    [Guid("6D13B1AB-51C0-47A4-8485-5DD72C5092E1")]
    [CoClass(typeof(AimFcsDisplayTableClass))]
    [SuppressUnmanagedCodeSecurity()]
    public interface AimFcsDisplayTable : IAimFcsDisplayTable
    {
    }
}
