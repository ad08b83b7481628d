// Stand-in for WPFMediaKit's media player: hands the clip on to WPF's own MediaElement, and keeps
// Volume, MediaPosition and MediaDuration (in 100 ns units) as properties that follow the clip.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using WPFMediaKit.DirectShow.Controls;

namespace WPFMediaKit.DirectShow.MediaPlayers
{
    public enum MediaState { Manual, Play, Close, Pause, Stop }

    public enum VideoRendererType { VideoMixingRenderer9, EnhancedVideoRenderer }
}

namespace WPFMediaKit.DirectShow.Controls
{
    using WPFMediaKit.DirectShow.MediaPlayers;

    public class MediaUriElement : Decorator
    {
        public static readonly DependencyProperty VolumeProperty = DependencyProperty.Register("Volume", typeof(double), typeof(MediaUriElement),
            new FrameworkPropertyMetadata(0.5, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((MediaUriElement)d)._player.Volume = (double)e.NewValue));

        public static readonly DependencyProperty MediaPositionProperty = DependencyProperty.Register("MediaPosition", typeof(long), typeof(MediaUriElement),
            new FrameworkPropertyMetadata(0L, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnMediaPositionChanged));

        public static readonly DependencyProperty MediaDurationProperty = DependencyProperty.Register("MediaDuration", typeof(long), typeof(MediaUriElement),
            new FrameworkPropertyMetadata(0L));

        private readonly MediaElement _player = new MediaElement { LoadedBehavior = System.Windows.Controls.MediaState.Manual, UnloadedBehavior = System.Windows.Controls.MediaState.Manual, ScrubbingEnabled = true };
        private readonly DispatcherTimer _clock = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(250) };
        private bool _following;
        private Uri _source;

        public MediaUriElement()
        {
            Child = _player;
            _player.Volume = Volume;
            _player.MediaOpened += (s, e) => MediaDuration = _player.NaturalDuration.HasTimeSpan ? _player.NaturalDuration.TimeSpan.Ticks : 0;
            _player.MediaEnded += Player_MediaEnded;
            _player.MediaFailed += (s, e) => { if (MediaFailed != null) MediaFailed(this, new MediaFailedEventArgs(e.ErrorException.Message, e.ErrorException)); };
            _clock.Tick += (s, e) => Follow();
            CommandBindings.Add(new CommandBinding(MediaCommands.Play, (s, e) => Play()));
            CommandBindings.Add(new CommandBinding(MediaCommands.Pause, (s, e) => Pause()));
            CommandBindings.Add(new CommandBinding(MediaCommands.Stop, (s, e) => Stop()));
        }

        public event EventHandler<MediaFailedEventArgs> MediaFailed;

        public event RoutedEventHandler MediaEnded;

        public double Volume
        {
            get { return (double)GetValue(VolumeProperty); }
            set { SetValue(VolumeProperty, value); }
        }

        public long MediaPosition
        {
            get { return (long)GetValue(MediaPositionProperty); }
            set { SetValue(MediaPositionProperty, value); }
        }

        public long MediaDuration
        {
            get { return (long)GetValue(MediaDurationProperty); }
            private set { SetValue(MediaDurationProperty, value); }
        }

        public MediaState LoadedBehavior { get; set; }

        /// <summary>
        /// Stored only: this stub always plays through WPF's MediaElement, so no DirectShow
        /// renderer is chosen, unlike WPFMediaKit.
        /// </summary>
        public VideoRendererType VideoRenderer { get; set; }

        public bool Loop { get; set; }

        public double SpeedRatio
        {
            get { return _player.SpeedRatio; }
            set { _player.SpeedRatio = value; }
        }

        public Stretch Stretch
        {
            get { return _player.Stretch; }
            set { _player.Stretch = value; }
        }

        /// <summary>Setting a clip opens it, playing or paused on its first frame as LoadedBehavior says.</summary>
        public Uri Source
        {
            get { return _source; }
            set
            {
                _source = value;
                _player.Source = value;
                MediaDuration = 0;
                Follow();
                if (value == null) return;
                if (LoadedBehavior == MediaState.Play) Play();
                else _player.Pause();
            }
        }

        public void Play()
        {
            _player.Play();
            _clock.Start();
        }

        public void Pause()
        {
            _player.Pause();
            _clock.Stop();
            Follow();
        }

        public void Stop()
        {
            _player.Stop();
            _clock.Stop();
            Follow();
        }

        public void Close()
        {
            _player.Close();
            _clock.Stop();
        }

        private void Follow()
        {
            _following = true;
            MediaPosition = _player.Position.Ticks;
            _following = false;
        }

        private static void OnMediaPositionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MediaUriElement element = (MediaUriElement)d;
            if (!element._following) element._player.Position = TimeSpan.FromTicks((long)e.NewValue);
        }

        private void Player_MediaEnded(object sender, RoutedEventArgs e)
        {
            if (Loop)
            {
                _player.Position = TimeSpan.Zero;
                _player.Play();
                return;
            }
            _clock.Stop();
            Follow();
            if (MediaEnded != null) MediaEnded(this, new RoutedEventArgs());
        }
    }
}
