/*
 * Reads and writes a whole Prometheus project as one XML document whose root is
 * PrometheusEntities. Loading turns a path string into a URL, parses it with JDOM and builds the
 * model: project data first, then each entity list in ENTITY_LISTS order, then stakeholders. A map
 * from unique id to entity is filled along the way, so later lists can resolve references to
 * entities read earlier. Saving first numbers every entity across all lists with one running
 * counter. It then builds the element tree with one child per list and writes it pretty-printed to
 * the file. getEntityList and getEntityFormatter tie each list name to its model list and to its
 * per-entity formatter.
 */
namespace es.quatavan.welvinia.melbevan.extras.pdt
{
    public class XMLPrometheusEntityFormatter : AbstractXMLPDEFormatter
    {

        /// <summary>
        /// Root element name; toPrometheusModelData rejects any other root.
        /// </summary>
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
        /// <summary>
        /// These list names are also the child element names under the root and the keys for
        /// getEntityList and getEntityFormatter.
        /// </summary>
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
            if (path == null)
            {
                return null;
            }
            
			// The path is first tried as a URL; a string without a known scheme, such as a bare
			// file name, throws MalformedURLException and falls through to the lookups below.
			try
            {
                return load(new global::java.net.URL(path));
            }
            catch (global::java.net.MalformedURLException exc)
            {
                /*Do nothing*/
            }

            // Next the path is looked up as a resource of this class's class loader; only when
            // that finds nothing is it taken as a file system path.
            global::java.net.URL url = global::java.lang.Object.instancehelper_getClass(this).getClassLoader().getResource(path);

            if (url == null)
            {
                try
                {
                    // toURI makes the file path absolute against the working directory. The file
                    // need not exist: loading a missing file fails inside load(URL), which then
                    // returns null.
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
            object prometheusProject = (project is global::au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject) ? (global::au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject)project : null;
            // A null path or project returns false before the file is touched.
            if (project == null || path == null)
            {
                return false;
            }

            try
            {
                global::java.io.File projectFile = new global::java.io.File(path);
                // An existing file that cannot be written is refused up front; a file that does
                // not exist yet is created by the output stream below.
                if (projectFile.exists() && !projectFile.canWrite())
                {
                    return false;
                }
				// Every entity gets its number before any is written, so references can name it.
				global::au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusModelData model = ((global::au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject)prometheusProject).getModelData();
				// Ids start at 1 and run on across lists. With 2 goals and 3 actions, the goals
				// get 1 and 2 and the actions 3, 4 and 5, so no two entities in one save share a
				// number.
				int lastId = 0;
				foreach (string entityList in ENTITY_LISTS)
				{
					lastId = setUniqueIds(getEntityList(model, entityList), lastId);
				}
				global::org.jdom.Element root = toElement((global::au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject)prometheusProject);
				if (root == null)
				{
					return false;
				}
				// The stream is opened only after the whole tree has been built, so a failed
				// conversion returns before an existing file is overwritten.
				global::java.io.FileOutputStream stream = new global::java.io.FileOutputStream(projectFile);
				try
				{
					new global::org.jdom.output.XMLOutputter(global::org.jdom.output.Format.getPrettyFormat()).output(new global::org.jdom.Document(root), stream);
				}
				finally
				{
					// Closed even when output throws; that exception then reaches the catch below,
					// and save returns false.
					stream.close();
				}
				return true;
            }
            catch (global::System.Exception e)
            {
                // Any failure, I/O included, is printed and reported as false rather than thrown.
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
			object llist = (entities is global::aos.apib.BaseList) ? (global::aos.apib.BaseList)entities : null;
			// Each entity gets the next number in list order by pre-incrementing lastId, and the
			// last number used is returned for the next list. A null list returns lastId
			// unchanged.
			if (entities != null)
			{
				for (int i = 0; i < ((global::aos.apib.BaseList)llist).size(); i++)
				{
					((global::au.edu.rmit.cs.prometheus.datamodel.jacob.Entity)((global::aos.apib.BaseList)llist).get(i)).setUniqueId(++lastId);
				}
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

			global::au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusModelData model = project.getModelData();
			// A model of this package's subclass goes to the overload that also writes
			// stakeholders; any other model gets only project data and the entity lists.
			if (model is global::es.quatavan.welvinia.melbevan.extras.pdt.PrometheusModelData)
			{
				return toElement((global::es.quatavan.welvinia.melbevan.extras.pdt.PrometheusModelData)model);
			}
			return toElement(model);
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
				global::org.jdom.input.SAXBuilder builder = new global::org.jdom.input.SAXBuilder();
				// While parsing, external general and parameter entities are not expanded and the
				// external DTD is not loaded.
				builder.setFeature("http://xml.org/sax/features/external-general-entities", false);
				builder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
				builder.setFeature("http://apache.org/xml/features/nonvalidating/load-external-dtd", false);
				// Any parse or conversion exception is swallowed, and load returns null, the same
				// result as a document with the wrong root.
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
            object modelData = toPrometheusModelData(element);
            if (modelData == null)
            {
                return null;
            }
            // Only a model that was read in full is wrapped in a project.
            return new global::au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject((global::au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusModelData)modelData);
        }

        /// <summary>
        /// toElement
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
         
		public virtual global::org.jdom.Element toElement(global::es.quatavan.welvinia.melbevan.extras.pdt.PrometheusModelData model)
			 
		{
			// The base overload writes project data and the entity lists first, so stakeholders
			// end up as the last child of the root.
			global::org.jdom.Element element = toElement((global::au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusModelData)model);

			if (element == null)
			{
				return null;
			}

			//Stakeholders
			global::org.jdom.Element stakeholders = new global::org.jdom.Element(STAKEHOLDERS);
			global::aos.apib.BaseList list = model.getStakeholders();
			// Each stakeholder carries only a name and a description, the same two attributes that
			// toPrometheusModelData reads back.
			for (int i = 0; i < list.size(); i++)
			{
				Stakeholder stakeholder = (Stakeholder)list.get(i);
				global::org.jdom.Element stakeholderElement = new global::org.jdom.Element(AbstractXMLEntityFormatter.STAKEHOLDER_TYPE);
				setAttributeValue(stakeholderElement, NAME, stakeholder.getName());
				setAttributeValue(stakeholderElement, DESCRIPTION, stakeholder.getDescription());
				stakeholders.addContent(stakeholderElement);
			}
			// The stakeholders child is added even when the list is empty.
			element.addContent(stakeholders);
			return element;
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
			// Missing project data leaves that child out, because toElement(ProjectData) returns
			// null for it.
			global::org.jdom.Element projectData = toElement(model.getProjectData());
			if (projectData != null)
			{
				root.addContent(projectData);
			}
			// One child per entity list, in the order they are read back.
			foreach (string entityList in ENTITY_LISTS)
			{
				global::org.jdom.Element listElement = new global::org.jdom.Element(entityList);
				// A single entity that its formatter cannot write makes the whole tree null, which
				// save reports as false.
				if (!addToElement(listElement, getEntityList(model, entityList), getEntityFormatter(entityList)))
				{
					return null;
				}
				root.addContent(listElement);
			}
			return root;
		}
		
        /// <summary>
        /// PrometheusModelData
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public virtual object toPrometheusModelData(global::org.jdom.Element element)
        {
            if (element == null || !PROMETHEUS_ENTITIES.Equals(element.getName()))
            {
                return null;
            }

            // One map is shared by every formatter for this document: its keys are Integer unique
            // ids and its values are the entities built so far.
            global::java.util.Map entities = new global::java.util.HashMap();

			// Always this package's model type, so stakeholders have a list to go into whatever
			// document is read.
			global::es.quatavan.welvinia.melbevan.extras.pdt.PrometheusModelData model = new global::es.quatavan.welvinia.melbevan.extras.pdt.PrometheusModelData();
			if (!buildProjectModelDataContent(element, model, entities))
			{
				return null;
			}
			// A document without a stakeholders child still loads, with an empty stakeholder list;
			// children with other names inside it are ignored.
			global::org.jdom.Element stakeholders = element.getChild(STAKEHOLDERS);
			if (stakeholders != null)
			{
				global::java.util.List children = stakeholders.getChildren(AbstractXMLEntityFormatter.STAKEHOLDER_TYPE);
				for (int i = 0; i < children.size(); i++)
				{
					Stakeholder stakeholder = new Stakeholder();
					stakeholder.setName(getStringAttribute((global::org.jdom.Element)children.get(i), NAME));
					stakeholder.setDescription(getStringAttribute((global::org.jdom.Element)children.get(i), DESCRIPTION));
					model.getStakeholders().add(stakeholder);
				}
			}
			return model;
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
			// A null list adds nothing and counts as success. The first entity the formatter
			// returns null for stops with false, and the children added before it stay in place.
			if (list != null)
			{
				for (int i = 0; i < ((global::aos.apib.BaseList)llist).size(); i++)
				{
					global::org.jdom.Element entityElement = formatter.toElement(((global::aos.apib.BaseList)llist).get(i));
					if (entityElement == null)
					{
						return false;
					}
					element.addContent(entityElement);
				}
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
            if (element == null || model == null)
            {
                return false;
            }

			//ProjectData
			global::org.jdom.Element temp = element.getChild(PROJECT_DATA);
			// A missing projectData child leaves the model's project data as it was.
			if (temp != null) 
			{
				((global::au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusModelData)prometheusModelData).setProjectData((global::au.edu.rmit.cs.prometheus.datamodel.jacob.ProjectData)toProjectData (temp));
			}

			// Lists are visited in this fixed order, so entities that later lists refer to are
			// already in the map; absent lists are skipped and an all-absent model still returns
			// true. A list holding an element its formatter rejects stops the reading with false.
			foreach (string entityList in ENTITY_LISTS)
			{
				temp = element.getChild(entityList);
				if (temp != null && !buildEntitiesFromAndAdd(temp, entities, getEntityList(prometheusModelData, entityList), getEntityFormatter(entityList)))
				{
					return false;
				}
			}

			return true;
		}

		//Entity lists, in the order they are written and read
		private static readonly string[] ENTITY_LISTS = new string[] {
			GOALS, ACTIONS, PERCEPTS, ROLES, DATA, DATA_CONNECTIONS, SCENARIOS, STEPS,
			MESSAGES, MESSAGE_DISTRIBUTION_PAIRS, PLANS, CAPABILITIES, AGENTS, PROTOCOLS,
			PROTOCOL_DISTRIBUTION_PAIRS };

		/// <summary>
		/// The list of the model named by one of the list constants.
		/// </summary>
		protected internal virtual object getEntityList(object model, string entityList)
		{
			// Names outside the fifteen list constants fall to the default branch and return the
			// protocol distribution pairs.
			global::au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusModelData m = (global::au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusModelData)model;
			switch (entityList)
			{
				case GOALS: return m.getGoals();
				case ACTIONS: return m.getActions();
				case PERCEPTS: return m.getPercepts();
				case ROLES: return m.getRoles();
				case DATA: return m.getData();
				case DATA_CONNECTIONS: return m.getDataConnections();
				case SCENARIOS: return m.getScenarios();
				case STEPS: return m.getSteps();
				case MESSAGES: return m.getMessages();
				case MESSAGE_DISTRIBUTION_PAIRS: return m.getMessageDistributionPairs();
				case PLANS: return m.getPlans();
				case CAPABILITIES: return m.getCapabilities();
				case AGENTS: return m.getAgents();
				case PROTOCOLS: return m.getProtocols();
				default: return m.getProtocolDistributionPairs();
			}
		}

		/// <summary>
		/// The formatter of the entities of the list named by one of the list constants.
		/// </summary>
		protected internal virtual AbstractXMLEntityFormatter getEntityFormatter(string entityList)
		{
			// A new formatter is made on each call, so no formatter state is carried from one list
			// to the next.
			switch (entityList)
			{
				case GOALS: return new XMLGoalEntityFormatter();
				case ACTIONS: return new XMLActionEntityFormatter();
				case PERCEPTS: return new XMLPerceptEntityFormatter();
				case ROLES: return new XMLRoleEntityFormatter();
				case DATA: return new XMLDataEntityFormatter();
				case DATA_CONNECTIONS: return new XMLDataConnectionEntityFormatter();
				case SCENARIOS: return new XMLScenarioEntityFormatter();
				case STEPS: return new XMLStepEntityFormatter();
				case MESSAGES: return new XMLMessageEntityFormatter();
				case MESSAGE_DISTRIBUTION_PAIRS: return new XMLMessageDistributionPairEntityFormatter();
				case PLANS: return new XMLPlanEntityFormatter();
				case CAPABILITIES: return new XMLCapabilityEntityFormatter();
				case AGENTS: return new XMLAgentEntityFormatter();
				case PROTOCOLS: return new XMLProtocolEntityFormatter();
				default: return new XMLProtocolDistributionPairEntityFormatter();
			}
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
			for (int i = 0; i < aSize; i++)
			{
				global::org.jdom.Element aElement = (global::org.jdom.Element) allEntities.get (i);
				object aEntity = formatter.toEntity (aElement, entities);
				if (aEntity == null) 
				{
					return false;
				}
				((global::aos.apib.BaseList)llist).add(aEntity);
				// Formatters that build their entity anew leave it out of the map: it is put there
				// under its number, so later references resolve to it.
				entities.put(new global::java.lang.Integer(getIntAttribute(aElement, AbstractXMLEntityFormatter.UNIQUE_ID)), aEntity);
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

			// The description is kept as written; the other values are trimmed.
			setAttributeValue(element, APPLICATION_VERSION, projectData.getApplicationVersion());
			setAttributeValue(element, AUTHOR, projectData.getAuthor());
			// Unlike the other values, the description is set directly and only when present.
			if (projectData.getDescription() != null)
			{
				element.setAttribute(DESCRIPTION, projectData.getDescription());
			}
			setAttributeValue(element, FILE_NAME_LAST_SAVED_AS, projectData.getFileNameLastSavedAs());
			setAttributeValue(element, FILE_PATH_LAST_SAVED_IN, projectData.getFilePathLastSavedIn());
			setAttributeValue(element, NAME, projectData.getName());
			setAttributeValue(element, OPENED_AS, projectData.getOpenedAs());
			setAttributeValue(element, VERSION, projectData.getVersion());
			return element;
		}
		
        /// <summary>
        /// toProjectData
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
		 
		public virtual object toProjectData(org.jdom.Element element)
						 
		{
    // Only an element named projectData is accepted; any other element returns null.
    if (element == null || !global::es.quatavan.welvinia.melbevan.extras.pdt.XMLPrometheusEntityFormatter.PROJECT_DATA.Equals(element.getName()))
			{
				return null;
			}
			global::au.edu.rmit.cs.prometheus.datamodel.jacob.ProjectData projectData = new global::au.edu.rmit.cs.prometheus.datamodel.jacob.ProjectData();
			projectData.setApplicationVersion(getStringAttribute(element, APPLICATION_VERSION));
			projectData.setAuthor(getStringAttribute(element, AUTHOR));
			// Read raw with getAttributeValue, matching the direct setAttribute that toElement
			// uses for it.
			projectData.setDescription(element.getAttributeValue(DESCRIPTION));
			projectData.setFileNameLastSavedAs(getStringAttribute(element, FILE_NAME_LAST_SAVED_AS));
			projectData.setFilePathLastSavedIn(getStringAttribute(element, FILE_PATH_LAST_SAVED_IN));
			projectData.setName(getStringAttribute(element, NAME));
			projectData.setOpenedAs(getStringAttribute(element, OPENED_AS));
			projectData.setVersion(getStringAttribute(element, VERSION));
			return projectData;
		}		
    }
}
