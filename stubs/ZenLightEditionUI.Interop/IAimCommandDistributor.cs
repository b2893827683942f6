/*
 * Stand-in for the interop assembly of the native application, which is not in this tree and is
 * not rebuilt. Declares the distributor that the program implements (AimApplication) and hands to
 * the native viewer, through which the viewer registers its command servers and instances.
 * The GUID is made here; the native type library's is not in this tree.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace ZenLightEditionUI.Interop
{
    [ComImport, Guid("0D1C5E43-7A2B-4F6E-9C84-3B5D2A1F6E02"), SuppressUnmanagedCodeSecurity]
    public interface IAimCommandDistributor
    {
        void FireChanged(int lHandle);
        void FireListChanged(int lHandle);
        int RegisterCommandServer([MarshalAs(UnmanagedType.BStr)] string Command, IAimCommandServer pHandler, int instance, int lHandle);
        void UnregisterCommandServer(int lHandle);
        int CreateInstance([MarshalAs(UnmanagedType.BStr)] string InstanceType, int lHandle);
        void DestroyInstance(int lHandle);
    }
}
