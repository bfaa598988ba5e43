/*
 * Generates the source of an agent class by filling a text template with the agent's class name,
 * initial role, main task, optional monitor code, imports and custom properties. canGenerate first
 * checks that a constant class, a role and a named main task exist, and reports each missing piece
 * as an error. generateClassBody then loads the AGENT_PATTERN template, collects sorted imports
 * through generateImports, and replaces each placeholder in turn before appending the result.
 * Equality, hashing and toString extend the inherited ones with the agent-specific fields.
 * getProperty looks up a custom property by name under a lock on the property list.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance {
    using System;
    using System.Runtime.CompilerServices;
    using es.quatavan.welvinia.melbevan.common.model;
    using IKVM.Attributes;
    using ikvm.@internal;
    using ikvm.lang;
    using java.util;
    
    [Implements(new string[] {
            "es.quatavan.welvinia.melbevan.common.model.Propertyable"})]
    public class EIAgentGenerator : ClassGenerator, Propertyable {
        
        // Access to specific fields and methods
        public const string INIT_ROLE= "@InitRole@";
        
        // Placeholders in the AGENT_PATTERN template; generateClassBody swaps each one for
        // generated code.
        public const string ENABLE_MONITOR = "@EnableMonitor@";
        
        public const string MAIN_TASK = "@MainTask@";
        
        // The initial Role of the agent
        protected internal string initRole;
        
        // The main task of the agent
        protected internal TaskGenerator mainTask;
        
        // Enable monitor of the agent
        protected internal bool monitor;
        
        // The list of declared properties of the agent
        protected internal List customProperties;
        
        public virtual string getInitRole() {
            return this.initRole;
        }
        
        // Returns the live list, not a copy; getProperties returns the same object.
        public virtual List getCustomProperties() {
            return this.customProperties;
        }
        
        public virtual TaskGenerator getMainTask() {
            return this.mainTask;
        }
        
        [LineNumberTable(new byte[] {
                    87, 104, 103, 103, 103, 108, 218})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EIAgentGenerator() {
            this.initRole = null;
            this.mainTask = null;
            this.monitor = false;
            // Starts empty rather than null so getProperties and getProperty work on a fresh
            // generator. The role and task stay null, and canGenerate rejects them until they are
            // set.
            this.customProperties = new ArrayList(0);
            // Attaches a bundle for ClassGenerator as grandparent of the per-class bundle made in
            // DefaultGenerator's constructor; every constructor repeats this step.
            this.properties.setGrandParent(new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ClassLiteral<ClassGenerator>.Value));
        }
        
        /* Get the array with all {@code Property} defined by the model.
        * 
        * @return A non null List object with zero or more Property objects 
        * belonging to the agent. */
        public virtual List getProperties() {
            return this.customProperties;
        }
        
        /* Get the boolean defining whether the EI instances of this agent class will
        * use an EIMonitor or not.
        * 
        * @return true if there will be a monitor active. false otherwise. */
        public virtual bool getMonitor() {
            return this.monitor;
        }
        
        /* Generate all Java import instructions needed to guarantee that the code for
        * a specific EIAgentGenerator done with the standard pattern compiles 
        * properly.
        * 
        * @return A String with all the Java import instructions or null if any 
        * problem occurs while generating it. */
        [LineNumberTable(new byte[] {
                    160, 235, 108, 102, 223, 13, 130, 136, 198, 102, 103, 137, 112, 236, 
                    61, 232, 70})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual string generateImports() {
            // Imports are gathered into a TreeSet, so duplicates from the constant class, main
            // task and properties collapse and the output comes out sorted.
            PropertyGenerator propertiesGen = new PropertyGenerator(this.customProperties);
            TreeSet imports = new TreeSet();
            // The sources are queried in order, and the || chain stops at the first one that
            // reports failure, returning null so that generateClassBody aborts.
            if (!this.generateImport(this.myProject.getConstantClass(), imports) || 
                    !this.generateImport(this.mainTask, imports) || 
                    !propertiesGen.generatePropertiesImport(imports)) {
                return null;
            }
            if (((Set)imports).isEmpty()) {
                // An empty string, not null, means there is nothing to import, which
                // generateClassBody treats as success.
                return "";
            }
            java.lang.StringBuffer buffer = new java.lang.StringBuffer();
            object[] imps = ((Set)imports).toArray();
            // Each entry is written on its own line: entries 'a' and 'b' yield 'a\nb\n'.
            for (int i = 0; i < imps.Length; i++) {
                buffer.append((string)imps[i]);
                buffer.append("\n");
            }
            return buffer.toString();
        }
        
        [LineNumberTable(new byte[] {
                    159, 101, 163, 107, 104, 104, 103, 104, 218})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EIAgentGenerator(ProjectGenerator project, string className, string classPackage, string initRole, 
                TaskGenerator mainTask, bool monitor, List customProperties)
            : base(project, className, classPackage) {
            this.initRole = initRole;
            this.mainTask = mainTask;
            this.monitor = monitor;
            // The list is stored as given, not copied, so later changes by the caller show up
            // here.
            this.customProperties = customProperties;
            this.properties.setGrandParent(new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ClassLiteral<ClassGenerator>.Value));
        }
        
        [LineNumberTable(new byte[] {
                    160, 75, 105, 108, 108, 108, 108, 218})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EIAgentGenerator(EIAgentGenerator generator)
            : base(generator) {
            // Shallow copy: the main task and the property list are shared with the source
            // generator.
            this.initRole = generator.getInitRole();
            this.mainTask = generator.getMainTask();
            this.monitor = generator.getMonitor();
            this.customProperties = generator.getCustomProperties();
            this.properties.setGrandParent(new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ClassLiteral<ClassGenerator>.Value));
        }
        
        public virtual void setInitRole(string initRole) {
            this.initRole = initRole;
        }
        
        public virtual void setMainTask(TaskGenerator mainTask) {
            this.mainTask = mainTask;
        }
        
        public virtual void setMonitor(bool monitor) {
            this.monitor = monitor;
        }
        
        public virtual void setCustomProperties(List customProperties) {
            this.customProperties = customProperties;
        }
        
        [LineNumberTable(new byte[] {
                    160, 158, 145, 162, 167, 223, 3, 130, 136, 141, 115, 130, 104, 141})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool equals(object @object) {
            // base.equals already requires the argument to be an instance of this object's runtime
            // class; the is-check makes the cast below valid.
            if (!base.equals(@object) || !(@object is EIAgentGenerator)) {
                return false;
            }
            EIAgentGenerator generator = (EIAgentGenerator)@object;
            if (!this.equals(this.initRole, generator.getInitRole()) || 
                    this.monitor != generator.getMonitor()) {
                return false;
            }
            if (this.mainTask == null) {
                return generator.getMainTask() == null;
            }
            // The main task is matched by class name and package only, not by full equality.
            if (!this.mainTask.equalsNameAndPackage(generator.getMainTask())) {
                return false;
            }
            if (this.customProperties == null) {
                return generator.getCustomProperties() == null;
            } else {
                // The lists are compared element by element through List equals.
                return java.lang.Object.instancehelper_equals(this.customProperties, generator.getCustomProperties());
            }
        }
        
        [LineNumberTable(new byte[] {
                    160, 194, 167, 110, 110, 120, 174})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int hashCode() {
            // Each field is folded into the inherited hash through the two-argument hashCode
            // helper; monitor is boxed so it can be passed as an object.
            int hash = base.hashCode();
            hash = this.hashCode(hash, this.initRole);
            hash = this.hashCode(hash, this.mainTask);
            hash = this.hashCode(hash, new java.lang.Boolean(this.monitor));
            hash = this.hashCode(hash, this.customProperties);
            return hash;
        }
        
        [LineNumberTable(new byte[] {
                    160, 213, 107, 255, 160, 74, 69})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string toString() {
            // The task's package and name are read only when a task is set. With package p and
            // class T the text contains 'mainTask: {p.T}'; otherwise it contains 'mainTask: null'.
            if (this.mainTask != null) {
                return new java.lang.StringBuilder().append("EIAgentGenerator(").append(base.toString()).append(", initRole:").append(this.initRole).append(" , mainTask: {").append(this.mainTask.getClassPackage()).append(".").append(this.mainTask.getClassName()).append("}, monitor:").append(this.monitor).append(", ").append("properties: ").append(this.customProperties).append(")").toString();
            } else {
                return new java.lang.StringBuilder().append("EIAgentGenerator(").append(base.toString()).append(", initRole:").append(this.initRole).append(" , mainTask: null, monitor:").append(this.monitor).append(", ").append("properties: ").append(this.customProperties).append(")").toString();
            }
        }
        
        [LineNumberTable(new byte[] {
                    161, 17, 177, 103, 131, 162, 174, 115, 248, 71, 108, 99, 245, 70, 243, 
                    70, 98, 223, 8, 174, 99, 104, 146, 239, 69, 141, 105, 105, 137, 143, 175, 
                    207, 136})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override bool generateClassBody(java.lang.StringBuffer buffer) {
            // Returns false without touching buffer when imports fail. The buffer is written only
            // once the whole template has been filled.
            string body = this.properties.getResourceValue("AGENT_PATTERN");
            string imports = this.generateImports();
            if (imports == null) {
                return false;
            }
            body = this.replace(body, IMPORTS, imports);
            body = this.replace(body, CLASS_NAME, this.className);
            // The role is inserted as the identifier produced by
            // ConstantClassGenerator.toConstantId, not as the raw role name.
            body = this.replace(body, INIT_ROLE, ConstantClassGenerator.toConstantId(this.initRole));
            ConstantClassGenerator constantClass = this.myProject.getConstantClass();
            // Without a constant class, the agent's own class name stands in for it.
            if (constantClass != null) {
                body = this.replace(body, CONSTANT_CLASS_NAME, constantClass.getClassName());
            } else {
                body = this.replace(body, CONSTANT_CLASS_NAME, this.className);
            }
            // mainTask must be non-null here; canGenerate reports NO_TASK otherwise. The
            // MAIN_TASK_CODE snippet carries its own CLASS_NAME placeholder, which is filled with
            // the task's class name before insertion because the earlier replacement on body
            // cannot reach text inserted after it.
            string mainTaskCode = this.replace(this.properties.getValue("MAIN_TASK_CODE"), CLASS_NAME, this.mainTask.getClassName());
            body = this.replace(body, MAIN_TASK, mainTaskCode);
            string monitorCode = null;
            // MONITOR_CODE is fetched only when monitoring is on; otherwise null is passed as the
            // replacement.
            if (this.monitor) {
                monitorCode = this.properties.getValue("MONITOR_CODE");
            }
            body = this.replace(body, ENABLE_MONITOR, monitorCode);
            // Property declarations, initializations and accessors each fill their own literal
            // placeholder in the template.
            PropertyGenerator propertiesGen = new PropertyGenerator(this.customProperties);
            string propertyDeclarations = propertiesGen.generatePropertyDeclarations();
            string propertyInitializations = propertiesGen.generatePropertyInitializations();
            string propertyMethods = propertiesGen.generatePropertySetsAndGets();
            body = this.replace(body, "@declarations@", propertyDeclarations);
            body = this.replace(body, "@initializations@", propertyInitializations);
            body = this.replace(body, "@SetsAndGets@", propertyMethods);
            buffer.append(body);
            return true;
        }
        
        [LineNumberTable(new byte[] {
                    161, 100, 103, 181, 107, 162, 104, 107, 130, 104, 107, 132, 109, 107, 
                    162})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override bool canGenerate() {
            // All checks run even after one fails, so every problem is reported through error in a
            // single pass. For example, a null role and a task without a class name report NO_ROLE
            // and NO_TASK_NAME and return false.
            bool result = base.canGenerate();
            // NO_CONSTANT is raised only when a project is attached; with no project this check is
            // skipped.
            if (this.myProject != null && this.myProject.getConstantClass() == null) {
                this.error("NO_CONSTANT");
                result = false;
            }
            if (this.initRole == null) {
                this.error("NO_ROLE");
                result = false;
            }
            if (this.mainTask == null) {
                this.error("NO_TASK");
                result = false;
            } else if (this.mainTask.getClassName() == null) {
                this.error("NO_TASK_NAME");
                result = false;
            }
            return result;
        }
        
        [LineNumberTable(new byte[] {
                    161, 146, 141, 108, 147, 114, 104, 210, 255, 4, 56, 244, 77, 181})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Property getProperty(string name) {
            List syncList = this.customProperties;
            // The list object itself is the lock, so other code locking on it is held off while
            // the scan runs. The list must be non-null.
            System.Threading.Monitor.Enter(syncList);
            try {
                int n = this.customProperties.size();
                for (int i = 0; i < n; i++) {
                    Property property = (Property)this.customProperties.get(i);
                    string propertyName = property.getName();
                    // The reference check lets a null name match a property whose name is null;
                    // otherwise names are compared with String equals, and the first match wins.
                    if (name == (object)propertyName || name != null && java.lang.String.instancehelper_equals(name, 
                                propertyName)) {
                        return property;
                    }
                }
            } finally {
                // Runs on every exit, including the early return of a match, so the lock is always
                // released.
                System.Threading.Monitor.Exit(syncList);
            }
            // Reached when no property has that name, so the result is null.
            return null;
        }
    }
}
