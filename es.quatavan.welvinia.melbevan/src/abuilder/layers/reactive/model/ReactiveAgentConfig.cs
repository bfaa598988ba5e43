/*
 * Gathers an agent's configuration in one object: initial role, agent property list, initial task
 * name, electronic institution, and five Hashtables of task and scene properties, actions and
 * scene schemes. Only the constructor assigns the fields here. The getters hand back the stored
 * references, so callers share and can change the same lists and tables. getProperty searches the
 * property list by name, and toString writes out every field as text.
 */
using System;
using System.Collections.Generic;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model
{
    using Property = es.quatavan.welvinia.melbevan.common.model.Property;
    using List = java.util.List;
    public class ReactiveAgentConfig : java.lang.Object
    {
        protected internal string initRole;
        protected internal List agentProperties;
        protected internal string initTaskName;
        protected internal es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution eis;
        protected internal java.util.Hashtable taskProperties;
        protected internal java.util.Hashtable taskActions;
        protected internal java.util.Hashtable sceneProperties;
        protected internal java.util.Hashtable sceneActions;
        protected internal java.util.Hashtable sceneSchemes;

        /// <summary>
        /// A linear scan that returns the first property whose name equals propertyName, so with
        /// duplicates the earliest one wins; it returns null when nothing matches. The list must be
        /// non-null, and every element scanned must be a Property with a non-null name.
        /// </summary>
        public virtual Property getProperty(string propertyName)
        {
            for (int i = 0; i < agentProperties.size(); i++)
            {
                Property property = (Property) agentProperties.get(i);
                if (property.getName().Equals(propertyName))
                {
                    return property;
                }
            }
            return null;
        }

        /// <summary>
        /// Stores all nine arguments as given, with no copying and no null checks. A null passed
        /// here only shows up later, in the methods that use that field.
        /// </summary>
        public ReactiveAgentConfig(string initRole, List agentProperties, string initTaskName, es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution eis, java.util.Hashtable taskProperties, java.util.Hashtable taskActions, java.util.Hashtable sceneProperties, java.util.Hashtable sceneActions, java.util.Hashtable sceneSchemes)
        {
            this.initRole = initRole;
            this.agentProperties = agentProperties;
            this.initTaskName = initTaskName;
            this.eis = eis;
            this.taskProperties = taskProperties;
            this.taskActions = taskActions;
            this.sceneProperties = sceneProperties;
            this.sceneActions = sceneActions;
            this.sceneSchemes = sceneSchemes;
        }

        public virtual List getAgentProperties()
        {
            return agentProperties;
        }


        public virtual string getInitTaskName()
        {
            return initTaskName;
        }


        public virtual string getInitRole()
        {
            return initRole;
        }


        public virtual java.util.Hashtable getTaskProperties()
        {
            return taskProperties;
        }


        public virtual java.util.Hashtable getTaskActions()
        {
            return taskActions;
        }


        public virtual java.util.Hashtable getSceneProperties()
        {
            return sceneProperties;
        }


        public virtual java.util.Hashtable getSceneActions()
        {
            return sceneActions;
        }


        public virtual java.util.Hashtable getSceneSchemes()
        {
            return sceneSchemes;
        }


        public virtual es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution getEInstitution()
        {
            return eis;
        }


        /// <summary>
        /// Writes each field on its own line, prefixed by a newline and " *) ", with the value in
        /// quotes. String.valueOf turns a null field into the word null, so an unset initRole
        /// appears as initRole: 'null'.
        /// </summary>
        public override string toString()
        {
            java.lang.StringBuffer buf = new java.lang.StringBuffer();
            buf.append("\n *) initRole: '" + java.lang.String.valueOf(initRole) + "'");
            buf.append("\n *) agentProperties: '" + java.lang.String.valueOf(agentProperties) + "'");
            buf.append("\n *) initTaskName: '" + java.lang.String.valueOf(initTaskName) + "'");
            buf.append("\n *) eis: '" + java.lang.String.valueOf(eis) + "'");
            buf.append("\n *) taskProperties: '" + java.lang.String.valueOf(taskProperties) + "'");
            buf.append("\n *) taskActions: '" + java.lang.String.valueOf(taskActions) + "'");
            buf.append("\n *) sceneProperties: '" + java.lang.String.valueOf(sceneProperties) + "'");
            buf.append("\n *) sceneActions: '" + java.lang.String.valueOf(sceneActions) + "'");
            buf.append("\n *) sceneSchemes: '" + java.lang.String.valueOf(sceneSchemes) + "'");
            return buf.toString();
        }
    }

}
