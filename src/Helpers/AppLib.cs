/*
 * Gathers small shared helpers: converting a GDI+ bitmap into a WPF image source while freeing the
 * native handle, finding the 32-bit Program Files folder, and building the list of launchable app
 * entries.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Media.Imaging;

namespace EvreNo.Helpers
{
    class AppLib
    {
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Returns null for a null bitmap. Otherwise GetHbitmap creates a native GDI bitmap that
        /// this method owns. The handle is deleted once the WPF source has been built, so each call
        /// releases the GDI object it made instead of leaking one.
        /// </summary>
        public static System.Windows.Media.Imaging.BitmapSource ConvertGDI_To_WPF(Bitmap bm)
        {
            System.Windows.Media.Imaging.BitmapSource bmp = null;

            if (bm != null)
            {
                IntPtr handle = bm.GetHbitmap();
                bmp = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                    handle, IntPtr.Zero,
                    Int32Rect.Empty,
                    BitmapSizeOptions.FromEmptyOptions());
                DeleteObject(handle);
            }
            return bmp;
        }

        public static string ProgramFilesx86() 
        {
            // An 8-byte pointer means a 64-bit process, and PROCESSOR_ARCHITEW6432 is set only for
            // a 32-bit process on 64-bit Windows. In either case a separate x86 folder exists; on
            // 32-bit Windows the plain Program Files folder is returned.
            if( 8 == IntPtr.Size || 
                 (!String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")))) 
        { 
            return Environment.GetEnvironmentVariable("ProgramFiles(x86)"); 
            } 

            return Environment.GetEnvironmentVariable("ProgramFiles"); 
        }

        public static List<IApp> Items()
        {
            List<IApp> apps = new List<IApp>();
            apps.Add(new Skype());
            return apps;
        }
    }
}
