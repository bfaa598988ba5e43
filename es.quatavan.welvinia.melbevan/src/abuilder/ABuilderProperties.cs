/*
 * Stores the builder's current project, its file, a modified flag and a tree model under string
 * keys in the inherited application property map. Typed getters return null when an entry is
 * missing or has another type. setProject writes the project, the file and the flag together, and
 * projectModified only raises the flag. The owning AgentBuilder is kept for later retrieval.
 */
using System;
using java.io;
using es.quatavan.welvinia.renvilor;
using es.quatavan.welvinia.renvilor.app;
using javax.swing.tree;

namespace es.quatavan.welvinia.melbevan.abuilder
{
    [global::System.Serializable]
    public class ABuilderProperties : ApplicationProperties
    {
        private const long serialVersionUID = 1L;

        /// <summary>
        /// The getters and setProject use literal strings equal to these constants, so changing a
        /// constant alone would not change the key those methods read or write.
        /// </summary>
        public const string PROJECT = "aBuilder.project";

        public const string PROJECT_MODIFIED = "aBuilder.project.modified";

        public const string PROJECT_FILE = "aBuilder.project.file";

        public const string TREE_MODEL = "aBuilder.tree.model";

        protected internal AgentBuilder agentBuilder;

        public virtual ABuilderProject getProject()
        {
            object project;
            // The is-test screens out both a missing entry and a value of another type, and either
            // case yields null.
            if ((project = get("aBuilder.project")) is ABuilderProject)
            {
                return (ABuilderProject)project;
            }
            return null;
        }

        public virtual File getProjectFile()
        {
            object file;
            if ((file = get("aBuilder.project.file")) is File)
            {
                return (File)file;
            }
            return null;
        }

        public virtual bool isProjectModified()
        {
            return getBoolean("aBuilder.project.modified");
        }

        public ABuilderProperties(AgentBuilder agentBuilder)
        {
            this.agentBuilder = agentBuilder;
        }

        public virtual AgentBuilder getAgentBuilder()
        {
            return this.agentBuilder;
        }

        public virtual void setProject(ABuilderProject project, File file)
        {
            this.put("aBuilder.project", project);
            this.put("aBuilder.project.file", file);
            // A project without a file counts as modified, because it has never been saved.
            // Example: (p, null) stores true, (p, f) stores false, and (null, null) stores false.
            this.put("aBuilder.project.modified", (project != null && file == null) ? true : false);
        }

        public virtual void projectModified()
        {
            this.put("aBuilder.project.modified", true);
        }

        public virtual DefaultTreeModel getTreeModel()
        {
            object treeModel;
            if ((treeModel = this.get("aBuilder.tree.model")) is DefaultTreeModel)
            {
                return (DefaultTreeModel)treeModel;
            }
            return null;
        }

        /// <summary>
        /// Deserialization constructor hidden from Java; it does not set agentBuilder, so
        /// getAgentBuilder returns null on an instance built this way.
        /// </summary>
        [IKVM.Attributes.HideFromJava]
        protected ABuilderProperties(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

    }

}
