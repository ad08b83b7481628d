/*
 * Collects static utilities used by the UI. CheckUpdate compares a server-reported version with
 * the running assembly and can launch an updater elevated. GetCam refreshes the stored camera
 * list. SaveFileTo exports video through an FFmpeg-based encoder, applying flip and mirror filters
 * taken from settings, and SaveRawFileTo makes a plain file copy. GetWaveInID looks up an audio
 * device's WaveIn number through DirectShow. The two network helpers catch their own errors and
 * report them through Log.Write, so callers never see a failure from them.
 */
using System;
using System.IO;
using System.Security;
using System.Windows;

using System.ComponentModel;
using System.Reflection;
using System.Windows.Interop;

using System.Security.Principal;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Net;
using System.Diagnostics;

using System.Linq;
using System.Text;

using Google.GData.YouTube;
using Google.GData.Client;

using DirectShowLib;


namespace EvreNo.Helpers
{
    class Helper
    {
        /// <summary>
        /// The "runas" verb asks Windows to start the file with administrator rights, which shows a
        /// consent prompt. The method returns true once the process starts. A refused prompt or a
        /// missing file surfaces as a Win32Exception, which is passed on to the caller.
        /// </summary>
        public static bool RunElevated(string fileName)
        {
            var processInfo = new ProcessStartInfo();
            processInfo.Verb = "runas";
            processInfo.FileName = fileName;
            try
            {
                Process.Start(processInfo);
                return true;
            }
            catch (Win32Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Check for a new version on the server
        /// display a message to let the user know they need to upgrade
        /// </summary>
        public static void CheckUpdate()
        {
            // Every failure lands in the catch below, so the update check never stops its caller.
            // This includes network errors, a non-numeric version field and an exception passed on
            // from RunElevated.
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();

                string currentVersion = assembly.GetName().Version.ToString();

                WebClient wc = new WebClient();
                //download new version info
                string url = "http://update.vendor.example/GetStudioVersion.php?Type=Win";

                String s;
                using (wc)
                    s = wc.DownloadString(url);
                if (s != null)
                {
                    // A reply that lacks the expected host name is treated as an error page and
                    // logged rather than parsed.
                    if (s.Contains("update.vendor.example"))
                    {
                        AssemblyName assemblyName = assembly.GetName();
                        //compare if update is newer version
                        string versionString = s.Split(',')[0].Replace("\"", "");
                        //turn string into Version
                        int iVersion = System.Convert.ToInt32(versionString);
                        // The server sends the version as one integer: the hundreds plus one give
                        // the major part, and the remainder gives the minor part. A first field of
                        // "305" therefore becomes 4.5.
                        Version newVersion = new Version(iVersion/100 + 1, iVersion %100);

                        System.Console.WriteLine(currentVersion + " - " + newVersion);
                        int rtn = newVersion.CompareTo(assemblyName.Version);
                        if (rtn == 1)
                        {
                            //prompt user it means upgrading!
                            if (MessageBox.Show("You are currently running version " + assemblyName.Version + " a new version exists (version " + newVersion + ".) Do you wish to update?", "PRIVIZO Intuition", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                            {
                                // The updater is named without a folder path. The application is
                                // closed only after the elevated updater process has started.
                                if (RunElevated("Privizo Updater.exe"))
                                {
                                    System.Windows.Forms.Application.Exit();
                                    return;
                                }
                                MessageBox.Show("Unable to Start update - reqires admin rights");
                            }
                        }
                    }
                    else
                    {
                        Log.Write("Error checking update - returned " + s);
                    }
                }
            }
            catch
            {
                System.Console.WriteLine("Error checking version");
                Log.Write("Error checking version");
            }
        }

        /// <summary>
        /// Get the latest camera supported list
        /// </summary>
        public static void GetCam()
        {
            try
            {
               

                WebClient wc = new WebClient();

                string url = "http://update.vendor.example/GetCameraDB.php";

                String s;
                using (wc)
                    s = wc.DownloadString(url);
                if (s != null)
                {

                    //need a quick sanity check
                    if (s.Contains("\",\""))
                    {
                        // The reply is stored as-is. The only check is that it contains a
                        // quote-comma-quote sequence, as a quoted comma-separated list would. The
                        // model's VideoInputDevices reads this setting. It reaches disk with the
                        // next Properties.Settings.Default.Save call, such as any setter in the
                        // model.
                        Properties.Settings.Default.ValidCameras = s;
                    }
                    else
                    {
                        Log.Write("Error checking cameras returned " + s);
                    }
                }
                else
                {
                    Log.Write("Error checking cameras returned null");
                }

            }
            catch (System.Net.WebException wex)
            {
                Log.Write("Web Error checking cameras " + wex.Message);
            }
            catch (System.Exception ex)
            {
                Log.Write("Error checking cameras " + ex.Message);
            }

        }

        /// <summary>
        /// Re-encodes FromFile into ToFile using the encoder's high-quality WMV preset at the
        /// source size, with ffmpeg.exe found by relative name. Returns the encoder's success flag.
        /// On failure the encoding log is shown to the user before the method returns.
        /// </summary>
        public static bool SaveFileTo(string FromFile, string ToFile)
        {
            VideoEncoder.Encoder encoder = new VideoEncoder.Encoder();
            encoder.FFmpegPath = "ffmpeg.exe";
            VideoEncoder.VideoFile oVideoFile = new VideoEncoder.VideoFile(FromFile);
            
            string Params = VideoEncoder.QuickVideoEncodingCommands.WMVExtremeHighQualityKeepOriginalSize;
            
            string extraParams = "";
            bool Flip = Properties.Settings.Default.IsFlipped;
            bool Mirror = Properties.Settings.Default.IsMirrored;
            // Flip maps to FFmpeg's vflip filter (upside down) and mirror maps to hflip
            // (left-right). Both together chain as "-vf hflip,vflip". The filter goes before the
            // preset options, so Mirror alone gives "-vf hflip " followed by the preset.
            if (Flip || Mirror)
            {
                if (Flip && Mirror) extraParams = "-vf hflip,vflip";
                else if (Flip) extraParams = "-vf vflip";
                else extraParams = "-vf hflip";
                Params = extraParams + " " + Params;
            }
            VideoEncoder.EncodedVideo oEncodedVideo = encoder.EncodeVideo(oVideoFile, Params, ToFile,false);
            
            if (!oEncodedVideo.Success)
            {
                // Invoke runs the message box on the UI thread and blocks until that delegate has
                // run, so this method can be called from a background worker.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        showMessageBox("Oops", "Unfortunately the file save failed " + oEncodedVideo.EncodingLog);
                    }));
            }
            return oEncodedVideo.Success;
        }
        /// <summary>
        /// File.Copy does not overwrite. An existing target, a missing source or an access error
        /// throws rather than returning false, so true is the only value ever returned.
        /// </summary>
        public static bool SaveRawFileTo(string fromFile, string toFile)
        {
            File.Copy(fromFile,toFile);
            return true;
        }
        static void showMessageBox(string title, string text)
        {

            Gat.Controls.MessageBoxView mbox = new Gat.Controls.MessageBoxView();
            // The view model is taken from the view's resources under the key "ViewModel". Show
            // receives the text before the title, the reverse of this method's parameter order.
            Gat.Controls.MessageBoxViewModel vm = (Gat.Controls.MessageBoxViewModel)mbox.FindResource("ViewModel");
            mbox.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            mbox.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            vm.Show(text, title, Gat.Controls.MessageBoxButton.OK, Gat.Controls.MessageBoxImage.Information);
        }
        /// <summary>
        /// Reads the WaveInId entry from a DirectShow audio device's property bag, which gives the
        /// number the WaveIn API uses for the same device. Any failure yields -1, including a
        /// device without that entry.
        /// </summary>
        public static int GetWaveInID(IMoniker mon)
        {
            object bagObj = null;
            IPropertyBag bag = null;

            try
            {
                Guid bagId = typeof(IPropertyBag).GUID;
                mon.BindToStorage(null, null, ref bagId, out bagObj);
                bag = (IPropertyBag)bagObj;

                object id = 0;
                int hr = bag.Read("WaveInId",out id, null);
                // A nonzero HRESULT is turned into an exception, so the catch below maps it to -1.
                if (hr != 0) Marshal.ThrowExceptionForHR(hr);
                return (int)id;
            }
            catch (Exception)
            {
                return -1;
            }
            finally
            {

                bag = null;
                // Only bagObj is released, because bag is the same COM object cast to an
                // interface. Releasing both would drop the reference twice.
                if (bagObj != null) Marshal.ReleaseComObject(bagObj); bagObj = null;
            }

        }
    }
}
