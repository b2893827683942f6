/*
 * Stand-in for the interop assembly of the native application's bitmap component, which is not in
 * this tree and is not rebuilt. Declares the bitmap interface, its format enum and the creatable
 * class with only the members that the program calls; every call goes to the native component.
 * The GUIDs and enum values are made here; the native type library's are not in this tree.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace ZenLightEditionBitmap.Interop
{
    public enum enumAimImageBitmapFormat
    {
        enumAimImageBitmapDIB = 0,
        enumAimImageBitmapDDB = 1
    }

    [ComImport, Guid("0D1C5E43-7A2B-4F6E-9C84-3B5D2A1F6E04"), SuppressUnmanagedCodeSecurity]
    public interface IAimImageBitmap
    {
        void Create([In] int Width, [In] int Height, [In] enumAimImageBitmapFormat Format);
        enumAimImageBitmapFormat GetFormat();
        int GetPhysicalWidth();
        int GetPhysicalHeight();
        void Copy([In] IAimImageBitmap Source, [In] bool FlipHorizontal, [In] bool FlipVertical, [In] bool Transpose);
        long GetBitmapHandle();
    }

    [ComImport, Guid("0D1C5E43-7A2B-4F6E-9C84-3B5D2A1F6E05"), ClassInterface(ClassInterfaceType.None), SuppressUnmanagedCodeSecurity]
    public class AimImageBitmapClass : IAimImageBitmap
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Create([In] int Width, [In] int Height, [In] enumAimImageBitmapFormat Format);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern enumAimImageBitmapFormat GetFormat();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetPhysicalWidth();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetPhysicalHeight();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Copy([In] IAimImageBitmap Source, [In] bool FlipHorizontal, [In] bool FlipVertical, [In] bool Transpose);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern long GetBitmapHandle();
    }
}
