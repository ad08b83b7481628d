/*
 * Gives any code static access to one window stored in RegisteredWindow, forwarding Close, Hide
 * and Show to it.
 */
using System.Windows;

namespace EvreNo.Helpers
{
    class WindowHelper
    {
        #region Variables and Constants
        /// <summary>
        /// Must be assigned before any method here is called, since each call uses it without a
        /// null check.
        /// </summary>
        public static Window RegisteredWindow = null;
        #endregion
        #region Public Methods
        public static void Close()
        {
            
            RegisteredWindow.Close();
        }

        public static void Hide()
        {
            RegisteredWindow.Hide();

        }
        public static void Show()
        {
            RegisteredWindow.Show();
        }
        #endregion
    }
}
