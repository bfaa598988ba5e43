using System.Xml;
namespace Zalmetro.Ei.Types
{
    /// <summary>
    /// Adds the required method to all types. Mainly to be able to parse all types.
    /// </summary>
    public interface IEiType
    {
        #region Methods

    
        /// <summary>
        /// Fills this value from the given XML node.
        /// </summary>
        void Parse(XmlNode nod);
        IEiType Clone();
        /// <summary>
        /// Writes this value as XML under the given root node.
        /// </summary>
        void GetXml(XmlNode root);

        #endregion
    }
}
