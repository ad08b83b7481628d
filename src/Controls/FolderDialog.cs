/*
 * Shows a folder path in a text box beside a "..." button that opens a folder browser. Both the
 * typed text and the browsed folder go into Folder, which binds two-way by default, so either one
 * reaches the caller's binding.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace EvreNo.Controls
{
    /// <summary>
    /// A folder path with a button that picks the folder.
    /// </summary>
    public class FolderDialog : UserControl
    {
        public static readonly DependencyProperty FolderProperty = DependencyProperty.Register("Folder", typeof(string), typeof(FolderDialog),
            new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public FolderDialog()
        {
            Button browse = new Button { Content = "...", Width = 30 };
            // Pick hands back the current folder when the dialog is cancelled, so Folder keeps its
            // value.
            browse.Click += (s, e) => Folder = Pick(Folder);
            TextBox path = new TextBox();
            path.SetBinding(TextBox.TextProperty, new Binding("Folder") { Source = this, Mode = BindingMode.TwoWay });
            DockPanel.SetDock(browse, Dock.Right);
            DockPanel panel = new DockPanel();
            panel.Children.Add(browse);
            // The path is added last, so the DockPanel's last child fills the width the button
            // leaves.
            panel.Children.Add(path);
            Content = panel;
        }

        public string Folder
        {
            get { return (string)GetValue(FolderProperty); }
            set { SetValue(FolderProperty, value); }
        }

        /// <summary>
        /// Asks for a folder, starting at the given one; the given one stays when nothing is chosen.
        /// </summary>
        public static string Pick(string folder)
        {
            // The using block disposes the Windows Forms dialog after it closes.
            using (System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                dialog.SelectedPath = folder;
                return dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dialog.SelectedPath : folder;
            }
        }
    }
}
