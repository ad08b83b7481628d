/*
 * Exposes the per-user options as typed properties over the ApplicationSettingsBase store. Each
 * getter and setter goes through the base indexer with a key equal to the property name. Any value
 * the user's config does not yet hold is built from the string in the DefaultSettingValue
 * attribute above it. All callers share the single Default instance, and changes stay in memory
 * until Save is called, as the save-file popup does right after storing DownloadVideoLocation.
 */
namespace EvreNo.Properties {
    
    
    /// <summary>
    /// The program's user settings, kept per user by the .NET configuration system.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Created once, on first use of the class. Synchronized marks this same object as
        /// synchronized and hands it back, which is why the cast to Settings succeeds; afterwards
        /// each indexer read and write below takes a lock on the instance.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Every window reads and writes through this one object, so a value set in one place is
        /// seen everywhere at once, whether or not Save has run.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// User-scoped, so the value lives in the current user's config file once Save runs and
        /// each Windows account keeps its own. Until a value is stored it reads back as the literal
        /// text UnSet, not null or empty, so a test for a missing license has to compare with that
        /// string; the same holds for the next four properties.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("UnSet")]
        public string LicenseKey {
            get {
                // The key must match the declared setting name exactly; a misspelt key throws
                // SettingsPropertyNotFoundException instead of returning null, so renaming the
                // property means renaming this string too.
                return ((string)(this["LicenseKey"]));
            }
            set {
                this["LicenseKey"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("UnSet")]
        public string LicenseEmailAddress {
            get {
                return ((string)(this["LicenseEmailAddress"]));
            }
            set {
                this["LicenseEmailAddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("UnSet")]
        public string OfflineCode {
            get {
                return ((string)(this["OfflineCode"]));
            }
            set {
                this["OfflineCode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("UnSet")]
        public string CodeEmailAddress {
            get {
                return ((string)(this["CodeEmailAddress"]));
            }
            set {
                this["CodeEmailAddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("UnSet")]
        public string PrivizoCode {
            get {
                return ((string)(this["PrivizoCode"]));
            }
            set {
                this["PrivizoCode"] = value;
            }
        }
        
        /// <summary>
        /// The string settings from Dir to DownloadVideoLocation default to the empty string rather
        /// than UnSet, so an unchosen folder, camera or microphone reads as empty.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Dir {
            get {
                return ((string)(this["Dir"]));
            }
            set {
                this["Dir"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ScanDir {
            get {
                return ((string)(this["ScanDir"]));
            }
            set {
                this["ScanDir"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VideoDir {
            get {
                return ((string)(this["VideoDir"]));
            }
            set {
                this["VideoDir"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string StillType {
            get {
                return ((string)(this["StillType"]));
            }
            set {
                this["StillType"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ScanStillType {
            get {
                return ((string)(this["ScanStillType"]));
            }
            set {
                this["ScanStillType"] = value;
            }
        }
        
        /// <summary>
        /// Kept as text, not a number, so the store accepts any string and no resolution range is
        /// checked here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ScanResolution {
            get {
                return ((string)(this["ScanResolution"]));
            }
            set {
                this["ScanResolution"] = value;
            }
        }
        
        /// <summary>
        /// A single string; the store keeps whatever text is assigned, and any list format inside
        /// it is up to the code that writes it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ValidCameras {
            get {
                return ((string)(this["ValidCameras"]));
            }
            set {
                this["ValidCameras"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SelectedCam {
            get {
                return ((string)(this["SelectedCam"]));
            }
            set {
                this["SelectedCam"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SelectedMicrophone {
            get {
                return ((string)(this["SelectedMicrophone"]));
            }
            set {
                this["SelectedMicrophone"] = value;
            }
        }
        
        /// <summary>
        /// The save-file popup writes its folder box here and then calls Save and Reload, so the
        /// chosen folder is in the user's config before the dialog returns true and survives a
        /// restart.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DownloadVideoLocation {
            get {
                return ((string)(this["DownloadVideoLocation"]));
            }
            set {
                this["DownloadVideoLocation"] = value;
            }
        }
        
        /// <summary>
        /// Bool, double and Color settings are unboxed with a direct cast, so the value held must
        /// be exactly that type; the default text False is converted to a bool by the settings
        /// system when the user's config has no entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseFTP {
            get {
                return ((bool)(this["UseFTP"]));
            }
            set {
                this["UseFTP"] = value;
            }
        }
        
        /// <summary>
        /// FTPServer, FTPUserName and FTPPassword all start empty, independent of UseFTP; nothing
        /// here ties them together.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FTPServer {
            get {
                return ((string)(this["FTPServer"]));
            }
            set {
                this["FTPServer"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FTPUserName {
            get {
                return ((string)(this["FTPUserName"]));
            }
            set {
                this["FTPUserName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FTPPassword {
            get {
                return ((string)(this["FTPPassword"]));
            }
            set {
                this["FTPPassword"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CheckVersion {
            get {
                return ((bool)(this["CheckVersion"]));
            }
            set {
                this["CheckVersion"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CheckCameras {
            get {
                return ((bool)(this["CheckCameras"]));
            }
            set {
                this["CheckCameras"] = value;
            }
        }
        
        /// <summary>
        /// Starts True; with IsOnTimer it is one of only two bool settings whose default is on,
        /// while every other bool starts False.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EnableShutterSound {
            get {
                return ((bool)(this["EnableShutterSound"]));
            }
            set {
                this["EnableShutterSound"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoSaveScan {
            get {
                return ((bool)(this["AutoSaveScan"]));
            }
            set {
                this["AutoSaveScan"] = value;
            }
        }
        
        /// <summary>
        /// IsFlipped and IsMirrored are separate flags, so both can be true at once; both start
        /// False.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsFlipped {
            get {
                return ((bool)(this["IsFlipped"]));
            }
            set {
                this["IsFlipped"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsMirrored {
            get {
                return ((bool)(this["IsMirrored"]));
            }
            set {
                this["IsMirrored"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsMuted {
            get {
                return ((bool)(this["IsMuted"]));
            }
            set {
                this["IsMuted"] = value;
            }
        }
        
        /// <summary>
        /// The 0.5 default is parsed with the invariant culture, so it stays one half on systems
        /// that write decimals with a comma. Nothing here limits the range, so any double,
        /// including a negative one, is stored as given.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double Volume {
            get {
                return ((double)(this["Volume"]));
            }
            set {
                this["Volume"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double OldMutedVolume {
            // Same 0.5 default as Volume, so on a config that holds neither entry the two read
            // equal.
            get {
                return ((double)(this["OldMutedVolume"]));
            }
            set {
                this["OldMutedVolume"] = value;
            }
        }
        
        /// <summary>
        /// IsOnKeyPress, IsOnTimer and IsOnMovement are three independent bools, defaulting to
        /// False, True and False. Nothing here keeps only one of them true, so a caller that treats
        /// them as a single choice must clear the others itself.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsOnKeyPress {
            get {
                return ((bool)(this["IsOnKeyPress"]));
            }
            set {
                this["IsOnKeyPress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsOnTimer {
            get {
                return ((bool)(this["IsOnTimer"]));
            }
            set {
                this["IsOnTimer"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsOnMovement {
            get {
                return ((bool)(this["IsOnMovement"]));
            }
            set {
                this["IsOnMovement"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsPrivacy {
            get {
                return ((bool)(this["IsPrivacy"]));
            }
            set {
                this["IsPrivacy"] = value;
            }
        }
        
        /// <summary>
        /// Interval and Duration both default to the text 1 S and are stored as strings, so the
        /// number and unit are neither checked nor parsed here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1 S")]
        public string Interval {
            get {
                return ((string)(this["Interval"]));
            }
            set {
                this["Interval"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1 S")]
        public string Duration {
            get {
                return ((string)(this["Duration"]));
            }
            set {
                this["Duration"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsFilled {
            get {
                return ((bool)(this["IsFilled"]));
            }
            set {
                this["IsFilled"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to 1; as a double it can hold fractions, and no lower bound such as zero is
        /// enforced here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double ToolSize {
            get {
                return ((double)(this["ToolSize"]));
            }
            set {
                this["ToolSize"] = value;
            }
        }
        
        /// <summary>
        /// The default is parsed as #AARRGGBB, so #00FFFFFF is white with alpha 00, fully
        /// transparent. Color is a struct, so the getter's cast unboxes a copy.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("#00FFFFFF")]
        public global::System.Windows.Media.Color BackgroundColor {
            get {
                return ((global::System.Windows.Media.Color)(this["BackgroundColor"]));
            }
            set {
                this["BackgroundColor"] = value;
            }
        }
        
        /// <summary>
        /// #FF000000 is alpha FF with zero red, green and blue, which is opaque black.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("#FF000000")]
        public global::System.Windows.Media.Color ForegroundColor {
            get {
                return ((global::System.Windows.Media.Color)(this["ForegroundColor"]));
            }
            set {
                this["ForegroundColor"] = value;
            }
        }
    }
}
