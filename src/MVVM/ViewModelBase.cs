using System;
using System.ComponentModel;

namespace EvreNo.MVVM
{
    /// <summary>
    /// Base of the view models: change notification for the bindings, and Dispose for the
    /// clean-up that each view model does in OnDispose.
    /// </summary>
    abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        public void Dispose()
        {
            OnDispose();
        }

        protected virtual void OnDispose()
        {
        }
    }
}
