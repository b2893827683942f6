/*
 * Declares the COM interface of the localization context. It holds a per-channel sigma limit and
 * minimum photon count, exposes the source, reconstructed, summed and raw images as bare COM
 * objects, and keeps a per-channel fiducial table. Each fiducial property takes both a channel and
 * an index, and get_NumberFiducials reports the count for the given channel, so the table is read
 * one channel at a time.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace ZenLightEditionImageViewer.Interop
{
    [ComImport,
    Guid("A464CFD4-8AD3-4409-8BDE-50AF862BAFCC"),
    TypeLibType((short) 0x1040),
    SuppressUnmanagedCodeSecurity]
    public interface IAimImageViewerContextPal
    {
        [DispId(2)]
        double get_SigmaLimit([In] int lChannel);
        [DispId(2)]
        void set_SigmaLimit([In] int lChannel, [In] double SigmaLimit);
        [DispId(3)]
        int get_MinimumPhotons([In] int lChannel);
        [DispId(3)]
        void set_MinimumPhotons([In] int lChannel, [In] int Photons);
        /// <summary>
        /// Each image accessor returns an IUnknown wrapped as an object. The caller casts it to its
        /// image interface, and the wrapper holds a COM reference until it is released.
        /// </summary>
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Source();
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Reconstructed();
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object SumTirfImage();
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object RawImage();
        [DispId(9)]
        int get_NumberFiducials([In] int lChannel);
        [DispId(9)]
        void set_NumberFiducials([In] int lChannel, [In] int Value);
        [DispId(10)]
        bool get_UseFiducial([In] int lChannel, [In] int nIndex);
        [DispId(10)]
        void set_UseFiducial([In] int lChannel, [In] int nIndex, [In] bool Value);
        [DispId(11)]
        int get_FiducialMoleculeListIndex([In] int lChannel, [In] int nIndex);
        [DispId(11)]
        void set_FiducialMoleculeListIndex([In] int lChannel, [In] int nIndex, [In] int Value);
        /// <summary>
        /// The X and Y overlay coordinates are separate properties, so moving a fiducial takes two
        /// set calls.
        /// </summary>
        [DispId(12)]
        double get_FiducialOverlayCoordinateX([In] int lChannel, [In] int nIndex);
        [DispId(12)]
        void set_FiducialOverlayCoordinateX([In] int lChannel, [In] int nIndex, [In] double pdValue);
        [DispId(13)]
        double get_FiducialOverlayCoordinateY([In] int lChannel, [In] int nIndex);
        [DispId(13)]
        void set_FiducialOverlayCoordinateY([In] int lChannel, [In] int nIndex, [In] double pdValue);
    }
}
