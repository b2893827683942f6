/*
 * Wraps the native histogram context so managed code can call CutMask, which passes an image to
 * the COM object and gets an object back, both marshalled as plain IUnknown references.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace ZenLightEditionImageViewer.Interop
{
	[ComImport]
	[Guid("0E963D27-967E-40DA-A40F-C13E6A5172D8")]
	[SuppressUnmanagedCodeSecurity]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class AimImageViewerContextHistogramClass : IAimImageViewerContextHistogram, AimImageViewerContextHistogram
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object CutMask([In] [MarshalAs(UnmanagedType.IUnknown)] object DestinationImage);
	}
}
