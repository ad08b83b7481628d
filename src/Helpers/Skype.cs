/*
 * Describes one launchable app entry for the IApp list built by AppLib.Items: a display name,
 * tooltip, icon and start command. The start command is the installed executable if it is found
 * under the 32-bit Program Files folder, and a web address otherwise.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using System.IO;

using EvreNo.Helpers;

namespace EvreNo.Helpers
{
    class Skype : IApp
    {
        /// <summary>
        /// The web address stays the start command unless the constructor finds the executable.
        /// </summary>
        string _startCmd = "http://www.skype.com";

        public Skype()
        {
            //C:\Program Files (x86)\Skype\Phone
            if (File.Exists(AppLib.ProgramFilesx86() + "\\Skype\\Phone\\Skype.exe"))
            {
                _startCmd = AppLib.ProgramFilesx86() + "\\Skype\\Phone\\Skype.exe";
            }
        }

        public System.Windows.Controls.Image Img
        {
            get
            {
                // Each read builds a new Image control: the embedded JPEG is decoded into a GDI+
                // bitmap, converted to a WPF source, and the bitmap is then disposed. If the
                // resource name does not match, the stream is null and the Bitmap constructor
                // throws.
                Stream imageStreamSource = this.GetType().Assembly.GetManifestResourceStream("EvreNo.skype.jpg");
                System.Drawing.Bitmap wBmp = new System.Drawing.Bitmap(imageStreamSource);

                imageStreamSource.Close();
                System.Windows.Controls.Image myImage = new System.Windows.Controls.Image();
                myImage.Source = AppLib.ConvertGDI_To_WPF(wBmp);
                wBmp.Dispose();

                return myImage;
            }
        }
        public string Name
        {
            get { return "SKYPE"; }
        }
        public string ToolTip
        {
            get { return "Launch Skype™"; }
        }
        public string StartCmd
        {
            get
            {
                return _startCmd;
            }
        }
        public string StartParam
        {
            get { return ""; }
        }
    }
}
