/*
 * Base for outgoing platform requests: each subclass names an XSLT file through TransformationId,
 * fills an XsltArgumentList in its constructor, and declares which reply root names mean success
 * or failure. The argument list is created in the base constructor, so subclass constructors can
 * add to it, and InitStandardArguments and SetTimeStamp add further parameters afterwards. Unless
 * a subclass overrides Document, the stylesheet input is a shared '<root />' document, so its
 * output is driven by the arguments alone. Reply documents are judged by their root element name.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Xsl;
using System.Collections.Generic;

namespace Zalmetro.ConnectionServer.AmeliMessages {
    public abstract class MessageBase {
        /// <summary>
        /// Built once in the static constructor and returned by every Document getter that is not
        /// overridden, so any change to it would show in every such message.
        /// </summary>
        private static readonly XmlDocument DefaultDocument;

        private string world;
        private string platform;
        private string federation;
        private string institution;
        private string agent;
        private string location;
        private string name;
        private long timeStamp;
        private string role;
		
        private XmlDocument[] response;
        private Dictionary<string, object> content;

        private XsltArgumentList arguments;

        public abstract string TransformationId { get; }

        public string World {
            get { return world; }
            set { world = value; }
        }

        public string Platform {
            get { return platform; }
            set { platform = value; }
        }

        public string Federation {
            get { return federation; }
            set { federation = value; }
        }

        public string Institution {
            get { return institution; }
            set { institution = value; }
        }

        public string Agent {
            get { return agent; }
            set { agent = value; }
        }

        public string Location {
            get { return location; }
            set { location = value; }
        }

        public string Name {
            get { return name; }
            set { name = value; }
        }

        public long TimeStamp {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        public string Role {
            get { return role; }
            set { role = value; }
        }

        public XmlDocument[] Response {
            get { return response; }
            set { response = value; }
        }

        /// <summary>
        /// Assumes Response holds at least one document; a null or empty array makes this throw.
        /// </summary>
        public XmlDocument FirstResponse {
            get { return Response[0]; }
        }

        public Dictionary<string, object> Content {
            get { return content; }
            set { content = value; }
        }

        public virtual int CheckResponses {
            get { return 1; }
        }
        
        public virtual int TotalResponses {
            get { return 1; }
        }

        public XsltArgumentList Arguments {
            get { return arguments; }
            private set { arguments = value; }
        }

        public virtual string PositiveResponse {
            get { return null; }
        }

        public virtual string NegativeResponse {
            get { return null; }
        }

        /// <summary>
        /// Default to the platform reply names; subclasses override them when the monitor signals
        /// the outcome with a different event, as MoveToSceneMessage does with EnteredSceneEvent.
        /// </summary>
        public virtual string AmeliPositiveResponse {
            get { return PositiveResponse; }
        }

        public virtual string AmeliNegativeResponse {
            get { return NegativeResponse; }
        }

        /// <summary>
        ///     Gets the compiled transformation for the given Message.
        /// </summary>
        /// <value> The transformation loaded from the file '&lt;TransformationId&gt;.xslt' in the 'Transformations' folder beside the executing assembly. </value>
        public virtual XslCompiledTransform Transformation {
            // Each read loads and compiles the file anew; TransformationManager reads this once
            // per id and caches the result. Example: id MoveToScene resolves to
            // Transformations/MoveToScene.xslt in the executing assembly's directory.
            get {
                var xslt = new XslCompiledTransform();

                var exePath = Assembly.GetExecutingAssembly().Location;
                var xsltPath = Path.Combine(Path.GetDirectoryName(exePath), "Transformations", TransformationId + ".xslt");
                xslt.Load(xsltPath);

                return xslt;
            }
        }

        public virtual XmlDocument Document {
            get { return DefaultDocument;  }
            set {  }
        }

        static MessageBase() {
            DefaultDocument = new XmlDocument();
            DefaultDocument.LoadXml("<root />");
        }

        /// <summary>
        /// Runs before any subclass constructor body, so AddArgument is usable there.
        /// </summary>
        protected MessageBase() {
            Arguments = new XsltArgumentList();
        }

        /// <summary>
        /// Adds only the non-empty values among World, Platform, Federation, Institution and Agent.
        /// XsltArgumentList.AddParam throws when a name already exists in the same namespace, so
        /// this may run at most once and must not meet a name a subclass already added.
        /// </summary>
        public void InitStandardArguments() {
            if (!string.IsNullOrEmpty(World))
                Arguments.AddParam("world", string.Empty, World);

            if (!string.IsNullOrEmpty(Platform))
                Arguments.AddParam("platform", string.Empty, Platform);

            if (!string.IsNullOrEmpty(Federation))
                Arguments.AddParam("federation", string.Empty, Federation);

            if (!string.IsNullOrEmpty(Institution))
                Arguments.AddParam("institution", string.Empty, Institution);

            if (!string.IsNullOrEmpty(Agent))
                Arguments.AddParam("agent", string.Empty, Agent);
        }

        /// <summary>
        /// The same once-only rule holds: a second call throws because timestamp is already
        /// present.
        /// </summary>
        public void SetTimeStamp(long timestamp) {
            Arguments.AddParam("timestamp", string.Empty, timestamp);
        }

        protected virtual bool ParseReply(string reply, out bool finalReply) {
            finalReply = true;
            return true;
        }
        
        /// <summary>
        /// Every argument goes into the empty namespace, the same one InitStandardArguments uses.
        /// </summary>
        protected void AddArgument(string key, object value) {
            Arguments.AddParam(key, string.Empty, value);
        }

        /// <summary>
        /// True only when the reply has a root element whose name equals PositiveResponse by
        /// ordinal, case-sensitive comparison; a null PositiveResponse never matches. Example: for
        /// MoveToSceneMessage a reply rooted at MovedToSceneEvent is positive, but one rooted at
        /// EnteredSceneEvent is not, as that is only its monitor response.
        /// </summary>
        public bool IsPosititveResponse(XmlDocument response) {
            return response != null && response.SelectSingleNode("/*") != null && response.SelectSingleNode("/*").Name.Equals(PositiveResponse);
        }
    }
}
