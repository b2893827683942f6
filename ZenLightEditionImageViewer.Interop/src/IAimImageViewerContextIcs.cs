/*
 * Declares the COM interface through which managed code reads and sets the image correlation
 * context. It covers palette and table-column switches, fitting with undo and redo, per-axis time
 * and pixel scales, display scaling and line styles per image type, and map computation, region
 * and filter settings. Each get_/set_ pair shares one DispId, so the two methods are the read and
 * write halves of one indexed COM property. Because the interface is ComImport and dual by
 * default, calls go through the vtable in declaration order, so the methods must keep their order.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace ZenLightEditionImageViewer.Interop
{
    /// <summary>
    /// SuppressUnmanagedCodeSecurity skips the per-call permission stack walk for calls into the
    /// COM object. PreserveSig is not set, so a failing HRESULT from any method surfaces as an
    /// exception rather than as a return value.
    /// </summary>
    [ComImport,
    Guid("AD3923D4-E9FA-4A25-8688-07D73ED48322"),
    TypeLibType((short) 0x1040),
    SuppressUnmanagedCodeSecurity]
    public interface IAimImageViewerContextIcs
    {
        /// <summary>
        /// In COM interfaces a bool parameter or return marshals as VARIANT_BOOL by default, so the
        /// COM side sees -1 for true and 0 for false.
        /// </summary>
        [DispId(15)]
        bool get_UseImagePalette([In] enumAimImageViewerIcsImageType eType);
        [DispId(15)]
        void set_UseImagePalette([In] enumAimImageViewerIcsImageType eType, [In] bool UsePalette);
        [DispId(20)]
        int GetNumberTableColumns();
        /// <summary>
        /// The marshaler converts the BSTR from the COM side to a managed string and frees the
        /// BSTR.
        /// </summary>
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTableColumnName([In] int Column);
        [DispId(22)]
        bool get_ColumnUsed([In] int Column);
        [DispId(22)]
        void set_ColumnUsed([In] int Column, [In] bool Used);
        /// <summary>
        /// The result is a bare IUnknown wrapped in a runtime callable wrapper. Callers must cast
        /// it to the interface they need, and that cast performs a QueryInterface.
        /// </summary>
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Model();
        [DispId(31)]
        void Fit();
        [DispId(32)]
        void Undo();
        [DispId(33)]
        void Redo();
        [DispId(34)]
        bool CanFit();
        [DispId(35)]
        bool CanUndo();
        [DispId(36)]
        bool CanRedo();
        [DispId(40)]
        double get_TimeDifference([In] enumAimImageViewerCoordinate eCoordinate);
        [DispId(40)]
        void set_TimeDifference([In] enumAimImageViewerCoordinate eCoordinate, [In] double Time);
        [DispId(41)]
        double get_PixelSize([In] enumAimImageViewerCoordinate eCoordinate);
        [DispId(41)]
        void set_PixelSize([In] enumAimImageViewerCoordinate eCoordinate, [In] double Size);
        [DispId(54)]
        bool get_ViewerAutoScale([In] enumAimImageViewerIcsImageType eImageType);
        [DispId(54)]
        void set_ViewerAutoScale([In] enumAimImageViewerIcsImageType eImageType, [In] bool AutoScale);
        [DispId(55)]
        double get_ViewerScaleMin([In] enumAimImageViewerIcsImageType eImageType);
        [DispId(55)]
        void set_ViewerScaleMin([In] enumAimImageViewerIcsImageType eImageType, [In] double dMinimum);
        [DispId(56)]
        double get_ViewerScaleMax([In] enumAimImageViewerIcsImageType eImageType);
        [DispId(56)]
        void set_ViewerScaleMax([In] enumAimImageViewerIcsImageType eImageType, [In] double dMaximum);
        [DispId(57)]
        bool get_ViewerLogScale([In] enumAimImageViewerIcsImageType eImageType);
        [DispId(57)]
        void set_ViewerLogScale([In] enumAimImageViewerIcsImageType eImageType, [In] bool LogScale);
        /// <summary>
        /// OLE_COLOR arrives as an unsigned 32-bit value rather than a System.Drawing color, so
        /// drawing code has to translate it, for example with ColorTranslator.FromOle.
        /// </summary>
        [DispId(58)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_ViewerLineColor([In] enumAimImageViewerIcsImageType eImageType, [In] enumAimImageViewerCoordinate eCoordinate);
        [DispId(58)]
        void set_ViewerLineColor([In] enumAimImageViewerIcsImageType eImageType, [In] enumAimImageViewerCoordinate eCoordinate, [In, ComAliasName("stdole.OLE_COLOR")] uint Color);
        [DispId(59)]
        int get_ViewerLineWidth([In] enumAimImageViewerIcsImageType eImageType, [In] enumAimImageViewerCoordinate eCoordinate);
        [DispId(59)]
        void set_ViewerLineWidth([In] enumAimImageViewerIcsImageType eImageType, [In] enumAimImageViewerCoordinate eCoordinate, [In] int LineWidth);
        [DispId(60)]
        void ComputeMap();
        [DispId(61)]
        bool IsComputingMap();
        [DispId(64)]
        int get_MapRegionSize([In] enumAimImageViewerCoordinate eCoordinate);
        [DispId(64)]
        void set_MapRegionSize([In] enumAimImageViewerCoordinate eCoordinate, [In] int lSize);
        [DispId(65)]
        int get_MapRegionShift([In] enumAimImageViewerCoordinate eCoordinate);
        [DispId(65)]
        void set_MapRegionShift([In] enumAimImageViewerCoordinate eCoordinate, [In] int lShift);
        [DispId(66)]
        bool get_ShowMapRegions([In] enumAimImageViewerIcsMapShowRegion eMode);
        [DispId(66)]
        void set_ShowMapRegions([In] enumAimImageViewerIcsMapShowRegion eMode, [In] bool ShowRegions);
        [DispId(70)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMapName([In] int lChannel);
        [DispId(81)]
        void FilterMap([In] int lChannel, [In] int lFlags);
        [DispId(90)]
        double get_MapFilterThreshold([In] enumAimImageViewerIcsMapFilter eMode);
        [DispId(90)]
        void set_MapFilterThreshold([In] enumAimImageViewerIcsMapFilter eMode, [In] double Threshold);
    }
}
