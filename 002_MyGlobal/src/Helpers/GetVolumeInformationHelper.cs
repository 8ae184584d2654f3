/*
 * Declares the Win32 GetVolumeInformation call from kernel32 so callers can fill caller-sized
 * buffers with a volume's name and file system name and get its serial number, maximum component
 * length and flags.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace MyGlobal.Helpers
{
    public class GetVolumeInformationHelper
    {
        /// <summary>
        /// SetLastError lets a caller read the Win32 error code after a false return.
        /// </summary>
        [DllImport("Kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool GetVolumeInformation(
               string RootPathName,
               StringBuilder VolumeNameBuffer,
               int VolumeNameSize,
               out UInt32 VolumeSerialNumber,
               out UInt32 MaximumComponentLength,
               out FileSystemFeature FileSystemFlags,
               StringBuilder FileSystemNameBuffer,
               int nFileSystemNameSize);
    }
}
