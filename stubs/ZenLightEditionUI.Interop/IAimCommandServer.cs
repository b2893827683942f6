/*
 * Stand-in for the interop assembly of the native application, which is not in this tree and is
 * not rebuilt. Declares the command server that the native viewer registers for each command; the
 * program wraps it in an ObbevikServiceProvider. Only the members that the program calls are here.
 * The GUID is made here; the native type library's is not in this tree.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace ZenLightEditionUI.Interop
{
    [ComImport, Guid("0D1C5E43-7A2B-4F6E-9C84-3B5D2A1F6E01"), SuppressUnmanagedCodeSecurity]
    public interface IAimCommandServer
    {
        void RequestForServer(int serviceId, int instance, [MarshalAs(UnmanagedType.BStr)] string service, out bool success);
        bool IsVisible(int serviceId, int instance);
        bool IsEnabled(int serviceId, int instance);
        bool IsChecked(int serviceId, int instance);
        double GetMinimum(int serviceId, int instance);
        double GetMaximum(int serviceId, int instance);
        double GetDoubleValue(int serviceId, int instance, out bool success);
        int GetLongValue(int serviceId, int instance, out bool success);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStringValue(int serviceId, int instance, out bool success);
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint GetColor(int serviceId, int instance, out bool success);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetInterface(int serviceId, int instance, out bool success);
        void SetDoubleValue(int serviceId, int instance, double value, out bool success);
        void SetLongValue(int serviceId, int instance, int value, out bool success);
        void SetStringValue(int serviceId, int instance, [MarshalAs(UnmanagedType.BStr)] string value, out bool success);
        void SetColor(int serviceId, int instance, [ComAliasName("stdole.OLE_COLOR")] uint value, out bool success);
        int GetListSize(int serviceId, int instance, out bool success);
        void SetListLongValue(int serviceId, int instance, int index, int value, out bool success);
        double GetListDoubleValue(int serviceId, int instance, int index, out bool success);
        void SetListDoubleValue(int serviceId, int instance, int index, double value, out bool success);
        int GetListItem(int serviceId, int instance, int index, out bool success);
        int GetSubCommand(int serviceId, int instance, [MarshalAs(UnmanagedType.BStr)] string subCommand, out bool success);
        int GetListLongValue(int serviceId, int instance, int index, out bool success);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetListString(int serviceId, int instance, int index, out bool success);
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint GetListColor(int serviceId, int instance, int index, out bool success);
        void ExecuteCommand(int serviceId, int instance, out bool success);
        void ExecuteListCommand(int serviceId, int instance, int index, out bool success);
        void ExecuteListSelection(int serviceId, int instance, int index, out bool success);
    }
}
