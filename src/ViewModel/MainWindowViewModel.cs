/*
 * Drives the main window's chrome and full-screen state and owns the page view models. The first
 * page is always the camera page and is cast to EvreNoViewModel wherever it is needed. Commands
 * bound in the view call private methods that change the Window passed as the command parameter.
 * Those methods remember the window's previous state for restoring and raise property change
 * notifications so the bindings update. Closing saves the selected microphone and disposes every
 * page view model before the window closes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using EvreNo.MVVM;
using System.Windows.Markup;
using System.Windows.Resources;

namespace EvreNo.ViewModel
{
    class MainWindowViewModel : ViewModelBase
    {
        #region Private fields

        private List<ViewModelBase> _ViewModels;

        private bool _hideChrome = false;
        private bool _fullScreen = false;

        private bool _tipVisible = false;

        #endregion

        /// <summary>
        /// Initializes a new instance of the MainWindowViewModel class.
        /// </summary>
        public MainWindowViewModel()
        {
            // Add available pages and set page
            ViewModels.Add(new EvreNoViewModel());

            // Only the flag is set; the window itself is not changed here. The first
            // ToggleFullScreen therefore takes the restore path, using the defaults Normal and
            // CanResize for SaveWindowState and SaveResizeMode.
            _fullScreen = true;
           
        }

        #region Commands

        /// <summary>
        /// Each command is cached in a static field, so it is shared by all instances. It stays
        /// bound to the instance that first read the property.
        /// </summary>
        private static RelayCommand _toggleChromeCommand;
        public ICommand ToggleChromeCommand
        {
            get
            {
                if (_toggleChromeCommand == null)
                {
                    _toggleChromeCommand = new RelayCommand(param => this.ToggleChrome());
                }
                return _toggleChromeCommand;
            }
        }

        private static RelayCommand _restoreScreenCommand;
        public ICommand RestoreScreenCommand
        {
            get
            {
                if (_restoreScreenCommand == null)
                {
                    _restoreScreenCommand = new RelayCommand(param => this.RestoreScreen((Window)param));
                }
                return _restoreScreenCommand;
            }
        }

        private static RelayCommand _toggleFullScreenCommand;
        public ICommand ToggleFullScreenCommand
        {
            get
            {
                if (_toggleFullScreenCommand == null)
                {
                    _toggleFullScreenCommand = new RelayCommand(param => this.ToggleFullScreen((Window)param));
                }
                return _toggleFullScreenCommand;
            }
        }

        private static RelayCommand _closeCommand;
        public ICommand CloseCommand
        {
            get
            {
                if (_closeCommand == null)
                {
                    _closeCommand = new RelayCommand(param => this.CloseScreen((Window)param));
                }
                return _closeCommand;
            }
        }

        private static RelayCommand _keyPressCommand;
        public ICommand KeyPressCommand
        {
            get
            {
                if (_keyPressCommand == null)
                {
                    _keyPressCommand = new RelayCommand(param => this.KeyPress());
                }
                return _keyPressCommand;
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the collection of available view models.
        /// </summary>
        public List<ViewModelBase> ViewModels
        {
            get { if (_ViewModels == null) _ViewModels = new List<ViewModelBase>(); return _ViewModels; }
        }

        private ResizeMode SaveResizeMode = ResizeMode.CanResize;
        private WindowState SaveWindowState = WindowState.Normal;

        public bool TipVisible
        {
            get { return _tipVisible; }
            set
            {
                _tipVisible = value;
                NotifyPropertyChanged("TipVisible");
            }
        }

        public bool HideChrome
        {
            get { return _hideChrome; }
            set
            {
                _hideChrome = value;
                // ShowChrome and ChromeMargin are derived from the same field, so their bindings
                // are notified as well.
                NotifyPropertyChanged("HideChrome");
                NotifyPropertyChanged("ShowChrome");
                NotifyPropertyChanged("ChromeMargin");

                // The page at index 0 must be an EvreNoViewModel, or the cast throws
                // InvalidCastException. The page receives the inverted flag.
                EvreNoViewModel page = (EvreNoViewModel)_ViewModels[0];

                page.ShowChrome = !_hideChrome;
            }
        }

        public bool ShowChrome
        {
            get { return !_hideChrome; }
            set { HideChrome = !value; }
        }

        public int ChromeMargin
        {
            get
            {
                if (_hideChrome) return 0;
                return 20;
            }
        }

        public bool FullScreen
        {
            get { return _fullScreen; }
        }

        #endregion
        #region private methods

        private void ToggleChrome()
        {
            HideChrome = !HideChrome;

            // The tip is shown when chrome is hidden but is not cleared when chrome returns; only
            // its own setter resets it.
            if (HideChrome)
            {
                TipVisible = true;
            }
            
        }

        private void RestoreScreen(Window Win)
        {
 
            // The window is restored only when it is in full screen. Notifications and showing the
            // chrome happen on every call, so this command also brings the chrome back in normal
            // mode.
            if (_fullScreen)
            {
                Win.WindowState = SaveWindowState;
                Win.WindowStyle = WindowStyle.SingleBorderWindow;
                Win.ResizeMode = SaveResizeMode;

                _fullScreen = false;
            }
            NotifyPropertyChanged("FullScreen");
            HideChrome = false;
        }

        private void ToggleFullScreen(Window Win)
        {
            _fullScreen = !_fullScreen;
            
            if (_fullScreen)
            {
                // The previous state is saved before maximizing so the restore path can return to
                // it. The resize mode is saved as well, although this branch does not change it.
                SaveWindowState = Win.WindowState;
              
                Win.WindowStyle = WindowStyle.SingleBorderWindow;
                Win.WindowState = System.Windows.WindowState.Maximized;
                SaveResizeMode = Win.ResizeMode;
            }
            else
            {
                Win.WindowState = SaveWindowState;
                Win.WindowStyle = WindowStyle.SingleBorderWindow;
                Win.ResizeMode = SaveResizeMode;
            }
            NotifyPropertyChanged("FullScreen");
        }

        private void CloseScreen(Window Win)
        {
            // The microphone name is stored lowercased to match the lowercase substring search in
            // the model's AudioInputDevices. It is saved before disposal, so the choice persists
            // even if disposing throws.
            Properties.Settings.Default.SelectedMicrophone = ((EvreNoViewModel)_ViewModels[0]).AudioCaptureDevice.Name.ToLower();
            Properties.Settings.Default.Save();
            Properties.Settings.Default.Reload();
            foreach(ViewModelBase viewModel in _ViewModels)
            {
                viewModel.Dispose();
            }
            // A null parameter still disposes the view models; only closing the window is skipped.
            if (Win != null) Win.Close();
        }

        private void KeyPress()
        {
            // Key presses are forwarded to the first page only.
            EvreNoViewModel page = (EvreNoViewModel)_ViewModels[0];
            page.KeyPress();
        }
        #endregion

    }
}
