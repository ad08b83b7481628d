using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using DirectShowLib;
using EvreNo.Helpers;
using EvreNo.Model;
using EvreNo.Properties;
using System.Timers;
using System.Management;
using WPFMediaKit.DirectShow.Controls;
using WPFMediaKit.DirectShow.MediaPlayers;
using Point = System.Windows.Point;
using Size = System.Windows.Size;
using Google.GData.Client;
using Google.GData.YouTube;
using YouTubeRequest = Google.GData.YouTube.YouTubeRequest;
using System.Windows.Media.Imaging;
using EvreNo.View;
using System.Windows.Threading;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Shell;
using System.Net;

namespace EvreNo.ViewModel
{
    class EvreNoViewModel : MVVM.ViewModelBase
    {
        private Model.EvreNo _evreNo;
        static MVVM.RelayCommand _appCommand;

        private VideoCaptureElement _videoElement;
        private Model.EvreNo.VidDevice[] _videoDevices;
        private DsDevice[] _audioDevices;

        private bool _showChrome = true;
        private bool _doSnapShot = false;

        private bool _isFlipped = false;
        private bool _isMirrored = false;
        private bool _isLive = true;
        private bool _isRecording = false;
        private bool _isPlaying = true;
        private bool _repeat = false;

        private System.Timers.Timer _secondTimer = new System.Timers.Timer(1000);
        private long _frameCount = 0;
        /// <summary>
        /// These values appear in the status text until the first frame reports its real size.
        /// </summary>
        private double _width = 1600;
        private double _height = 1200;

        private DateTime _recordingStartTime;
        private TimeSpan _recordingAccrued;

        private string _status = "Starting...";
        private string _recordingLength = "";
        private string _recordingSize = "";
        private bool _isPlayback = false;
        private bool _isMuted = false;
        private bool _saveEnabled = true;
        private bool _isSaving = false;
        private double _mutedVolume = 0;
        private bool _isAbout = false;
        private Uri _playURI;
        private bool _isSettings = false;
        private bool _isScan = false;
        private bool _autoSaveScan = false;
        private bool _autoOCRScan = false;
        private bool _autoOCREnabled = false;
        private bool _isVisualizer = false;
        private bool _isSecurity = false;
        private bool _isPrivacy = false;
        private bool _isOnKeyPress = false;
        private bool _isOnTimer = true;
        private bool _isOnMovement = false;

        private SavePopupViewModel _popupViewModel;

        static MVVM.RelayCommand _showPropertyCommand;
        static MVVM.RelayCommand _recordCommand;
        static MVVM.RelayCommand _stopCommand;
        static MVVM.RelayCommand _pauseCommand;
        static MVVM.RelayCommand _snapShotCommand;
        static MVVM.RelayCommand _keypressCommand;
        private  ManagementEventWatcher _watchUSB;
        private MediaUriElement _mediaElement;
        static MVVM.RelayCommand _repeatCommand;
        static MVVM.RelayCommand _muteCommand;
        static MVVM.RelayCommand _beginCommand;
        static MVVM.RelayCommand _endCommand;
        static MVVM.RelayCommand _saveCommand;
        static MVVM.RelayCommand _saveAndSendCommand;

        static MVVM.RelayCommand _checkCamsCommand;
        static MVVM.RelayCommand _checkUpdateCommand;

        #region Constructor

        
        /// <summary>
        /// Capture starts at 1280x720 and 30 FPS, using the first camera and microphone found.
        /// Sample grabbing is on so frames reach NewVideoSample.
        /// </summary>
        public EvreNoViewModel()
        {
            if (_evreNo == null) _evreNo = new Model.EvreNo();

            _audioDevices = _evreNo.AudioInputDevices;
            _videoDevices = _evreNo.VideoInputDevices;

            _videoElement = new VideoCaptureElement();
            _videoElement.BeginInit();
            _videoElement.DesiredPixelWidth = 1280;
            _videoElement.DesiredPixelHeight = 720;
            if (_videoDevices.Length>0)
            {
                _videoElement.VideoCaptureDevice = _videoDevices[0];
            }
            
            if (_audioDevices.Length>0)
            {
                _videoElement.AudioCaptureDevice = _audioDevices[0];
            }
            _videoElement.FPS = 30;            
            _videoElement.DeeperColor = true;
            _videoElement.EnableSampleGrabbing = true;                     
            _videoElement.Stretch = Stretch.None;
            _videoElement.EndInit();

            _videoElement.NewVideoSample += new EventHandler<VideoSampleArgs>(_videoElement_NewVideoSample);
            _videoElement.SizeChanged += new SizeChangedEventHandler(_videoElement_SizeChanged);
            _videoElement.MediaFailed += new EventHandler<MediaFailedEventArgs>(_videoElement_MediaFailed);
            _playURI = new System.Uri(VideoDir + "\\temp.avi");
            _mediaElement = new MediaUriElement();
           _mediaElement.BeginInit();
            // Clips load paused, so playback waits for an explicit Play.
            _mediaElement.LoadedBehavior = MediaState.Pause;            
            _mediaElement.Stretch = Stretch.Uniform;
            _mediaElement.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;            
            _mediaElement.VideoRenderer = WPFMediaKit.DirectShow.MediaPlayers.VideoRendererType.VideoMixingRenderer9;
            _mediaElement.Loop =false;
            _mediaElement.SpeedRatio = 1.0f;
            _mediaElement.MediaFailed += new EventHandler<MediaFailedEventArgs>(_mediaElement_MediaFailed);
            _mediaElement.MediaEnded += new RoutedEventHandler(_mediaElement_MediaEnded);            
            _mediaElement.EndInit();            
           
            _secondTimer.Elapsed += new ElapsedEventHandler(_secondTimer_Elapsed);
            // The timer starts here and drives the status, FPS and recording length.
            _secondTimer.Enabled = true;

            _popupViewModel = new SavePopupViewModel();

            NotifyPropertyChanged("VideoDevices");
            NotifyPropertyChanged("AudioDevices");
            NotifyPropertyChanged("VideoElement");
            NotifyPropertyChanged("MediaElement");
            NotifyPropertyChanged("AudioCaptureDevice");
            NotifyPropertyChanged("AudioCaptureDeviceID");            
            NotifyPropertyChanged("Apps");
            SetupUSBWatcher();
           
            // The playback volume is restored from settings.
            MediaElement.Volume = EvreNo.Properties.Settings.Default.Volume;
            // So are the watch mode's interval and duration.
            _intervalInSeconds = EvreNo.Helpers.Convert.FromStringInterval(Interval);
            _durationInSeconds = EvreNo.Helpers.Convert.FromStringInterval(Duration);
            // A saved duration shorter than the interval runs for one interval, as the setters keep it.
            if (_durationInSeconds < _intervalInSeconds) _durationInSeconds = _intervalInSeconds;
            
        }
        void _videoElement_MediaFailed(object sender, MediaFailedEventArgs e)
        {
            String Name = "";
            _videoElement.Dispatcher.Invoke(new Action(() =>
            {
                if (_videoElement == null) Name = "";
                else if (_videoElement.VideoCaptureDevice == null) Name = "";
                else Name = _videoElement.VideoCaptureDevice.Name;
                
            }));
           
            if (Name == "") return;

            System.Windows.Forms.MessageBox.Show("Attaching to Web Cam failed " + e.Message);
        }
       
        #region Dispose
        /// <summary>
        /// The player, the USB watcher, the meter and the second timer are stopped, then temp.avi is
        /// removed, so an unsaved recording does not survive closing.
        /// </summary>
        protected override void OnDispose()
        {
            _mediaElement.Stop();

            if (_watchUSB != null)
            {
                _watchUSB.Stop();
                _watchUSB.Dispose();
            }

            VUMeter.VUMeterControl.StopVU();

            _secondTimer.Stop();
            _secondTimer.Dispose();

            // cleanup temp cap file
            if (File.Exists(VideoDir + "\\temp.avi"))
            {
                File.Delete(VideoDir + "\\temp.avi");
            }
        }
        #endregion

        #endregion
        #region Icommands
        public ICommand KeyPressCommand
        {
            get
            {
                if (_keypressCommand == null)
                {
                    _keypressCommand = new MVVM.RelayCommand(
                        param => this.KeyPress()
                        );
                }
                return _keypressCommand;
            }
        }

        public ICommand CheckCamsCommand
        {
            get
            {
                if (_checkCamsCommand == null)
                {
                    _checkCamsCommand = new MVVM.RelayCommand(
                        param => this.CheckCams()
                        );
                }
                return _checkCamsCommand;
            }
        }

        public ICommand CheckUpdateCommand
        {
            get
            {
                if (_checkUpdateCommand == null)
                {
                    _checkUpdateCommand = new MVVM.RelayCommand(
                        param => this.CheckUpdate()
                        );
                }
                return _checkUpdateCommand;
            }
        }

        public ICommand SaveAndSendCommand
        {
            get
            {
                if (_saveAndSendCommand == null)
                {
                    _saveAndSendCommand = new MVVM.RelayCommand(
                        param => this.SaveAndSend()
                        );
                }
                return _saveAndSendCommand;
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    _saveCommand = new MVVM.RelayCommand(
                        param => this.Save()
                        );
                }
                return _saveCommand;
            }
        }

        public ICommand BeginCommand
        {
            get
            {
                if (_beginCommand == null)
                {
                    _beginCommand = new MVVM.RelayCommand(
                        param => this.GotoStart()
                        );
                }
                return _beginCommand;
            }
        }

        public ICommand EndCommand
        {
            get
            {
                if (_endCommand == null)
                {
                    _endCommand = new MVVM.RelayCommand(
                        param => this.GotoEnd()
                        );
                }
                return _endCommand;
            }
        }
        public ICommand MuteCommand
        {
            get
            {
                if (_muteCommand == null)
                {
                    _muteCommand = new MVVM.RelayCommand(
                        param => this.ToggleMute()
                        );
                }
                return _muteCommand;
            }
        }

        public ICommand RepeatCommand
        {
            get
            {
                if (_repeatCommand == null)
                {
                    _repeatCommand = new MVVM.RelayCommand(
                        param => this.SetRepeat()
                        );
                }
                return _repeatCommand;
            }
        }


        public ICommand SnapShotCommand
        {
            get
            {
                if (_snapShotCommand == null)
                {
                    _snapShotCommand = new MVVM.RelayCommand(
                        param => this.SnapShot()
                        );
                }
                return _snapShotCommand;
            }
        }

        public ICommand PauseCommand
        {
            get
            {
                if (_pauseCommand == null)
                {
                    _pauseCommand = new MVVM.RelayCommand(
                        param => this.Pause()
                        );
                }
                return _pauseCommand;
            }
        }

        public ICommand StopCommand
        {
            get
            {
                if (_stopCommand == null)
                {
                    _stopCommand = new MVVM.RelayCommand(
                        param => this.Stop()
                        );
                }
                return _stopCommand;
            }
        }

        public ICommand RecordCommand
        {
            get
            {
                if (_recordCommand == null)
                {
                    _recordCommand = new MVVM.RelayCommand(
                        param => this.Record()
                        );
                }
                return _recordCommand;
            }
        }

        public ICommand StopCaptureCommand
        {
            get
            {
                if (_stopCaptureCommand == null)
                {
                    _stopCaptureCommand = new MVVM.RelayCommand(
                        param => this.StopCapture()
                        );
                }
                return _stopCaptureCommand;
            }
        }

        public ICommand CaptureCommand
        {
            get
            {
                if (_captureCommand == null)
                {
                    _captureCommand = new MVVM.RelayCommand(
                        param => this.Capture()
                        );
                }
                return _captureCommand;
            }
        }

        public ICommand HideWindowCommand
        {
            get
            {
                if (_hideWindowCommand == null)
                {
                    _hideWindowCommand = new MVVM.RelayCommand(
                        param => this.HideWindow()
                        );
                }
                return _hideWindowCommand;
            }
        }

        public ICommand ShowPropertyCommand
        {
            get
            {
                if (_showPropertyCommand == null)
                {
                    _showPropertyCommand = new MVVM.RelayCommand(
                        param => this.ShowProperty()
                        );
                }
                return _showPropertyCommand;
            }
        }

        public ICommand AppCommand
        {
            get
            {
                if (_appCommand == null)
                {
                    _appCommand = new MVVM.RelayCommand(
                        param => AppLoad((IApp)param)
                        );
                }
                return _appCommand;
            }
        }
        #endregion
        #region Public Properties

        public bool DoSnapShot
        {
            get 
            { 
                return _doSnapShot; 
            }
            set 
            { 
                _doSnapShot = value; 
                NotifyPropertyChanged("DoSnapShot");
            }
        }
        public bool SaveEnabled
        {
            get
            {
                return _saveEnabled;
            }
            set
            {
                _saveEnabled = value;
                NotifyPropertyChanged("SaveEnabled");
            }
        }

        public bool IsSaving
        {
            get
            {
                return _isSaving;
            }
            set
            {
                _isSaving = value;
                // Save buttons stay disabled for as long as a save dialog is open.
                SaveEnabled = !_isSaving;
                NotifyPropertyChanged("SaveEnabled");
                NotifyPropertyChanged("IsSaving");
            }
        }
        
        /// <summary>
        /// The getter has a side effect: while the saved setting says muted, it forces the player
        /// volume to 0.
        /// </summary>
        public bool IsMuted
        {
            get             
            {
                if (EvreNo.Properties.Settings.Default.IsMuted)
                {
                    _mediaElement.Volume = 0;                    
                }
                return EvreNo.Properties.Settings.Default.IsMuted;
            }

            set
            {
                if (value)
                {
                    EvreNo.Properties.Settings.Default.IsMuted = true;
                    // The volume before muting is stored so that unmuting can restore it. It must
                    // be read before the volume is set to 0 below.
                    EvreNo.Properties.Settings.Default.OldMutedVolume = _mediaElement.Volume;

                    EvreNo.Properties.Settings.Default.Save();
                    EvreNo.Properties.Settings.Default.Reload();

                    _isMuted = EvreNo.Properties.Settings.Default.IsMuted;
                    _mediaElement.Volume = 0;                    
                }
                else
                {
                    _mediaElement.Volume = EvreNo.Properties.Settings.Default.OldMutedVolume;
                                        
                    EvreNo.Properties.Settings.Default.IsMuted = false;
                    
                    EvreNo.Properties.Settings.Default.Save();
                    EvreNo.Properties.Settings.Default.Reload();

                    _isMuted = EvreNo.Properties.Settings.Default.IsMuted;
                }

                NotifyPropertyChanged("MediaElement");
                NotifyPropertyChanged("IsMuted");
            }
        }

        public double Volume
        {
            get
            {
                return _mediaElement.Volume;
            }
        }
        public bool IsRecording
        {
            get
            {
                return _isRecording;
            }
            set
            {
                Log.Write("Recording " + value.ToString());
                
                _isRecording = value;
                NotifyPropertyChanged("IsRecording");
                NotifyPropertyChanged("IsStopped");
            }
        }

        public bool IsStopped
        {
            get
            {
                return !_isRecording;
            }
            set
            {
                Log.Write("Stopped " + value.ToString());
                
                _isRecording = !value;
                NotifyPropertyChanged("IsRecording");
                NotifyPropertyChanged("IsStopped");
            }
        }

        private bool _isCapturing = false;
        public bool IsCapturing
        {
            get
            {
                return _isCapturing;
            }
            set
            {
                Log.Write("Capturing " + value.ToString());
                
                _isCapturing = value;
                // Ending watch capture always brings the window back.
                if (!value)
                {
                    WindowHelper.Show();
                }
                NotifyPropertyChanged("IsCapturing");
                NotifyPropertyChanged("IsCaptureStopped");
            }
        }

        public bool IsCaptureStopped
        {
            get
            {
                return !_isCapturing;
            }
            set
            {
                Log.Write("Capture Stopped " + value.ToString());
                
                _isCapturing = !value;
                NotifyPropertyChanged("IsCapturing");
                NotifyPropertyChanged("IsCaptureStopped");
            }
        }

        public bool IsLive
        {
            get 
            {
                return _isLive;
            }
            set
            {
                _isLive = value;
                if (_isLive)
                {
                    // Live, visualizer, security and the default scan resolution all ask for
                    // 1600x1200, while the constructor starts at 1280x720. Clearing the device and
                    // assigning the same one again makes the element notice a device change and
                    // take up the new size.
                    _videoElement.BeginInit();
                    _videoElement.DesiredPixelWidth = 1600;
                    _videoElement.DesiredPixelHeight = 1200;
                    DsDevice device = _videoElement.VideoCaptureDevice;
                    _videoElement.VideoCaptureDevice = null;
                    _videoElement.VideoCaptureDevice = device;
                    _videoElement.EndInit();
                    NotifyPropertyChanged("VideoCaptureDevice");
                }
                NotifyPropertyChanged("IsLive");
                NotifyPropertyChanged("IsLiveVideo");
            }

        }

        public bool IsLiveVideo
        {
            get
            {                
                // The capture element is shown in any of these modes; only playback uses the media
                // element.
                return (IsLive || IsScan || IsSecurity || IsVisualizer);
            }
            
        }

        public bool IsPlayback
        {
            get
            {
                return _isPlayback;
            }
            set
            {
                if (value)
                {
                    Log.Write("Play back " + value.ToString());

                    // Recording is stopped first so the capture no longer writes temp.avi when it
                    // is opened for playback.
                    if (IsRecording) Stop();
                    _mediaElement.Source = null;
                    // SaveEnabled stays false unless a non-empty temp.avi is found. It also
                    // decides below whether the player is closed.
                    SaveEnabled = false;

                    Log.Write("Checking " + VideoDir + "\\temp.avi");
                    if (File.Exists(VideoDir + "\\temp.avi"))
                    {
                        long len = new System.IO.FileInfo(VideoDir + "\\temp.avi").Length;
                        // A zero-length file exists right after Record truncates it, before any
                        // data is written.
                        if (len > 0)
                        {
                            _mediaElement.Source = _playURI;
                            Log.Write("Video set to " + _playURI.ToString());
                            SaveEnabled = true;

                            _mediaElement.RenderTransform = null;
                            _mediaElement.RenderTransformOrigin = new Point(0.5, 0.5);
                            // This uses the orientation saved by Record, not the current toggles,
                            // so the clip plays as it looked when recorded. The origin (0.5, 0.5)
                            // flips it about its centre.
                            _mediaElement.RenderTransform = new ScaleTransform(Settings.Default.IsMirrored ? -1 : 1, Settings.Default.IsFlipped ? -1 : 1);
                        }
                        else
                        {
                            Log.Write("Video length is 0 " + VideoDir + "\\temp.avi");
                        }
                    }
                    if (SaveEnabled == false)  _mediaElement.Close();

                        NotifyPropertyChanged("MediaElement");
                }
                else
                {
                    _mediaElement.Source = null;
                }
               
                _isPlayback = value;
                NotifyPropertyChanged("MediaElement");
                NotifyPropertyChanged("IsPlayback");  
                NotifyPropertyChanged("IsLiveVideo");  
            }
        }
        public bool IsFlipped
        {
            get
            {
                // Reading this property reapplies the transform when flipped, so a binding refresh
                // restores it.
                if (_isFlipped)
                {
                    TransformVideo();
                }
                return _isFlipped;
            }
            set
            {
                _isFlipped = value;
                TransformVideo();

                NotifyPropertyChanged("IsFlipped");   
            }
        }
        public bool IsMirrored
        {
            get
            {
                // The field is refreshed from saved settings on every read, so TransformVideo uses
                // the stored choice.
                _isMirrored = EvreNo.Properties.Settings.Default.IsMirrored;
                if (_isMirrored)
                {
                    TransformVideo();
                }
                
                return _isMirrored;
            }
            set
            {
                _isMirrored = value;

                EvreNo.Properties.Settings.Default.IsMirrored = value;
                EvreNo.Properties.Settings.Default.Save();
                EvreNo.Properties.Settings.Default.Reload();

                TransformVideo();
                NotifyPropertyChanged("IsMirrored");   
            }
        }

        public string Version
        {
            get { return "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public bool IsAbout
        {
            get { return _isAbout; }
            set
            {
                _isAbout = value;
                NotifyPropertyChanged("IsAbout");   
            }
        }
        
        public bool IsSettings
        {
            get
            {
                return _isSettings;
            }
            set
            {
                _isSettings = value;
                NotifyPropertyChanged("IsSettings");
            }
        }

        public bool IsScan
        {
            get
            {
                return _isScan;
            }
            set
            {
                _isScan = value;

                if (_isScan)
                {

                    // Resolutions is read for its side effect: it stores the last listed
                    // resolution in Settings.Default.ScanResolution before ScanResolution is
                    // announced.
                    List<string> rtn = Resolutions;
                    NotifyPropertyChanged("ScanResolution");

                    if (_evreNo.ScanResolution != "Default")
                    {
                        // ScanResolution is either "Default" or "WxH", possibly prefixed with
                        // "Default - ". For "Default - 1280x720" the split gives 1280 and 720. Any
                        // other shape makes the conversion throw.
                        string[] resAry = _evreNo.ScanResolution.Replace("Default - ", "").Split('x');
                        _videoElement.BeginInit();
                        _videoElement.DesiredPixelWidth = System.Convert.ToInt32(resAry[0]);
                        _videoElement.DesiredPixelHeight = System.Convert.ToInt32(resAry[1]);
                        _videoElement.EndInit();
                        DsDevice device = _videoElement.VideoCaptureDevice;
                        _videoElement.VideoCaptureDevice = null;
                        _videoElement.VideoCaptureDevice = device;
                        NotifyPropertyChanged("VideoCaptureDevice");
                    }
                }

                NotifyPropertyChanged("IsScan");
                NotifyPropertyChanged("IsLiveVideo");          
            }
        }

        public bool AutoSaveScan
        {
            get
            {
                _autoSaveScan = EvreNo.Properties.Settings.Default.AutoSaveScan;
                return _autoSaveScan;
            }
            set
            {
                _autoSaveScan = value;

                EvreNo.Properties.Settings.Default.AutoSaveScan = value;
                EvreNo.Properties.Settings.Default.Save();
                EvreNo.Properties.Settings.Default.Reload();

                NotifyPropertyChanged("AutoSaveScan");   
            }
        }

        public bool AutoOCRScan
        {
            get
            {
                return _autoOCRScan;
            }
            set
            {
                _autoOCRScan = value;

                NotifyPropertyChanged("AutoOCRScan");
            }
        }

        public bool AutoOCREnabled
        {
            get
            {
                return _autoOCREnabled;
            }
            set
            {
                _autoOCREnabled = value;

                NotifyPropertyChanged("AutoOCREnabled");
            }
        }

        public bool IsVisualizer
        {
            get
            {
                return _isVisualizer;
            }
            set
            {
                _isVisualizer = value;
                
                if (_isVisualizer)
                {
                    _videoElement.BeginInit();
                    _videoElement.DesiredPixelWidth = 1600;
                    _videoElement.DesiredPixelHeight = 1200;
                    DsDevice device = _videoElement.VideoCaptureDevice;
                    _videoElement.VideoCaptureDevice = null;
                    _videoElement.VideoCaptureDevice = device;
                    _videoElement.EndInit();
                    NotifyPropertyChanged("VideoCaptureDevice");
                }

                NotifyPropertyChanged("IsVisualizer");
                NotifyPropertyChanged("IsLiveVideo");  
            }
        }
        
        public bool IsSecurity
        {
            get
            {
                return _isSecurity;
            }
            set
            {
                _isSecurity = value;

                if (IsSecurity)
                {
                    _videoElement.BeginInit();
                    _videoElement.DesiredPixelWidth = 1600;
                    _videoElement.DesiredPixelHeight = 1200;
                    DsDevice device = _videoElement.VideoCaptureDevice;
                    _videoElement.VideoCaptureDevice = null;
                    _videoElement.VideoCaptureDevice = device;
                    _videoElement.EndInit();
                }
                NotifyPropertyChanged("VideoCaptureDevice");
                NotifyPropertyChanged("IsSecurity");
                NotifyPropertyChanged("IsLiveVideo");  
            }
        }

        public bool IsOnKeyPress
        {
            get
            {
                _isOnKeyPress = EvreNo.Properties.Settings.Default.IsOnKeyPress;
                return _isOnKeyPress;
            }
            set
            {
                _isOnKeyPress = value;
                EvreNo.Properties.Settings.Default.IsOnKeyPress = value;
                EvreNo.Properties.Settings.Default.Save();
                EvreNo.Properties.Settings.Default.Reload();
                NotifyPropertyChanged("IsOnKeyPress");   
            }
        }

        public bool IsOnTimer
        {
            get
            {
                _isOnTimer = EvreNo.Properties.Settings.Default.IsOnTimer;
                return _isOnTimer;
            }
            set
            {
                _isOnTimer = value;
                EvreNo.Properties.Settings.Default.IsOnTimer = value;
                EvreNo.Properties.Settings.Default.Save();
                EvreNo.Properties.Settings.Default.Reload();
                NotifyPropertyChanged("IsOnTimer");
            }
        }

        public bool IsOnMovement
        {
            get
            {
                _isOnMovement = EvreNo.Properties.Settings.Default.IsOnMovement;
                return _isOnMovement;
            }
            set
            {
                _isOnMovement = value;
                EvreNo.Properties.Settings.Default.IsOnMovement = value;
                EvreNo.Properties.Settings.Default.Save();
                EvreNo.Properties.Settings.Default.Reload();
                NotifyPropertyChanged("IsOnMovement");
            }
        }

        public bool IsPrivacy
        {
            get
            {
                _isPrivacy = EvreNo.Properties.Settings.Default.IsPrivacy;
                return _isPrivacy;
            }
            set
            {
                _isPrivacy = value;
                EvreNo.Properties.Settings.Default.IsPrivacy = value;
                EvreNo.Properties.Settings.Default.Save();
                EvreNo.Properties.Settings.Default.Reload();
                NotifyPropertyChanged("IsPrivacy");
            }
        }

        private string _interval = "1 S";
        private int _intervalInSeconds = 1;
        public string Interval
        {
            get 
            {
                _interval = EvreNo.Properties.Settings.Default.Interval;
                return _interval; 
            }
            set
            {
                _interval = value;
                EvreNo.Properties.Settings.Default.Interval = value;
                EvreNo.Properties.Settings.Default.Save();
                EvreNo.Properties.Settings.Default.Reload();

                // The seconds values used by watch mode are read at start and change through these
                // setters; the getters read only the saved string.
                _intervalInSeconds = EvreNo.Helpers.Convert.FromStringInterval(_interval);

                // Duration is kept at least as long as one interval, so a run takes at least one
                // timed still. With a 10 s interval and a 5 s duration, the duration becomes 10 s.
                if (_durationInSeconds < _intervalInSeconds)
                {
                    Duration = _interval;
                }
            NotifyPropertyChanged("Interval");
            }
        }

    
        private string _duration = "1 S";
        private int _durationInSeconds = 1;
        public string Duration
        {
            get
            {
                _duration = EvreNo.Properties.Settings.Default.Duration;
                return _duration;
            }
            set
            {
                _duration = value;
                EvreNo.Properties.Settings.Default.Duration = value;
                EvreNo.Properties.Settings.Default.Save();
                EvreNo.Properties.Settings.Default.Reload();

                _durationInSeconds = EvreNo.Helpers.Convert.FromStringInterval(_duration);

                
                // This is the same rule from the other side: a duration shorter than the interval
                // is replaced in memory by the interval.
                if (_durationInSeconds < _intervalInSeconds)
                {
                    _duration = _interval;
                    _durationInSeconds = EvreNo.Helpers.Convert.FromStringInterval(_duration);
                }
                
                NotifyPropertyChanged("Duration");
            }
        }

        public bool Repeat
        {
            get
            {
                return _repeat;
            }
            set
            {
                _repeat = value;
                MediaElement.Loop = _repeat;
                NotifyPropertyChanged("Repeat");
            }
        }

        public Double Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
                NotifyPropertyChanged("Width");
            }
        }

        public Double Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
                NotifyPropertyChanged("Height");
            }
        }

        public long FrameCount
        {
            get
            {
                return _frameCount;
            }
            set
            {
                _frameCount = value;
            }
        }

        public String Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
                NotifyPropertyChanged("Status");
            }
        }

        public String RecordingLength
        {
            get
            {
                return _recordingLength;
            }
            set
            {
                _recordingLength = value;
                NotifyPropertyChanged("RecordingLength");
            }
        }

        public String RecordingSize
        {
            get
            {
                return _recordingSize;
            }
            set
            {
                _recordingSize = value;
                NotifyPropertyChanged("RecordingSize");
            }
        }

        public bool ShowChrome
        {
            get
            {
                return _showChrome;
            }
            set
            {
                _showChrome = value;
                NotifyPropertyChanged("ShowChrome");
            }
        }
            
        public String Text
        {
            get
            {
                if (_evreNo == null) _evreNo = new Model.EvreNo();
                return _evreNo.Text;
            }
            set
            {
                _evreNo.Text = value;
                NotifyPropertyChanged("EvreNo");
            }
        }

        public bool UseFTP
        {
            get
            {
                if (_evreNo == null) _evreNo = new Model.EvreNo();
                return _evreNo.UseFTP;
            }
            set
            {
                _evreNo.UseFTP = value;
                NotifyPropertyChanged("UseFTP");
            }
        }

        public String FTPServer
        {
            get
            {
                if (_evreNo == null) _evreNo = new Model.EvreNo();
                return _evreNo.FTPServer;
            }
            set
            {
                _evreNo.FTPServer = value;
                NotifyPropertyChanged("FTPServer");
            }
        }

        public String FTPUserName
        {
            get
            {
                if (_evreNo == null) _evreNo = new Model.EvreNo();
                return _evreNo.FTPUserName;
            }
            set
            {
                _evreNo.FTPUserName = value;
                NotifyPropertyChanged("FTPUserName");
            }
        }

        public String FTPPassword
        {
            get
            {
                if (_evreNo == null) _evreNo = new Model.EvreNo();
                return _evreNo.FTPPassword;
            }
            set
            {
                _evreNo.FTPPassword = value;
                NotifyPropertyChanged("FTPPassword");
            }
        }


        public bool CheckCameras
        {
            get
            {
                if (_evreNo == null) _evreNo = new Model.EvreNo();
                return _evreNo.CheckCameras;
            }
            set
            {
                _evreNo.CheckCameras = value;
                NotifyPropertyChanged("CheckCameras");
            }
        }

        public bool CheckVersion
        {
            get
            {
                if (_evreNo == null) _evreNo = new Model.EvreNo();
                return _evreNo.CheckVersion;
            }
            set
            {
                _evreNo.CheckVersion = value;
                NotifyPropertyChanged("CheckVersion");
            }
        }

        public bool EnableShutterSound
        {
            get
            {
                if (_evreNo == null) _evreNo = new Model.EvreNo();
                return _evreNo.EnableShutterSound;
            }
            set
            {
                _evreNo.EnableShutterSound = value;
                NotifyPropertyChanged("EnableShutterSound");
            }
        }

        public string StillType
        {
            get
            {
                if (_evreNo == null) _evreNo = new Model.EvreNo();
                return _evreNo.StillType;
            }
            set
            {
                _evreNo.StillType = value;
                
                NotifyPropertyChanged("StillType");
            }
        }

        public string ScanStillType
        {
            get
            {
                if (_evreNo == null) _evreNo = new Model.EvreNo();
                return _evreNo.ScanStillType;
            }
            set
            {
                _evreNo.ScanStillType = value;

                NotifyPropertyChanged("ScanStillType");
            }
        }

        public string ScanResolution
        {
            get
            {
                if (_evreNo == null) _evreNo = new Model.EvreNo();
                return _evreNo.ScanResolution;
            }
            set
            {
                _evreNo.ScanResolution = value;

                if (_evreNo.ScanResolution == "Default")
                {
                    _videoElement.BeginInit();
                    _videoElement.DesiredPixelWidth = 1600;
                    _videoElement.DesiredPixelHeight = 1200;
                    DsDevice device = _videoElement.VideoCaptureDevice;
                    _videoElement.VideoCaptureDevice = null;
                    _videoElement.VideoCaptureDevice = device;
                    _videoElement.EndInit();
                    NotifyPropertyChanged("VideoCaptureDevice");
                }
                else
                {
                    string[] resAry = _evreNo.ScanResolution.Replace("Default - ", "").Split('x');
                    _videoElement.BeginInit();
                    _videoElement.DesiredPixelWidth = System.Convert.ToInt32(resAry[0]);
                    _videoElement.DesiredPixelHeight = System.Convert.ToInt32(resAry[1]);
                    _videoElement.EndInit();
                    DsDevice device = _videoElement.VideoCaptureDevice;
                    _videoElement.VideoCaptureDevice = null;
                    _videoElement.VideoCaptureDevice = device;
                    NotifyPropertyChanged("VideoCaptureDevice");
                }

                TransformVideo();
                NotifyPropertyChanged("ScanResolution");
            }
        }

        public string Dir
        {
            get
            {
                if (_evreNo == null) _evreNo = new Model.EvreNo();
                return _evreNo.Dir;
            }
            set
            {
                _evreNo.Dir = value;
                NotifyPropertyChanged("Dir");
            }
        }

        public string ScanDir
        {
            get
            {
                if (_evreNo == null) _evreNo = new Model.EvreNo();
                return _evreNo.ScanDir;
            }
            set
            {
                _evreNo.ScanDir = value;
                NotifyPropertyChanged("ScanDir");
            }
        }

        public string VideoDir
        {
            get
            {
                if (_evreNo == null) _evreNo = new Model.EvreNo();
                return _evreNo.VideoDir;
            }
            set
            {
                _evreNo.VideoDir = value;
                // _playURI must follow the video folder, because playback and the media event
                // handlers reload from it.
                _playURI = new System.Uri(value + "\\temp.avi");                

                NotifyPropertyChanged("VideoDir");
            }
        }


        public List<Model.EvreNo.VidDevice> VideoDevices
        {
            get
            {
                return new List<Model.EvreNo.VidDevice>(_videoDevices);
            }
        }

        public List<DsDevice> AudioDevices
        {
            get
            {
                return new List<DsDevice>(_audioDevices);
            }
        }

        public DsDevice AudioCaptureDevice
        {
            get
            {
                return _videoElement.AudioCaptureDevice;
            }
            set
            {
                _videoElement.AudioCaptureDevice = value;
                NotifyPropertyChanged("VideoElement");
                NotifyPropertyChanged("AudioCaptureDeviceID");
            }
        }

        public int AudioCaptureDeviceID
        {
            get
            {
                // Any failure, including having no audio device selected, reports ID 0.
                try
                {
                    return Helpers.Helper.GetWaveInID(_videoElement.AudioCaptureDevice.Mon);
                }
                catch
                {
                    return 0;
                }
            }
            
        }
        public List<String> StillTypes
        {
            get
            {
                if (_evreNo == null) _evreNo = new Model.EvreNo();
                return new List<String>(_evreNo.StillTypes);
            }
        }

        public List<String> Resolutions
        {
            get
            {
                // The list must not be empty. Its last entry, taken before sorting, is saved as
                // the scan resolution.
                List<String> rtn = _videoElement.SupportedResolutions;
                Settings.Default.ScanResolution = rtn[rtn.Count - 1];
                System.Console.WriteLine("Setting default resolution to:" + rtn[rtn.Count - 1]);
                // Entries sort as strings, so "1280x720" comes before "640x480".
                rtn.Sort();
                return rtn;
            }
        }

        public List<IApp> Apps
        {
            get
            {
                if (_evreNo == null) _evreNo = new Model.EvreNo();
                return _evreNo.Apps;
            }
        }


        public VideoCaptureElement VideoElement
        {
            get
            {
                return _videoElement;
            }
        }

        public DsDevice VideoCaptureDevice
        {
            get
            {
                return _videoElement.VideoCaptureDevice;
            }
            set
            {
                // A null value is ignored, but the notifications still fire so bindings re-read
                // the current device. The device name is saved in lower case as the selected
                // camera.
                if (value != null)
                {
                    _videoElement.VideoCaptureDevice = value;
                    EvreNo.Properties.Settings.Default.SelectedCam = value.Name.ToLower();
                    EvreNo.Properties.Settings.Default.Save();
                    EvreNo.Properties.Settings.Default.Reload();
                }
                NotifyPropertyChanged("VideoElement");
                NotifyPropertyChanged("Resolutions");
                NotifyPropertyChanged("VideoCaptureDevice");
            }
        }

        public MediaUriElement MediaElement
        {
            get
            {
                return _mediaElement;
            }
            set
            {
                _mediaElement = value;
                NotifyPropertyChanged("MediaElement");
                NotifyPropertyChanged("IsMuted");
            }
        }

        void _secondTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_isPlayback)
            {
                // During playback, IsMuted is announced again every second. Its getter forces the
                // volume to 0 when the saved setting says muted, so a muted clip stays silent.
                NotifyPropertyChanged("IsMuted");
            }
            else if (IsSecurity)
            {
                // GetProcessesByName includes this process, so a count above one means another
                // process with the same name is running. In watch mode the window is then shown,
                // on the UI thread.
                Process currentProcess = Process.GetCurrentProcess();
                String processName = currentProcess.ProcessName;
                Process[] processList = Process.GetProcessesByName(processName);

                if (processList.Length > 1)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                         WindowHelper.Show();
                    }));
                }
                
            }
            else if (IsRecording)
            {
                // The timer is disabled for the whole recording branch and re-enabled at the end.
                // This keeps another Elapsed from being scheduled while this one reads the file
                // size and builds text on a pool thread.
                _secondTimer.Enabled = false;
                _videoElement.Dispatcher.Invoke(new Action(() =>
                {
                    _isPlaying = _videoElement.IsPlaying;
                }));

                if (_isPlaying)
                {
                    DateTime currentTime = DateTime.Now;
                    // While recording, ticks come twice a second so the length display moves
                    // smoothly. The idle branch sets 1000 ms again, because its FPS figure is
                    // simply the number of frames per tick.
                    _secondTimer.Interval = 500;
                    Status = _width.ToString() + "x" + _height.ToString() + " Recording at " 
                        + _lastFrameCount.ToString()   + " FPS";
                    
                    // Only the time since the previous tick is added, and then the start mark
                    // moves forward. With ticks 500 ms apart, each tick adds about 500 ms to the
                    // accrued length.
                    TimeSpan duration = currentTime - _recordingStartTime;
                    _recordingAccrued += duration;
                    _recordingStartTime = currentTime;

                    duration = _recordingAccrued;
                    // Recordings over a day show days, hours and minutes. Over an hour they show
                    // hours, minutes and seconds. Shorter ones show minutes, seconds and
                    // milliseconds.
                    if (duration.Days > 0)
                    {
                        RecordingLength = duration.Days.ToString() + " days " +
                            duration.Hours.ToString() + " hours " +
                            duration.Minutes.ToString() + " minutes Recorded";
                    }
                    else if (duration.Hours > 0)
                    {
                        RecordingLength = duration.Hours.ToString() + ":" +
                            duration.Minutes.ToString() + ":" +
                            duration.Seconds.ToString() + " Recorded";
                    }
                    else
                    {
                        RecordingLength = duration.Minutes.ToString() + ":" +
                            duration.Seconds.ToString() + "." + duration.Milliseconds.ToString().PadLeft(3, '0') + " Recorded";
                    }

                    try
                    {
                        long len = new System.IO.FileInfo(VideoDir + "\\temp.avi").Length;
                        // The byte count is split by powers of 1024: 1099511627776 is 1024^4,
                        // 1073741824 is 1024^3 and 1048576 is 1024^2. For 1610612736 bytes this
                        // gives 0 TB, 1 GB and 512 MB. The text below then shows "1 GB", because
                        // the smaller unit is dropped once a larger one is non-zero.
                        long Len_TB = len / 1099511627776;
                        long Len_GB = (len - Len_TB * 1024 * 1024 * 1024 * 1024) / 1073741824;
                        long Len_MB = (len - Len_TB * 1024 * 1024 * 1024 * 1024 - Len_GB * 1024 * 1024 * 1024) / 1048576;

                        String newRecordingSize = "";

                        if (Len_TB > 0) newRecordingSize = Len_TB.ToString() + " TB " + Len_GB.ToString() + " GB";
                        else if (Len_GB > 0) newRecordingSize = Len_GB.ToString() + " GB";
                        else newRecordingSize = Len_MB.ToString() + " MB";

                        // The size is assigned only when it changes, so the binding is not
                        // notified on every tick while the size stays within the same unit step.
                        if (newRecordingSize != _recordingSize)
                        {
                            RecordingSize = newRecordingSize;
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {    
                    // While the element is not playing, the start mark keeps moving forward, so
                    // paused time is never added to the accrued length.
                    _recordingStartTime = DateTime.Now;
                }
                _secondTimer.Enabled = true;
            }
            else
            {
                _secondTimer.Interval = 1000;
                // Each idle tick counts the frames grabbed since the last tick; with a 1000 ms
                // interval that count is frames per second.
                Status = _width.ToString() + "x" + _height.ToString() + " " + _frameCount.ToString() + " FPS";
                // The last rate is kept because Record turns sample grabbing off. No frames are
                // counted while recording, so the recording status shows the rate measured just
                // before.
                _lastFrameCount = _frameCount;
                _frameCount = 0;

            }
            
            NotifyPropertyChanged("Status");
        }
        #endregion

        #region Commands

        /// <summary>
        /// The element is scaled by -1 on the mirrored or flipped axis, about the centre of its
        /// rendered size. Before layout, ActualWidth and ActualHeight are 0, so the centre falls on
        /// the top-left corner.
        /// </summary>
        private void TransformVideo()
        {
            _videoElement.RenderTransform = null;
            _videoElement.RenderTransform = new ScaleTransform(_isMirrored ? -1 : 1, _isFlipped ? -1 : 1, _videoElement.ActualWidth / 2, VideoElement.ActualHeight / 2);
        }

        void _videoElement_NewVideoSample(object sender, VideoSampleArgs e)
        {
            Bitmap frame = e.VideoFrame;
                       
            // Width and Height follow the real frame size. They are set only when the size
            // changes, to avoid two notifications per frame.
            if (Height != e.VideoFrame.Height || Width != e.VideoFrame.Width)
            {
                Height = e.VideoFrame.Height;
                Width = e.VideoFrame.Width;
            }

            // This counts frames for the FPS display; the one-second timer resets it.
            _frameCount += 1;          
            
            if (_isSecurity && _isCapturing && _isOnMovement)
            {
                try
                {
                    // Motion detection is limited to one frame per second. _lastFrametime is
                    // shared with the timer branch below, so when both triggers are on, each one
                    // resets the other's clock.
                    if (DateTime.Now > _lastFrametime.AddSeconds(1))
                    {
                        _lastFrametime = DateTime.Now;
                        bool moved = false;
                        // Invoke is synchronous, so moved is set before it is tested. The still
                        // itself is taken on the UI thread because SnapShot renders the video
                        // element.
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal,
                        new ThreadStart(delegate
                        {
                            moved = Helpers.Imaging.ProcessImage(frame);
                        }));

                        if (moved) Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            SnapShot();
                        }));
                    }
                }
                catch (Exception ex)
                {
                    Log.Write("Security Frame Failed " + ex.Message);
                }
            }
            
            if (_isSecurity && _isCapturing && _isOnTimer)
            {
                try
                {
                    // The first timed still comes one interval after Capture(), which sets
                    // _lastFrametime to the start time.
                    if (DateTime.Now >= _lastFrametime.AddSeconds(_intervalInSeconds))
                    {
                        _lastFrametime = DateTime.Now;
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            SnapShot();
                        }));                       
                    }

                    // Watch capture ends by itself once the configured duration has passed since
                    // Capture().
                    if (DateTime.Now >= _captureStartTime.AddSeconds(_durationInSeconds))
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            StopCapture();
                        }));
        
                        return;
                    }
                }
                catch (Exception ex)
                {
                    Log.Write("Security Frame Failed (oncapture) " + ex.Message);
                }
            }
            
        }

        void _videoElement_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            e.Handled = false;
        }

        DateTime _captureStartTime;
        DateTime _lastFrametime = DateTime.Now;
        long _lastFrameCount = 0;
        static MVVM.RelayCommand _captureCommand;
        static MVVM.RelayCommand _stopCaptureCommand;
        static MVVM.RelayCommand _hideWindowCommand;
        
        private void Capture()
        {
            // Recording turns sample grabbing off, and watch mode is driven by grabbed frames, so
            // recording must stop first.
            if (IsRecording)
            {
                Stop();
            }
            
            if (IsCapturing)
            {
                StopCapture();
            }
            // Both clocks start now: the first timed still waits one interval, and the duration
            // counts from here.
            _lastFrametime = DateTime.Now;
            _captureStartTime = DateTime.Now;
            IsCapturing = true;            
        }

        private void StopCapture()
        {
            IsCapturing = false;            
        }

        private void ShowProperty()
        {
            VideoElement.ShowPropertyPage();
            
        }

        /// <summary>
        /// Order matters here. The element is stopped and its device cleared before the output file
        /// and sample grabbing change. Then the same device is assigned again and played, so
        /// capture starts anew and writes to temp.avi.
        /// </summary>
        private void Record()
        {
            // Stop() also switches from live view to playback when IsLive is set.
            if (IsRecording)
            {
                Stop();
            }
            IsRecording = true;
            DsDevice device = _videoElement.VideoCaptureDevice;
            _videoElement.Stop();
            _videoElement.VideoCaptureDevice = null;
            // With sample grabbing off, frames are not handed to NewVideoSample. FPS counting and
            // the watch-mode triggers therefore pause during a recording.
            _videoElement.EnableSampleGrabbing = false;

            
            // Opening a StreamWriter creates or truncates temp.avi, so the file starts empty
            // before capture writes to it.
            StreamWriter eraser = new StreamWriter(VideoDir + "\\temp.avi");
            eraser.Close();

            _videoElement.OutputFileName = VideoDir + "\\temp.avi";
            _videoElement.VideoCaptureDevice = device;            
            _videoElement.Play();

            _recordingStartTime = DateTime.Now;
            _recordingAccrued = new TimeSpan(0);

            // The orientation at record time is saved so that IsPlayback can apply the same mirror
            // and flip to the clip.
            EvreNo.Properties.Settings.Default.IsMirrored = _isMirrored;
            EvreNo.Properties.Settings.Default.IsFlipped = _isFlipped;
            EvreNo.Properties.Settings.Default.Save();
            EvreNo.Properties.Settings.Default.Reload();
        }

        /// <summary>
        /// This mirrors Record: the graph is rebuilt with no output file and with sample grabbing
        /// on again.
        /// </summary>
        private void Stop()
        {            
            DsDevice device = _videoElement.VideoCaptureDevice;
            _videoElement.Stop();
            _videoElement.VideoCaptureDevice = null;
            _videoElement.EnableSampleGrabbing = true;
            _videoElement.OutputFileName = "";
            _videoElement.VideoCaptureDevice = device;
            _videoElement.Play();
            IsRecording = false;
            // After a recording made in live mode, the view switches to playback of the new clip.
            if (IsLive)
            {
                IsLive = false;
                IsPlayback = true;
            }
        }

        private void SnapShot()
        {
            if (Settings.Default.EnableShutterSound)
            {
                Stream stream = Properties.Resources.shutter;
                System.Media.SoundPlayer player = new System.Media.SoundPlayer(stream);
                player.Play();
            }

            // In watch mode with privacy on, no still is written; the shutter sound above plays
            // regardless.
            if (IsSecurity && IsPrivacy) return;
            // RenderTargetBitmap needs a non-zero size, so nothing is taken before the element has
            // been laid out.
            if (VideoElement.ActualWidth == 0) return;

            DoSnapShot = true;
            // http://msdn.microsoft.com/en-us/library/ee634643.aspx
            RenderTargetBitmap renderer = new RenderTargetBitmap((int)VideoElement.ActualWidth, (int)VideoElement.ActualHeight, 96d, 96d, PixelFormats.Pbgra32);
            renderer.Render(VideoElement);

            string ext = "";
            string fileType = StillType;
            if (IsScan) fileType = ScanStillType;
            BitmapEncoder encoder;
            switch (fileType)
            {
                case "JPG":
                    encoder = new JpegBitmapEncoder();
                    ext = "jpg";
                    break;

                case "PNG":
                    encoder = new PngBitmapEncoder();
                    ext = "png";
                    break;

                case "GIF":
                    encoder = new GifBitmapEncoder();
                    ext = "gif";
                    break;

                case "BMP":
                    encoder = new BmpBitmapEncoder();
                    ext = "bmp";
                    break;

                // Any other still type returns without writing a file.
                default:

                    return;
            } 
            encoder.Frames.Add(BitmapFrame.Create(renderer));
            
            // The name stamp is year, month, day, hour, minute and second, each zero-padded. Two
            // stills in the same second therefore get the same name, and FileMode.Create below
            // overwrites the first.
            DateTime time = DateTime.Now;
            string now = time.Year.ToString() + time.Month.ToString().PadLeft(2, '0') +
                time.Day.ToString().PadLeft(2, '0') + time.Hour.ToString().PadLeft(2, '0') + time.Minute.ToString().PadLeft(2, '0') + time.Second.ToString().PadLeft(2, '0');
            string filename = Dir + "\\" + now + "Capture." + ext;

            if (IsScan) filename = ScanDir + "\\" + now + "Scan." + ext;

            // Scans are shown for confirmation unless auto-save is on; declining writes nothing.
            if (IsScan && !AutoSaveScan)
            {
                ScanPopUp scanpopup = new ScanPopUp();

                scanpopup.ScanImg.Source = renderer;

                scanpopup.WindowStartupLocation = WindowStartupLocation.CenterScreen;

                scanpopup.ShowDialog();
                bool abort = !scanpopup.save;
                scanpopup.Close();
                scanpopup = null;
                if (abort) return;
            }

            FileStream sendFile = new FileStream(filename, FileMode.Create);
            encoder.Save(sendFile);
            sendFile.Close();

            if (IsSecurity && UseFTP)
            {
                // The upload runs on a pool task so the UI thread is not blocked. It reads the
                // file written just above.
                Task task = new Task(() => SendFTP(filename));
                task.Start();
            }
        }

        private void SendFTP(string filename)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(filename);

                // The remote name is the local file name, placed under whatever path FTPServer
                // holds.
                string uploadUrl = "ftp://" + FTPServer + "/" + fileInfo.Name;
                FtpWebRequest req = (FtpWebRequest)WebRequest.Create(uploadUrl);
                req.Method = WebRequestMethods.Ftp.UploadFile;
                req.Credentials = new NetworkCredential(FTPUserName,
                    FTPPassword);
                byte[] fileContents = File.ReadAllBytes(filename);
                req.ContentLength = fileContents.Length;
                Stream requestStream = req.GetRequestStream();
                requestStream.Write(fileContents, 0, fileContents.Length);
                requestStream.Close();
                requestStream = null;

                FtpWebResponse response = (FtpWebResponse)req.GetResponse();
                response.Close();
                response = null;
            }
            catch (Exception e)
            {
                // Logging is marshalled to the UI thread because this method runs on a task.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    Log.Write("Error in FTP " + e.Message);
                }));
            }
        }
        private void Pause()
        {
           VideoElement.Pause();
        }

        private void SetRepeat()
        {
            Repeat = !Repeat;
        }
        private void ToggleMute()
        {
            IsMuted = !IsMuted;
        }

        private void GotoStart()
        {
            _mediaElement.MediaPosition = 1;
            NotifyPropertyChanged("MediaElement");
        }

        private void GotoEnd()
        {
            _mediaElement.MediaPosition = _mediaElement.MediaDuration;
            NotifyPropertyChanged("MediaElement");
        }

        private void Save()
        {
            IsSaving = true;
            String defaultVideoDir = System.Environment.GetFolderPath (Environment.SpecialFolder.MyVideos) + "\\Privizo Intuition";
            SaveFilePopup filePopup = new SaveFilePopup();
            filePopup.txtFileLocation.Text = string.IsNullOrEmpty(Settings.Default.DownloadVideoLocation) ? defaultVideoDir : Settings.Default.DownloadVideoLocation;
            filePopup.ShowDialog();

            string fileType = filePopup.rdbRaw.IsChecked.Value == true ? "raw" : "wmv";


            // Nothing is written unless both the folder and the name are filled in. A missing
            // folder is created.
            if (filePopup.txtFileLocation.Text != ""
                && filePopup.txtFileName.Text != "")
            {
                if (!Directory.Exists(filePopup.txtFileLocation.Text))
                {
                    Directory.CreateDirectory(filePopup.txtFileLocation.Text);
                }

                // "raw" copies temp.avi as an .avi. Otherwise the clip goes through
                // Helper.SaveFileTo to a .wmv name.
                if (fileType == "raw")
                {
                    Helper.SaveRawFileTo(VideoDir + "\\temp.avi", filePopup.txtFileLocation.Text + "\\" + filePopup.txtFileName.Text + ".avi");
                }
                else
                {
                    Helper.SaveFileTo(VideoDir + "\\temp.avi", filePopup.txtFileLocation.Text + "\\" + filePopup.txtFileName.Text + ".wmv");
                }
            }

            IsSaving = false;
        }

        private void SaveAndSend()
        {
            IsSaving = true;
            SavePopup popup = new SavePopup();
            // The same popup view model is reused on every open, so its values carry over between
            // opens.
            popup.DataContext = _popupViewModel;
            
            popup.ShowDialog();
            popup.DataContext = null;
            popup = null;
            IsSaving = false;
        }

        private void CheckCams()
        {
            Helper.GetCam(); 
            NotifyPropertyChanged("VideoDevices");
        }

        private void CheckUpdate()
        {
            Helper.CheckUpdate();
        }

        public void HideWindow()
        {
            WindowHelper.Hide(); 
        }        
        #endregion

        #region Event Handlers

        void _mediaElement_MediaFailed(object sender, MediaFailedEventArgs e)
        {
            // On a playback error, the source is cleared and set again to retry loading temp.avi.
            _mediaElement.Dispatcher.BeginInvoke(new Action(() =>
            {
                _mediaElement.Source = null;
                _mediaElement.Source = _playURI;
            }));
        }

        void _mediaElement_MediaEnded(object sender, RoutedEventArgs e)
        {
            // Reloading the source and seeking to its end leaves the last frame on screen. With
            // Repeat on, Play is then called.
            _mediaElement.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (_mediaElement.IsLoaded)
                {
                    _mediaElement.Source = null;
                    _mediaElement.Source = _playURI;
                    _mediaElement.MediaPosition = _mediaElement.MediaDuration;
                    NotifyPropertyChanged("MediaElement");
                }
                if (Repeat) _mediaElement.Play();
            }));

            
        }

        public void KeyPress()
        {
            // A key press takes a still only in watch mode, with the key-press trigger on, while
            // capturing.
            if (_isSecurity && _isOnKeyPress && _isCapturing) SnapShot();
        }


        void AppLoad(IApp app)
        {
            try
            {
                // Web addresses go through the shell so the default browser opens them. Other
                // commands start directly, with the shell off.
                if (app.StartCmd.ToLower().StartsWith("http://") || app.StartCmd.ToLower().StartsWith("https://"))
                {
                    Process.Start(app.StartCmd);
                }
                else
                {
                    ProcessStartInfo startInfo =
                        new ProcessStartInfo(app.StartCmd, app.StartParam);
                    startInfo.UseShellExecute = false;
                    startInfo.CreateNoWindow = false;
                    startInfo.RedirectStandardOutput = false;
                    startInfo.RedirectStandardError = false;
                    Process.Start(startInfo);                    
                }
                // After launching, capture switches to the last enumerated camera. An empty list
                // throws here and ends in the catch.
                _videoElement.VideoCaptureDevice = _videoDevices[_videoDevices.Length-1];
                NotifyPropertyChanged("VideoElement");
            }
            catch 
            {
                System.Windows.Forms.MessageBox.Show("Unable to open " + app.StartCmd);
            }
        }

        #endregion

        private void SetupUSBWatcher()
        {                                    
            WqlEventQuery q = new WqlEventQuery();
            
            // __InstanceOperationEvent covers creation, deletion and modification. WMI checks
            // every 2 s and groups events within 2 s, so plugging in a device yields a batch
            // rather than one event per instance.
            q.EventClassName = "__InstanceOperationEvent";
            q.WithinInterval = new System.TimeSpan(0, 0, 2);
            q.GroupWithinInterval = new System.TimeSpan(0, 0, 2);

            ManagementScope scope = new ManagementScope("root\\CIMV2");
            scope.Options.EnablePrivileges = true;

            q.Condition = "TargetInstance ISA 'Win32_USBControllerdevice'";

            try
            {
                // Any earlier watcher is stopped and disposed, so only one delivers events.
                if (_watchUSB != null)
                {
                    _watchUSB.Stop();
                    _watchUSB.Dispose();
                }

                _watchUSB = new ManagementEventWatcher(scope, q);
                _watchUSB.EventArrived += new EventArrivedEventHandler(onEventArrived);
                _watchUSB.Start();
            }
            catch (Exception ex)
            {
                Log.Write("Error stating USB watcher " + ex.Message);
                if (_watchUSB != null)
                {
                    _watchUSB.Stop();
                }
            }
        }

        private void  onEventArrived(object sender, EventArrivedEventArgs e)
        {
            try
            {
                // The watcher is stopped while the lists are compared, so a burst of events does
                // not re-enter this handler. It is started again after the try in every case.
                _watchUSB.Stop();                

                int count = _videoDevices.GetLength(0);
                Model.EvreNo.VidDevice[] newVideoDevices = _evreNo.VideoInputDevices;
                // Only a change in the number of devices is detected. Swapping one camera for
                // another leaves the list as it is.
                if (count != newVideoDevices.GetLength(0))
                {
                    _videoDevices = newVideoDevices;
                    // This handler runs on a WMI thread, so device changes go through the
                    // element's dispatcher. The device is cleared first, then the first camera is
                    // selected in a second queued call.
                    _videoElement.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                _videoElement.VideoCaptureDevice = null;
                            }));
                    NotifyPropertyChanged("VideoDevices");
                    _videoElement.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        if (_videoDevices.Length > 0)
                        {

                            VideoCaptureDevice = _videoDevices[0];

                        }
                    }));
                    }

                
                count = _audioDevices.GetLength(0);
                DsDevice[] newAudioDevices = _evreNo.AudioInputDevices;
                if (count != newAudioDevices.GetLength(0))
                {
                    _audioDevices = newAudioDevices;
                    NotifyPropertyChanged("AudioDevices");
                        // After any change in count, the first audio device, if any, is selected.
                        _videoElement.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                if (_audioDevices.Length > 0)
                                    _videoElement.AudioCaptureDevice = _audioDevices[0];
                                NotifyPropertyChanged("AudioCaptureDevice");
                                NotifyPropertyChanged("AudioCaptureDeviceID");
                            }));
                }
                
            }
            catch (Exception ex)
            {
                Log.Write("Watch USB event failed " + ex.Message);
            }

            _watchUSB.Start();
        }
    }
}
