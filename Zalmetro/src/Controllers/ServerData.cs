/*
 * Holds one server's connection settings: name, numeric type, URL, and the default sim, location
 * and home-teleport flag used for logins. Only Name raises PropertyChanged, so bound views see
 * renames but not changes to the other properties.
 */
using System.ComponentModel;
using Zalmetro.Common;

namespace Zalmetro.Controllers
{
    public class ServerData : INotifyPropertyChanged
    {
        public static readonly string[] ServerTypes = { "Second Life (compatible)", "Simulator" };
        private string name;

        public ServerData()
        {

        }

        public event PropertyChangedEventHandler PropertyChanged;
        public int Id { get; set; }
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                OnPropertyChanged("Name");
            }
        }
        public int Type { get; set; }
        public string Url { get; set; }

        /// <summary>
        /// Where an avatar of this server logs in when its controller is given no place.
        /// </summary>
        public string DefaultSim { get; set; }
        public Point3d DefaultLocation { get; set; }
        public bool DefaultTeleportHome { get; set; }

        /// <summary>
        /// Raises PropertyChanged with the literal property name; does nothing without subscribers.
        /// </summary>
        [Localizable(false)]
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
