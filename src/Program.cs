/*
 * Installs each font file from a Fonts folder under the working directory into the Windows font
 * directory. Each file is copied, registered in the registry, loaded into the session, and
 * announced to other windows. A failing file is reported and sets a nonzero exit code, but the
 * loop goes on to the next.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace FontInstaller
{
    class Program
    {
        [DllImport("gdi32.dll")]
        private static extern int AddFontResource(string fileName);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, uint wMsg, IntPtr wParam, IntPtr lParam);

        static void Main(string[] args)
        {

            DirectoryInfo fontsDir = new DirectoryInfo(Directory.GetCurrentDirectory() + "/Fonts");
            // A missing folder ends the run quietly with exit code 0.
            if (!fontsDir.Exists) return;

            // ToLower makes the match case-insensitive, so "Arial.TTF" yields ".ttf" and is kept.
            FileInfo[] files = Array.FindAll(fontsDir.GetFiles(), f => Array.IndexOf(new[] { ".ttf", ".otf", ".ttc", ".fon", ".fnt" }, f.Extension.ToLower()) >= 0);
            foreach (FileInfo fontFile in files)
            {
                try
                {
                    string destFile = Environment.ExpandEnvironmentVariables("%windir%\\Fonts\\") + fontFile.Name;

                    // Passing true overwrites any existing font file with the same name.
                    fontFile.CopyTo(destFile, true);

                    // Both the value name and its data are the bare file name.
                    Microsoft.Win32.Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts", fontFile.Name, fontFile.Name);
                    AddFontResource(destFile);
                    // 0xffff is HWND_BROADCAST and 0x1D is WM_FONTCHANGE, which tells top-level
                    // windows the font set changed.
                    SendMessage(new IntPtr(0xffff), 0x1D, IntPtr.Zero, IntPtr.Zero);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(fontFile.Name + ": " + e.Message);
                    // Once any file fails, the exit code stays 1 to the end.
                    Environment.ExitCode = 1;
                }
            }
        }
    }
}
