#pragma warning disable 1591

namespace EvreNo.View {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using EvreNo.Controls;
    
    
    /// <summary>
    /// Interaction logic for SaveFilePopup.xaml
    /// </summary>
    public class SaveFilePopup : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        internal System.Windows.Controls.TextBox txtFileLocation;
        
        internal System.Windows.Controls.TextBox txtFileName;
        
        internal System.Windows.Controls.RadioButton rdbRaw;
        
        private bool _contentLoaded;
        
        public SaveFilePopup() {
            this.InitializeComponent();
        }
        
        // picks the folder to save into
        private void Browse_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.txtFileLocation.Text = FolderDialog.Pick(this.txtFileLocation.Text);
        }
        
        // keeps the chosen folder for the next save and closes
        private void Save_Click(object sender, System.Windows.RoutedEventArgs e) {
            Properties.Settings.Default.DownloadVideoLocation = this.txtFileLocation.Text;
            Properties.Settings.Default.Save();
            Properties.Settings.Default.Reload();
            this.DialogResult = true;
        }
        
        private void Cancel_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.Close();
        }
        
        // closed any way but Save, an empty name makes the caller write nothing
        protected override void OnClosed(EventArgs e) {
            if (this.DialogResult != true) this.txtFileName.Text = "";
            base.OnClosed(e);
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Privizo Camera Manager;component/view/savefilepopup.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.txtFileLocation = ((System.Windows.Controls.TextBox)(target));
            return;
            case 2:
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Browse_Click);
            return;
            case 3:
            this.txtFileName = ((System.Windows.Controls.TextBox)(target));
            return;
            case 4:
            this.rdbRaw = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 5:
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Save_Click);
            return;
            case 6:
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Cancel_Click);
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
