#pragma warning disable 1591

namespace EvreNo.View {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    
    
    /// <summary>
    /// Interaction logic for SavePopup.xaml
    /// </summary>
    public class SavePopup : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        internal System.Windows.Controls.PasswordBox Password;
        
        private bool _contentLoaded;
        
        public SavePopup() {
            this.InitializeComponent();
        }
        
        // the view model keeps the popup at the main window's bottom right as its size changes
        private void Window_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e) {
            EvreNo.ViewModel.SavePopupViewModel viewModel = (EvreNo.ViewModel.SavePopupViewModel)this.DataContext;
            viewModel.Width = e.NewSize.Width;
            viewModel.Height = e.NewSize.Height;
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
            System.Uri resourceLocater = new System.Uri("/Privizo Camera Manager;component/view/savepopup.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            ((EvreNo.View.SavePopup)(target)).SizeChanged += new System.Windows.SizeChangedEventHandler(this.Window_SizeChanged);
            return;
            case 2:
            this.Password = ((System.Windows.Controls.PasswordBox)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
