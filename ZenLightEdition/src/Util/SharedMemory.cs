/*
 * A named block of memory shared between processes through a kernel32 file mapping backed by the
 * paging file. The first copy of the program creates it with MapSharedMem and writes its window
 * handle there; a later copy opens it by name with OpenMapping and reads the handle back. The size
 * is given in pointer-sized entries. The mapping handle is never closed, so the block lives as long
 * as a process that made or opened it.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxbeRia.Util
{
    public unsafe class SharedMemory
    {
        private const uint PAGE_READWRITE = 0x04;
        private const uint FILE_MAP_ALL_ACCESS = 0x000F001F;
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr CreateFileMapping(IntPtr hFile, IntPtr lpAttributes, uint flProtect, uint dwMaximumSizeHigh, uint dwMaximumSizeLow, string lpName);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr OpenFileMapping(uint dwDesiredAccess, bool bInheritHandle, string lpName);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject, uint dwDesiredAccess, uint dwFileOffsetHigh, uint dwFileOffsetLow, UIntPtr dwNumberOfBytesToMap);

        private byte* address = null;

        /// <summary>
        /// Start of the mapped view; null until MapSharedMem or OpenMapping succeeded.
        /// </summary>
        public byte* Address
        {
            get { return address; }
        }

        /// <summary>
        /// Creates the mapping, or opens it where another process already created it, and maps it.
        /// </summary>
        public void MapSharedMem(int entries, string name)
        {
            int size = entries * IntPtr.Size;
            Map(CreateFileMapping(INVALID_HANDLE_VALUE, IntPtr.Zero, PAGE_READWRITE, 0, (uint)size, name), size);
        }

        /// <summary>
        /// Opens a mapping that another process created; throws when there is none.
        /// </summary>
        public void OpenMapping(int entries, string name)
        {
            Map(OpenFileMapping(FILE_MAP_ALL_ACCESS, false, name), entries * IntPtr.Size);
        }

        private void Map(IntPtr handle, int size)
        {
            if (handle == IntPtr.Zero)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            IntPtr view = MapViewOfFile(handle, FILE_MAP_ALL_ACCESS, 0, 0, (UIntPtr)(uint)size);
            if (view == IntPtr.Zero)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            address = (byte*)view;
        }
    }
}
