// Stand-in for WPFMediaKit's camera view. There is no DirectShow here: the element keeps what the
// program sets on it and raises no frames without a camera; it renders nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using DirectShowLib;

namespace WPFMediaKit.DirectShow.Controls
{
    public class VideoSampleArgs : EventArgs
    {
        public Bitmap VideoFrame { get; set; }
    }

    public class MediaFailedEventArgs : EventArgs
    {
        public MediaFailedEventArgs(string message, Exception exception)
        {
            Message = message;
            Exception = exception;
        }

        public string Message { get; private set; }

        public Exception Exception { get; private set; }
    }

    public class VideoCaptureElement : FrameworkElement
    {
        public event EventHandler<VideoSampleArgs> NewVideoSample;

        public event EventHandler<MediaFailedEventArgs> MediaFailed;

        public DsDevice VideoCaptureDevice { get; set; }

        public DsDevice AudioCaptureDevice { get; set; }

        public int DesiredPixelWidth { get; set; }

        public int DesiredPixelHeight { get; set; }

        public int FPS { get; set; }

        public bool DeeperColor { get; set; }

        public bool EnableSampleGrabbing { get; set; }

        public Stretch Stretch { get; set; }

        public string OutputFileName { get; set; }

        public bool IsPlaying { get; private set; }

        /// <summary>The sizes the camera offers, as "WxH"; without a camera, the desired size.</summary>
        public List<string> SupportedResolutions
        {
            get { return new List<string> { DesiredPixelWidth + "x" + DesiredPixelHeight }; }
        }

        public void Play()
        {
            IsPlaying = VideoCaptureDevice != null;
        }

        public void Pause()
        {
            IsPlaying = false;
        }

        public void Stop()
        {
            IsPlaying = false;
        }

        public void ShowPropertyPage()
        {
        }
    }
}
