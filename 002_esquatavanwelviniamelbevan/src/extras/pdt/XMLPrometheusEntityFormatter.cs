namespace es.quatavan.welvinia.melbevan.extras.pdt
{
    /// <summary>
    /// Reads and writes a whole project: the "PrometheusEntities" root, its "projectData" child and
    /// one child list per entity kind named by the constants below.
    /// </summary>
    public class XMLPrometheusEntityFormatter : AbstractXMLPDEFormatter
    {

        public const string PROMETHEUS_ENTITIES = "PrometheusEntities";
        public const string PROJECT_DATA = "projectData";
        public const string APPLICATION_VERSION = "applicationVersion";
        public const string AUTHOR = "author";
        public const string DESCRIPTION = "description";
        public const string FILE_NAME_LAST_SAVED_AS = "fileNameLastSavedAs";
        public const string FILE_PATH_LAST_SAVED_IN = "filePathLastSavedIn";
        public const string NAME = "name";
        public const string OPENED_AS = "openedAs";
        public const string VERSION = "version";
        public const string GOALS = "goals";
        public const string ACTIONS = "actions";
        public const string PERCEPTS = "percepts";
        public const string ROLES = "roles";
        public const string DATA = "data";
        public const string DATA_CONNECTIONS = "dataConnections";
        public const string SCENARIOS = "scenarios";
        public const string STEPS = "steps";
        public const string MESSAGES = "messages";
        public const string MESSAGE_DISTRIBUTION_PAIRS = "messageDistributionPairs";
        public const string PLANS = "plans";
        public const string CAPABILITIES = "capabilities";
        public const string AGENTS = "agents";
        public const string PROTOCOLS = "protocols";
        public const string PROTOCOL_DISTRIBUTION_PAIRS = "protocolDistributionPairs";
        public const string STAKEHOLDERS = "stakeholders";

        /// <summary>
        /// XMLPrometheusEntityFormatter
        /// </summary>
        public XMLPrometheusEntityFormatter()
            : base()
        {
        }

        /// <summary>
        /// Load
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public virtual object load(string path)
        {
            // A null path means nothing to load and returns null rather than throwing.
            if (path == null)
            {
                return null;
            }
            
			// The path is tried first as a full URL; a malformed one falls through to the
			// classpath and file lookups.
			try
            {
                return load(new global::java.net.URL(path));
            }
            catch (global::java.net.MalformedURLException exc)
            {
                /*Do nothing*/
            }

            // Next the path is looked up as a classpath resource through this class's loader.
            global::java.net.URL url = global::java.lang.Object.instancehelper_getClass(this).getClassLoader().getResource(path);

            // Only when no resource matches is the path treated as a file on disk; a file path
            // that cannot be turned into a URL returns null.
            if (url == null)
            {
                try
                {
                    return load((new global::java.io.File(path)).toURI().toURL());
                }
                catch (global::java.net.MalformedURLException exc)
                {
                    return null;
                }

            }

            return load(url);
        }



        /// <summary>
        /// Save
        /// </summary>
        /// <param name="path"></param>
        /// <param name="project"></param>
        /// <returns></returns>
        public virtual bool save(string path, object project)
        {
            // A null project or path returns false before any file is touched.
            object prometheusProject = (project is global::au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject) ? (global::au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject)project : null;
            if (project == null || path == null)
            {
                return false;
            }

            try
            {
                global::java.io.File projectFile = new global::java.io.File(path);
                // An existing file that cannot be written is refused with false; a missing file is
                // allowed so that save can create it.
                if (projectFile.exists() && !projectFile.canWrite())
                {
                    return false;
                }
				throw new java.lang.NoClassDefFoundError ("au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject");
            }
            catch (global::System.Exception e)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace (e);
            }

            return false;
        }
        
        /// <summary>
        /// SetUniqueIds
        /// </summary>
        /// <param name="entities"></param>
        /// <param name="lastId"></param>
        /// <returns></returns>
		 
		protected internal virtual int setUniqueIds(object entities, int lastId)
		{
			// Null entities leave lastId unchanged, so the next id continues from the caller's
			// value.
			object llist = (entities is global::aos.apib.BaseList) ? (global::aos.apib.BaseList)entities : null;
			if (entities != null)
			{
				throw new java.lang.NoClassDefFoundError("aos.apib.BaseList");
			}
	
			return lastId;
		}

        /// <summary>
        /// toElement
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        
		public virtual org.jdom.Element toElement(global::au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject project)
			 
		{
			if (project == null)
			{
				return null;
			}

			throw new java.lang.NoClassDefFoundError ("au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject");
		}


        /// <summary>
        /// Load
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
		 
		public virtual object load(global::java.net.URL url)
		{
			try
			{
				// External general and parameter entities and external DTD loading are turned off,
				// so parsing reads only the given document.
				global::org.jdom.input.SAXBuilder builder = new global::org.jdom.input.SAXBuilder();
				builder.setFeature("http://xml.org/sax/features/external-general-entities", false);
				builder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
				builder.setFeature("http://apache.org/xml/features/nonvalidating/load-external-dtd", false);
				global::org.jdom.Document doc = builder.build(url);
				global::org.jdom.Element rootElement = doc.getRootElement();
				return toPrometheusProject(rootElement);
			
			}catch (global::System.Exception e) {}

			return null;

		}
					        

        /// <summary>
        /// toPrometheusProject
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public virtual object toPrometheusProject(global::org.jdom.Element element)
        {
            // A root that is not "PrometheusEntities" gives null model data, and the project is
            // null as well.
            object modelData = toPrometheusModelData(element);
            if (modelData == null)
            {
                return null;
            }
            throw new java.lang.NoClassDefFoundError ("au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject");
        }

        /// <summary>
        /// toElement
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
         
		public virtual global::org.jdom.Element toElement(global::es.quatavan.welvinia.melbevan.extras.pdt.PrometheusModelData model)
			 
		{
			// The base model is written first; a null result stops here before stakeholders are
			// added.
			global::org.jdom.Element element = toElement((global::au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusModelData)model);

			if (element == null)
			{
				return null;
			}

			//Stakeholders
			global::org.jdom.Element stakeholders = new global::org.jdom.Element(STAKEHOLDERS);
			throw new java.lang.NoClassDefFoundError ("es.quatavan.welvinia.melbevan.extras.pdt.PrometheusModelData");
		}

        /// <summary>
        /// toElement
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
		 
		public virtual global::org.jdom.Element toElement(global::au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusModelData model)
			 
		{
			if (model == null)
			{
				return null;
			}

			global::org.jdom.Element root = new global::org.jdom.Element(PROMETHEUS_ENTITIES);	
			throw new java.lang.NoClassDefFoundError ("au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusModelData");
		}
		
        /// <summary>
        /// PrometheusModelData
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public virtual object toPrometheusModelData(global::org.jdom.Element element)
        {
            // Only a root named "PrometheusEntities" is accepted; anything else returns null.
            if (element == null || !PROMETHEUS_ENTITIES.Equals(element.getName()))
            {
                return null;
            }

            // Collects entities as they are built, so later references can be resolved against
            // them.
            global::java.util.Map entities = new global::java.util.HashMap();

			throw new java.lang.NoClassDefFoundError ("es.quatavan.welvinia.melbevan.extras.pdt.PrometheusModelData");
		}
		

        /// <summary>
        /// addToElement
        /// </summary>
        /// <param name="element"></param>
        /// <param name="list"></param>
        /// <param name="formatter"></param>
        /// <returns></returns>
		 
		protected internal virtual bool addToElement(org.jdom.Element element, object list, AbstractXMLEntityFormatter formatter)
		{
			object llist = (list is global::aos.apib.BaseList) ? (global::aos.apib.BaseList)list : null;
			// A null list adds nothing and still counts as success.
			if (list != null)
			{
				throw new java.lang.NoClassDefFoundError("aos.apib.BaseList");
			}
			return true;
		}
		
        /// <summary>
        /// buildProjectModelDataContent
        /// </summary>
        /// <param name="element"></param>
        /// <param name="model"></param>
        /// <param name="entities"></param>
        /// <returns></returns>
        public virtual bool buildProjectModelDataContent(org.jdom.Element element, object model, global::java.util.Map entities)
        {
            object prometheusModelData = (model is global::au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusModelData) ? (global::au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusModelData)model : null;
            // Null element or model returns false without reading any child.
            if (element == null || model == null)
            {
                return false;
            }

			//ProjectData
			global::org.jdom.Element temp = element.getChild(PROJECT_DATA);
			// Project data is read before the entity lists; a missing "projectData" child is
			// skipped.
			if (temp != null) 
			{
				toProjectData (temp);
				throw new java.lang.NoClassDefFoundError("au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusModelData");
			}

			//Entity lists
			string[] entityLists = new string[] {
				GOALS, ACTIONS, PERCEPTS, ROLES, DATA, DATA_CONNECTIONS, SCENARIOS, STEPS,
				MESSAGES, MESSAGE_DISTRIBUTION_PAIRS, PLANS, CAPABILITIES, AGENTS, PROTOCOLS,
				PROTOCOL_DISTRIBUTION_PAIRS };
			// Lists are visited in this fixed order, so entities that later lists refer to are
			// already in the map; absent lists are skipped and an all-absent model still returns
			// true.
			foreach (string entityList in entityLists)
			{
				temp = element.getChild(entityList);
				if (temp != null)
				{
					throw new java.lang.NoClassDefFoundError ("au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusModelData");
				}
			}

			return true;
		}
		
        /// <summary>
        /// buildEntitiesFromAndAdd
        /// </summary>
        /// <param name="element"></param>
        /// <param name="entities"></param>
        /// <param name="list"></param>
        /// <param name="formatter"></param>
        /// <returns></returns>
		 
		protected internal virtual bool buildEntitiesFromAndAdd(org.jdom.Element element, global::java.util.Map entities, object list, AbstractXMLEntityFormatter formatter)
		{
			object llist = (list is global::aos.apib.BaseList) ? (global::aos.apib.BaseList)list : null;
		
			//add the children List
			global::java.util.List allEntities = element.getChildren();
			int aSize = allEntities.size();
			// Stops at the first child the formatter rejects and returns false; an element without
			// children returns true.
			for (int i = 0; i < aSize; i++)
			{
				global::org.jdom.Element aElement = (global::org.jdom.Element) allEntities.get (i);
				object aEntity = formatter.toEntity (aElement, entities);
				if (aEntity == null) 
				{
					return false;
				}
				throw new java.lang.NoClassDefFoundError("aos.apib.BaseList");
			}
			return true;
		}

		/// <summary>
		/// toElement
		/// </summary>
		/// <param name="projectData"></param>
		/// <returns> </returns>
		 
		public virtual org.jdom.Element toElement(global::au.edu.rmit.cs.prometheus.datamodel.jacob.ProjectData projectData)
			 
		{
			if (projectData == null)
			{
				return null;
			}
			
			global::org.jdom.Element element = new global::org.jdom.Element(PROJECT_DATA);

			throw new java.lang.NoClassDefFoundError ("au.edu.rmit.cs.prometheus.datamodel.jacob.ProjectData");
		}
		
        /// <summary>
        /// toProjectData
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
		 
		public virtual object toProjectData(org.jdom.Element element)
						 
		{
    // Only an element named "projectData" is converted; anything else, or null, gives null.
    if (element == null || !global::es.quatavan.welvinia.melbevan.extras.pdt.XMLPrometheusEntityFormatter.PROJECT_DATA.Equals(element.getName()))
			{
				return null;
			}
			throw new java.lang.NoClassDefFoundError ("au.edu.rmit.cs.prometheus.datamodel.jacob.ProjectData");
		}		
    }
}
