/*
 * Serves as the application model over the persisted user settings and the DirectShow device
 * lists. Each setting property reads Properties.Settings.Default on every get. Each setter writes
 * the value, saves all settings and reloads them, so a change survives a restart at once. Several
 * getters replace the "UnSet" marker or an empty value with a default, and the folder getters also
 * create their folder. The device getters enumerate hardware on each read and move the preferred
 * camera or microphone to index 0, making it the default choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

using DirectShowLib;
using EvreNo.Helpers;

namespace EvreNo.Model
{
    class EvreNo
    {
        private const string _DeveloperKey = "YOUR_YOUTUBE_DEVELOPER_KEY";

        private string _StillType;
        private string _ScanStillType;
        private string _ScanResolution;

        private List<VidDevice> _VideoInputDevices;

        private DsDevice[] _AudioInputDevices;

        private List<IApp> _apps;

        /// <summary>
        /// Builds the about text, re-stores the saved folder and builds the app list once; Apps
        /// returns this same list afterwards.
        /// </summary>
        public EvreNo()
        {
            Text = "A multipurpose application for PRIVIZO USB cameras.\n" +
                "                    This software is licensed for use with a PRIVIZO camera." +
                "For technical support and further information, please visit vendor.example\n" +
                "                    Proof of purchase is required for technical support.\n" +
                "                    The use of PRIVIZO Intuition is subject to the terms of the license agreement distributed with the software." +
                "To review the license agreement, please check your PRIVIZO Intuition installation folder or download the latest installer.";
            // Assigning through the Dir setter writes the stored value back and saves settings.
            // The folder itself is only created when the Dir getter runs.
            Dir = Properties.Settings.Default.Dir;
            _apps = AppLib.Items();
        }

        private string _Text = "Privizo Intuition";
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        public string LicenseKey
        {
            get
            {
                string Key = Properties.Settings.Default.LicenseKey;
                // The setting holds the literal "UnSet" until a value is stored, and the getter
                // returns it as an empty string. LicenseEmailAddress, OfflineCode, PrivizoCode and
                // CodeEmailAddress follow the same rule. Setting an empty string stores empty, not
                // the marker.
                if (Key == "UnSet") Key = "";
                return Key;
            }
            set
            {
                // Save persists every pending settings change, not just this one. Reload then
                // re-reads the saved values, so later reads see what is on disk.
                Properties.Settings.Default.LicenseKey = value;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
            }
        }
        public string LicenseEmailAddress
        {
            get
            {
                string Addr = Properties.Settings.Default.LicenseEmailAddress;
                if (Addr == "UnSet") Addr = "";
                return Addr;
            }
            set
            {
                Properties.Settings.Default.LicenseEmailAddress = value;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
            }
        }

        public string OfflineCode
        {
            get
            {
                string Addr = Properties.Settings.Default.OfflineCode;
                if (Addr == "UnSet") Addr = "";
                return Addr;
            }
            set
            {
                Properties.Settings.Default.OfflineCode = value;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
            }
        }

        public string PrivizoCode
        {
            get
            {
                string Addr = Properties.Settings.Default.PrivizoCode;
                if (Addr == "UnSet") Addr = "";
                return Addr;
            }
            set
            {
                Properties.Settings.Default.PrivizoCode = value;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
            }
        }

        public string CodeEmailAddress
        {
            get
            {
                string Addr = Properties.Settings.Default.CodeEmailAddress;
                if (Addr == "UnSet") Addr = "";
                return Addr;
            }
            set
            {
                Properties.Settings.Default.CodeEmailAddress = value;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
            }
        }

        public string DeveloperKey
        {
            get { return _DeveloperKey; }
        }

        private string _Dir = "";
        public string Dir
        {
            get
            {
                // The folder is recomputed on every read, so _Dir only holds the latest result. An
                // empty setting selects a subfolder of My Pictures. If creating the folder fails,
                // a Stills folder under the roaming AppData path is returned without being created
                // or checked.
                _Dir = Properties.Settings.Default.Dir;
                if (_Dir == "")
                {
                    _Dir = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures) + "\\Privizo Intuition";
                }
                if (!Directory.Exists(_Dir))
                {
                    try
                    {
                        Directory.CreateDirectory(_Dir);
                    }
                    catch
                    {
                        _Dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Privizo Intuition\\Stills";
                    }
                }
                return _Dir;
            }
            set
            {
                // The setter does not create the folder; the getter does that on its next read.
                _Dir = value;
                Properties.Settings.Default.Dir = value;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
            }
        }

        private string _ScanDir = "";
        public string ScanDir
        {
            get
            {
                // Follows the same rules as Dir, using a Scans subfolder for both the default and
                // the fallback. The fallback is likewise returned without being created.
                _ScanDir = Properties.Settings.Default.ScanDir;
                if (_ScanDir == "")
                {
                    _ScanDir = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures) + "\\Privizo Intuition\\Scans";
                }
                if (!Directory.Exists(_ScanDir))
                {
                    try
                    {
                        Directory.CreateDirectory(_ScanDir);
                    }
                    catch
                    {
                        _ScanDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Privizo Intuition\\Scans";
                    }
                }
                return _ScanDir;
            }
            set
            {
                _ScanDir = value;
                Properties.Settings.Default.ScanDir = value;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
            }
        }

        private string _VideoDir = "";
        public string VideoDir
        {
            get
            {
                // Unlike Dir, a non-empty stored folder is returned without being checked or
                // created. Only the default path under the all-users application data folder is
                // created here.
                _VideoDir = Properties.Settings.Default.VideoDir;
                if (_VideoDir == "")
                {
                    try
                    {
                        _VideoDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                        _VideoDir = System.IO.Path.Combine(_VideoDir, "PRIVIZO");
                        _VideoDir = System.IO.Path.Combine(_VideoDir, "PRIVIZO Intuition");
                        _VideoDir = System.IO.Path.Combine(_VideoDir, "Video");
                        if (!Directory.Exists(_VideoDir))
                        {
                            Directory.CreateDirectory(_VideoDir);
                        }
                    }
                    catch (Exception)
                    {
                        // If building or creating the default path fails, a fixed folder at the
                        // root of drive C is used. An error while creating that folder propagates
                        // out of the getter.
                        _VideoDir = "C:\\Privizo Intuition";
                        if (!Directory.Exists(_VideoDir))
                        {
                            Directory.CreateDirectory(_VideoDir);
                        }
                    }
                }
                return _VideoDir;
            }
            set
            {
                _VideoDir = value;
                Properties.Settings.Default.VideoDir = value;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
                // The value is saved before the folder is created. A value whose folder cannot be
                // created is still stored, and the exception reaches the caller.
                if (!Directory.Exists(_VideoDir))
                {
                    Directory.CreateDirectory(_VideoDir);
                }
            }
        }

        public bool UseFTP
        {
            get { return Properties.Settings.Default.UseFTP; }
            set
            {
                Properties.Settings.Default.UseFTP = value;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
            }
        }

        public string FTPServer
        {
            get { return Properties.Settings.Default.FTPServer; }
            set
            {
                Properties.Settings.Default.FTPServer = value;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
            }

        }
        public string FTPUserName
        {
            get { return Properties.Settings.Default.FTPUserName; }
            set
            {
                Properties.Settings.Default.FTPUserName = value;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
            }
        }
        public string FTPPassword
        {
            get { return Properties.Settings.Default.FTPPassword; }
            set
            {
                Properties.Settings.Default.FTPPassword = value;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
            }
        }

        public bool CheckVersion
        {
            get { return Properties.Settings.Default.CheckVersion; }
            set
            {
                Properties.Settings.Default.CheckVersion = value;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
            }
        }

        public bool EnableShutterSound
        {
            get { return Properties.Settings.Default.EnableShutterSound; }
            set
            {
                Properties.Settings.Default.EnableShutterSound = value;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
            }
        }

        public bool CheckCameras
        {
            get { return Properties.Settings.Default.CheckCameras; }
            set
            {
                Properties.Settings.Default.CheckCameras = value;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
            }
        }

       
        public string StillType
        {
            get
            {
                _StillType = Properties.Settings.Default.StillType;
                // An empty setting defaults to "JPG", one of the values offered by StillTypes.
                // ScanStillType below defaults to "PNG" the same way.
                if (_StillType == "") _StillType = "JPG";
                return _StillType;
            }
            set
            {
                _StillType = value;
                Properties.Settings.Default.StillType = value;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
            }
        }

        public string ScanStillType
        {
            get
            {
                _ScanStillType = Properties.Settings.Default.ScanStillType;
                if (_ScanStillType == "") _ScanStillType = "PNG";
                return _ScanStillType;
            }
            set
            {
                _ScanStillType = value;
                Properties.Settings.Default.ScanStillType = value;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
            }
        }
        public string ScanResolution
        {
            get
            {
                _ScanResolution = Properties.Settings.Default.ScanResolution;
                // An empty setting falls back to "Default", the first entry of Resolutions.
                if (_ScanResolution == "") _ScanResolution = "Default";
                System.Console.WriteLine("Default resolution is: " + _ScanResolution);
                return _ScanResolution;
            }
            set
            {
                _ScanResolution = value;
                Properties.Settings.Default.ScanResolution = value;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
            }
        }


        public VidDevice[] VideoInputDevices
        {
            get
            {
                string[] cameraDB = Properties.Settings.Default.ValidCameras.Split('\n');
                System.Console.WriteLine("Valid cameras: " + Properties.Settings.Default.ValidCameras);
                // The same list object is cleared and refilled on every read. A new array is
                // returned each time, so arrays returned earlier keep their old contents and
                // order.
                if (_VideoInputDevices == null) _VideoInputDevices = new List<VidDevice>();
                _VideoInputDevices.Clear();
                // Devices are enumerated afresh from DirectShow each time, in the order DirectShow
                // reports them.
                List<DsDevice> ldevs = new List<DsDevice>(GetDevices(FilterCategory.VideoInputDevice));
                for(int counter = 0; counter < ldevs.Count; counter++)
                {
                    
                    // Backslashes are stripped from the device path before logging. A device
                    // without a path logs just the prefix.
                    Log.Write("Checking device " + ldevs[counter].DevicePath?.Replace("\\", ""));
                    VidDevice vd = new VidDevice(ldevs[counter].Mon);
                    _VideoInputDevices.Add(vd);
                }

                bool PRIVIZODetected = false;

                // Detection uses the lowercased display name, so the brand substring matches in
                // any letter case.
                foreach (VidDevice vd in _VideoInputDevices)
                {
                    if (vd.DispName.ToLower().Contains("privizo"))
                    {
                        PRIVIZODetected = true;
                        break;
                    }
                }

                // The first brand-named camera is moved to the front only when no camera has been
                // saved yet; otherwise the else branch applies the saved choice. The move is a
                // swap, so devices [A, B, P] with P branded become [P, B, A].
                if (PRIVIZODetected && string.IsNullOrEmpty(Properties.Settings.Default.SelectedCam))
                {
                    //Need to move the PRIVIZO to the top as the default camera
                    int index = _VideoInputDevices.FindIndex(x => x.DispName.ToLower().Contains("privizo"));
                    VidDevice tmpValue = _VideoInputDevices[index];
                    _VideoInputDevices[index] = _VideoInputDevices[0];
                    _VideoInputDevices[0] = tmpValue;

                }
                else
                {
                    foreach(VidDevice vd in _VideoInputDevices)
                    {
                        // SelectedCam is compared with the lowercased display name by exact
                        // equality, so it must be stored in lowercase to match. A saved name that
                        // no current device has leaves the enumeration order unchanged.
                        if(vd.DispName.ToLower().Equals(Properties.Settings.Default.SelectedCam))
                        {
                            int index = _VideoInputDevices.FindIndex(x => x.DispName.ToLower().Equals(Properties.Settings.Default.SelectedCam));
                            VidDevice tmpValue = _VideoInputDevices[index];
                            _VideoInputDevices[index] = _VideoInputDevices[0];
                            _VideoInputDevices[0] = tmpValue;
                            break;
                        }
                    }
                    
                }

                return _VideoInputDevices.ToArray();
            }
        }

        public DsDevice[] AudioInputDevices
        {
            get
            {
                // SelectedMicrophone is saved in lowercase when the main window closes. Here it is
                // matched as a substring of each lowercased device name, and the first match is
                // swapped to index 0. With no match, or no devices, FindIndex returns -1 and
                // nothing moves.
                List<DsDevice> LAud = new List<DsDevice>(GetDevices(FilterCategory.AudioInputDevice));
                //Need to move the selected microphone to the top as the default microphone
                if (!string.IsNullOrEmpty(Properties.Settings.Default.SelectedMicrophone))
                {
                    int index = LAud.FindIndex(x => x.Name.ToLower().Contains(Properties.Settings.Default.SelectedMicrophone));
                    if (index >= 0)
                    {
                        DsDevice tmpValue = LAud[index];
                        LAud[index] = LAud[0];
                        LAud[0] = tmpValue;

                    }
                }
                // A device built with a null moniker is always appended last as the entry for
                // recording without audio. The array is therefore never empty, even when no
                // microphone exists.
                DsDevice NoAudio = new DsDevice(null);
                LAud.Add(NoAudio);
                _AudioInputDevices = LAud.ToArray();
                return _AudioInputDevices;
            }
        }

        private string[] _StillTypes = { "JPG", "PNG", "GIF", "BMP" };
        public string[] StillTypes
        {
            get { return _StillTypes; }
        }

        private string[] _Resolutions = { "Default", "320x240" };
        public string[] Resolutions
        {
            get { return _Resolutions; }
        }

        public List<IApp> Apps
        {
            get { return _apps; }
        }
        /// <summary>
        /// Thin wrapper over DsDevice.GetDevicesOfCat for the given DirectShow filter category,
        /// such as video or audio input.
        /// </summary>
        static DsDevice[] GetDevices(Guid filterCategory)
        {
            return DsDevice.GetDevicesOfCat(filterCategory);
        }

        /// <summary>
        /// Adds a writable DispName, copied from the DirectShow friendly Name at construction. The
        /// list can then be searched and shown by a name that can change without touching the
        /// device itself.
        /// </summary>
        public class VidDevice : DsDevice
        {
            private string _dispName = "";
            public string DispName { get { return _dispName; } set { _dispName = value; } }
            public VidDevice(IMoniker mon)
                : base(mon)
            {
                DispName = Name;
           }
        }
    }
}
