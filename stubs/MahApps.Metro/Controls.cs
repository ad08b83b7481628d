// Stand-in for MahApps.Metro's controls: a plain content control and a busy indicator.
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
    public class MetroContentControl : ContentControl
    {
    }

    public class ProgressIndicator : ProgressBar
    {
        public ProgressIndicator()
        {
            IsIndeterminate = true;
        }
    }
}
