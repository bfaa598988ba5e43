// Stand-in for the PDT project classes (ProjectData, PrometheusModelData, PrometheusProject): the project header, the model's entity lists and the project holding them.
using BaseList = aos.apib.BaseList;

namespace au.edu.rmit.cs.prometheus.datamodel.jacob
{
    [System.Serializable]
    public class ProjectData : java.lang.Object
    {
        protected string applicationVersion, author, description, fileNameLastSavedAs, filePathLastSavedIn, name, openedAs, version;
        public ProjectData() { }
        public virtual string getApplicationVersion() => applicationVersion;
        public virtual void setApplicationVersion(string v) { applicationVersion = v; }
        public virtual string getAuthor() => author;
        public virtual void setAuthor(string v) { author = v; }
        public virtual string getFileNameLastSavedAs() => fileNameLastSavedAs;
        public virtual void setFileNameLastSavedAs(string v) { fileNameLastSavedAs = v; }
        public virtual string getFilePathLastSavedIn() => filePathLastSavedIn;
        public virtual void setFilePathLastSavedIn(string v) { filePathLastSavedIn = v; }
        public virtual string getOpenedAs() => openedAs;
        public virtual void setOpenedAs(string v) { openedAs = v; }
        public virtual string getDescription() => description;
        public virtual void setDescription(string v) { description = v; }
        public virtual string getName() => name;
        public virtual void setName(string v) { name = v; }
        public virtual string getVersion() => version;
        public virtual void setVersion(string v) { version = v; }
    }

    [System.Serializable]
    public class PrometheusModelData : java.lang.Object
    {
        protected ProjectData projectData = new ProjectData();
        protected BaseList goals = new BaseList(), roles = new BaseList(), data = new BaseList(), dataConnections = new BaseList(), scenarios = new BaseList(), steps = new BaseList(), messages = new BaseList(),
            actions = new BaseList(), percepts = new BaseList(), messageDistributionPairs = new BaseList(), plans = new BaseList(), capabilities = new BaseList(), agents = new BaseList(), protocols = new BaseList(), protocolDistributionPairs = new BaseList();
        public PrometheusModelData() { }
        public virtual ProjectData getProjectData() => projectData;
        public virtual void setProjectData(ProjectData v) { projectData = v; }
        public virtual BaseList getGoals() => goals;
        public virtual BaseList getRoles() => roles;
        public virtual BaseList getData() => data;
        public virtual BaseList getDataConnections() => dataConnections;
        public virtual BaseList getScenarios() => scenarios;
        public virtual BaseList getSteps() => steps;
        public virtual BaseList getMessages() => messages;
        public virtual BaseList getActions() => actions;
        public virtual BaseList getPercepts() => percepts;
        public virtual BaseList getMessageDistributionPairs() => messageDistributionPairs;
        public virtual BaseList getPlans() => plans;
        public virtual BaseList getCapabilities() => capabilities;
        public virtual BaseList getAgents() => agents;
        public virtual BaseList getProtocols() => protocols;
        public virtual BaseList getProtocolDistributionPairs() => protocolDistributionPairs;
    }

    [System.Serializable]
    public class PrometheusProject : java.lang.Object
    {
        protected PrometheusModelData modelData;
        public PrometheusProject() : this(new PrometheusModelData()) { }
        public PrometheusProject(PrometheusModelData modelData) { this.modelData = modelData; }
        public virtual PrometheusModelData getModelData() => modelData;
    }
}
