/*
 * Stand-in for the interop assembly of the native application, which is not in this tree and is
 * not rebuilt. Declares the root object that the native application DLL hands out from its
 * CreateInstance entry; the program gives it its command distributor.
 * The GUID is made here; the native type library's is not in this tree.
 */
using System.Runtime.InteropServices;
using System.Security;
using ZenLightEditionUI.Interop;

namespace ZenLightEditionViewerUI.Interop
{
    [ComImport, Guid("0D1C5E43-7A2B-4F6E-9C84-3B5D2A1F6E03"), SuppressUnmanagedCodeSecurity]
    public interface IAimViewerGuiServer
    {
        IAimCommandDistributor ServiceDistributor { set; }
    }
}
