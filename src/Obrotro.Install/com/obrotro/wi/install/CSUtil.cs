using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using com.obrotro.wi.install.logging;

namespace com.obrotro.wi.install
{
    /// <summary>
    /// Static helpers only; the private constructor keeps anyone from creating an instance.
    /// </summary>
    public class CSUtil
    {
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool GetVolumeInformation(string RootPathName, StringBuilder VolumeNameBuffer,
                                                        int VolumeNameSize, out uint VolumeSerialNumber,
                                                        out uint MaximumComponentLength, out uint FileSystemFlags,
                                                        StringBuilder FileSystemNameBuffer,
                                                        int nFileSystemNameSize);

        private CSUtil()
        {
        }

        /// <summary>
        /// Utility function to ensure that all the files in a directory structure are writable.
        /// </summary>
        /// <param name="path">Starting path (directory).</param>
        public static void ensureNoReadOnlyFiles(String path)
        {
            // A path that is missing or is a file does nothing, with no exception. Files are
            // cleared first, then each subdirectory is walked recursively.
            if (Directory.Exists(path))
            {
                FileAttributes attributes;
                String[] bad_files = Directory.GetFiles(path);
                int filesLength = bad_files.Length;
                for (int i = 0; i < filesLength; i++)
                {
                    attributes = File.GetAttributes(bad_files[i]);
                    // Only the ReadOnly bit is cleared. Hidden, System and other flags stay as
                    // they were.
                    attributes = attributes & (~FileAttributes.ReadOnly);
                    File.SetAttributes(bad_files[i], attributes);
                }
                String[] child_dirs = Directory.GetDirectories(path);
                int dirsLength = child_dirs.Length;
                for(int i = 0; i < dirsLength; i++)
                {
                    ensureNoReadOnlyFiles(child_dirs[i]);
                }
            }
        }

        /// <summary>
        /// Utility function to get the hard drive serial number (as a string) for a given path.
        /// <param name="path">The path that you are interested in finding the volume for.
        /// This path expected to be absolute.</param>
        /// <returns>Volume serial number (as string) for the given path.</returns>
        /// </summary>
        public static String getVolumeSerialNumberStr(String path)
        {
            // Only paths with a drive colon are handled. UNC or relative paths return null without
            // a native call.
            int colonIdx = path.IndexOf(Path.VolumeSeparatorChar);
            if (colonIdx != -1)
            {
                // For example, "C:\\dir\\file" becomes the root "C:\\", which is the form
                // GetVolumeInformation expects.
                String rootPath = path.Substring(0, colonIdx) + Path.VolumeSeparatorChar + Path.DirectorySeparatorChar;
                uint serialNum;
                string result;
                uint maxComponentLength, fileSystemFlags;
                StringBuilder volumeLabel = new StringBuilder(256);
                StringBuilder fsName = new StringBuilder(256);
                try
                {
                    bool status = CSUtil.GetVolumeInformation(
                                                            rootPath,
                                                            volumeLabel,
                                                            volumeLabel.Capacity,
                                                            out serialNum,
                                                            out maxComponentLength,
                                                            out fileSystemFlags,
                                                            fsName,
                                                            fsName.Capacity
                                                            );
                    // A false status falls through to the null return and logs nothing. Only
                    // exceptions are logged.
                    if (status)
                    {
                        // The serial is printed as signed, so serials at or above 0x80000000 come
                        // out negative. For example, 0xFFFFFFFF gives "-1".
                        result = unchecked((int)serialNum).ToString();
                        return result;
                    }
                }
               catch (Exception ex)
                {
                     Logger.getLogger().log(null, "Could not retrieve volume information for drive " + rootPath + ": " + ex.StackTrace, MessageSeverity.WARNING);
                }
            }
            return null;
        }
    
        /// <summary>
        /// Parses a string that represents a win32 handle.  Accepts hex format strings
        /// represented by a string of up to 8 valid hex digits.
        /// </summary>
        /// <param name="handle">String with a valid win32 handle to be parsed.</param>
        /// <returns>int which is the parsed value.</returns>
        public static int ParseHandle(String handle)
        {
            // Up to 8 hex digits with no "0x" prefix. Invalid text or more than 8 digits makes
            // UInt32.Parse throw.
            uint handleUInt = System.UInt32.Parse(handle, System.Globalization.NumberStyles.HexNumber);

            // Interesting win32 logic here.  win32 returns uints, but if the handle needs to
            // be unsigned, they will return a negative value (so you need to parse the uint as down below).
            int handleInt = (int)handleUInt;

            return handleInt;
        }
    }
}
