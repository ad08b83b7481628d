// Stand-in for DrawToolsLib: a canvas to draw over the live picture with a mouse drag (rectangle,
// rounded rectangle, ellipse, line, pencil, text), pick a colour, erase a shape, undo and redo.
// A small replacement, not the whole drawing library.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace DrawToolsLib
{
    public enum ToolType { None, Pointer, Pencil, Eraser, Picker, Text, Rectangle, RoundedRectangle, Ellipse, Line }

    public class DrawingCanvas : Canvas
    {
        // Each step is an element that was added (true) or removed (false).
        private readonly Stack<KeyValuePair<UIElement, bool>> _undo = new Stack<KeyValuePair<UIElement, bool>>();
        private readonly Stack<KeyValuePair<UIElement, bool>> _redo = new Stack<KeyValuePair<UIElement, bool>>();
        private Shape _drawing;
        private Point _start;

        public DrawingCanvas()
        {
            Background = Brushes.Transparent;
            ClipToBounds = true;
            Tool = ToolType.Pointer;
            ObjectColor = Colors.Black;
            ObjectBackColor = Colors.White;
            LineWidth = 1;
            TextFontSize = 12;
            TextFontFamilyName = "Tahoma";
            TextFontStyle = FontStyles.Normal;
            TextFontWeight = FontWeights.Normal;
            TextFontStretch = FontStretches.Normal;
        }

        public ToolType Tool { get; set; }

        public Color ObjectColor { get; set; }

        public Color ObjectBackColor { get; set; }

        public double LineWidth { get; set; }

        public double TextFontSize { get; set; }

        public string TextFontFamilyName { get; set; }

        public FontStyle TextFontStyle { get; set; }

        public FontWeight TextFontWeight { get; set; }

        public FontStretch TextFontStretch { get; set; }

        public void Undo()
        {
            if (_undo.Count > 0) _redo.Push(Apply(_undo.Pop(), true));
        }

        public void Redo()
        {
            if (_redo.Count > 0) _undo.Push(Apply(_redo.Pop(), false));
        }

        public void Clear()
        {
            Children.Clear();
            _undo.Clear();
            _redo.Clear();
        }

        /// <summary>
        /// This stub only clears keyboard focus, unlike DrawToolsLib, whose UnselectAll clears the
        /// selection of drawn objects.
        /// </summary>
        public void UnselectAll()
        {
            Keyboard.ClearFocus();
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            _start = e.GetPosition(this);
            UIElement hit = e.OriginalSource as UIElement;
            bool onShape = hit != null && hit != this && Children.Contains(hit);
            switch (Tool)
            {
                case ToolType.Eraser:
                    if (onShape) Record(hit, false);
                    return;
                case ToolType.Picker:
                    if (onShape && hit is Shape && ((Shape)hit).Stroke is SolidColorBrush) ObjectColor = ((SolidColorBrush)((Shape)hit).Stroke).Color;
                    return;
                case ToolType.Text:
                    TextBox text = new TextBox { FontSize = TextFontSize, FontFamily = new FontFamily(TextFontFamilyName), FontStyle = TextFontStyle, FontWeight = TextFontWeight, FontStretch = TextFontStretch, Foreground = new SolidColorBrush(ObjectColor), Background = new SolidColorBrush(ObjectBackColor), MinWidth = 40 };
                    SetLeft(text, _start.X);
                    SetTop(text, _start.Y);
                    Record(text, true);
                    text.Focus();
                    e.Handled = true;
                    return;
                case ToolType.Pencil:
                    _drawing = new Polyline { Points = { _start } };
                    break;
                case ToolType.Line:
                    _drawing = new Line { X1 = _start.X, Y1 = _start.Y, X2 = _start.X, Y2 = _start.Y };
                    break;
                case ToolType.Rectangle:
                    _drawing = new Rectangle();
                    break;
                case ToolType.RoundedRectangle:
                    _drawing = new Rectangle { RadiusX = 10, RadiusY = 10 };
                    break;
                case ToolType.Ellipse:
                    _drawing = new Ellipse();
                    break;
                // Pointer and None end here and do nothing in this stub, unlike DrawToolsLib,
                // where the pointer tool selects, moves and resizes drawn objects.
                default:
                    return;
            }
            _drawing.Stroke = new SolidColorBrush(ObjectColor);
            _drawing.StrokeThickness = LineWidth;
            if (!(_drawing is Polyline || _drawing is Line))
            {
                _drawing.Fill = new SolidColorBrush(ObjectBackColor);
                SetLeft(_drawing, _start.X);
                SetTop(_drawing, _start.Y);
            }
            Record(_drawing, true);
            CaptureMouse();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_drawing == null) return;
            Point p = e.GetPosition(this);
            if (_drawing is Polyline) ((Polyline)_drawing).Points.Add(p);
            else if (_drawing is Line)
            {
                ((Line)_drawing).X2 = p.X;
                ((Line)_drawing).Y2 = p.Y;
            }
            else
            {
                SetLeft(_drawing, System.Math.Min(p.X, _start.X));
                SetTop(_drawing, System.Math.Min(p.Y, _start.Y));
                _drawing.Width = System.Math.Abs(p.X - _start.X);
                _drawing.Height = System.Math.Abs(p.Y - _start.Y);
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            _drawing = null;
            ReleaseMouseCapture();
        }

        private void Record(UIElement element, bool added)
        {
            _undo.Push(Apply(new KeyValuePair<UIElement, bool>(element, added), false));
            _redo.Clear();
        }

        // Undoes a step (or, with undo false, does it) and returns it.
        private KeyValuePair<UIElement, bool> Apply(KeyValuePair<UIElement, bool> step, bool undo)
        {
            if (step.Value == undo) Children.Remove(step.Key);
            else Children.Add(step.Key);
            return step;
        }
    }
}
