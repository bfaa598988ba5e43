using System.ComponentModel;

namespace Zalmetro
{
    /// <summary>
    /// Group node of the project tree. Only Name raises PropertyChanged, so views bound to Key,
    /// Icon, Editor or Entries do not refresh on change.
    /// </summary>
    public class ProjectItemGroup : INotifyPropertyChanged
    {
        string _name;

        #region Event handling

        [Localizable(false)]
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        public int Key { get; set; }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }
        /// <summary>
        /// Property to store binding with item icon in the ZalmetroProject class
        /// </summary>
        public string Icon { get; set; }

        public EditorParams Editor { get; set; }

        /// <summary>
        /// Collection of items (manageable by the system directly)
        /// </summary>
        public object Entries { get; set; }
    }

    /// <summary>
    /// Leaf node of the project tree. As with groups, only Name notifies on change.
    /// </summary>
    public class ProjectItem : INotifyPropertyChanged
    {
        string _name;

        public int Key { get; set; }

        #region Event handling

        [Localizable(false)]
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Name of the item
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Property to store binding with item icon in the ZalmetroProject class
        /// </summary>
        public string Icon { get; set; }

        public EditorParams Editor { get; set; }
    }

    /// <summary>
    /// Because this is a struct, reading Editor yields a copy. To change one field, assign a whole
    /// new EditorParams to the property.
    /// </summary>
    public struct EditorParams
    {
        public string EditorName { get; set; }

        public int PsIndex { get; set; }

        public object Tag { get; set; }
    }
}
