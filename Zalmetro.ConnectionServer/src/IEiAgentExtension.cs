/*
 * Agent extension contract: bound per agent by GetInstance, keeping settings in XmlDocument.
 */
using System.Xml;

namespace Zalmetro.ConnectionServer
{
    public interface IEiAgentExtension
    {
        IEiAgentExtension GetInstance(EiAgent agent);

        string Id { get; }
        void Load(XmlDocument config);
        void Save(XmlDocument config);
    }
}
