// Stand-in for the VUMeter control: shows the level of a wave-in device, read with NAudio's WaveIn.
using System;
using System.Windows;
using System.Windows.Controls;
using NAudio.Wave;

namespace VUMeter
{
    public class VUMeterControl : ProgressBar
    {
        public static readonly DependencyProperty DeviceNumberProperty = DependencyProperty.Register("DeviceNumber", typeof(int), typeof(VUMeterControl),
            new PropertyMetadata(-1, (d, e) => ((VUMeterControl)d).Listen((int)e.NewValue)));

        private static WaveInEvent _waveIn;

        public VUMeterControl()
        {
            Minimum = 0;
            Maximum = 1;
        }

        /// <summary>The wave-in device whose level is shown; -1 for none.</summary>
        public int DeviceNumber
        {
            get { return (int)GetValue(DeviceNumberProperty); }
            set { SetValue(DeviceNumberProperty, value); }
        }

        public static void StopVU()
        {
            if (_waveIn == null) return;
            _waveIn.StopRecording();
            _waveIn.Dispose();
            _waveIn = null;
        }

        private void Listen(int deviceNumber)
        {
            StopVU();
            Value = 0;
            if (deviceNumber < 0) return;
            try
            {
                _waveIn = new WaveInEvent { DeviceNumber = deviceNumber, WaveFormat = new WaveFormat(8000, 16, 1) };
                _waveIn.DataAvailable += (s, e) =>
                {
                    int peak = 0;
                    for (int i = 0; i + 1 < e.BytesRecorded; i += 2) peak = Math.Max(peak, Math.Abs((int)BitConverter.ToInt16(e.Buffer, i)));
                    Dispatcher.BeginInvoke(new Action(() => Value = peak / 32768.0));
                };
                _waveIn.StartRecording();
            }
            catch (Exception)
            {
                StopVU();
            }
        }
    }
}
