/*
 * Declares the COM interface of the particle tracking context. It exposes the source and
 * reconstructed images, per-channel mean square displacement series, trajectory selection, the
 * minimum trajectory length and an image filter hook.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace ZenLightEditionImageViewer.Interop
{
    [ComImport,
    Guid("EB35719E-632B-47EA-B7B4-C674334A8908"),
    TypeLibType((short) 0x1040),
    SuppressUnmanagedCodeSecurity]
    public interface IAimImageViewerContextParticleTracking
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Source();
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Reconstructed();
        [DispId(3)]
        int ChannelCount();
        [DispId(4)]
        int MSDCount([In] int lChannel);
        /// <summary>
        /// Returns the MSD value at lIndex and writes its time stamp into the out parameter, so one
        /// call yields one point of the curve.
        /// </summary>
        [DispId(5)]
        double MSD([In] int lChannel, [In] int lIndex, out double pdTimeStamp);
        [DispId(6)]
        int MSDParticleCount([In] int lChannel);
        [DispId(7)]
        double MSDParticle([In] int lChannel, [In] int lIndex);
        /// <summary>
        /// The trajectory value comes back as the return value and its channel through plChannel,
        /// mirroring the two arguments of SetSelectedTrajectory.
        /// </summary>
        [DispId(8)]
        int GetSelectedTrajectory(out int plChannel);
        [DispId(9)]
        void SetSelectedTrajectory([In] int lChannel, [In] int lValue);
        [DispId(10)]
        double GetMinTrajectoryLength();
        [DispId(11)]
        void SetMinTrajectoryLength([In] double dValue);
        [DispId(12)]
        void SetFilterForImage([MarshalAs(UnmanagedType.IUnknown)] object pDestination, [MarshalAs(UnmanagedType.IUnknown)] object pSource);
    }
}
