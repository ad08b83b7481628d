// Stand-in for the FontChooser dialog sample: a window to choose a font's family, size, style and
// weight, copied from and back to a control.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace FontDialogSample
{
    public class FontChooser : Window
    {
        private readonly ListBox _families = new ListBox { Height = 200, Width = 220 };
        private readonly TextBox _size = new TextBox { Width = 60 };
        private readonly ComboBox _style = new ComboBox { Width = 100, ItemsSource = new[] { FontStyles.Normal, FontStyles.Italic, FontStyles.Oblique } };
        private readonly ComboBox _weight = new ComboBox { Width = 100, ItemsSource = new[] { FontWeights.Light, FontWeights.Normal, FontWeights.SemiBold, FontWeights.Bold, FontWeights.Black } };
        private readonly TextBlock _preview = new TextBlock { Margin = new Thickness(5), TextWrapping = TextWrapping.Wrap, Width = 400 };
        private FontStretch _stretch = FontStretches.Normal;

        public FontChooser()
        {
            Title = "Font";
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            _families.ItemsSource = Fonts.SystemFontFamilies.OrderBy(f => f.Source).ToList();
            _families.SelectionChanged += (s, e) => UpdatePreview();
            _size.TextChanged += (s, e) => UpdatePreview();
            _style.SelectionChanged += (s, e) => UpdatePreview();
            _weight.SelectionChanged += (s, e) => UpdatePreview();
            Button ok = new Button { Content = "OK", IsDefault = true, Width = 80, Margin = new Thickness(5) };
            ok.Click += (s, e) => DialogResult = true;
            Button cancel = new Button { Content = "Cancel", IsCancel = true, Width = 80, Margin = new Thickness(5) };
            StackPanel choices = new StackPanel { Margin = new Thickness(5) };
            choices.Children.Add(new Label { Content = "Size" });
            choices.Children.Add(_size);
            choices.Children.Add(new Label { Content = "Style" });
            choices.Children.Add(_style);
            choices.Children.Add(new Label { Content = "Weight" });
            choices.Children.Add(_weight);
            StackPanel top = new StackPanel { Orientation = Orientation.Horizontal };
            top.Children.Add(_families);
            top.Children.Add(choices);
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            StackPanel root = new StackPanel { Margin = new Thickness(10) };
            root.Children.Add(top);
            root.Children.Add(_preview);
            root.Children.Add(buttons);
            Content = root;
        }

        public string PreviewSampleText
        {
            get { return _preview.Text; }
            set { _preview.Text = value; }
        }

        public void SetPropertiesFromObject(DependencyObject o)
        {
            FontFamily family = (FontFamily)o.GetValue(Control.FontFamilyProperty);
            _families.SelectedItem = ((System.Collections.Generic.List<FontFamily>)_families.ItemsSource).FirstOrDefault(f => f.Source == family.Source);
            _size.Text = ((double)o.GetValue(Control.FontSizeProperty)).ToString();
            _style.SelectedItem = o.GetValue(Control.FontStyleProperty);
            _weight.SelectedItem = o.GetValue(Control.FontWeightProperty);
            // The stub has no control for stretch: it only carries the object's stretch through to
            // ApplyPropertiesToObject unchanged. This is unlike the SDK FontChooser sample, whose
            // typeface list lets the user pick stretch along with style and weight.
            _stretch = (FontStretch)o.GetValue(Control.FontStretchProperty);
        }

        public void ApplyPropertiesToObject(DependencyObject o)
        {
            if (_families.SelectedItem != null) o.SetValue(Control.FontFamilyProperty, _families.SelectedItem);
            double size;
            if (double.TryParse(_size.Text, out size) && size > 0) o.SetValue(Control.FontSizeProperty, size);
            if (_style.SelectedItem != null) o.SetValue(Control.FontStyleProperty, _style.SelectedItem);
            if (_weight.SelectedItem != null) o.SetValue(Control.FontWeightProperty, _weight.SelectedItem);
            o.SetValue(Control.FontStretchProperty, _stretch);
        }

        private void UpdatePreview()
        {
            if (_families.SelectedItem != null) _preview.FontFamily = (FontFamily)_families.SelectedItem;
            double size;
            if (double.TryParse(_size.Text, out size) && size > 0) _preview.FontSize = size;
            if (_style.SelectedItem != null) _preview.FontStyle = (FontStyle)_style.SelectedItem;
            if (_weight.SelectedItem != null) _preview.FontWeight = (FontWeight)_weight.SelectedItem;
        }
    }
}
