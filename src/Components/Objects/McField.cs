/*
 * A named component: setting Name to a different string raises PropertyChanged with "Name", and
 * subclasses can report their own properties through RaisePropertyChanged, which goes through the
 * overridable OnPropertyChanged.
 */
using System;
using System.ComponentModel;
using SelvaRa.Scanner.Tools;
using SelvaRa.Scanner.Tools.GraphicTools;

namespace SelvaRa.Scanner.Define.Objects
{
    public class McComponent : Atom
    {
        private String _Name;
        public event PropertyChangedEventHandler PropertyChanged;

        public McComponent()
        {
            _Name = string.Empty;
        }

        [
        Stored(StoredModes.Value),
        Browsable(false)
        ]
        public String Name
        {
            get { return _Name; }
            set
            {
                // Assigning the current value raises nothing; strings compare by content here.
                if (_Name != value)
                {
                    _Name = value;
                    RaisePropertyChanged("Name");
                }
            }
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
    }
}
