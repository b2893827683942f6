/*
 * Exposes one per-channel upper threshold on the native region context as a get/set pair that the
 * runtime forwards to the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace ZenLightEditionImageViewer.Interop
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("EB2A6BF8-C90C-4AA8-A6A2-475EA2B10D4E")]
	[SuppressUnmanagedCodeSecurity]
	public class AimImageViewerContextMeanRoiClass : IAimImageViewerContextMeanRoi, AimImageViewerContextMeanRoi
	{
		/// <summary>
		/// Both accessors carry DispId 7, so together they form one property indexed by Channel.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern double get_UpperThreshold([In] int Channel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void set_UpperThreshold([In] int Channel, [In] double Threshold);
	}
}
