#pragma warning disable 1591

namespace EvreNo.View {
    using Gat.Controls;
    using EvreNo.Controls;
    using EvreNo.Helpers;
    using EvreNo.Properties;
    using EvreNo.ViewModel;
    using MahApps.Metro.Controls;
    using Microsoft.Win32;
    using NAudio.Wave;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Media;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Imaging;
    using System.Windows.Navigation;
    using System.Windows.Shapes;
    using System.Windows.Threading;
    using Utilities;
    using System.Windows.Interop;
    using System.IO;
    
    
    /// <summary>
    /// Interaction logic for EvreNoView.xaml
    /// </summary>
    public class EvreNoView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        private Utilities.WindowStateManager windowStateManager;
        
        private Utilities.MruManager mruManager;
        
        private string fileName;

        private bool _isZoom = false;
        
        internal EvreNo.View.EvreNoView uc;
        
        internal System.Windows.Controls.Border WindowControls;
        
        internal System.Windows.Controls.Border Outer;
        
        internal System.Windows.Controls.StackPanel Players;
        
        internal MahApps.Metro.Controls.MetroContentControl AboutPage;
        
        internal System.Windows.Controls.Border LicenseS;
        
        internal MahApps.Metro.Controls.MetroContentControl SettingsPage;
        
        internal EvreNo.Controls.FolderDialog folderDialog;
        
        internal EvreNo.Controls.FolderDialog videoFolderDialog;
        
        internal System.Windows.Controls.CheckBox EnableShutterSound;
        
        internal System.Windows.Controls.CheckBox CheckUpdates;
        
        internal System.Windows.Controls.CheckBox CheckCamera;
        
        internal System.Windows.Controls.CheckBox UseFTP;
        
        internal MahApps.Metro.Controls.MetroContentControl LivePlayer;
        
        internal System.Windows.Controls.Border BorderLive;
        
        internal System.Windows.Shapes.Rectangle RectangleOne;
        
        internal DrawToolsLib.DrawingCanvas drawingCanvas;
        
        internal MahApps.Metro.Controls.MetroContentControl PlayBackPlayer;
        
        internal System.Windows.Controls.Border ViewControls;
        
        internal System.Windows.Controls.Grid LiveControls;
        
        internal System.Windows.Controls.Button ButtonCapture;
        
        internal System.Windows.Controls.StackPanel MicVol;
        
        internal System.Windows.Controls.Label DummyToAllowVUBinding;
        
        internal System.Windows.Controls.ComboBox videoCapDevices;
        
        internal System.Windows.Controls.ComboBox audioCapDevices;
        
        internal System.Windows.Controls.Grid SecurityControls;
        
        internal System.Windows.Controls.RadioButton OnKeyPress;
        
        internal System.Windows.Controls.RadioButton OnTimer;
        
        internal System.Windows.Controls.RadioButton OnMovement;
        
        internal System.Windows.Controls.GroupBox TimerSettings;
        
        internal System.Windows.Controls.Button shieldButton;
        
        internal System.Windows.Controls.Grid ScanControls;
        
        internal System.Windows.Controls.ComboBox videoCapDevices3;
        
        internal EvreNo.Controls.FolderDialog scanfolderDialog;
        
        internal System.Windows.Controls.Grid VisualizerControls;
        
        internal System.Windows.Controls.Button buttonPropertiesColor;
        
        internal System.Windows.Controls.Image buttonSwapColor;
        
        internal System.Windows.Controls.Button buttonPropertiesBackColor;
        
        internal System.Windows.Controls.Primitives.ToggleButton buttonToolPencil;
        
        internal System.Windows.Controls.Primitives.ToggleButton buttonToolEraser;
        
        internal System.Windows.Controls.Primitives.ToggleButton buttonToolPointer;
        
        internal System.Windows.Controls.Primitives.ToggleButton buttonToolPicker;
        
        internal System.Windows.Controls.Primitives.ToggleButton buttonToolText;
        
        internal System.Windows.Controls.Primitives.ToggleButton buttonToolRectangle;
        
        internal System.Windows.Controls.Primitives.ToggleButton buttonToolRoundedRectangle;
        
        internal System.Windows.Controls.Primitives.ToggleButton buttonToolEllipse;
        
        internal System.Windows.Controls.Primitives.ToggleButton buttonToolLine;
        
        internal System.Windows.Controls.Slider sliderPropertiesLineWidth;
        
        internal System.Windows.Controls.CheckBox CBFilled;
        
        internal System.Windows.Controls.Button buttonPropertiesFont;
        
        internal System.Windows.Controls.ComboBox videoCapDevicesVis;
        
        internal System.Windows.Controls.Grid PlaybackControls;
        
        internal System.Windows.Controls.Button MediaPause;
        
        internal System.Windows.Controls.Slider MediaTime;
        
        private bool _contentLoaded;
        
        public EvreNoView() {
            this.InitializeComponent();
            this.SubscribeToEvents();
            this.InitializeDrawingCanvas();
            this.InitializePropertiesControls();
        }
        
        #region CommandBinding
        private void FileNewCommand(object sender, System.Windows.Input.ExecutedRoutedEventArgs args) {
            this.drawingCanvas.Clear();
            this.fileName = "";
        }
        
        private void FileSaveCommand(object sender, System.Windows.Input.ExecutedRoutedEventArgs args) {
            if (EvreNo.Properties.Settings.Default.EnableShutterSound) {
                System.IO.Stream stream = EvreNo.Properties.Resources.shutter;
                System.Media.SoundPlayer player = new System.Media.SoundPlayer(stream);
                player.Play();
            }
			this.drawingCanvas.UnselectAll();
            RenderTargetBitmap result = new RenderTargetBitmap(
            (int)this.LivePlayer.ActualWidth, (int)this.LivePlayer.ActualHeight, 96.0, 96.0,
            System.Windows.Media.PixelFormats.Pbgra32);
            result.Render(this.LivePlayer);
            var extension = "";
            BitmapEncoder encoder;
            switch (new Model.EvreNo().StillType) {
                case "JPG":
                    encoder = new JpegBitmapEncoder();
                    extension = "jpg";
                    break;
                case "PNG":
                    encoder = new PngBitmapEncoder();
                    extension = "png";
                    break;
                case "GIF":
                    encoder = new GifBitmapEncoder();
                    extension = "gif";
                    break;
                case "BMP":
                    encoder = new BmpBitmapEncoder();
                    extension = "bmp";
                    break;
                default:
                    return;
            }
            encoder.Frames.Add(BitmapFrame.Create(result));
            System.DateTime now = System.DateTime.Now;
            string date = now.Year.ToString() + now.Month.ToString().PadLeft(2, '0') + now.Day.ToString().PadLeft(2, '0') + now.Hour.ToString().PadLeft(2, '0') + now.Minute.ToString().PadLeft(2, '0') + now.Second.ToString().PadLeft(2, '0');
            var file = new Model.EvreNo().Dir + "\\" + date + "Visualizer." + extension;
            FileStream fileStream = new FileStream(file, FileMode.Create);
            encoder.Save(fileStream);
            fileStream.Close();

        }
        
        private void EditUndoCommand(object sender, System.Windows.Input.ExecutedRoutedEventArgs args) {
            this.drawingCanvas.Undo();
        }
        
        private void EditRedoCommand(object sender, System.Windows.Input.ExecutedRoutedEventArgs args) {
            this.drawingCanvas.Redo();
        }
        #endregion

        #region Button Events
        private void ToolButton_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            this.drawingCanvas.Tool = (DrawToolsLib.ToolType)Enum.Parse(typeof(DrawToolsLib.ToolType), ((System.Windows.Controls.Primitives.ButtonBase)sender).Tag.ToString());
            e.Handled = true;
        }
        
        private void PropertiesFont_Click(object sender, System.Windows.RoutedEventArgs e) {
            var fontChooser = new FontDialogSample.FontChooser();
            fontChooser.Owner = System.Windows.Window.GetWindow(this);
            System.Windows.Controls.TextBox tempTextBox = new System.Windows.Controls.TextBox();
            tempTextBox.FontSize = this.drawingCanvas.TextFontSize;
            tempTextBox.FontFamily = new System.Windows.Media.FontFamily(this.drawingCanvas.TextFontFamilyName);
            tempTextBox.FontWeight = this.drawingCanvas.TextFontWeight;
            tempTextBox.FontStretch = this.drawingCanvas.TextFontStretch;
            tempTextBox.FontStyle = this.drawingCanvas.TextFontStyle;
            fontChooser.SetPropertiesFromObject(tempTextBox);
            fontChooser.PreviewSampleText = "abcdef ghijkl mnopqrst uvwxyz ABCDEF GHIJKL MNOPQRST UVWXYZ";
            if (fontChooser.ShowDialog().Value) {
                fontChooser.ApplyPropertiesToObject(tempTextBox);
            }
            this.drawingCanvas.TextFontSize = tempTextBox.FontSize;
            this.drawingCanvas.TextFontFamilyName = tempTextBox.FontFamily.ToString();
            this.drawingCanvas.TextFontStyle = tempTextBox.FontStyle;
            this.drawingCanvas.TextFontWeight = tempTextBox.FontWeight;
            this.drawingCanvas.TextFontStretch = tempTextBox.FontStretch;
            tempTextBox = null;
        }
        
        private void PropertiesColor_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.ChangeColor(false);
        }
        
        private void PropertiesBackColor_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.ChangeColor(true);
        }
        
        private void ChangeColor(bool isBackColor) {
            System.Windows.Media.Color previousValue = (isBackColor ? this.drawingCanvas.ObjectBackColor : this.drawingCanvas.ObjectColor);
            var dialog = new System.Windows.Forms.ColorDialog();
            System.Drawing.Color previousColor = System.Drawing.Color.FromArgb(previousValue.A, previousValue.R, previousValue.G, previousValue.B);
            dialog.AllowFullOpen = true;
            dialog.AnyColor = true;
            dialog.SolidColorOnly = false;
            dialog.Color = previousColor;
            System.Drawing.Color newColor = ((dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) 
                        ? dialog.Color
                        : previousColor);
            System.Windows.Media.Color newValue = System.Windows.Media.Color.FromArgb(
                        newColor.A, newColor.R, newColor.G, newColor.B);
            if (isBackColor) {
                this.drawingCanvas.ObjectBackColor = newValue;
                Properties.Settings.Default.BackgroundColor = newValue;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
            }
            else {
                this.drawingCanvas.ObjectColor = newValue;
                Properties.Settings.Default.ForegroundColor = newValue;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
            }
        }
        #endregion

        private void SubscribeToEvents() {
            this.buttonToolPointer.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.ToolButton_PreviewMouseDown);
            this.buttonToolEraser.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.ToolButton_PreviewMouseDown);
            this.buttonToolPicker.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.ToolButton_PreviewMouseDown);
            this.buttonToolRectangle.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.ToolButton_PreviewMouseDown);
            this.buttonToolRoundedRectangle.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.ToolButton_PreviewMouseDown);
            this.buttonToolEllipse.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.ToolButton_PreviewMouseDown);
            this.buttonToolLine.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.ToolButton_PreviewMouseDown);
            this.buttonToolPencil.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.ToolButton_PreviewMouseDown);
            this.buttonToolText.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.ToolButton_PreviewMouseDown);
        }
        
         private void InitializePropertiesControls() {
            this.CBFilled.IsChecked = Properties.Settings.Default.IsFilled;
            int lwSlider = (int)(this.drawingCanvas.LineWidth + 0.5);
            if (lwSlider < 1) {
                lwSlider = 1;
            }
            if (lwSlider > 10) {
                lwSlider = 10;
            }
            this.sliderPropertiesLineWidth.Value = lwSlider - 1;
            this.buttonPropertiesFont.Click += new System.Windows.RoutedEventHandler(this.PropertiesFont_Click);
            this.buttonPropertiesColor.Click += new System.Windows.RoutedEventHandler(this.PropertiesColor_Click);
            this.buttonPropertiesBackColor.Click += new System.Windows.RoutedEventHandler(this.PropertiesBackColor_Click);
            this.sliderPropertiesLineWidth.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.sliderPropertiesLineWidth_ValueChanged);
            this.buttonSwapColor.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.buttonSwapColor_MouseUp);
            this.sliderPropertiesLineWidth.Value = Properties.Settings.Default.ToolSize;
            this.drawingCanvas.ObjectBackColor = Properties.Settings.Default.BackgroundColor;
            this.drawingCanvas.ObjectColor = Properties.Settings.Default.ForegroundColor;
        }

        private void buttonSwapColor_MouseUp(object sender, RoutedEventArgs e) {
            System.Windows.Media.Color tmpColor = this.drawingCanvas.ObjectBackColor;
            if (!this.CBFilled.IsChecked.GetValueOrDefault()) {
                tmpColor.A = 255;
                this.CBFilled.IsChecked = true;
            }
            this.drawingCanvas.ObjectBackColor = this.drawingCanvas.ObjectColor;
            this.drawingCanvas.ObjectColor = tmpColor;
        }
        
        private void sliderPropertiesLineWidth_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e) {
            Properties.Settings.Default.ToolSize = this.sliderPropertiesLineWidth.Value;
            Properties.Settings.Default.Save();
            Properties.Settings.Default.Reload();
            this.drawingCanvas.LineWidth = Properties.Settings.Default.ToolSize;
        }
		private void InitializeDrawingCanvas() {
        }

        private void ShowError(string message) {
            System.Windows.MessageBox.Show(message, "Privizo Intuition", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
        }
        // open the clicked hyperlink
        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e) {
            System.Diagnostics.Process.Start(e.Uri.ToString());
        }
				// handle image load errors
        private void Image_ImageFailed(object sender, System.Windows.ExceptionRoutedEventArgs e) {
        }

        // stores the fill setting and updates the background transparency
          private void CBFilled_Checked(object sender, System.Windows.RoutedEventArgs e) {
            Properties.Settings.Default.IsFilled = this.CBFilled.IsChecked.GetValueOrDefault();
            Properties.Settings.Default.Save();
            Properties.Settings.Default.Reload();
            System.Windows.Media.Color newColor = this.drawingCanvas.ObjectBackColor;
            newColor.A = (byte)(this.CBFilled.IsChecked.GetValueOrDefault() ? 255 : 0);
            this.drawingCanvas.ObjectBackColor = newColor;
        }
        // gives keyboard focus to the control when loaded
        private void uc_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            this.Focusable = true;
            Keyboard.Focus(this);
            this.ButtonCapture.Focusable = true;
        }
				// zoom in on the preview
        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            
            if (!_isZoom)
            {
                BorderLive.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
                BorderLive.RenderTransform = new ScaleTransform(5.0, 5.0);
                _isZoom = true;
            }
            else
            {
                BorderLive.RenderTransform = new ScaleTransform(1.0, 1.0);
                _isZoom = false;
            }
        }

        // update volume when slider is changed
        private void RangeBase_OnValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e) {
            Properties.Settings.Default.Volume = e.NewValue;
            if (e.NewValue == 0)
                Properties.Settings.Default.IsMuted = true;
            else
                Properties.Settings.Default.IsMuted = false;
            Settings.Default.Save();
            Properties.Settings.Default.Reload();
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
            System.Uri resourceLocater = new System.Uri("/Privizo Camera Manager;component/view/evreno.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\view\EvreNo.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.uc = ((EvreNo.View.EvreNoView)(target));
            #line 30 "..\..\..\view\EvreNo.xaml"
            this.uc.Loaded += new System.Windows.RoutedEventHandler(this.uc_Loaded);
            
            #line default
            #line hidden
            return;
            case 2:
            
            #line 31 "..\..\..\view\EvreNo.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.FileNewCommand);
            
            #line default
            #line hidden
            return;
            case 3:
            
            #line 32 "..\..\..\view\EvreNo.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.FileSaveCommand);
            
            #line default
            #line hidden
            return;
            case 4:
            
            #line 33 "..\..\..\view\EvreNo.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.EditUndoCommand);
            
            #line default
            #line hidden
            return;
            case 5:
            
            #line 34 "..\..\..\view\EvreNo.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.EditRedoCommand);
            
            #line default
            #line hidden
            return;
            case 6:
            this.WindowControls = ((System.Windows.Controls.Border)(target));
            return;
            case 7:
            this.Outer = ((System.Windows.Controls.Border)(target));
            return;
            case 8:
            this.Players = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 9:
            this.AboutPage = ((MahApps.Metro.Controls.MetroContentControl)(target));
            return;
            case 10:
            this.LicenseS = ((System.Windows.Controls.Border)(target));
            return;
            case 11:
            
            #line 61 "..\..\..\view\EvreNo.xaml"
            ((System.Windows.Documents.Hyperlink)(target)).RequestNavigate += new System.Windows.Navigation.RequestNavigateEventHandler(this.Hyperlink_RequestNavigate);
            
            #line default
            #line hidden
            return;
            case 12:
            
            #line 69 "..\..\..\view\EvreNo.xaml"
            ((System.Windows.Documents.Hyperlink)(target)).RequestNavigate += new System.Windows.Navigation.RequestNavigateEventHandler(this.Hyperlink_RequestNavigate);
            
            #line default
            #line hidden
            return;
            case 13:
            
            #line 79 "..\..\..\view\EvreNo.xaml"
            ((System.Windows.Documents.Hyperlink)(target)).RequestNavigate += new System.Windows.Navigation.RequestNavigateEventHandler(this.Hyperlink_RequestNavigate);
            
            #line default
            #line hidden
            return;
            case 14:
            this.SettingsPage = ((MahApps.Metro.Controls.MetroContentControl)(target));
            return;
            case 15:
            this.folderDialog = ((EvreNo.Controls.FolderDialog)(target));
            return;
            case 16:
            this.videoFolderDialog = ((EvreNo.Controls.FolderDialog)(target));
            return;
            case 17:
            this.EnableShutterSound = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 18:
            this.CheckUpdates = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 19:
            this.CheckCamera = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 20:
            this.UseFTP = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 21:
            this.LivePlayer = ((MahApps.Metro.Controls.MetroContentControl)(target));
            return;
            case 22:
            this.BorderLive = ((System.Windows.Controls.Border)(target));
            return;
            case 23:
            this.RectangleOne = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 24:
            this.drawingCanvas = ((DrawToolsLib.DrawingCanvas)(target));
            return;
            case 25:
            this.PlayBackPlayer = ((MahApps.Metro.Controls.MetroContentControl)(target));
            return;
            case 26:
            this.ViewControls = ((System.Windows.Controls.Border)(target));
            return;
            case 27:
            this.LiveControls = ((System.Windows.Controls.Grid)(target));
            return;
            case 28:
            this.ButtonCapture = ((System.Windows.Controls.Button)(target));
            return;
            case 29:
            this.MicVol = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 30:
            this.DummyToAllowVUBinding = ((System.Windows.Controls.Label)(target));
            return;
            case 31:
            this.videoCapDevices = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 32:
            this.audioCapDevices = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 33:
            this.SecurityControls = ((System.Windows.Controls.Grid)(target));
            return;
            case 34:
            this.OnKeyPress = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 35:
            this.OnTimer = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 36:
            this.OnMovement = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 37:
            this.TimerSettings = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 38:
            this.shieldButton = ((System.Windows.Controls.Button)(target));
            return;
            case 39:
            this.ScanControls = ((System.Windows.Controls.Grid)(target));
            return;
            case 40:
            this.videoCapDevices3 = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 41:
            this.scanfolderDialog = ((EvreNo.Controls.FolderDialog)(target));
            return;
            case 42:
            this.VisualizerControls = ((System.Windows.Controls.Grid)(target));
            return;
            case 43:
            this.buttonPropertiesColor = ((System.Windows.Controls.Button)(target));
            return;
            case 44:
            this.buttonSwapColor = ((System.Windows.Controls.Image)(target));
            return;
            case 45:
            this.buttonPropertiesBackColor = ((System.Windows.Controls.Button)(target));
            return;
            case 46:
            this.buttonToolPencil = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 47:
            this.buttonToolEraser = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 48:
            this.buttonToolPointer = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 49:
            this.buttonToolPicker = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 50:
            this.buttonToolText = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 51:
            this.buttonToolRectangle = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 52:
            this.buttonToolRoundedRectangle = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 53:
            this.buttonToolEllipse = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 54:
            this.buttonToolLine = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 55:
            this.sliderPropertiesLineWidth = ((System.Windows.Controls.Slider)(target));
            return;
            case 56:
            this.CBFilled = ((System.Windows.Controls.CheckBox)(target));
            #line 918 "..\..\..\view\EvreNo.xaml"
            this.CBFilled.Unchecked += new System.Windows.RoutedEventHandler(this.CBFilled_Checked);
            
            #line default
            #line hidden
            
            #line 917 "..\..\..\view\EvreNo.xaml"
            this.CBFilled.Checked += new System.Windows.RoutedEventHandler(this.CBFilled_Checked);
            
            #line default
            #line hidden
            return;
            case 57:
            this.buttonPropertiesFont = ((System.Windows.Controls.Button)(target));
            return;
            case 58:
            this.videoCapDevicesVis = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 59:
            this.PlaybackControls = ((System.Windows.Controls.Grid)(target));
            return;
            case 60:
            this.MediaPause = ((System.Windows.Controls.Button)(target));
            return;
            case 61:
            
            #line 960 "..\..\..\view\EvreNo.xaml"
            ((System.Windows.Controls.Slider)(target)).ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.RangeBase_OnValueChanged);
            
            #line default
            #line hidden
            return;
            case 62:
            this.MediaTime = ((System.Windows.Controls.Slider)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }

    /// <summary>
    /// Interaction logic for LicensePopup.xaml
    /// </summary>
    /// 
    public class LicensePopup : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        internal System.Windows.Controls.GroupBox LicenceType;
        
        internal System.Windows.Controls.RadioButton Licencesingle;
        
        internal System.Windows.Controls.RadioButton Licence5pack;
        
        internal System.Windows.Controls.RadioButton Licence10pack;
        
        internal System.Windows.Controls.RadioButton Licenceschool;
        
        private bool _contentLoaded;
        
        public LicensePopup() {
            this.InitializeComponent();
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
            System.Uri resourceLocater = new System.Uri("/Privizo Camera Manager;component/view/licensepopup.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\view\LicensePopup.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.LicenceType = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 2:
            this.Licencesingle = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 3:
            this.Licence5pack = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 4:
            this.Licence10pack = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 5:
            this.Licenceschool = ((System.Windows.Controls.RadioButton)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
	/// <summary>
    /// Interaction logic for ScanPopUp.xaml
    /// </summary>
    /// 

    public class ScanPopUp : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        internal System.Windows.Controls.Image ScanImg;

        public bool save = true;

        private bool _contentLoaded;
 
        public ScanPopUp() {
            this.InitializeComponent();
        }
        // if clicked closes scan popup
        private void Button_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.Close();
        }
        // if clicked closes scan popup and updates boolean the determines wether or not to save image
				private void Button_Click_1(object sender, System.Windows.RoutedEventArgs e) {
            this.save = false;
            this.Close();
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
            System.Uri resourceLocater = new System.Uri("/Privizo Camera Manager;component/view/scanpopup.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\view\ScanPopUp.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.ScanImg = ((System.Windows.Controls.Image)(target));
            return;
            case 2:
            
            #line 369 "..\..\..\view\ScanPopUp.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click);
            
            #line default
            #line hidden
            return;
            case 3:
            
            #line 370 "..\..\..\view\ScanPopUp.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_1);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
    /// <summary>
    /// Interaction logic for SplashScreen.xaml
    /// </summary>
    /// 

    public class SplashScreen : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        internal System.Windows.Controls.Label label1;
        
        internal System.Windows.Controls.Label label2;
        
        private bool _contentLoaded;
        
        public SplashScreen() {
            this.InitializeComponent();
        }
        
        private void ProgressIndicator_Loaded(object sender, System.Windows.RoutedEventArgs e) {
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
            System.Uri resourceLocater = new System.Uri("/Privizo Camera Manager;component/view/splashscreen.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\view\SplashScreen.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.label1 = ((System.Windows.Controls.Label)(target));
            return;
            case 2:
            
            #line 29 "..\..\..\view\SplashScreen.xaml"
            ((MahApps.Metro.Controls.ProgressIndicator)(target)).Loaded += new System.Windows.RoutedEventHandler(this.ProgressIndicator_Loaded);
            
            #line default
            #line hidden
            return;
            case 3:
            this.label2 = ((System.Windows.Controls.Label)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
