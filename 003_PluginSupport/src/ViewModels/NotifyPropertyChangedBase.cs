/*
 * Raises PropertyChanged for a given property name so WPF bindings refresh their values.
 */
using System.ComponentModel;

namespace PluginSupport.ViewModels
{
    public class NotifyPropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged([Localizable(false)] string propertyName)
        {
            // Copying to a local keeps the null check and the call on one delegate.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
