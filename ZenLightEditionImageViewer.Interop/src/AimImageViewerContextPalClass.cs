/*
 * Lets managed code adjust per-channel localization limits and fiducial settings on the native
 * viewer context, and fetch its source, reconstructed, summed and raw images. Fiducial properties
 * take a channel and an index, next to a per-channel count held in NumberFiducials. All members
 * are COM calls forwarded by the runtime, and images come back as untyped IUnknown references.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace ZenLightEditionImageViewer.Interop
{
	[ComImport]
	[Guid("F5294F8F-3A68-4198-82AF-ABEB71F1B9C8")]
	[SuppressUnmanagedCodeSecurity]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class AimImageViewerContextPalClass : IAimImageViewerContextPal, AimImageViewerContextPal
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern double get_SigmaLimit([In] int lChannel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void set_SigmaLimit([In] int lChannel, [In] double SigmaLimit);

		/// <summary>
		/// MinimumPhotons is an int, so a fractional photon limit cannot be set through it, while
		/// SigmaLimit is a double.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern int get_MinimumPhotons([In] int lChannel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void set_MinimumPhotons([In] int lChannel, [In] int Photons);

		/// <summary>
		/// Source, Reconstructed, SumTirfImage and RawImage each return the COM object as IUnknown,
		/// so the result has to be cast to the needed image interface before use.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object Source();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object Reconstructed();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object SumTirfImage();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object RawImage();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern int get_NumberFiducials([In] int lChannel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern void set_NumberFiducials([In] int lChannel, [In] int Value);

		/// <summary>
		/// UseFiducial, FiducialMoleculeListIndex and the two overlay coordinates are all addressed
		/// by the same lChannel and nIndex pair. This wrapper applies no range check to nIndex.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		public virtual extern bool get_UseFiducial([In] int lChannel, [In] int nIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		public virtual extern void set_UseFiducial([In] int lChannel, [In] int nIndex, [In] bool Value);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		public virtual extern int get_FiducialMoleculeListIndex([In] int lChannel, [In] int nIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		public virtual extern void set_FiducialMoleculeListIndex([In] int lChannel, [In] int nIndex, [In] int Value);

		/// <summary>
		/// X and Y are separate properties with DispIds 12 and 13, so moving a fiducial overlay
		/// takes two set calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern double get_FiducialOverlayCoordinateX([In] int lChannel, [In] int nIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern void set_FiducialOverlayCoordinateX([In] int lChannel, [In] int nIndex, [In] double pdValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern double get_FiducialOverlayCoordinateY([In] int lChannel, [In] int nIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern void set_FiducialOverlayCoordinateY([In] int lChannel, [In] int nIndex, [In] double pdValue);
	}
}
