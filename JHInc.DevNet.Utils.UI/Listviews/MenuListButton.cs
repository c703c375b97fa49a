using System;
using System.ComponentModel;

namespace JHInc.DevNet.Utils.UI.Listviews
{
    /// <summary>
    /// One button of a MenuGridButtons; the grid redraws it whenever a property changes.
    /// </summary>
    public class MenuListButton : INotifyPropertyChanged
    {
        private string _caption;
        private bool _isEnabled = true;
        private bool _isSelected;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Identifies the button in Select and in the handlers of ListButtonChanged.</summary>
        public string Key { get; set; }

        /// <summary>Any object the caller keeps with the button.</summary>
        public object Item { get; set; }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; OnPropertyChanged("Caption"); }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; OnPropertyChanged("IsEnabled"); }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; OnPropertyChanged("IsSelected"); }
        }

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        public override string ToString()
        {
            return Caption;
        }
    }
}
