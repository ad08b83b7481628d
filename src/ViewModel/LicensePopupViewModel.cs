/*
 * Backs a license-entry popup: it loads five license-related strings from a new EvreNo model into
 * bindable properties and writes them back to that same model only when the license command runs.
 * A stored value of the literal "UnSet" is shown as empty. Each setter turns the literal "Cancel"
 * into empty text before raising its change notification. The three commands each take the popup
 * Window as their parameter and close it. IsSave is set only by the license path, so after the
 * window closes it tells a save apart from a cancel or plain close.
 */
using System.Windows;
using System.Windows.Input;
using EvreNo.Model;
using EvreNo.MVVM;

namespace EvreNo.ViewModel
{
    internal class LicensePopupViewModel : ViewModelBase
    {
        #region Fields - Private
        /// <summary>
        /// Model instance that supplies the starting values in the constructor and receives the
        /// edited values in License.
        /// </summary>
        private Model.EvreNo _evreNo;
        private static RelayCommand _licenseCommand;
        private static RelayCommand _closeCommand;
        private static RelayCommand _cancelCommand;

        private string _licenseKey = "";
        private string _licenseEmailAddress = "";
        private string _offlineCode = "";
        private string _codeEmailAddress = "";
        private string _privizoCode = "";
        private bool _isSave = false;
        #endregion
        #region Constructor		
        public LicensePopupViewModel()
        {
            _evreNo = new Model.EvreNo();
            LicenseKey = _evreNo.LicenseKey;
            LicenseEmailAddress = _evreNo.LicenseEmailAddress;
            OfflineCode = _evreNo.OfflineCode;
            CodeEmailAddress = _evreNo.CodeEmailAddress;
            PrivizoCode = _evreNo.PrivizoCode;
            // The model reports a never-set value as "UnSet"; assigning through the property again
            // raises a notification so the bound box shows blank. The comparison is
            // case-sensitive, so "unset" is kept as typed.
            if (LicenseKey == "UnSet") LicenseKey = "";
            if (LicenseEmailAddress == "UnSet") LicenseEmailAddress = "";
            if (CodeEmailAddress == "UnSet") CodeEmailAddress = "";
            if (PrivizoCode == "UnSet") PrivizoCode = "";
            if (OfflineCode == "UnSet") OfflineCode = "";
        }
        #endregion
        #region Interface - Public
        public string LicenseKey
        {
            get { return _licenseKey; }
            set
            {
                _licenseKey = value;
                // The stored value becomes empty but the notification still fires, so the view
                // clears. For example, "Cancel" becomes "", while "cancel" is kept because == is
                // an ordinal, case-sensitive match.
                if (_licenseKey == "Cancel") _licenseKey ="";
                NotifyPropertyChanged("LicenseKey");
            }
        }
        public string PrivizoCode
        {
            get { return _privizoCode; }
            set
            {
                _privizoCode = value;
                if (_privizoCode == "Cancel") _privizoCode = "";
                NotifyPropertyChanged("PrivizoCode");
            }
        }
        public string LicenseEmailAddress
        {
            get { return _licenseEmailAddress; }
            set
            {
                _licenseEmailAddress = value;
                if (_licenseEmailAddress == "Cancel") _licenseEmailAddress = "";
                NotifyPropertyChanged("LicenseEmailAddress");
            }
        }

        public string OfflineCode
        {
            get { return _offlineCode; }
            set
            {
                _offlineCode = value;
                if (_offlineCode == "Cancel") _offlineCode = "";
                NotifyPropertyChanged("OfflineCode");
            }
        }
        public string CodeEmailAddress
        {
            get { return _codeEmailAddress; }
            set
            {
                _codeEmailAddress = value;
                if (_codeEmailAddress == "Cancel") _codeEmailAddress = "";
                NotifyPropertyChanged("CodeEmailAddress");
            }
        }
        /// <summary>
        /// Raises no change notification, so a binding to it does not refresh; it is read as a
        /// result flag.
        /// </summary>
        public bool IsSave
        {
            get { return _isSave; }
            set { _isSave = value; }
        }

        /// <summary>
        /// Created on first read only. The parameter is cast to Window when the command runs: null
        /// reaches CloseScreen, which then skips closing, and any other non-Window object throws
        /// InvalidCastException.
        /// </summary>
        public ICommand LicenseCommand
        {
            get
            {
                if (_licenseCommand == null)
                {
                    _licenseCommand = new RelayCommand(param => License((Window)param));
                }
                return _licenseCommand;
            }
        }
        public ICommand CloseCommand
        {
            get
            {
                if (_closeCommand == null)
                {
                    _closeCommand = new RelayCommand(param => CloseScreen((Window)param));
                }
                return _closeCommand;
            }
        }
        public ICommand CancelCommand
        {
            get
            {
                if (_cancelCommand == null)
                {
                    _cancelCommand = new RelayCommand(param => Cancel((Window)param));
                }
                return _cancelCommand;
            }
        }
        #endregion
        #region Methods - Private
        /// <summary>
        /// All five values are copied back even when blank, so a value that was "UnSet" is written
        /// back as an empty string. IsSave is set before closing so it is already true when the
        /// window's close handlers run.
        /// </summary>
        private void License(Window Win)
        {
            IsSave = true;
            _evreNo.LicenseKey = LicenseKey;
            _evreNo.LicenseEmailAddress = LicenseEmailAddress;
            _evreNo.PrivizoCode = PrivizoCode;
            _evreNo.CodeEmailAddress = CodeEmailAddress;
            _evreNo.OfflineCode = OfflineCode;
            CloseScreen(Win);
        }
        /// <summary>
        /// Leaves the model and IsSave untouched, so nothing typed in the popup reaches the model.
        /// </summary>
        private void Cancel(Window Win)
        {
            CloseScreen(Win);
        }
        private void CloseScreen(Window Win)
        {
            if (Win != null) Win.Close();
        }
        #endregion

    }
}
