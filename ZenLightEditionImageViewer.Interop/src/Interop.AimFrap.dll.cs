/*
 * Declares the managed side of a native image viewer component: classes whose extern methods the
 * runtime forwards to the component, interfaces for the viewer and its analysis contexts, and the
 * numeric identifiers of the viewer's events. All state lives in the native component, and each
 * call crosses into it. Images and overlays come back as plain IUnknown objects that the caller
 * casts to a usable interface. The types are imported rather than implemented, so declaration
 * order, DispIds and marshaling attributes must match the native type library. A get_/set_ pair
 * that shares a DispId is one indexed COM property split into two methods.
 */
namespace ZenLightEditionImageViewer.Interop
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ComImport with ClassInterface None generates no class interface of its own. Each virtual
    /// extern InternalCall method has no managed body, and the runtime binds it to the matching
    /// member of the created native object.
    /// </summary>
    [ComImport, Guid("64A6115F-C4E1-4917-9281-BFBCCC239B13"), TypeLibType(2), ClassInterface(ClassInterfaceType.None), SuppressUnmanagedCodeSecurity]
    public class AimImageViewerContextParticleTrackingClass : IAimImageViewerContextParticleTracking, AimImageViewerContextParticleTracking
    {
        /// <summary>
        /// Source and Reconstructed return bare IUnknown references, so the caller has to cast the
        /// result before using it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Source();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Reconstructed();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern int ChannelCount();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern int MSDCount([In] int lChannel);
        /// <summary>
        /// One call yields a point pair: the return value is the MSD entry for the given channel
        /// and index, and the matching time stamp comes back through pdTimeStamp.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern double MSD([In] int lChannel, [In] int lIndex, out double pdTimeStamp);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern int MSDParticleCount([In] int lChannel);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern double MSDParticle([In] int lChannel, [In] int lIndex);
        /// <summary>
        /// The trajectory is the return value and its channel is the out parameter. This is the
        /// reverse of SetSelectedTrajectory, which takes the channel first and the value second.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern int GetSelectedTrajectory(out int plChannel);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern void SetSelectedTrajectory([In] int lChannel, [In] int lValue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern double GetMinTrajectoryLength();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void SetMinTrajectoryLength([In] double dValue);
        /// <summary>
        /// Destination comes before source here. Both are passed as raw IUnknown, so the compiler
        /// cannot catch a swapped pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void SetFilterForImage([MarshalAs(UnmanagedType.IUnknown)] object pDestination, [MarshalAs(UnmanagedType.IUnknown)] object pSource);
    }

    /// <summary>
    /// Only the DispId 11 member is declared on this class, so a call here reaches just the
    /// cut-line length.
    /// </summary>
    [ComImport, Guid("EBD33765-90B1-43F9-A005-2D3E94EA5E25"), TypeLibType(2), ClassInterface(ClassInterfaceType.None), SuppressUnmanagedCodeSecurity]
    public class AimImageViewerContextProfileClass : IAimImageViewerContextProfile, AimImageViewerContextProfile
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern double GetCutLineLength();
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("70B78E8F-855C-4812-90D6-1E980B942D15"), TypeLibType(2), SuppressUnmanagedCodeSecurity]
    public class AimImageViewerContextTopographyClass : IAimImageViewerContextTopography, AimImageViewerContextTopography
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void SetHeightThresholdsToDataRange();
        /// <summary>
        /// DispIds 0x20 to 0x24 (32 to 36) run in sequence from Stack to MeasureOverlay. Each
        /// returns a bare IUnknown object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Stack();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object HeightMap();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Intensity();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object ProfileOverlay();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object MeasureOverlay();
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("EDF96EC8-6F99-4246-810C-3466048932B7"), TypeLibType(2), SuppressUnmanagedCodeSecurity]
    public class AimImageViewerContextUnmixingClass : IAimImageViewerContextUnmixing, AimImageViewerContextUnmixing
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void GetExtractionPalette([In] int Channel, [In] int Start, [In] int Entries, [In] ref byte Red, [In] ref byte Green, [In] ref byte Blue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void SetExtractionPalette([In] int Channel, [In] int Start, [In] int Entries, out byte Red, out byte Green, out byte Blue);
        /// <summary>
        /// Both ExtractionEndChannel methods carry DispId 7, which makes them one property indexed
        /// by destination channel. The getter returns the source channel, and the setter takes it
        /// as the second argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern int get_ExtractionEndChannel([In] int DestinationChannel);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void set_ExtractionEndChannel([In] int DestinationChannel, [In] int SourceChannel);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void AutomaticComponentExtraction([In] int Compontents);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void InitializeExtractChannels([MarshalAs(UnmanagedType.IUnknown), In] object pLinearUnmixing);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void InitializeLinearUnmixing([MarshalAs(UnmanagedType.IUnknown), In] object LinearUnmixing);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern void ToAcqisitionParameters([MarshalAs(UnmanagedType.IUnknown), In] object AcquisitionController);
        /// <summary>
        /// ppSpectraList is passed by reference and marshaled as IUnknown, so the component can
        /// hand back the list object through the argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern void GetSpectraList([MarshalAs(UnmanagedType.IUnknown), In, Out] ref object ppSpectraList);
    }

    /// <summary>
    /// The members are listed out of numeric order, but only the assigned values count. They must
    /// equal the event DispIds the component raises, so renumbering or removing an explicit value
    /// would mismatch events.
    /// </summary>
    public enum AimImageViewerEventDispids
    {
        AimImageViewerEventDispid_AcquisitionLineChanged = 1,
        AimImageViewerEventDispid_AcquisitionPointChanged = 2,
        AimImageViewerEventDispid_Crop = 4,
        AimImageViewerEventDispid_IcsTableProperties = 7,
        AimImageViewerEventDispid_MoveStage = 9,
        AimImageViewerEventDispid_OverlayDelete = 6,
        AimImageViewerEventDispid_RangeSelectChanged = 3,
        AimImageViewerEventDispid_Reuse = 5,
        AimImageViewerEventDispid_SelectPosition = 8
    }

    /// <summary>
    /// DefaultMember names GetContext, which carries DispId 0, the default value member. A
    /// late-bound call on the viewer without a member name therefore resolves to GetContext.
    /// </summary>
    [ComImport, DefaultMember("GetContext"), TypeLibType(0x1040), Guid("41CE68B6-B051-4FDF-8274-3EF86FEE6753"), SuppressUnmanagedCodeSecurity]
    public interface IAimImageViewer
    {
        /// <summary>
        /// ComImport without an InterfaceType attribute defaults to a dual interface, so calls go
        /// through vtable slots in declaration order. Reordering or inserting members here would
        /// call the wrong native method.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AimImageViewerContext GetContext();
        /// <summary>
        /// The parent window handle is passed as a 64-bit long, and GetWindowHandle returns the
        /// same width.
        /// </summary>
        [DispId(1)]
        void Create([In] long ParentWindow);
        [DispId(2)]
        long GetWindowHandle();
        [DispId(3)]
        void Move([In] int Left, [In] int lTop, [In] int lWidth, [In] int lHeight);
        [DispId(4)]
        void Show([In] bool Show);
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object PrimaryImage();
        /// <summary>
        /// The scroll bar state comes back in one call through four out parameters: minimum,
        /// maximum, page size and position. SetScrollbarPosition takes a position for the same
        /// enumerated bar.
        /// </summary>
        [DispId(13)]
        void GetScrollbarProperties([In] enumAimImageViewerScrollBar ScrollBar, out int Minimum, out int lMaximum, out int PageSize, out int Position);
        [DispId(14)]
        void SetScrollbarPosition([In] enumAimImageViewerScrollBar ScrollBar, [In] int Position);
        // DispIds chosen here; the type library's values are not in this tree.
        [DispId(6)]
        int ExternalScrollbarSize { set; }
        [DispId(7)]
        int ExternalDisplayWidth { set; }
        [DispId(8)]
        int ExternalDisplayHeight { set; }
    }

    [ComImport, SuppressUnmanagedCodeSecurity, TypeLibType(0x1040), Guid("47D17BAD-752C-40B7-8F8D-CFB6634089E0")]
    public interface IAimImageViewerContext
    {
        /// <summary>
        /// Animate, AnimateMinimum and AnimateMaximum are each indexed by coordinate. One
        /// coordinate therefore has its own on/off flag and its own minimum and maximum bounds.
        /// </summary>
        [DispId(14)]
        bool get_Animate([In] enumAimImageViewerCoordinate eCoordinate);
        [DispId(14)]
        void set_Animate([In] enumAimImageViewerCoordinate eCoordinate, [In] bool Animate);
        [DispId(15)]
        int get_AnimateMinimum([In] enumAimImageViewerCoordinate eCoordinate);
        [DispId(15)]
        void set_AnimateMinimum([In] enumAimImageViewerCoordinate eCoordinate, [In] int Minimum);
        [DispId(0x10)]
        int get_AnimateMaximum([In] enumAimImageViewerCoordinate eCoordinate);
        [DispId(0x10)]
        void set_AnimateMaximum([In] enumAimImageViewerCoordinate eCoordinate, [In] int Maximum);
        /// <summary>
        /// The returned viewer is picked by type and index.
        /// </summary>
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AimImageViewer Viewer([In] enumAimImageViewer ViewerType, [In] int Index);
        [DispId(0x20)]
        void DrawToBitmap([In, MarshalAs(UnmanagedType.IUnknown)] object Bitmap);
        /// <summary>
        /// The image coordinates under the mouse come back as five separate integers, X, Y, Z, T
        /// and C. GetMousePositionText returns a BSTR string instead.
        /// </summary>
        [DispId(0x21)]
        void GetMousePosition(out int plImageX, out int plImageY, out int plImageZ, out int plImageT, out int plImageC);
        [DispId(0x22)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMousePositionText();
        [DispId(0x23)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetVectorOverlay([In] int Index);
        // DispIds chosen here; the type library's values are not in this tree.
        [DispId(1), ComAliasName("stdole.OLE_COLOR")]
        uint BackgroundColor { set; }
        [DispId(2), ComAliasName("stdole.OLE_COLOR")]
        uint TextColor { set; }
    }

    [ComImport, TypeLibType(0x1040), SuppressUnmanagedCodeSecurity, Guid("585F04F1-1870-4996-920E-8D19DE8775EE")]
    public interface IAimImageViewerContextCoLocalization
    {
        /// <summary>
        /// ComAliasName marks the uint as stdole.OLE_COLOR, the OLE color value, and the same value
        /// type is used for each region index.
        /// </summary>
        [DispId(9)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_ImageRegionColor([In] int lRegion);
        [DispId(9)]
        void set_ImageRegionColor([In] int lRegion, [In, ComAliasName("stdole.OLE_COLOR")] uint Color);
        [DispId(11)]
        void ThresholdsFromImageOverlay([In] double SigmaFactor);
        /// <summary>
        /// CutMask takes the destination image and returns another IUnknown object. The histogram
        /// context declares the same signature.
        /// </summary>
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CutMask([In, MarshalAs(UnmanagedType.IUnknown)] object DestinationImage);
        /// <summary>
        /// File names cross as BSTR strings.
        /// </summary>
        [DispId(13)]
        void ReadFile([MarshalAs(UnmanagedType.BStr), In] string FileName);
        [DispId(14)]
        void WriteFile([MarshalAs(UnmanagedType.BStr), In] string FileName);
    }

    [ComImport, TypeLibType(0x1040), Guid("EC036E7C-F47A-4F19-8CBB-9130D57B88B2"), SuppressUnmanagedCodeSecurity]
    public interface IAimImageViewerContextDirectory
    {
        [DispId(2)]
        int Entries();
        /// <summary>
        /// GalleryTextEntry is indexed by slot and stores which information text identifier that
        /// slot shows. TableColumnUsed is indexed by the identifier itself and stores a flag.
        /// </summary>
        [DispId(6)]
        enumAimImageInformationText get_GalleryTextEntry([In] int lIndex);
        [DispId(6)]
        void set_GalleryTextEntry([In] int lIndex, [In] enumAimImageInformationText Identifier);
        [DispId(7)]
        bool get_TableColumnUsed([In] enumAimImageInformationText Column);
        [DispId(7)]
        void set_TableColumnUsed([In] enumAimImageInformationText Column, [In] bool Used);
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetImageInformation();
        /// <summary>
        /// The text for one image and identifier comes back as a BSTR string.
        /// </summary>
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetText([In, MarshalAs(UnmanagedType.IUnknown)] object Image, [In] enumAimImageInformationText ID);
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Thumbnail([In] int Entry);
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object ClipboardContent();
        [DispId(14)]
        void Delete();
        [DispId(15)]
        void Cut();
        [DispId(0x10)]
        void Copy();
        [DispId(0x11)]
        void Paste();
        [DispId(0x12)]
        void Load();
    }

    /// <summary>
    /// The FRET context extends IAimImageViewerContextMeanRoi. UpperThreshold is a double property
    /// indexed by channel, with DispId 7 shared by its getter and setter.
    /// </summary>
    [ComImport, TypeLibType(0x1040), SuppressUnmanagedCodeSecurity, Guid("B5D1DDE8-DCCB-49AB-917C-BB2A20F20D4F")]
    public interface IAimImageViewerContextFret : IAimImageViewerContextMeanRoi
    {
        [DispId(7)]
        double get_UpperThreshold([In] int Channel);
        [DispId(7)]
        void set_UpperThreshold([In] int Channel, [In] double Threshold);
        /// <summary>
        /// The DispIds run 0x59, 90 (0x5A), then 0x5C to 0x61, mixing hex and decimal in one
        /// sequence.
        /// </summary>
        [DispId(0x59)]
        void WriteFretApplicationTags();
        [DispId(90)]
        void WriteApplicationTags();
        [DispId(0x5c)]
        void FindImage2([MarshalAs(UnmanagedType.IUnknown)] ref object ppImage);
        /// <summary>
        /// The table comes back as a raw pointer written into ppTableData. The enum picks which
        /// table is returned, and the caller has to read the memory itself.
        /// </summary>
        [DispId(0x5d)]
        void GetTableData(ref IntPtr ppTableData, enumImageViewerFretTableType eTableType);
        [DispId(0x5e)]
        void StopProgress();
        [DispId(0x5f)]
        void ThresholdFromImage();
        [DispId(0x60)]
        void AnalyzeAcceptor();
        [DispId(0x61)]
        void AnalyzeDonor();
    }

    /// <summary>
    /// Only CutMask is declared on the histogram context, with the same signature as on the
    /// colocalization context.
    /// </summary>
    [ComImport, Guid("C09F6CBC-BD73-4196-A09D-D24F18BD2149"), TypeLibType(0x1040), SuppressUnmanagedCodeSecurity]
    public interface IAimImageViewerContextHistogram
    {
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CutMask([In, MarshalAs(UnmanagedType.IUnknown)] object DestinationImage);
    }
}
