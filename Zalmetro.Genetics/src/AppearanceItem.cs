/*
 * Catalogue entry for one appearance item, mapped to XML attributes and arrays, that raises
 * PropertyChanged when its name, type, gender, attachment points or dependencies are set.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;


namespace Zalmetro.Genetics
{
  [Serializable]
  public class AppearanceItem : MarshalByRefObject, INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;

    public AppearanceItem()
    {
      // Arrays start empty rather than null, so the Length checks in Appearance work on new items.
      AttachmentPoints = new string[] { };
      Dependencies = new int[] { };
    }

    private string _name;
    private string _type;
    private int _gender;

    /// <summary>
    /// Runtime-only count that Appearance uses to prefer least-used items; it is not saved, so it
    /// starts at zero after loading.
    /// </summary>
    [XmlIgnore]
    public int UsedCount { get; set; }

    [XmlAttribute("id")]
    public int Id { get; set; }

		[XmlAttribute("name")]
    public string Name
    {
      get { return _name; }
      set { _name = value; OnPropertyChanged("Name"); }
    }


		[XmlAttribute("type")]
		public string Type
    {
      get { return _type; }
      set { _type = value; OnPropertyChanged("Type"); }
    }

		[XmlAttribute("assetType")]
		public string AssetType { get; set; }

		/// <summary>
		/// Appearance treats 2 as fitting either gender; other values must equal the requested
		/// gender.
		/// </summary>
		[XmlAttribute("gender")]
    public int Gender
    {
      get { return _gender; }
      set { _gender = value; OnPropertyChanged("Gender"); }
    }
    private string[] _attachmentPoints;
    [XmlArray("AttachmentPoints"), XmlArrayItem("value")]
    public string[] AttachmentPoints
    {
      get { return _attachmentPoints; }
      set { _attachmentPoints = value; OnPropertyChanged("AttachmentPoints"); }
    }
    private int[] _dependencies;
    [XmlArray("Dependencies"), XmlArrayItem("value")]
    public int[] Dependencies
    {
      get { return _dependencies; }
      set { _dependencies = value; OnPropertyChanged("Dependencies"); }
    }

    public void OnPropertyChanged(string name)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(name));
      }
    }
  }
}
