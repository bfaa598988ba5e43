/*
 * Runs a reactive agent's behaviour inside one scene. On launch it collects message patterns from
 * the scene type's arc actions, builds the scene variables and properties, and hands control to a
 * flowchart controller. Scene callbacks go to that controller, and received or said messages are
 * first matched against the patterns to bind variables. The controller calls back into
 * executeActions, which checks each action's precondition and then says, exits, stays and goes,
 * sets a property or starts a Timer. Property lookups fall back from the scene to enclosing
 * ReactiveTask parents and then to the ReactiveEIAgent, and fcController, messagePatterns and
 * variables are only assigned in launched.
 */
using System;
using es.quatavan.welvinia.melbevan.abuilder.layers.reactive.controller;
using es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model;
using es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart;
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.constraints;
using es.quatavan.welvinia.melbevan.ameli.kernel.scene;
using es.quatavan.welvinia.melbevan.ameli.services;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;
using java.util;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive
{
	public class ReactiveScenePerf : ScenePerf 
	{
		#region Timer class
		/// <summary>
		/// Schedules one delayed timeout() on the performance, using the first timer service
		/// profile that accepts it and otherwise a thread that waits on the performance's monitor.
		/// </summary>
		public class Timer : System.Object, java.lang.Runnable, TimerListener 
		{
			protected internal long time;
			protected internal ReactiveScenePerf performance;

			/// <summary>
			/// Registers with the first TimerServiceProfile that does not throw, under the name
			/// "&lt;scene name&gt;:&lt;time&gt;", so a 5000 delay in scene "auction" gives
			/// "auction:5000". An exception from one profile is swallowed and the loop tries the
			/// next; false means none accepted or the agent has no services.
			/// </summary>
			protected internal virtual bool registerToTimeListener()
			{
				var profiles = performance.getEIAgent().getServices();
				if (profiles != null && profiles.Length > 0) 
				{
					int length = profiles.Length;
					for (int i = 0; i < length; i++) 
					{
						if (profiles[i] is TimerServiceProfile) 
						{
							var profile = (TimerServiceProfile) profiles[i];
							try 
							{
								var name = performance.name;
								name = name + ":" + Convert.ToString(time);
								profile.register(this, name, time);
								return true;
							} 
							catch (Exception) 
							{
							}
						}
					}
				}
				return false;
			}

			public Timer(ReactiveScenePerf rsp, long time, ReactiveScenePerf performance)
			{
				this.time = time;
				this.performance = performance;
			}

			public virtual void start()
			{
				// The thread fallback is used only when registration fails, so just one of the two
				// mechanisms schedules the timeout.
				if (!this.registerToTimeListener()) 
				{
					java.lang.Thread thread = new java.lang.Thread(this);
					thread.start();
				}
			}

			public virtual void run()
			{
				// wait requires holding the performance's monitor; it can end early if the
				// performance is notified or the thread is interrupted (swallowed), and a time of
				// 0 waits until notified.
				lock (this.performance) 
				{
					try 
					{
						java.lang.Object.instancehelper_wait(this.performance, this.time);
					} 
					catch (java.lang.InterruptedException) 
					{
					}
				}
				// timeout() runs after the lock is released, so the controller is not called while
				// this thread holds the performance's monitor.
				this.performance.timeout();
			}

			/// <summary>
			/// Timer service callback; the registration name is ignored and the timeout always goes
			/// to the performance.
			/// </summary>
			public virtual void performTask(string name)
			{
				this.performance.timeout();
			}
		}
		#endregion
		
		#region localFields
		protected internal string name;
		protected internal SceneType sceneType;
		/// <summary>
		/// Filled in launched in arc order; lookups return the first pattern that matches, so this
		/// order decides which pattern wins.
		/// </summary>
		protected internal List messagePatterns;
		/// <summary>
		/// Synchronized list of OneValueVariable, cleared and refilled in launched.
		/// </summary>
		protected internal List properties;
		/// <summary>
		/// One OneValueVariable per variable declared by the scene type.
		/// </summary>
		protected internal List variables;
		protected internal SceneActionsFlowChart actionsFC;
		protected internal SceneActionsFCController fcController;

		#endregion

		#region SceneProperties
		/// <summary>
		/// Linear search returning the first property with that name, so a later duplicate stays
		/// hidden; iteration is done under the list's lock. A null or empty list returns null
		/// without locking.
		/// </summary>
		protected internal virtual OneValueVariable getSceneProperty(string name)
		{
			if (this.properties == null || this.properties.isEmpty()) 
			{
				return null;
			}
			lock (this.properties) 
			{
				int count = this.properties.size();
				for (int i = 0; i < count; i++) 
				{
					OneValueVariable oneValueVariable;
					if (string.Equals(name, (oneValueVariable = (OneValueVariable)this.properties.@get(i)).getName())) 
					{
						return oneValueVariable;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Appends without checking for an existing name; because lookup takes the first match,
		/// re-adding a name leaves the older entry in effect.
		/// </summary>
		protected internal virtual void addSceneProperty(string name, es.quatavan.welvinia.melbevan.common.model.Type type, System.Object value)
		{
			OneValueVariable oneValueVariable = new OneValueVariable(name, type);
			oneValueVariable.setValue(value);
			this.properties.add(oneValueVariable);
			if (this.isMonitoring()) 
			{
				this.informToMonitor(name, java.lang.String.valueOf(value));
			}
		}
		#endregion

		public ReactiveScenePerf(string name)
		{
			this.name = name;
			this.properties = Collections.synchronizedList(new ArrayList(0));
		}

		public override void timeout()
		{
			this.fcController.timeout();
		}

		public override void launched()
		{
			sceneType = ((ReactiveEIAgent) myAgent).getSceneType(scene);
			messagePatterns = new ArrayList();
			var arcs = this.sceneType.getArcs();
			var arcCount = arcs.size();
			for (int i = 0; i < arcCount; i++) 
			{
				SceneArc sceneArc = (SceneArc)arcs.@get(i);
				var arcActions = sceneArc.getArcActions();
				var actionCount = arcActions.size();
				// Only SceneMessageAction entries yield patterns; other arc actions are skipped.
				for (int j = 0; j < actionCount; j++) 
				{
					SceneArcAction sceneArcAction = (SceneArcAction)arcActions.@get(j);
					if (sceneArcAction is SceneMessageAction) 
					{
						var sma = (SceneMessageAction)sceneArcAction;
						this.messagePatterns.add(new SceneMessagePattern(sma));
					}
				}
			}

			// Clearing first keeps earlier entries from shadowing the ones added below under
			// first-match lookup.
			this.properties.clear(); 
		    // The Escena built here is used only to read the variable declarations of the scene
		    // type.
		    var sceneTimeoutTimer = new Escena(sceneType, null);
			
			variables = new ArrayList(0);
			int i2 = 0;
			while (i2 < sceneTimeoutTimer.getVariables().size()) 
			{
				Variable variable = (Variable)sceneTimeoutTimer.getVariables().@get(i2);
				this.addSceneVariable(variable);
				i2++;
			}
			// The built-in properties are added before the agent-supplied ones, so a same-named
			// agent property is shadowed by them. The identifier is stored as a java Long.
			this.addSceneProperty("sceneId", IntegerTypeImpl.getInstance(), new java.lang.Long(scene.getIdentifier()));
			this.addSceneProperty("sceneName", StringTypeImpl.getInstance(), scene.getName());
			this.addSceneProperty("sceneType", StringTypeImpl.getInstance(), scene.getType());
			
			this.setStatus(new ReactiveSceneData(this));
			Iterator enumerator = ((ReactiveEIAgent) myAgent).getSceneProperties(this.name).iterator();
			while (enumerator.hasNext()) 
			{
				var property = (Property) enumerator.next();
				// Each Property serves as both the type of the new entry and the source of its
				// default value.
				addSceneProperty(property.getName(), property, property.getDefaultValue());
			}
			
			// The controller is created last, after patterns, variables and properties exist, so
			// the actions its launched() runs can read them.
			this.actionsFC = ((ReactiveEIAgent) this.myAgent).getSceneActions(this.name);
			this.fcController = new SceneActionsFCController(this.actionsFC, this);
			this.fcController.launched();
		}

		public override void received(SceneMessage message)
		{
			// Variables are bound before the controller sees the message, so the conditions and
			// actions it triggers use the new values.
			this.updateSceneVariables(message);
			this.fcController.received(message);
		}

		public override void readyToSay()
		{
			this.fcController.readyToSay();
		}

		public override void said(SceneMessage message)
		{
			this.updateSceneVariables(message);
			this.fcController.said(message);
		}

		public override void sayFailed(SceneMessage msg, Reason reason)
		{
			this.fcController.sayFailed(msg, reason);
		}

		public override void stayedAndGone()
		{
			this.fcController.stayedAndGone();
		}

		public override void stayAndGoFailed(Reason reason)
		{
			this.fcController.stayAndGoFailed(reason);
		}

		public override void entered(AgentAttribute player)
		{
			this.fcController.entered(player);
		}

		public override void exited(AgentAttribute player)
		{
			this.fcController.exited(player);
		}

		public override void exited()
		{
			this.fcController.exited();
		}

		// The flowchart has no timeout exit of its own, so a scene left by timeout is an exit.
		public override void exitedByTimeout()
		{
			this.fcController.exited();
		}

		public override void exitFailed(Reason reason)
		{
			this.fcController.exitFailed(reason);
		}

		/// <summary>
		/// These names label values sent to informToMonitor.
		/// </summary>
		public string SCENE_ID { get; private set; } = "sceneId";

		public string SCENE_NAME { get; private set; } = "sceneName";

		public string SCENE_TYPE { get; private set; } = "sceneType";

		public string LAST_ACTION { get; private set; } = "lastAction";
		
		public string LAST_ERROR { get; private set; } = "lastError";
		
		/// <summary>
		/// Prefix that marks variables in monitor reports: a variable "x" is reported as "!x".
		/// </summary>
		public string BEGIN_VAR { get; private set; } = "!";


		/// <summary>
		/// Uses the bindings of the first matching pattern; each MatchBound or MatchVariable result
		/// sets the scene variable of that name and is reported when monitoring. No match leaves
		/// the variables unchanged.
		/// </summary>
		protected internal virtual void updateSceneVariables(SceneMessage message)
		{
			var messageVariables = getMessageVariables(message);
			if (messageVariables == null) 
			{
				return;
			}
			var enumerator = messageVariables.iterator();
			while (enumerator.hasNext()) 
			{
				MatchResult matchResult = (MatchResult) enumerator.next();
				string text = null;
				System.Object value = null;
				if (matchResult is MatchBound) 
				{
					text = ((MatchBound) matchResult).getBound();
					value = ((MatchBound) matchResult).getValue();
				} 
				else if (matchResult is MatchVariable) 
				{
					text = ((MatchVariable) matchResult).getVariable();
					value = ((MatchVariable) matchResult).getValue();
				}
				OneValueVariable variable = this.getVariable(text);
				variable.setValue(value);
				if (this.isMonitoring()) 
				{
					this.informToMonitor(BEGIN_VAR + variable.getName(), java.lang.String.valueOf(value));
				}
			}
		}

		/// <summary>
		/// Evaluates with no extra bindings.
		/// </summary>
		public virtual object evaluateExpression(string expression)
		{
			return this.evaluateExpression(expression, null);
		}

		protected internal virtual void executeAction(SetPropertyAction action)
		{
			// Property "price" with expression "price+1" becomes "price=price+1", parsed as an
			// assignment against the scene variables, the merged property list and the ontology.
			string expression = action.getProperty()+ "=" + action.getExpression();
			try
			{
				List variables = this.variables;
				this.getProperties();
				var tok1 = new ExpressioTokenizer(expression);
				var exprTok1 = new ExpressioParser(tok1, variables, null, null, this.getProperties(), this.getOntology());
				var exprTok2 = new ActionExpressionParser(tok1, exprTok1);
				List list = exprTok2.ACTION();
				if (list != null && !list.isEmpty()) 
				{
					var expressioAvaluar = new ExpressioAvaluar(this.name);
					expressioAvaluar.avaluar(list, null, null);
					if (this.isMonitoring()) 
					{
						this.informToMonitor(LAST_ACTION, "" + action);
						// A dotted path is reported by its root: "offer.amount" reports property
						// "offer", found through scene, task and agent and reported at whichever
						// level holds it.
						int dot = action.getProperty().IndexOf('.');
						string name = action.getProperty();
						if (dot >= 0) 
						{
							name = name.Substring(0, dot);
						}
						OneValueVariable property = this.getProperty(name);
						this.informModified(property);
					}
				} 
				else if (this.isMonitoring()) 
				{
					this.informToMonitor(LAST_ERROR, "Can't evaluate:" + expression);
				} 
				else 
				{
					java.lang.System.err.println("Can't evaluate:" + expression);
				}
			} 
			catch (System.Exception ex)
			{
				if (this.isMonitoring()) 
				{
					this.informToMonitor(LAST_ERROR, "Can't evaluate:" + expression + "\n because:" + java.lang.Throwable.instancehelper_toString(ex));
				} 
				else 
				{
					java.lang.System.err.println("Can't evaluate:" + expression);
					java.lang.Throwable.instancehelper_printStackTrace(ex);
				}
			}
		}

		/// <summary>
		/// Builds a new list: the scene's own properties, then those of each ReactiveTask ancestor
		/// from nearest outwards, then the agent's. The walk stops at the first parent that is not
		/// a ReactiveTask, and the copy means callers cannot change the scene's own list through
		/// it.
		/// </summary>
		public virtual List getProperties()
		{
			var arrayList = new ArrayList(this.properties);
			var parent = this.myParent;
			while (parent is ReactiveTask) 
			{
				ReactiveTask reactiveTask = (ReactiveTask) parent;
				((List) arrayList).addAll(reactiveTask.properties);
				parent = reactiveTask.getParent();
			}
			if (this.myAgent is ReactiveEIAgent) 
			{
				((List) arrayList).addAll(((ReactiveEIAgent) this.myAgent).properties);
			}
			return arrayList;
		}

		/// <summary>
		/// Returns null before launched sets sceneType, or when the scene type has no dialogical
		/// framework.
		/// </summary>
		protected internal virtual Ontology getOntology()
		{
			Ontology result = null;
			if (this.sceneType != null) 
			{
				DialogicalFramework dialogicalFramework = this.sceneType.getDialogicalFramework();
				if (dialogicalFramework != null) 
				{
					result = dialogicalFramework.getOntology();
				}
			}
			return result;
		}

		/// <summary>
		/// Searches the scene, then the immediate ReactiveTask parent, then the agent; any deeper
		/// search is up to ReactiveTask.getProperty.
		/// </summary>
		protected internal virtual OneValueVariable getProperty(string name)
		{
			var oneValueVariable = this.getSceneProperty(name);
			if (oneValueVariable == null && this.myParent is ReactiveTask) 
			{
				oneValueVariable = ((ReactiveTask) this.myParent).getProperty(name);
			}
			if (oneValueVariable == null && this.myAgent is ReactiveEIAgent) 
			{
				oneValueVariable = ((ReactiveEIAgent) this.myAgent).getProperty(name);
			}
			return oneValueVariable;
		}

		/// <summary>
		/// Reports the new value to the monitor of the level that owns the property: this scene,
		/// else the nearest task ancestor holding it, else the agent, which is told even when it
		/// does not hold it.
		/// </summary>
		protected internal virtual void informModified(OneValueVariable property)
		{
			if (this.properties.contains(property)) 
			{
				this.informToMonitor(property.getName(), java.lang.String.valueOf(property.getValue()));
			} 
			else 
			{
				int informed = 0;
				var parent = this.myParent;
				while (parent is ReactiveTask) 
				{
					ReactiveTask reactiveTask = (ReactiveTask) parent;
					if (reactiveTask.properties.contains(property)) 
					{
						reactiveTask.informToMonitor(property.getName(), java.lang.String.valueOf(property.getValue()));
						informed = 1;
						break;
					}
					parent = reactiveTask.getParent();
				}
				if (informed == 0 && this.myAgent is ReactiveEIAgent) 
				{
					ReactiveEIAgent reactiveEIAgent = (ReactiveEIAgent) this.myAgent;
					reactiveEIAgent.informToMonitor(property.getName(), java.lang.String.valueOf(property.getValue()));
				}
			}
		}

		/// <summary>
		/// A new variable starts unbound and is reported to the monitor as "!name" with the text
		/// "null".
		/// </summary>
		protected internal virtual void addSceneVariable(Variable newVariable)
		{
			var oneValueVariable = new OneValueVariable(newVariable);
			this.variables.add(oneValueVariable);
			if (this.isMonitoring()) 
			{
				this.informToMonitor(BEGIN_VAR + newVariable.getName(), "null");
			}
		}

		/// <summary>
		/// First match by name; varName must not be null, since Equals is called on it.
		/// </summary>
		public virtual OneValueVariable getVariable(string varName)
		{
			for (int i = 0; i < this.variables.size(); i++) 
			{
				OneValueVariable oneValueVariable = (OneValueVariable)this.variables.@get(i);
				if ((varName.Equals(oneValueVariable.getName()))) 
				{
					return oneValueVariable;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns null both when no property is found and when its value is null.
		/// </summary>
		public virtual object getPropertyValue(string name)
		{
			OneValueVariable oneValueVariable = this.getProperty(name);
			if (oneValueVariable != null) 
			{
				return oneValueVariable.getValue();
			}
			return null;
		}

		/// <summary>
		/// Tries patterns in order; a MatchingException means no match and moves on. The first
		/// successful result is returned, and null when no pattern matches or none exist.
		/// </summary>
		protected internal virtual List getMessageVariables(SceneMessage message)
		{
			var count = this.messagePatterns.size();
			for (int i = 0; i < count; i++) 
			{
				SceneMessagePattern sceneMessagePattern = (SceneMessagePattern)this.messagePatterns.@get(i);
				List result;
				try
				{
					result = sceneMessagePattern.matching(message);
				} 
				catch (MatchingException)
				{
					continue;
				}
				return result;
			}
			return null;
		}

		/// <summary>
		/// Parses the expression as a single basic element and evaluates it with the given
		/// bindings. Any failure or empty parse is reported and yields null, the same result as a
		/// valid expression whose value is null.
		/// </summary>
		public virtual object evaluateExpression(string expression, List bindings)
		{
			try
			{
				var bindables = this.variables;
				var exprTok1 = new ExpressioTokenizer(expression);
				var expr = new ExpressioParser(exprTok1, bindables, null, null, this.getProperties(), this.getOntology());
				List listEB = expr.ElementBasic();
				if (listEB != null && !listEB.isEmpty()) 
				{
					var expr2 = new ExpressioAvaluar(this.name);
					return expr2.avaluar(listEB, bindings, null);
				}
				if (this.isMonitoring()) 
				{
					this.informToMonitor(LAST_ERROR, "Can't evaluate:" + expression);
				} 
				else 
				{
					java.lang.System.err.println("Can't evaluate:" + expression);
				}
			} 
			catch (System.Exception ex)
			{
				if (this.isMonitoring()) 
				{
					this.informToMonitor(LAST_ERROR, "Can't evaluate:" + expression + "\n because:" + java.lang.Throwable.instancehelper_toString(ex));
				} 
				else 
				{
					java.lang.System.err.println("Can't evaluate:" + expression);
					java.lang.Throwable.instancehelper_printStackTrace(ex);
				}
			}
			return null;
		}

		/// <summary>
		/// Runs the actions in list order. An action with a precondition runs only if it evaluates
		/// to a java Boolean true, so a false, null, non-boolean or failed evaluation skips it.
		/// Action kinds not handled below are ignored.
		/// </summary>
		public virtual void executeActions(List actions)
		{
			var count = actions.size();
			for (int i = 0; i < count; i++) 
			{
				var a = (ReactiveAction)actions.@get(i);
				bool allowed = true;
				string precondition = a.getPrecondition();
				if (precondition != null) 
				{
					var result = this.evaluateExpression(precondition);
					allowed = (result is java.lang.Boolean && ((java.lang.Boolean)result).booleanValue());
				}
				if (allowed) 
				{
					if (a is SayMessageAction) 
					{
						var sayMessageAction = (SayMessageAction)a;
						try
						{
							// An IllegalStateException from say is reported or printed and the
							// loop moves on to the next action.
							this.say(sayMessageAction.getSceneMessage(this));
							if (this.isMonitoring()) 
							{
								this.informToMonitor(LAST_ACTION, "" + a);
								continue;
							}
							continue;
						} 
						catch (java.lang.IllegalStateException ex)
						{
							if (this.isMonitoring()) 
							{
								this.informToMonitor(LAST_ERROR, java.lang.Throwable.instancehelper_toString(ex));
								continue;
							}
							java.lang.Throwable.instancehelper_printStackTrace(ex);
							continue;
						}
					}
                
					if (a is ExitSceneAction) 
					{
						// Actions after an exit in the same list still run.
						this.exit();
						if (this.isMonitoring()) 
						{
							this.informToMonitor(LAST_ACTION, "" + a);
						}
					} 
					else if (a is StayAndGoAction) 
					{
						this.stayAndGo();
						if (this.isMonitoring()) 
						{
							this.informToMonitor(LAST_ACTION, "" + a);
						}
					} 
					else if (a is SetPropertyAction) 
					{
						this.executeAction((SetPropertyAction)a);
					} 
					else if (a is TimerAction) 
					{
						var ta = (TimerAction)a;
						// The delay must evaluate to a java Number, truncated by longValue, so 2.5
						// gives 2; any other result starts no timer and reports nothing. Each
						// TimerAction starts its own independent Timer.
						var delay = this.evaluateExpression(ta.getTimeExpression());
						if (delay is java.lang.Number) 
						{
							new Timer(this, ((java.lang.Number)delay).longValue(), this).start();
							if (this.isMonitoring()) 
							{
								this.informToMonitor(LAST_ACTION, "" + a);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// A variable of that name shadows a property, even while its value is still null; only a
		/// missing variable falls back to the properties.
		/// </summary>
		public virtual object getVariableValue(string varName)
		{
			OneValueVariable oneValueVariable = this.getVariable(varName);
			if (oneValueVariable != null) 
			{
				return oneValueVariable.getValue();
			}
			return this.getPropertyValue(varName);
		}


		/// <summary>
		/// Returns the live list, unlike getProperties, so changes made by the caller affect the
		/// scene.
		/// </summary>
		public virtual List getVariables()
		{
			return this.variables;
		}

		/// <summary>
		/// Reuses one IllocutionPatternMatcher built on the first pattern, re-pointing it for each
		/// later one, and returns the first pattern in launch order that matches. It returns null
		/// when nothing matches or there are no patterns.
		/// </summary>
		public virtual SceneMessagePattern getMatchingPattern(Pattern pattern) 
		{
			var count = messagePatterns.size();
			if (count > 0) 
			{
				SceneMessagePattern sceneMessagePattern = (SceneMessagePattern)messagePatterns.@get(0);
				var illocutionPatternMatcher = new IllocutionPatternMatcher(sceneMessagePattern);
				if (illocutionPatternMatcher.matching(pattern)) 
				{
					return sceneMessagePattern;
				}
				int i = 1;
				while (i < count) 
				{
					sceneMessagePattern = (SceneMessagePattern)this.messagePatterns.@get(i);
					illocutionPatternMatcher.setPattern(sceneMessagePattern.getPattern());
					if (illocutionPatternMatcher.matching(pattern)) 
					{
						return sceneMessagePattern;
					}
					i++;
				}
            }
            return null;
		}


	}
}
