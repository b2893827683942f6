/*
 * Gives managed code control over the native viewer context for maps and fit tables. It covers
 * palette and display scaling per image type, time step and pixel size per axis, table column
 * selection, model fitting with undo and redo, and map computation, region layout and filtering.
 * Each get_/set_ pair shares a DispId, so on the COM side it is one indexed property. The enum or
 * int argument selects the image type, axis, channel or mode it applies to. Every call is
 * forwarded by the runtime to the COM object, and enums travel as their underlying int.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace ZenLightEditionImageViewer.Interop
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("BDAF597B-B2C7-4D86-B381-6090EAD80DF5")]
	[SuppressUnmanagedCodeSecurity]
	public class AimImageViewerContextIcsClass : IAimImageViewerContextIcs, AimImageViewerContextIcs
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		public virtual extern bool get_UseImagePalette([In] enumAimImageViewerIcsImageType eType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		public virtual extern void set_UseImagePalette([In] enumAimImageViewerIcsImageType eType, [In] bool UsePalette);

		/// <summary>
		/// The column count goes with the Column index taken by GetTableColumnName and the
		/// ColumnUsed property. The wrapper passes any int through as given, so range handling
		/// rests with the caller or the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		public virtual extern int GetNumberTableColumns();

		/// <summary>
		/// The runtime converts the returned BSTR to a managed string and releases it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetTableColumnName([In] int Column);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		public virtual extern bool get_ColumnUsed([In] int Column);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		public virtual extern void set_ColumnUsed([In] int Column, [In] bool Used);

		/// <summary>
		/// Model returns the COM object as an untyped IUnknown reference, so the caller has to cast
		/// it to the interface it needs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object Model();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		public virtual extern void Fit();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		public virtual extern void Undo();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(33)]
		public virtual extern void Redo();

		/// <summary>
		/// CanFit, CanUndo and CanRedo are the read-only queries beside Fit, Undo and Redo, and
		/// each bool is marshalled as a COM VARIANT_BOOL.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(34)]
		public virtual extern bool CanFit();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(35)]
		public virtual extern bool CanUndo();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(36)]
		public virtual extern bool CanRedo();

		/// <summary>
		/// TimeDifference and PixelSize take a coordinate enum, so each axis has its own value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(40)]
		public virtual extern double get_TimeDifference([In] enumAimImageViewerCoordinate eCoordinate);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(40)]
		public virtual extern void set_TimeDifference([In] enumAimImageViewerCoordinate eCoordinate, [In] double Time);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(41)]
		public virtual extern double get_PixelSize([In] enumAimImageViewerCoordinate eCoordinate);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(41)]
		public virtual extern void set_PixelSize([In] enumAimImageViewerCoordinate eCoordinate, [In] double Size);

		/// <summary>
		/// AutoScale, ScaleMin, ScaleMax and LogScale are each indexed by image type, so a call for
		/// one image type passes only that type's index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(54)]
		public virtual extern bool get_ViewerAutoScale([In] enumAimImageViewerIcsImageType eImageType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(54)]
		public virtual extern void set_ViewerAutoScale([In] enumAimImageViewerIcsImageType eImageType, [In] bool AutoScale);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(55)]
		public virtual extern double get_ViewerScaleMin([In] enumAimImageViewerIcsImageType eImageType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(55)]
		public virtual extern void set_ViewerScaleMin([In] enumAimImageViewerIcsImageType eImageType, [In] double dMinimum);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(56)]
		public virtual extern double get_ViewerScaleMax([In] enumAimImageViewerIcsImageType eImageType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(56)]
		public virtual extern void set_ViewerScaleMax([In] enumAimImageViewerIcsImageType eImageType, [In] double dMaximum);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(57)]
		public virtual extern bool get_ViewerLogScale([In] enumAimImageViewerIcsImageType eImageType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(57)]
		public virtual extern void set_ViewerLogScale([In] enumAimImageViewerIcsImageType eImageType, [In] bool LogScale);

		/// <summary>
		/// OLE_COLOR is carried as a uint in the standard 0x00BBGGRR layout, so pure red is
		/// 0x000000FF and pure blue is 0x00FF0000.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(58)]
		[return: ComAliasName("stdole.OLE_COLOR")]
		public virtual extern uint get_ViewerLineColor([In] enumAimImageViewerIcsImageType eImageType, [In] enumAimImageViewerCoordinate eCoordinate);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(58)]
		public virtual extern void set_ViewerLineColor([In] enumAimImageViewerIcsImageType eImageType, [In] enumAimImageViewerCoordinate eCoordinate, [In] [ComAliasName("stdole.OLE_COLOR")] uint Color);

		/// <summary>
		/// Line width is indexed by both image type and coordinate, the same way as the color
		/// property with DispId 58.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(59)]
		public virtual extern int get_ViewerLineWidth([In] enumAimImageViewerIcsImageType eImageType, [In] enumAimImageViewerCoordinate eCoordinate);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(59)]
		public virtual extern void set_ViewerLineWidth([In] enumAimImageViewerIcsImageType eImageType, [In] enumAimImageViewerCoordinate eCoordinate, [In] int LineWidth);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(60)]
		public virtual extern void ComputeMap();

		/// <summary>
		/// IsComputingMap is the only shown query of whether map computation is in progress.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(61)]
		public virtual extern bool IsComputingMap();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(64)]
		public virtual extern int get_MapRegionSize([In] enumAimImageViewerCoordinate eCoordinate);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(64)]
		public virtual extern void set_MapRegionSize([In] enumAimImageViewerCoordinate eCoordinate, [In] int lSize);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(65)]
		public virtual extern int get_MapRegionShift([In] enumAimImageViewerCoordinate eCoordinate);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(65)]
		public virtual extern void set_MapRegionShift([In] enumAimImageViewerCoordinate eCoordinate, [In] int lShift);

		/// <summary>
		/// ShowMapRegions is indexed by a display mode rather than a coordinate, so each mode keeps
		/// its own flag.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(66)]
		public virtual extern bool get_ShowMapRegions([In] enumAimImageViewerIcsMapShowRegion eMode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(66)]
		public virtual extern void set_ShowMapRegions([In] enumAimImageViewerIcsMapShowRegion eMode, [In] bool ShowRegions);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(70)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetMapName([In] int lChannel);

		/// <summary>
		/// lFlags is passed through as a raw int. The flag values it accepts are defined by the COM
		/// object, not here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(81)]
		public virtual extern void FilterMap([In] int lChannel, [In] int lFlags);

		/// <summary>
		/// The filter threshold is held per filter mode under DispId 90, apart from the per-call
		/// arguments of FilterMap.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(90)]
		public virtual extern double get_MapFilterThreshold([In] enumAimImageViewerIcsMapFilter eMode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(90)]
		public virtual extern void set_MapFilterThreshold([In] enumAimImageViewerIcsMapFilter eMode, [In] double Threshold);
	}
}
