// Stand-in for Gat.Controls' message box: a window that shows a text under a caption, with an OK button.
using System.Windows;
using System.Windows.Controls;

namespace Gat.Controls
{
    public enum MessageBoxButton { OK, OKCancel, YesNo, YesNoCancel }

    public enum MessageBoxImage { None, Information, Question, Warning, Error }

    public class MessageBoxView : Window
    {
        public MessageBoxView()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Resources["ViewModel"] = new MessageBoxViewModel(this);
        }
    }

    public class MessageBoxViewModel
    {
        private readonly Window _view;

        public MessageBoxViewModel(Window view)
        {
            _view = view;
        }

        /// <summary>
        /// The button and image arguments are ignored: only an OK button is shown, and the caller
        /// learns nothing of which button was pressed.
        /// </summary>
        public void Show(string text, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            Button ok = new Button { Content = "OK", IsDefault = true, Width = 80, Margin = new Thickness(10), HorizontalAlignment = HorizontalAlignment.Right };
            ok.Click += (s, e) => _view.Close();
            StackPanel panel = new StackPanel();
            panel.Children.Add(new TextBlock { Text = text, TextWrapping = TextWrapping.Wrap, MaxWidth = 500, Margin = new Thickness(10) });
            panel.Children.Add(ok);
            _view.Title = caption;
            _view.Content = panel;
            _view.ShowDialog();
        }
    }
}
