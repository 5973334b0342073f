using System.IO;
using System.Windows.Forms;

namespace BrisaLix.Common
{
    /// <summary>
    /// Utility class for common operations.
    /// </summary>
    public static class CommonUtility
    {
        /// <summary>
        /// Gets the directory path for XML files, creating it if it does not exist.
        /// </summary>
        /// <returns>The directory path for XML files.</returns>
        public static string GetXMLFilePathDirectory()
        {
            // Data lives under the program's own folder, so that folder needs write access for
            // CreateDirectory and for saving files.
            string appPath = Application.StartupPath;

            string directoryPath = Path.Combine(appPath, "Resources", "Files");
            // Checked on every call, so every path built from this directory recreates it if it
            // was removed while the program runs.
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }

            return directoryPath;
        }
    }
}
