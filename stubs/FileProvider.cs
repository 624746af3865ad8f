// Stand-in for Melbenex.Windows.Utils (file helpers), which can't be had here: only the members the windows
// call.
using System.IO;

namespace Melbenex.Windows.Utils
{
    public static class FileProvider
    {
        public static byte[] ToByteArray(string path)
        {
            return File.ReadAllBytes(path);
        }

        // Writes the file, making its folder; an existing file is replaced only when overwrite is set.
        public static void FromByteArray(string path, byte[] content, bool overwrite)
        {
            if (!overwrite && File.Exists(path)) throw new IOException("فایل «" + path + "» از قبل وجود دارد.");
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllBytes(path, content);
        }
    }
}
