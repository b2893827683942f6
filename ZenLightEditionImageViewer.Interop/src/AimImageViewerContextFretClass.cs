/*
 * Binds a creatable COM class so managed code can set per-channel upper thresholds, write tag
 * sets, fetch an image and raw table data, and start or stop analysis runs on the native viewer
 * context. Every member is an extern stub. The runtime forwards each call to the COM object, and a
 * failing HRESULT surfaces as an exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace ZenLightEditionImageViewer.Interop
{
	[ComImport]
	[Guid("5EE6843D-A1FD-4B5C-B4F4-E78FB647918E")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[SuppressUnmanagedCodeSecurity]
	[ClassInterface(ClassInterfaceType.None)]
	public class AimImageViewerContextFretClass : IAimImageViewerContextFret, AimImageViewerContextFret
	{
		/// <summary>
		/// The getter and setter share DispId 7, so on the COM side they form one property indexed
		/// by Channel.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern double get_UpperThreshold([In] int Channel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void set_UpperThreshold([In] int Channel, [In] double Threshold);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(89)]
		public virtual extern void WriteFretApplicationTags();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(90)]
		public virtual extern void WriteApplicationTags();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(92)]
		public virtual extern void FindImage2([MarshalAs(UnmanagedType.IUnknown)] ref object ppImage);

		/// <summary>
		/// ppTableData comes back as a raw native pointer, which the runtime neither reads nor
		/// releases.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(93)]
		public virtual extern void GetTableData(ref IntPtr ppTableData, enumImageViewerFretTableType eTableType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(94)]
		public virtual extern void StopProgress();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(95)]
		public virtual extern void ThresholdFromImage();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(96)]
		public virtual extern void AnalyzeAcceptor();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(97)]
		public virtual extern void AnalyzeDonor();
	}
}
