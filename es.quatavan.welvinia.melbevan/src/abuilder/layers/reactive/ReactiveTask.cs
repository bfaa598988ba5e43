/*
 * Runs scripted reactions for an agent as it enters or leaves scenes. launched rebuilds the task's
 * property list from the agent's property definitions for the task name and loads its action list;
 * properties and actions stay null until then, so launched must run before any scene event.
 * enteredScene and exitedScene scan the actions for one that matches the event, scene name and
 * constraints, then launch a scene performance or a child task, move on to other scenes, or shut
 * down and pass the event to the parent. Constraint and way-instance expressions are parsed
 * against the merged property list (own, ancestors', agent's) and the agent's performative
 * structure ontology, then evaluated. Evaluation errors go to the monitor when monitoring,
 * otherwise to standard error.
 */
using System;
using es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance;
using ikvm.extensions;
using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
using Type = es.quatavan.welvinia.melbevan.common.model.Type;
using WayAttribute = es.quatavan.welvinia.melbevan.ameli.content.WayAttribute;
using WayAttributePattern = es.quatavan.welvinia.melbevan.abuilder.generators.performance.WayAttributePattern;
using ExpressioTokenizer = es.quatavan.welvinia.melbevan.ameli.kernel.constraints.ExpressioTokenizer;
using ExpressioParser = es.quatavan.welvinia.melbevan.ameli.kernel.constraints.ExpressioParser;
using ExpressioAvaluar = es.quatavan.welvinia.melbevan.ameli.kernel.constraints.ExpressioAvaluar;
using OneValueVariable = es.quatavan.welvinia.melbevan.ameli.kernel.scene.OneValueVariable;
using Named = es.quatavan.welvinia.melbevan.common.model.Named;
using Ontology = es.quatavan.welvinia.melbevan.common.model.Ontology;
using Property = es.quatavan.welvinia.melbevan.common.model.Property;
using Historia = es.quatavan.welvinia.melbevan.ameli.kernel.scene.Historia;
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive{
    public class ReactiveTask:DefaultTask{
        
        /// <summary>
        /// Returns the monitor label "taskName", not the task's own name, which is kept in the name
        /// field.
        /// </summary>
        public string TASK_NAME
        {
            get
            {
                return taskNameKey;
            }
            
            private set
            {
                taskNameKey = value;
            }
        }
        internal string taskNameKey;
        
        public string LAST_ACTION
        {
            get
            {
                return lastActionKey;
            }
            
            private set
            {
                lastActionKey = value;
            }
        }
        internal string lastActionKey;
        
        public string LAST_ERROR
        {
            get
            {
                return lastErrorKey;
            }
            
            private set
            {
                lastErrorKey = value;
            }
        }
        internal string lastErrorKey;
        
        /// <summary>
        /// Only the monitor label keys and the name are set here; the name selects the property
        /// definitions and actions in launched and is passed to every expression evaluator.
        /// </summary>
        public ReactiveTask(System.String name)
        {
            taskNameKey = "taskName";
            lastActionKey = "lastAction";
            lastErrorKey = "lastError";
            this.name = name;
        }
        protected internal System.String name;
        /// <summary>
        /// Searches the task's own properties by exact name, then each ReactiveTask ancestor
        /// through its own getProperty, then the agent. The nearest scope wins, so a task property
        /// hides a parent or agent property of the same name. Returns null when no scope has it.
        /// </summary>
        protected internal virtual OneValueVariable getProperty(System.String propName)
        {
            OneValueVariable val = null;
            {
                for (int i = 0; i < properties.size(); i++)
                {
                    val = (OneValueVariable) properties.get(i);
                    if (propName.Equals(val.getName()))
                        break;
                    // Resetting here makes a miss end with null instead of the last element
                    // examined.
                    val = null;
                }
            }
            if (val == null && this.myParent is ReactiveTask)
                val = ((ReactiveTask) myParent).getProperty(propName);
            if (val == null && myAgent is ReactiveEIAgent)
                val = ((ReactiveEIAgent) myAgent).getProperty(propName);
            return val;
        }

        protected internal java.util.List properties;

        protected internal java.util.List actions;

        /// <summary>
        /// Appends without checking for an existing name; getProperty stops at the first match, so
        /// an earlier property with the same name hides this one. A null value is reported to the
        /// monitor as the text "null".
        /// </summary>
        protected internal virtual void  addTaskProperty(System.String name, Type type, System.Object value)
        {
            OneValueVariable prop = new OneValueVariable(name, type);
            prop.setValue(value);
            properties.add(prop);
            if (isMonitoring())
                informToMonitor(name, java.lang.String.valueOf(value));
        }
        
        /// <summary>
        /// Every constraint must evaluate to a Boolean true. The first false, non-Boolean or null
        /// result, or any exception, returns false at once, so with constraints ["x", "y"] where
        /// "x" yields false, "y" is never parsed. A constraint that parses to no tokens is only
        /// reported and skipped, so it does not fail the check. A null or empty list returns true.
        /// </summary>
        public virtual bool satisfyConstraints(java.util.List constraints, ConversationAttribute scene)
        {
            if (constraints == null || constraints.isEmpty())
                return true;

            // This is a fresh merged copy taken once, so properties added while the loop runs are
            // not seen by these constraints.
            java.util.List aux = getProperties();
            // The cast requires myAgent to be a ReactiveEIAgent; it sits outside the try block, so
            // a mismatch propagates instead of returning false.
            Ontology psOntology = ((ReactiveEIAgent) myAgent).getPerformativeStructureOntology(scene);
            // The lock is held for the whole loop, and the early returns release it.
            lock (constraints)
            {
                for (int i = 0, n = constraints.size(); i < n; i++)
                {
                    System.String c = (System.String) constraints.get(i);
                    try
                    {
                        ExpressioTokenizer tokenizer = new ExpressioTokenizer(c);
                        ExpressioParser parser = new ExpressioParser(tokenizer, null, null, null, aux, psOntology);
                        java.util.List tokens = parser.BOOLEAN();
                        if (tokens != null && !tokens.isEmpty())
                        {
                            ExpressioAvaluar avaluador = new ExpressioAvaluar(name);
                            System.Object result = avaluador.avaluar(tokens, null, null);
                            // Anything other than a Boolean true fails the check, including
                            // numbers and null.
                            if (!(result is java.lang.Boolean && ((java.lang.Boolean) result).booleanValue()))
                                return false;
                        }
                        else
                        {
                            if(isMonitoring())
                                informToMonitor(LAST_ERROR, "Can't evaluate:" + c);
                            else
                            {
                                System.Console.Error.WriteLine("Can't evaluate:" + c);
                            }
                        }
                    }
                    catch(System.Exception e003)
                    {
                        System.Exception e = e003;
                        if(isMonitoring())
                            informToMonitor(LAST_ERROR, "Can't evaluate:" + c +"\n because:" +e);
                        else
                        {
                            System.Console.Error.WriteLine("Can't evaluate:" + c);
                            e.printStackTrace();
                        }
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Starts a scene performance built from the class name stored in the action, on the scene
        /// being entered, and reports it only after launch returns.
        /// </summary>
        protected internal virtual void launchSceneAction(LaunchSceneAction action, ConversationAttribute trans, ConversationAttribute scene, SceneData status)
        {
            System.String sceneClass = action.getScenePerf();
            launch(new ReactiveScenePerf(sceneClass), scene, status);
            if (isMonitoring())
                informToMonitor(LAST_ACTION, "Enter to '" + scene + "' and 'LaunchSceneAction(" + sceneClass + ")");
        }

        /// <summary>
        /// Actions are checked in list order. An action is taken when its location is
        /// "enteredScene", its scene name equals this scene's name and its constraints hold. Only a
        /// LaunchSceneAction, LaunchTaskAction or ShutDownTaskAction ends the scan; a matching
        /// action of any other kind is passed over and the scan continues.
        /// </summary>
        public override void  enteredScene(ConversationAttribute trans, ConversationAttribute scene, SceneData status)
        {
            java.util.Iterator it = actions.iterator();
            while (it.hasNext())
            {
                TaskAction action = (TaskAction) it.next();
                if("enteredScene".Equals(action.getLocation()) && scene.getName().Equals(action.getScene()) && satisfyConstraints(action.getConstraints(), scene))
                {
                    if (action is LaunchSceneAction)
                    {
                        launchSceneAction((LaunchSceneAction) action, trans, scene, status);
                        break;
                    }
                    else if (action is LaunchTaskAction)
                    {
                        LaunchTaskAction ltask = (LaunchTaskAction) action;
                        // The child task gets its name from the action and is then handed this
                        // same entry event, so its own enteredScene actions can react to the scene
                        // that created it.
                        ReactiveTask ptask = new ReactiveTask(ltask.getTask());
                        launch(ptask, scene);
                        ptask.enteredScene(trans, scene, status);
                        if (isMonitoring())
                            informToMonitor(LAST_ACTION, "Enter to '" + scene + "' and 'LaunchTaskAction('" + ltask.getTask() + "')'");
                        break;
                    }
                    else if (action is ShutDownTaskAction)
                    {
                        if (isMonitoring())
                            informToMonitor(LAST_ACTION, "Enter to '" + scene + "' and 'ShutDownTaskAction()'");
                        // After shutting down, the event goes to the parent, if any, so the
                        // parent's actions can still react to this entry.
                        shutdown();
                        if (myParent == null)
                            break;
                        else
                        {
                            myParent.enteredScene(trans, scene, status);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ways are computed before choosing the move, so both branches use the same
        /// instance-resolved ways. The access-scenes flag chooses goAccessScenes over goScenes.
        /// </summary>
        protected internal virtual void  goScenesAction(GoScenesAction action, ConversationAttribute scene, ScenePerf performance)
        {
            bool accessScene = action.getAccessScenes();
            System.String through = action.getThrough();
            WayAttribute[] way = calculateWays(action.getWayPatterns(), scene);
            if (!accessScene)
            {
                goScenes(scene, through, way);
                if (isMonitoring())
                {
                    System.String wayText = null;
                    // calculateWays returns an empty array rather than null for missing patterns,
                    // so wayText is normally the list text, such as "[]".
                    if (way != null)
                        wayText = java.util.Arrays.asList(way).ToString();
                    // For example, through "t1" with no patterns reports "Exit of 'scene' and
                    // 'GoScenesAction(t1,[])".
                    informToMonitor(LAST_ACTION, "Exit of '" + scene + "' and 'GoScenesAction(" + through + "," + wayText + ")");
                }
            }
            else
            {
                goAccessScenes(scene, through, way);
                if (isMonitoring())
                {
                    System.String wayText = null;
                    if (way != null)
                        wayText = java.util.Arrays.asList(way).ToString();
                    informToMonitor(LAST_ACTION, "Exit of '" + scene + "' and 'GoAccessScenesAction(" + through + "," + wayText + ")");
                }
            }
        }
        
        /// <summary>
        /// Mirrors enteredScene for the "exitedScene" location, with GoScenesAction in place of
        /// LaunchSceneAction; the same three-kind rule ends the scan.
        /// </summary>
        public override void  exitedScene(ConversationAttribute scene, ScenePerf performance)
        {
            java.util.Iterator it = actions.iterator();
            while (it.hasNext())
            {
                TaskAction action = (TaskAction) it.next();
                if("exitedScene".Equals(action.getLocation()) && scene.getName().Equals(action.getScene()) && satisfyConstraints(action.getConstraints(), scene))
                {
                    if (action is GoScenesAction)
                    {
                        goScenesAction((GoScenesAction) action, scene, performance);
                        break;
                    }
                    else if (action is LaunchTaskAction)
                    {
                        LaunchTaskAction ltask = (LaunchTaskAction) action;
                        // The child is handed this same exit event right after launch, so its
                        // exitedScene actions react to it.
                        ReactiveTask ptask = new ReactiveTask(ltask.getTask());
                        launch(ptask, scene);
                        ptask.exitedScene(scene, performance);
                        if (isMonitoring())
                            informToMonitor(LAST_ACTION, "Exit of '" + scene + "' and 'LaunchTaskAction('" + ltask.getTask() + "')'");
                        break;
                    }
                    else if (action is ShutDownTaskAction)
                    {
                        if (isMonitoring())
                            informToMonitor(LAST_ACTION, "Exit of '" + scene + "' and 'ShutDownTaskAction()'");
                        // After shutting down, the parent, if any, receives the same exit event.
                        shutdown();
                        if (myParent == null)
                            break;
                        else
                        {
                            myParent.exitedScene(scene, performance);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one way per pattern, at the same index. When a pattern has an instance
        /// expression, that expression is evaluated: a Number adds one conversation id, and a list
        /// adds each Number in it and reports every other element. A failed or unusable expression
        /// is reported, but its way stays in the array with whatever ids were added. Null or empty
        /// patterns give an empty array.
        /// </summary>
        public virtual WayAttribute[] calculateWays(WayAttributePattern[] patterns, ConversationAttribute scene)
        {
            if (patterns == null || patterns.Length == 0)
                return new WayAttribute[]{};
            
            java.util.List aux = getProperties();
            Ontology psOntology = ((ReactiveEIAgent) myAgent).getPerformativeStructureOntology(scene);
            
            int n = patterns.Length;
            WayAttribute[] n_way = new WayAttribute[n];
            for (int j = 0; j < n; j++)
            {
                // Each index gets a way before the null check, so the result never has null slots
                // from this loop.
                n_way[j] = new WayAttribute(patterns[j]);
                if (patterns[j] != null && patterns[j].getInstanceExpression() != null)
                {
                    System.String instExpr = patterns[j].getInstanceExpression();
                    try
                    {
                        ExpressioTokenizer tokenizer = new ExpressioTokenizer(instExpr);
                        ExpressioParser parser = new ExpressioParser(tokenizer, null, null, null, aux, psOntology);
                        // Instance expressions are parsed as a basic element rather than a
                        // boolean, so they may yield a number or a list.
                        java.util.List tokens = parser.ElementBasic();
                        if (tokens != null && !tokens.isEmpty())
                        {
                            ExpressioAvaluar avaluador = new ExpressioAvaluar(name);
                            System.Object result = avaluador.avaluar(tokens, null, null);
                            if (result is java.lang.Number)
                                n_way[j].addConversationId(((java.lang.Number) result).longValue());
                            else if (result is java.util.List)
                            {
                                java.util.List r = (java.util.List) result;
                                // For example, a result list [3, "x", 5.0] adds ids 3 and 5 and
                                // reports "x".
                                int n_r = r.size();
                                {
                                    for (int i = 0; i < n_r; i++)
                                    {
                                        System.Object o = r.get(i);
                                        if (o is java.lang.Number)
                                            n_way[j].addConversationId(((java.lang.Number) o).longValue());
                                        else
                                        {
                                            if (isMonitoring())
                                                informToMonitor(LAST_ERROR, "The \"" + o + "\" can't be an instance of the way.");
                                            else
                                            {
                                                System.Console.Error.WriteLine("The \"" + o + "\" can't be an instance of the way.");
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (isMonitoring())
                                    informToMonitor(LAST_ERROR, "The \"" + result + "\" can't be an instance of the way.");
                                else
                                {
                                    System.Console.Error.WriteLine("The \"" + result + "\" can't be an instance of the way.");
                                }
                            }
                        }
                        else
                        {
                            if (isMonitoring())
                                informToMonitor(LAST_ERROR, "Can't evaluate:" + instExpr);
                            else
                            {
                                System.Console.Error.WriteLine("Can't evaluate:" + instExpr);
                            }
                        }
                    }
                    catch(System.Exception e003)
                    {
                        System.Exception e = e003;
                        if(isMonitoring())
                            informToMonitor(LAST_ERROR, "Can't evaluate:" + instExpr +"\n because:" +e);
                        else
                        {
                            System.Console.Error.WriteLine("Can't evaluate:" + instExpr);
                            e.printStackTrace();
                        }
                    }
                }
            }
            return n_way;
        }
        
        /// <summary>
        /// Returns a new list holding the task's own properties, then those of each ReactiveTask
        /// ancestor up to the first parent that is not one, then the agent's. The list is a copy,
        /// so adding to it leaves the tasks' lists unchanged, but the variables in it are shared.
        /// </summary>
        public virtual java.util.List getProperties()
        {
            java.util.ArrayList prop = new java.util.ArrayList(properties);
            {
                for (System.Object task = myParent; task is ReactiveTask; task = ((ReactiveTask) task).getParent())
                ((java.util.List)prop).addAll(((ReactiveTask) task).properties);

                if (myAgent is ReactiveEIAgent)
                    ((java.util.List)prop).addAll(((ReactiveEIAgent) myAgent).properties);
            }
            return prop;
        }
        
        /// <summary>
        /// On the first launch a synchronized list is created; a relaunch clears it, so default
        /// values are loaded again rather than added twice. Each definition is added with its
        /// default value, and the Property itself serves as the variable's type. The actions are
        /// replaced by the agent's list for this task name.
        /// </summary>
        public override void  launched()
        {
            {
                if (properties == null)
                    properties = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
                else
                    properties.clear();
                // The task name is reported before the properties, so the monitor sees it first.
                if (isMonitoring())
                    informToMonitor(TASK_NAME, name);

                java.util.Iterator it = ((ReactiveEIAgent) myAgent).getTaskProperties(name).iterator();
                while (it.hasNext())
                {
                    Property prop = (Property) it.next();
                    addTaskProperty(prop.getName(), prop, prop.getDefaultValue());
                }
                actions = ((ReactiveEIAgent) myAgent).getTaskActions(name);
            }
        }
        
        /// <summary>
        /// Returns null both when no scope has the property and when its value is null; callers
        /// cannot tell these apart from this method.
        /// </summary>
        public virtual System.Object getPropertyValue(System.String propName)
        {
            OneValueVariable var = getProperty(propName);
            if (var != null)
                return var.getValue();
            else
                return null;
        }
        
        public override System.String ToString()
        {
            return "ReactiveTask(" + name + ")";
        }
    }
}
