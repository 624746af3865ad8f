// Stand-in for WindowsFunctions (Win32 shell helpers), which can't be had here: only the member the windows
// call. The shell opens the file in its default program (xdg-open under Mono on Linux).
using System;
using System.Diagnostics;
using System.IO;

namespace WindowsFunctions
{
    public static class Win32
    {
        public static void OpenFile(IntPtr owner, string path)
        {
            if (!File.Exists(path)) throw new FileNotFoundException("فایل یافت نشد.", path);
            var info = new ProcessStartInfo(path) { UseShellExecute = true, ErrorDialogParentHandle = owner };
            Process.Start(info)?.Dispose();
        }
    }
}
