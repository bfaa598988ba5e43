/*
 * Reads an institution configuration XML file with JDOM and builds the agents it lists. It keeps
 * optional previous and current trace paths. It also builds a lookup from upper-cased agent type
 * name to class name. Last, it builds a federation map from scene element name to a map of
 * upper-cased agent name to AgentWrapper. In each scene, an agent element's own tag name selects
 * its class through that lookup. The class is created by reflection with a (String,
 * FederationHelper, HashMap) constructor. getInstance builds a new loader on every call, and
 * errors are logged while the partly filled loader is still returned.
 */
namespace es.quatavan.welvinia.avi.assistance {
	using IKVM.Runtime;
	using org.apache.log4j;
	using org.jdom;
	using org.jdom.input;
	using java.lang.reflect;
	using System.Runtime.CompilerServices;
    using java.io;
    using java.util;
    using es.quatavan.welvinia.avi.assistance.pa;
    using java.lang;
    using es.quatavan.welvinia.melbevan.ameli;
    using es.quatavan.welvinia.melbevan.abuilder.layers.performance;
    using es.quatavan.welvinia.avi.assistance.rtag;
	
	public class AgentLoader : java.lang.Object {
		protected internal static Logger logger = Logger.getLogger(ikvm.@internal.ClassLiteral<AgentLoader>.Value);
		private const string NAME = "name";
		private const string PARAMETERS = "parameters";
		private const string KEY = "key";
		private const string VALUE = "value";
		private const string AGENTTYPES = "agent-types";
		private const string TYPENAME = "typename";
		private const string CLASSNAME = "classname";
		private const string TYPE = "type";
		private const string SUBSTRUCTURE = "subStructure";
		private const string FEDERATION = "federation";
		private const string AGENTS = "agents";
		private const string TEXT = "text";
		private const string PREVIOUSTRACPATH = "previous-trac-path";
		private const string CURRENTTRACPATH = "current-trac-path";
		private FederationProfile _profile = null;
		/// <summary>
		/// Filled in getInstance before any agent is built, since generateAgent reads it.
		/// </summary>
		private java.util.HashMap _agentTypeLookup = null; // <String,String>
		private java.util.HashMap _federation = new java.util.HashMap(); // <String,HashMap<String, AgentWrapper>>
		private string _previousTracPath = null;
		private string _currentTracPath = null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private java.util.HashMap generateParameters(org.jdom.Element paramsElement) { //<String,Object>
			java.util.HashMap _parameters = new java.util.HashMap(); //<String,Object>
			java.util.Iterator _paramsIterator = paramsElement.getChildren().iterator();
			object _value = null;
			while(_paramsIterator.hasNext()) {
				org.jdom.Element _param = (org.jdom.Element)_paramsIterator.next();
				string _key = _param.getChildText(KEY);
				org.jdom.Element _paramValue = _param.getChild(VALUE);
				string type = _paramValue.getAttribute(TYPE) == null ? TEXT : _paramValue.getAttribute(TYPE).getValue();
				AgentLoader.logger.info("key : " + _key +" type : " +type);
				if(java.lang.String.instancehelper_equalsIgnoreCase(type, SUBSTRUCTURE)) {
					Element el = ((org.jdom.Element)_paramValue.getChildren().get(0));
					_value = el.clone();
				}else if(java.lang.String.instancehelper_equalsIgnoreCase(type, TEXT)) {
					_value = _param.getChildText(VALUE);
				}
				_parameters.put(_key, _value);
			}
			return _parameters;
		}
		
		public virtual java.util.HashMap getFederation() {
			return _federation;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static es.quatavan.welvinia.avi.assistance.AgentLoader getInstance(java.io.File institutionConfigFile, es.quatavan.welvinia.melbevan.ameli.FederationProfile profile) {
			// Locking on the class object lets only one load run at a time. Each call still builds
			// its own loader.
			lock (ikvm.@internal.ClassLiteral<AgentLoader>.Value) {
				AgentLoader loader = null;
				Document doc;
				SAXBuilder builder;
				try {
					loader = new es.quatavan.welvinia.avi.assistance.AgentLoader();
					loader._profile = profile;
					builder = new org.jdom.input.SAXBuilder();
					AgentLoader.logger.info("Config File: " + institutionConfigFile);
					doc = builder.build(institutionConfigFile);
					Element root = doc.getRootElement();
					java.util.HashMap _agentTypeLU = new java.util.HashMap(); //<String, String>
					// A missing element leaves the path null, and AgentLauncher.start checks for
					// that null.
					Element _prevTracPath = root.getChild(PREVIOUSTRACPATH);
					if(_prevTracPath != null) {
						loader.set_previousTracPath(_prevTracPath.getText());
					}else  {
						loader.set_previousTracPath(null);
					}
					Element _currTracPath = root.getChild(CURRENTTRACPATH);
					if(_currTracPath != null) {
						loader.set_currentTracPath(_currTracPath.getText());
					}else {
						loader.set_currentTracPath(null);
					}
					// If agent-types or federation is absent, getChild returns null. The
					// dereference is then caught below, and a partly filled loader is returned.
					Element agentTypes = root.getChild(AGENTTYPES);
					java.util.Iterator typesIt = agentTypes.getChildren().iterator();
					while(typesIt.hasNext()){
						Element typeElement = (Element)typesIt.next();
						string typename = typeElement.getChildText(TYPENAME);
						string classname = typeElement.getChildText(CLASSNAME);
						// Upper-casing makes type lookup ignore case. For example, a typename of
						// "Seller" is stored as "SELLER".
						_agentTypeLU.put(java.lang.String.instancehelper_toUpperCase(typename), classname);
					}
					loader._agentTypeLookup = _agentTypeLU;					
					Element federation = root.getChild(FEDERATION);				

					java.util.Iterator scenaIt = federation.getChildren().iterator();
					while(scenaIt.hasNext()) {
						Element scena = (Element)scenaIt.next();
						// The scene key is the element's tag name exactly as written, without
						// upper-casing.
						string sceneName = scena.getName();
						java.util.HashMap agentsLookup = new java.util.HashMap(); // <String, AgentWrapper>
						Element agentsEl = scena.getChild(AGENTS);
						java.util.Iterator agentsIt = agentsEl.getChildren().iterator();
						while(agentsIt.hasNext()) {
							Element agentEl = (Element)agentsIt.next();
							AgentLoader.AgentWrapper agentWrap = loader.generateAgent(agentEl);
							// An agent whose name repeats within a scene replaces the earlier
							// wrapper under the same upper-cased key.
							agentsLookup.put(java.lang.String.instancehelper_toUpperCase(agentWrap.getAgent().getName()), agentWrap);
							AgentLoader.logger.info("Putted Agent: "+java.lang.String.instancehelper_toUpperCase(agentWrap.getAgent().getName()));
						}
						// Two scene elements with the same tag name leave only the later one in
						// the map.
						loader._federation.put(sceneName, agentsLookup);
					}
				}catch (global::System.Exception ex) {
					java.lang.Exception error = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (error == null) {
						throw;
					}
					error.printStackTrace();
					AgentLoader.logger.fatal("Wasn't able to load agent configuration from : " + institutionConfigFile.toString(), error);
				}
				return loader;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AgentLoader() {
			this._profile = null;
			this._agentTypeLookup = null;
			this._federation = new java.util.HashMap();
			this._previousTracPath = null;
			this._currentTracPath = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private AgentLoader.AgentWrapper generateAgent(Element agentEl) {
			AgentLoader.AgentWrapper wrapper = new AgentLoader.AgentWrapper(this);
			EIAgent agent = null;
			java.util.HashMap parameters;
			if(agentEl.getChild(PARAMETERS) != null) {
				parameters = generateParameters(agentEl.getChild(PARAMETERS));
			}else {
				parameters = new java.util.HashMap();
			} //<String,Object>
			string agentName = agentEl.getChildText(NAME);
			AgentLoader.logger.info("Agent Name: " + agentName);
			AgentLoader.logger.info("Agent Type Lookup: "+_agentTypeLookup);
			// The class comes from the agent element's tag name. For example, <seller> is looked
			// up as "SELLER".
			string className = (string)_agentTypeLookup.get(java.lang.String.instancehelper_toUpperCase(agentEl.getName()));
			AgentLoader.logger.info("Agent Class Name: " + className);
			try {
				Class agentClass = java.lang.Class.forName(className);
				// The class must declare a public constructor taking exactly (String,
				// FederationHelper, HashMap). It receives the agent name, a new helper from the
				// profile, and the parameters.
				Constructor constructor = agentClass.getConstructor(new Class[]{ikvm.@internal.ClassLiteral<string>.Value, ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.FederationHelper>.Value, ikvm.@internal.ClassLiteral<java.util.HashMap>.Value});
				agent = (EIAgent)constructor.newInstance(new object[]{agentName, this._profile.buildHelper(), parameters});
			}catch(InstantiationException e) {
				e.printStackTrace();
			}catch(IllegalAccessException e) {
				e.printStackTrace();
			}catch(ClassNotFoundException e) {
				e.printStackTrace();
			}catch(NoSuchMethodException e) {
				e.printStackTrace();
			}catch(InvocationTargetException e) {
				e.printStackTrace();
			}
		    wrapper.setAgent(agent);
			return wrapper;
		}
		
		public virtual void set_previousTracPath(string _tracPath) {
			this._previousTracPath = _tracPath;
		}

		public virtual void set_currentTracPath(string _currentTracPath) {
			this._currentTracPath = _currentTracPath;
		}

		public virtual string get_previousTracPath() {
			return this._previousTracPath;
		}

		public virtual string get_currentTracPath() {
			return this._currentTracPath;
		}

		/// <summary>
		/// Holds the one agent that generateAgent built, or null when reflection failed.
		/// </summary>
		public class AgentWrapper : java.lang.Object {
			private es.quatavan.welvinia.melbevan.abuilder.layers.performance.EIAgent _agent = null;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public AgentWrapper(es.quatavan.welvinia.avi.assistance.AgentLoader al) {
				this._agent = null;
			}

			public virtual void setAgent(es.quatavan.welvinia.melbevan.abuilder.layers.performance.EIAgent agent) {
				this._agent = agent;
			}

			public virtual es.quatavan.welvinia.melbevan.abuilder.layers.performance.EIAgent getAgent() {
				return this._agent;
			}
			
		}
	}
}
