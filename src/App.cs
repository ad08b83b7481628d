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

            View.SplashScreen splash = new View.SplashScreen();
            splash.Show();
            // let the splash draw before the main window is made
            Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));

            if (new Model.EvreNo().LicenseKey == "")
            {
                LicensePopup licensePopup = new LicensePopup();
                licensePopup.DataContext = new LicensePopupViewModel();
                licensePopup.ShowDialog();
            }

            MainWindow mainWindow = new MainWindow();
            mainWindow.DataContext = new MainWindowViewModel();
            mainWindow.ContentRendered += (s, e) => splash.Close();
            WindowHelper.RegisteredWindow = mainWindow;
            app.MainWindow = mainWindow;
            app.Run(mainWindow);
        }
    }
}
