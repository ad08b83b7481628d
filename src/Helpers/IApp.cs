namespace EvreNo.Helpers
{
    /// <summary>
    /// A program offered on the app bar: its icon, name and tip, and how it is started.
    /// </summary>
    interface IApp
    {
        System.Windows.Controls.Image Img { get; }
        string Name { get; }
        string ToolTip { get; }
        string StartCmd { get; }
        string StartParam { get; }
    }
}
