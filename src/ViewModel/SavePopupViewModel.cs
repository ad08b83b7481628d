/*
 * Backs a save popup that converts a recorded temp.avi in the video directory into a timestamped
 * .wmv file, then either emails it through MAPI or uploads it to YouTube. Each path runs DoSave on
 * a Task while the UI thread pumps Windows Forms events until it finishes, so Status text keeps
 * updating during the wait. IsSaving drives SaveEnabled and SaveDisabled, and IsYouTube with
 * NotYouTube switches between the send choice and the upload form. Width, Height, Left and Top
 * keep the popup inside the bottom-right of WindowHelper.RegisteredWindow. CloseScreen resets
 * these flags and the geometry.
 */
using System;
using System.Windows;
using System.Windows.Input;
using EvreNo.Helpers;
using EvreNo.Model;
using EvreNo.MVVM;

namespace EvreNo.ViewModel
{
    internal class SavePopupViewModel : ViewModelBase
    {
        #region Fields - Private
        /// <summary>
        /// Supplies VideoDir for the save paths and DeveloperKey for the upload.
        /// </summary>
        private Model.EvreNo _evreNo;
        private static RelayCommand _emailCommand;
        private static RelayCommand _youTubeCommand;
        private static RelayCommand _uploadCommand;
        private static RelayCommand _closeCommand;
        private bool _isYouTube = false;
        /// <summary>
        /// Written by DoSave on the worker task and read only after the wait loop sees the task
        /// completed.
        /// </summary>
        private bool _isSaved = false;

        /// <summary>
        /// Set by DoSave; used afterwards as the attachment path or the upload file.
        /// </summary>
        private string _saveFileName = "";
        private string _status ="Saving...";
        private string _videoName ="";
        private string _description = "";
        private string _keyWords = "";
        private string _userName = "";
        private bool _private = true;
        private bool _saveEnabled = true;
        private bool _isSaving = false;

        /// <summary>
        /// Popup geometry; a Left or Top of 0 is treated as not yet placed.
        /// </summary>
        private double _height = 0;
        private double _width = 0;
        private double _top = 0;
        private double _left = 0;
        #endregion
        #region Constructor		
        public SavePopupViewModel()
        {
            _evreNo = new Model.EvreNo();
        }
        #endregion
        #region Interface - Public
        public double Width
        {
            get { return _width; }
            set
            {
                _width = value;
                // When Left is unset or the right edge would pass the host's right edge, the popup
                // is right-aligned with the host. Example: host Left 100 and Width 800 give a
                // right edge of 900; a Width of 300 with Left 0 sets Left to 600, through the Left
                // setter, which checks again.
                if (_left == 0 || _left + _width> WindowHelper.RegisteredWindow.Left + WindowHelper.RegisteredWindow.Width)
                {
                    Left = WindowHelper.RegisteredWindow.Width + WindowHelper.RegisteredWindow.Left - Width;    
                }
                NotifyPropertyChanged("Width");
            }
        }
        public double Height
        {
            get { return _height; }
            set
            {
                _height = value;
                // Same rule for the bottom edge: host Top 50 and Height 600 give 650, so a Height
                // of 200 with Top 0 sets Top to 450.
                if (_top == 0 || _top + _height > WindowHelper.RegisteredWindow.Height + WindowHelper.RegisteredWindow.Top)
                {
                    Top = WindowHelper.RegisteredWindow.Height + WindowHelper.RegisteredWindow.Top - Height;
                }
                NotifyPropertyChanged("Height");
            }
        }
        public double Left
        {
            get { return _left; }
            set
            {
                _left = value;
                // Writes the field directly, so there is no recursion. A value of 0 is always
                // replaced by the right-aligned position.
                if (_left == 0 || _left + _width > WindowHelper.RegisteredWindow.Width + WindowHelper.RegisteredWindow.Left)
                {
                    _left = WindowHelper.RegisteredWindow.Width + WindowHelper.RegisteredWindow.Left - Width;
                }
                NotifyPropertyChanged("Left");
            }
        }
        public double Top
        {
            get { return _top; }
            set
            {
                _top = value;
                // Unlike Left, only overflow past the host's bottom is corrected; a Top of 0 stays
                // 0 here.
                if (_top + _height > WindowHelper.RegisteredWindow.Height + WindowHelper.RegisteredWindow.Top)
                {
                    _top = WindowHelper.RegisteredWindow.Height + WindowHelper.RegisteredWindow.Top - Height;
                }
                NotifyPropertyChanged("Top");
            }
        }
        public string VideoName
        {
            get { return _videoName; }
            set
            {
                _videoName = value;
                NotifyPropertyChanged("VideoName");

            }
        }
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                NotifyPropertyChanged("Description");
            }
        }
        public string KeyWords
        {
            get { return _keyWords; }
            set
            {
                _keyWords = value;
                NotifyPropertyChanged("KeyWords");
            }
        }
        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                NotifyPropertyChanged("UserName");
            }
        }
        public bool Private
        {
            get { return _private; }
            set
            {
                _private = value;
                NotifyPropertyChanged("Private");
            }
        }
        public string Status
        {
            get { return _status; }
            set
            {
                _status = value;
                NotifyPropertyChanged("Status");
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
                NotifyPropertyChanged("VideoDir");
            }
        }
        public bool IsYouTube
        {
            get { return _isYouTube; }
            set 
            { 
                _isYouTube = value;
                // NotYouTube is derived from this field, so both names are notified.
                NotifyPropertyChanged("NotYouTube");
                NotifyPropertyChanged("IsYouTube");
            }
        }
        public bool NotYouTube
        {
            get { return !_isYouTube; }
        }
        public bool SaveEnabled
        {
            get { return _saveEnabled; }
            set
            {
                _saveEnabled = value;
                NotifyPropertyChanged("SaveEnabled");
                // SaveDisabled is derived from SaveEnabled and has no setter of its own.
                NotifyPropertyChanged("SaveDisabled");
            }
        }
        public bool SaveDisabled
        {
            get { return !SaveEnabled; }
        }
        public bool IsSaving
        {
            get { return _isSaving; }
            set
            {
                _isSaving = value;
                // SaveEnabled always follows the inverse of IsSaving, which disables the save
                // buttons during the work.
                SaveEnabled = !_isSaving;
                NotifyPropertyChanged("IsSaving");
            }
        }

        /// <summary>
        /// Created on first read; the parameter is ignored.
        /// </summary>
        public ICommand EmailCommand
        {
            get
            {
                if (_emailCommand == null)
                {
                    _emailCommand = new RelayCommand(
                        (param) => Email()
                        );
                }
                return _emailCommand;
            }
        }
        public ICommand YouTubeCommand
        {
            get
            {
                if (_youTubeCommand == null)
                {
                    _youTubeCommand = new RelayCommand(
                        (param) => YouTube()
                        );
                }
                return _youTubeCommand;
            }
        }
        public ICommand UploadCommand
        {
            get
            {
                if (_uploadCommand == null)
                {
                    _uploadCommand = new RelayCommand(
                        (param) => Upload(param)
                        );
                }
                return _uploadCommand;
            }
        }
        public ICommand CloseCommand
        {
            get
            {
                if (_closeCommand == null)
                {
                    _closeCommand = new RelayCommand(
                        param => CloseScreen((Window)param)
                        );
                }
                return _closeCommand;
            }
        }
        #endregion
        #region Methods - Private
        private void Email()
        {
            // IsSaving is raised before the wait loop, so the controls disable before the save
            // starts.
            IsSaving = true;
            Log.Write("Sending by email");
            Log.Write("saving");
            Status = "Saving...";
            System.Threading.Tasks.Task t = new System.Threading.Tasks.Task(DoSave);
            t.Start();
            // Blocks this method but keeps the message queue moving, so bindings such as Status
            // repaint and the window stays responsive until the save task ends.
            do System.Windows.Forms.Application.DoEvents(); while (!t.IsCompleted);
            Log.Write("finished saving status " + _isSaved);
            // Mail is offered only when the save succeeded; either way IsSaving returns to false
            // at the end.
            if (_isSaved)
            {
                Log.Write("Emailing");
                Status = "Emailing...";
                // The saved file is attached and the mail client's compose window is opened with a
                // fixed subject and body.
                SendFileTo.MAPI mapi = new SendFileTo.MAPI();
                System.Windows.Forms.Application.DoEvents();
                mapi.AddAttachment(_saveFileName);
                System.Windows.Forms.Application.DoEvents();
                mapi.SendMailPopup("Sending Privizo Intuition capture", "I captured this file with my Privizo Camera");
            }
            Log.Write("finished emailing");
            IsSaving = false;
        }
        private void DoSave()
        {
            // Year, month, day, hour, minute and second of one reading of the clock are joined
            // without separators, each part after the year zero-padded to two digits.
            System.DateTime now = System.DateTime.Now;
            string dateTimeCode = now.Year.ToString() + now.Month.ToString().PadLeft(2, '0') + now.Day.ToString().PadLeft(2, '0') + now.Hour.ToString().PadLeft(2, '0') + now.Minute.ToString().PadLeft(2, '0') + now.Second.ToString().PadLeft(2, '0');
            // The name changes only once per second, so two saves made within the same second
            // produce the same path.
            _saveFileName = VideoDir + "\\Privizo Intuition_" + dateTimeCode + ".wmv";
            // The bool result decides whether the email or upload step follows.
            _isSaved = Helpers.Helper.SaveFileTo(VideoDir + "\\temp.avi", _saveFileName);
        }
        private void YouTube()
        {
            // Only switches the view to the upload form; nothing is saved yet.
            IsYouTube = true;
        }
        private void Upload(object parameter)
        {
            // Same save-and-wait sequence as Email; the upload runs only when _isSaved is true.
            IsSaving = true;
            Status = "Saving...";
            System.Threading.Tasks.Task t = new System.Threading.Tasks.Task(DoSave);
            t.Start();
            do System.Windows.Forms.Application.DoEvents(); while (!t.IsCompleted);
            if (_isSaved)
            {
                Status = "Uploading... This may take some time, be patient!";
                YouTube yt = new YouTube(_evreNo.DeveloperKey);
                // The password is read from the PasswordBox passed as the command parameter, not
                // from a bound property.
                System.Windows.Controls.PasswordBox passwordBox = parameter as System.Windows.Controls.PasswordBox;
                // The string result is shown to the user as the message body.
                string result = yt.CheckandUpload(VideoName, Description, KeyWords, UserName, passwordBox.Password, Private, _saveFileName);

                showMessageBox("Privizo Intuition YouTube Upload", result);
            }
            IsSaving = false;
            // Returns the view from the upload form to the send choice whether or not the save
            // succeeded.
            IsYouTube = false;
        }
        private void showMessageBox(string title, string text)
        {
            Gat.Controls.MessageBoxView mbox = new Gat.Controls.MessageBoxView();
            // The message box's view model is taken from the view's "ViewModel" resource and shown
            // with a single OK button.
            Gat.Controls.MessageBoxViewModel vm = (Gat.Controls.MessageBoxViewModel)mbox.FindResource("ViewModel");
            mbox.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            mbox.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            vm.Show(text, title, Gat.Controls.MessageBoxButton.OK, Gat.Controls.MessageBoxImage.Information);
        }

        private void CloseScreen(Window Win)
        {
            IsYouTube = false;
            IsSaving = false;
            if (Win != null) Win.Close();
            // The order matters for the setters. With host Left 100, Width 800, Top 50, Height
            // 600, setting Left to 0 after Width is 0 moves Left to 900. Top stays 0 at first,
            // then Height 0 moves Top to 650, so Left and Top end at the host's right and bottom
            // edges.
            Width = 0;
            Left = 0;
            Top = 0;
            Height = 0;
        }
        #endregion
    }
}
