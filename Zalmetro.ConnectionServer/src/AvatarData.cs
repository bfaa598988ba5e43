/*
 * Holds one avatar's login and placement data. Only UserName raises PropertyChanged, so bindings
 * refresh for name changes but not for the other properties.
 */
using System.ComponentModel;
using Zalmetro.Common;

namespace Zalmetro.ConnectionServer
{
    public class AvatarData : INotifyPropertyChanged
    {
        public int Id { get; set; }
        public int Server { get; set; }

        private string _userName;
        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                OnPropertyChanged("UserName");
                
            }
        }

        public string Password { get; set; }
        public string Sim { get; set; }
        public Point3d Location { get; set; }

        public bool TeleportHome { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        [Localizable(false)]
        protected void OnPropertyChanged(string name)
        {
            // Copying the handler first means a subscriber removed on another thread between the
            // check and the call cannot leave a null delegate to invoke.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

    }
}
