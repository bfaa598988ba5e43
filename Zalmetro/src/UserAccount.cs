/*
 * Holds a user name and password that can be written to and read from XML. Setting either one
 * raises PropertyChanged with that property's name, so bound views refresh.
 */
using System.ComponentModel;
using System.Xml.Serialization;
namespace Zalmetro
{
    [XmlRoot]
    public class UserAccount : INotifyPropertyChanged
    {
        private string _userName;
        private string _password;

        #region Properties

        [XmlElement]
        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                OnPropertyChanged("UserName");
            }
        }

        [XmlElement]
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                OnPropertyChanged("Password");
            }
        }
        #endregion

        #region Event handling

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region methods

        /// <summary>
        /// Does nothing when there are no subscribers.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        #endregion
    }
}
