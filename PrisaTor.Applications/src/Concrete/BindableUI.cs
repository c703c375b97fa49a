/*
 * Backs bindable properties with a per-instance dictionary keyed by property name, so subclasses
 * write getters and setters through GetValue and SetValue. CallerMemberName supplies the calling
 * property's name. SetValue raises PropertyChanged only when the stored value actually changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Runtime.CompilerServices;

namespace PrisaTor.Applications.Concrete
{
    public class BindableUI : INotifyPropertyChanged
    {
        protected void Invoke(Action action)
        {
            DispatchService.Invoke(action);
        }

        /// <summary>
        /// Returns default(T) for a name never set, so an unset int property reads 0; a stored
        /// value of another type makes the cast throw.
        /// </summary>
        protected T GetValue<T>([CallerMemberName] string propertyName = null)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException(nameof(propertyName));
            }

            if (_propertyBackingDictionary.TryGetValue(propertyName, out var val))
            {
                return (T)val;
            }

            return default;
        }
        
        protected bool SetValue<T>(T newValue, [CallerMemberName] string propertyName = null)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException(nameof(propertyName));
            }

            // Compares against the current value, so setting an unset int property to 0 stores
            // nothing, raises no event and returns false.
            if(EqualityComparer<T>.Default.Equals(newValue, GetValue<T>(propertyName)))
            {
                return false;
            }

            // Store before notifying so handlers that read the property see the new value.
            _propertyBackingDictionary[propertyName] = newValue;
            OnPropertyChanged(propertyName);
            return true;
            
        }

        protected void OnPropertyChanged(string propertyname)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }

        private readonly Dictionary<string, object> _propertyBackingDictionary = new
            Dictionary<string, object>();
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
