/*
 * Writes a byte array to a file, creating or overwriting it, and reports success as a bool; any
 * error is logged without a message box and gives false.
 */
using System;
using System.IO;
using System.Reflection;

namespace id.go.torlator.fenlerio.adminduk.Helper
{
    public class FileHelper
    {
        public bool BytesToFile(byte[] bytes, string path)
        {
            try
            {
                File.WriteAllBytes(path, bytes);
                return true;
            }
            catch (Exception ex)
            {
                DebugHelper.ErrorLog("FILE", nameof(FileHelper), MethodBase.GetCurrentMethod()?.Name, ex, false);
                return false;
            }
        }
    }
}
