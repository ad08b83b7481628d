using System;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using EvreNo.Helpers;
using EvreNo.View;
using EvreNo.ViewModel;

namespace EvreNo
{
    /// <summary>
    /// The start: the log, the update and camera checks, the splash, the licence entry and the
    /// main window.
    /// </summary>
    class App : Application
    {
        [STAThread]
        public static void Main()
        {
            // Log.Write only appends to an existing log
            if (!File.Exists("log.txt")) File.Create("log.txt").Close();
            Log.Write("Starting");

            App app = new App();

            if (EvreNo.Properties.Settings.Default.CheckVersion) Helper.CheckUpdate();
            if (EvreNo.Properties.Settings.Default.CheckCameras) Helper.GetCam();

            // made first, so that it is the application's main window that Escape hands on
            MainWindow mainWindow = new MainWindow();
            View.SplashScreen splash = new View.SplashScreen();
            splash.Show();
            // let the splash draw before the main window's view model is made
            Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));

            if (new Model.EvreNo().LicenseKey == "")
            {
                LicensePopupViewModel licensePopupViewModel = new LicensePopupViewModel();
                LicensePopup licensePopup = new LicensePopup();
                licensePopup.DataContext = licensePopupViewModel;
                licensePopup.ShowDialog();
                // a cancelled or closed licence entry ends the start
                if (!licensePopupViewModel.IsSave) return;
            }

            mainWindow.DataContext = new MainWindowViewModel();
            mainWindow.ContentRendered += (s, e) => splash.Close();
            WindowHelper.RegisteredWindow = mainWindow;
            app.MainWindow = mainWindow;
            app.Run(mainWindow);
        }
    }
}
