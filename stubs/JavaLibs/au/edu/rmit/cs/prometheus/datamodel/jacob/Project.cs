// Stand-in for the PDT project classes (ProjectData, PrometheusModelData, PrometheusProject): the project header, the model's entity lists and the project holding them.
using BaseList = aos.apib.BaseList;

namespace au.edu.rmit.cs.prometheus.datamodel.jacob
{
    [System.Serializable]
    public class ProjectData : java.lang.Object
    {
        protected string applicationVersion, author, description, name, version;
        public ProjectData() { }
        public virtual void setApplicationVersion(string v) { applicationVersion = v; }
        public virtual string getAuthor() => author;
        public virtual string getDescription() => description;
        public virtual void setDescription(string v) { description = v; }
        public virtual string getName() => name;
        public virtual void setName(string v) { name = v; }
        public virtual string getVersion() => version;
    }

    [System.Serializable]
    public class PrometheusModelData : java.lang.Object
    {
        protected ProjectData projectData = new ProjectData();
        protected BaseList goals = new BaseList(), roles = new BaseList(), data = new BaseList(), dataConnections = new BaseList(), scenarios = new BaseList(), steps = new BaseList(), messages = new BaseList();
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
