/*
 * Wraps native COM display components. Each ComImport class is created by the runtime from the
 * class id in its Guid, and each extern member is forwarded to the component by dispatch id
 * through the interface it implements. The windowed components share one id layout: 10 Create, 11
 * GetWindowHandle, 12 Move and 13 Show, with text export at 14 and 15 and device drawing at 16
 * where present. Window handles and drawing destinations cross as 64-bit integers. Two classes
 * also raise COM events, whose dispatch ids are listed in companion enums.
 */
namespace ZenLightEditionFcsViewer.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Creating an instance with new makes a COM call that uses the Guid as class id, and
    /// FCanCreate marks the class as creatable. ComSourceInterfaces takes a list of event interface
    /// names separated by nulls and ended by a double null, so exactly one event source is bound
    /// here. The _Event interface lets managed handlers attach to that source as ordinary .NET
    /// events.
    /// </summary>
    [ComImport, Guid("BACBDA5D-4564-41F2-AF96-4C185BB7EB2B"), SuppressUnmanagedCodeSecurity, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("ZenLightEditionFcsViewer.Interop._IAimFcsDisplayFitParametersEvents\0\0")]
    public class AimFcsDisplayFitParametersClass : IAimFcsDisplayFitParameters, AimFcsDisplayFitParameters, _IAimFcsDisplayFitParametersEvents_Event
    {
        /// <summary>
        /// The parent window is passed as a 64-bit integer, so an IntPtr handle has to be widened
        /// with ToInt64 first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void Create([In] long ParentWindowHandle);
        /// <summary>
        /// The command ids are hexadecimal and run in sequence: 0x12 is 18 for ExecuteFit, 0x13 is
        /// 19 for ExecuteFitAll, 20 is Undo, 0x15 is 21 for Redo and 0x16 is 22 for WriteToMethod.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        public virtual extern void ExecuteFit();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        public virtual extern void ExecuteFitAll();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        public virtual extern void ExecuteRedo();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern void ExecuteUndo();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        public virtual extern void ExecuteWriteToMethod();
        /// <summary>
        /// The handle comes back as a 64-bit integer and must be wrapped in new IntPtr(value)
        /// before it is used with Win32 or WinForms calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern long GetWindowHandle();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern int GetModelListCount();
        /// <summary>
        /// The entry arrives as a BSTR, which the marshaler copies into a managed string. No member
        /// here uses PreserveSig, so a failing HRESULT throws a COMException instead of returning a
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetModelListEntry([In] int lIndex);
        /// <summary>
        /// The button-state queries use ids 0x17 to 0x1b, which are 23 to 27, in the order Fit,
        /// FitAll, Undo, Redo and WriteToMethod. Each reports through a ref bool rather than a
        /// return value, so the caller passes a variable that the native side can write. In COM
        /// interop a bool marshals as VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
        public virtual extern void IsFitAllButtonEnabled(ref bool pbValue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        public virtual extern void IsUndoButtonEnabled(ref bool pbValue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        public virtual extern void IsWriteToMethodButtonEnabled(ref bool pbValue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        public virtual extern void IsFitButtonEnabled(ref bool pbValue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        public virtual extern void IsRedoButtonEnabled(ref bool pbValue);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void Move([In] int Left, [In] int Top, [In] int Width, [In] int Height);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void Show([In] bool Show);

        // DispId chosen here; the type library's value is not in this tree.
        [DispId(14), ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint BackgroundColor { [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IAimFcsDisplayFitParametersEvents_FitStartedEventHandler FitStarted;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IAimFcsDisplayFitParametersEvents_WriteToMethodEventHandler WriteToMethod;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IAimFcsDisplayFitParametersEvents_ShowLimitsChangedEventHandler ShowLimitsChanged;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IAimFcsDisplayFitParametersEvents_ButtonStateChangedEventHandler ButtonStateChanged;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IAimFcsDisplayFitParametersEvents_ModelListChangedEventHandler ModelListChanged;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IAimFcsDisplayFitParametersEvents_SelectedModelChangedEventHandler SelectedModelChanged;
    }

    /// <summary>
    /// Every member has an explicit value, so the number identifies the event and the listing order
    /// does not. Sorted by value: 1 FitStarted, 2 WriteToMethod, 3 ShowLimitsChanged, 4
    /// ButtonStateChanged, 5 ModelListChanged, 6 SelectedModelChanged.
    /// </summary>
    public enum AimFcsDisplayFitParametersEventDispids
    {
        AimFcsDisplayFitParametersEventDispid_ButtonStateChanged = 4,
        AimFcsDisplayFitParametersEventDispid_FitStarted = 1,
        AimFcsDisplayFitParametersEventDispid_ModelListChanged = 5,
        AimFcsDisplayFitParametersEventDispid_SelectedModelChanged = 6,
        AimFcsDisplayFitParametersEventDispid_ShowLimitsChanged = 3,
        AimFcsDisplayFitParametersEventDispid_WriteToMethod = 2
    }

    /// <summary>
    /// No event source is declared, so this histogram raises no managed events; it offers only
    /// window handling, drawing and text export.
    /// </summary>
    [ComImport, Guid("9A8D8C05-F42B-4963-903A-4D74B7730710"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), SuppressUnmanagedCodeSecurity]
    public class AimFcsDisplayPhotonCountHistogramClass : IAimFcsDisplayPhotonCountHistogram, AimFcsDisplayPhotonCountHistogram
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void Create([In] long ParentWindowHandle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern long GetWindowHandle();
        /// <summary>
        /// Drawing goes to a caller-supplied destination passed as a 64-bit integer, inside the
        /// given rectangle. Three separate doubles scale text, lines and marker text, and a Fill
        /// flag is added. Id 0x10, which is 16, is shared with the other drawable components.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern void DrawToDevice([In] long Destination, [In] int Left, [In] int Top, [In] int Width, [In] int Height, [In] double TextFactor, [In] double LineFactor, [In] double MarkerTextFactor, [In] bool Fill);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void Move([In] int Left, [In] int Top, [In] int Width, [In] int Height);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void Show([In] bool Show);
        /// <summary>
        /// Export uses id 15 for the file and 14 for the clipboard. Neither takes a path or returns
        /// data, so the native component chooses the destination.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern void TextToFile();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void TextToClipboard();

        // DispIds chosen here; the type library's values are not in this tree.
        [DispId(17), ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint BackgroundColor { [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(18), ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint ScaleAxisColor { [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// There is no Create or window handle here; every PinholeAdjustment call receives its parent
    /// window directly.
    /// </summary>
    [ComImport, Guid("7E3FC847-574F-4E80-B0C3-8DF18C6DAD90"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), SuppressUnmanagedCodeSecurity]
    public class AimFcsDisplayPinholeAdjustmentDialogClass : IAimFcsDisplayPinholeAdjustmentDialog, AimFcsDisplayPinholeAdjustmentDialog
    {
        /// <summary>
        /// The controller is marshaled as a plain IUnknown pointer. Either a COM object or a
        /// managed object, through its COM-callable wrapper, can be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void PinholeAdjustment([In, MarshalAs(UnmanagedType.IUnknown)] object FcsController, [In] long ParentWindowHandle, [In] int Detector, [In] enumAimFcsDisplayPinholeCoordinate Coordinate, [In] bool FineAdjustment);
        /// <summary>
        /// SaveAdjustment takes no arguments, so it can only act on state kept from earlier calls
        /// on this same instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void SaveAdjustment();
    }

    /// <summary>
    /// The preview commands use ids 14 to 27: 14 Print, 15 Setup, 16 Landscape, 17 Portrait, 18
    /// Compressed, 19 Standard, 20 Full, 21 All, 22 Selection, 23 Current, 24 NumberPages, 25
    /// PrevPage, 26 NextPage and 27 CurrentPage.
    /// </summary>
    [ComImport, Guid("7BB7F9D1-6BE5-48D6-82E2-6A26F3973A02"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), SuppressUnmanagedCodeSecurity]
    public class AimFcsDisplayPreviewClass : IAimFcsDisplayPreview, AimFcsDisplayPreview
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        public virtual extern void Compressed();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void Create([In] long ParentWindowHandle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        public virtual extern void Current();
        /// <summary>
        /// CurrentPage and NumberPages report through out ints. If the HRESULT fails, an exception
        /// is thrown before these values are copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        public virtual extern void CurrentPage(out int plValue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern void Setup();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        public virtual extern void Selection();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void Print();
        /// <summary>
        /// Paging takes no arguments, so the component tracks the current page itself; CurrentPage
        /// reads it back after a step.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        public virtual extern void PrevPage();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        public virtual extern void Portrait();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern void Landscape();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
        public virtual extern void NumberPages(out int plPages);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        public virtual extern void NextPage();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern long GetWindowHandle();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern void Full();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        public virtual extern void All();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        public virtual extern void Standard();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void Move([In] int Left, [In] int Top, [In] int Width, [In] int Height);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void Show([In] bool Show);
    }

    /// <summary>
    /// This class has the same member set and ids as the photon count histogram, under a different
    /// class id.
    /// </summary>
    [ComImport, SuppressUnmanagedCodeSecurity, Guid("00DF8240-089B-4384-834E-9EA4BD5CCBCC"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class AimFcsDisplayPulseDistanceHistogramClass : IAimFcsDisplayPulseDistanceHistogram, AimFcsDisplayPulseDistanceHistogram
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void Create([In] long ParentWindowHandle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern long GetWindowHandle();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern void DrawToDevice([In] long Destination, [In] int Left, [In] int Top, [In] int Width, [In] int Height, [In] double TextFactor, [In] double LineFactor, [In] double MarkerTextFactor, [In] bool Fill);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern void TextToFile();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void TextToClipboard();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void Move([In] int Left, [In] int Top, [In] int Width, [In] int Height);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void Show([In] bool Show);

        // DispIds chosen here; the type library's values are not in this tree.
        [DispId(17), ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint BackgroundColor { [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(18), ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint ScaleAxisColor { [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// This dialog creates and returns no window of its own; ReCorrelate receives both the parent
    /// window and the data set in a single call.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("155B64E0-BA56-4DB6-84C0-E1E2CC9CD395"), SuppressUnmanagedCodeSecurity]
    public class AimFcsDisplayReCorrelateDialogClass : IAimFcsDisplayReCorrelateDialog, AimFcsDisplayReCorrelateDialog
    {
        /// <summary>
        /// The data set crosses as an IUnknown pointer, so the native side sees only the COM
        /// identity of the object that was passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void ReCorrelate([In] long ParentWindowHandle, [In, MarshalAs(UnmanagedType.IUnknown)] object pDataSet);
    }

    /// <summary>
    /// Like the re-correlation dialog, this class has a single entry point and no Create, Move or
    /// Show.
    /// </summary>
    [ComImport, SuppressUnmanagedCodeSecurity, Guid("8D46CF41-F3F8-4C08-8513-0CFCA55A87D7"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class AimFcsDisplayScanWindowClass : IAimFcsDisplayScanWindow, AimFcsDisplayScanWindow
    {
        /// <summary>
        /// The start and end positions are three doubles each and the position counts are three
        /// ints. All are passed by value in X, Y, Z order, and nothing is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void Scan([In, MarshalAs(UnmanagedType.IUnknown)] object FcsController, [In] long ParentWindowHandle, [In] double StartX, [In] double StartY, [In] double StartZ, [In] double EndX, [In] double EndY, [In] double EndZ, [In] int PositionsX, [In] int PositionsY, [In] int PositionsZ);
    }

    /// <summary>
    /// Besides the shared window members, the table offers text retrieval, scroll bar control and
    /// export. It raises one event, whose id is listed in AimFcsDisplayTableEventDispids.
    /// </summary>
    [Guid("A2698835-9B5A-402C-8580-C9025B0611FB"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("ZenLightEditionFcsViewer.Interop._IAimFcsDisplayTableEvents\0\0"), SuppressUnmanagedCodeSecurity, ComImport]
    public class AimFcsDisplayTableClass : IAimFcsDisplayTable, AimFcsDisplayTable, _IAimFcsDisplayTableEvents_Event
    {

        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void Create([In] long ParentWindowHandle);
        /// <summary>
        /// CopyToClipboard at 14 and WriteToFile at 15 reuse the text-export ids that the
        /// histograms use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void CopyToClipboard();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern long GetWindowHandle();
        /// <summary>
        /// The text comes back through an out BSTR, which is copied into a managed string; the enum
        /// argument selects which rows are included.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern void GetText([In] enumAimFcsDisplayTableTextRows Rows, [MarshalAs(UnmanagedType.BStr)] out string Text);
        /// <summary>
        /// All four scroll bar values arrive in one call. A position sent back through
        /// SetScrollbarPosition, id 0x18 or 24, can be clamped between the returned Minimum and
        /// lMaximum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        public virtual extern void GetScrollbarProperties([In] enumAimFcsDisplayScrollBar ScrollBar, out int Minimum, out int lMaximum, out int PageSize, out int Position);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        public virtual extern void PropertiesDialog();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
        public virtual extern void SetScrollbarPosition([In] enumAimFcsDisplayScrollBar ScrollBar, [In] int Position);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern void WriteToFile();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void Move([In] int Left, [In] int Top, [In] int Width, [In] int Height);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void Show([In] bool Show);

        // DispIds chosen here; the type library's values are not in this tree.
        [DispId(18), ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint BackgroundColor { [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(19), ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint TextColor { [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(20)]
        public virtual extern int ExternalScrollbarSize { [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(21)]
        public virtual extern int ExternalDisplayWidth { [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(22)]
        public virtual extern int ExternalDisplayHeight { [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IAimFcsDisplayTableEvents_ChangedEventHandler Changed;
    }

    /// <summary>
    /// The table has a single event, Changed, with dispatch id 1.
    /// </summary>
    public enum AimFcsDisplayTableEventDispids
    {
        AimFcsDisplayTableEventDispid_Changed = 1
    }

    /// <summary>
    /// No InterfaceType is given, so the interface is dual. Its vtable follows the IDispatch slots
    /// in declaration order, so reordering or inserting members sends calls to the wrong native
    /// method even when the DispIds are unchanged.
    /// </summary>
    [Guid("112697D5-23E3-45BF-80CF-9EA104BB57A4"), SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport]
    public interface IAimFcsDisplayCoincidenceDiagram
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void Create([In] long ParentWindowHandle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        long GetWindowHandle();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        void Move([In] int Left, [In] int Top, [In] int Width, [In] int Height);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void Show([In] bool Show);
    }

    /// <summary>
    /// In COM interop, inheriting IAimFcsDisplayDiagram adds no vtable slots. The runtime builds
    /// this layout only from the members declared here, so the full set must be listed in slot
    /// order.
    /// </summary>
    [ComImport, Guid("D11AD139-89EA-4069-B3F9-2434ED871098"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), SuppressUnmanagedCodeSecurity]
    public interface IAimFcsDisplayCorrelationDiagram : IAimFcsDisplayDiagram
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void Create([In] long ParentWindowHandle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        long GetWindowHandle();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        void Move([In] int Left, [In] int Top, [In] int Width, [In] int Height);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void Show([In] bool Show);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        void TextToClipboard();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void TextToFile();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        void DrawToDevice([In] long Destination, [In] int Left, [In] int Top, [In] int Width, [In] int Height, [In] double TextFactor, [In] double LineFactor, [In] double MarkerTextFactor, [In] bool Fill);
        // DispIds chosen here; the type library's values are not in this tree.
        [DispId(17), ComAliasName("stdole.OLE_COLOR")]
        uint BackgroundColor { [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(18), ComAliasName("stdole.OLE_COLOR")]
        uint ScaleAxisColor { [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// The layout and ids match the correlation diagram; only the interface id differs.
    /// </summary>
    [Guid("ED07C20C-9B09-4C59-8DAB-3A38D9F27DB7"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), SuppressUnmanagedCodeSecurity, ComImport]
    public interface IAimFcsDisplayCountRateDiagram : IAimFcsDisplayDiagram
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void Create([In] long ParentWindowHandle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        long GetWindowHandle();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        void Move([In] int Left, [In] int Top, [In] int Width, [In] int Height);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void Show([In] bool Show);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        void TextToClipboard();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void TextToFile();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        void DrawToDevice([In] long Destination, [In] int Left, [In] int Top, [In] int Width, [In] int Height, [In] double TextFactor, [In] double LineFactor, [In] double MarkerTextFactor, [In] bool Fill);
        // DispIds chosen here; the type library's values are not in this tree.
        [DispId(17), ComAliasName("stdole.OLE_COLOR")]
        uint BackgroundColor { [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(18), ComAliasName("stdole.OLE_COLOR")]
        uint ScaleAxisColor { [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// Like the coincidence diagram, this interface carries only the four window members, with no
    /// text export or drawing.
    /// </summary>
    [ComImport, SuppressUnmanagedCodeSecurity, Guid("3ADA8D30-37C6-455F-821F-1E12A28DB45E"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IAimFcsDisplayCountrateDisplay
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void Create([In] long ParentWindowHandle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        long GetWindowHandle();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        void Move([In] int Left, [In] int Top, [In] int Width, [In] int Height);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void Show([In] bool Show);
    }
}
