/*
 * Translates one scene of a loaded eInstitution into LCC-style clause text. toTransitions walks
 * the scene's arcs and turns each message action into a Transition holding the source and target
 * states, the sender and receiver roles and variables, a message term and getValues constraints.
 * It uses extractVariables to pull variable and bound names out of patterns. transitionToLcc then
 * groups those transitions into one clause per role and state, with sends written as => and
 * receives as <=, and writes the clauses out. main loads the file, picks a scene and runs both
 * steps in that order, while store writes the transitions as XML instead.
 */
using System;
using es.quatavan.welvinia.melbevan.common.formatters;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;
using es.quatavan.welvinia.melbevan.islander.formatters;
using java.util;
using org.jdom;
using org.jdom.output;

namespace es.quatavan.welvinia.melbevan.extras.lcc
{
	public class SceneTypeToTransition
	{
		/// <summary>
		/// One clause being built by transitionToLcc, found again by the pair role and state, whose
		/// clause text grows as " or " alternatives are appended.
		/// </summary>
		public class RoleClause
		{

			public string role;
			public string state;
			public string @params;
			public string clause;

		}

		/// <summary>
		/// Builds one Transition per SceneMessageAction, in arc order and then action order; other
		/// action kinds are skipped. A null arc list yields an empty list, and any FormatException
		/// discards everything built so far and returns null.
		/// </summary>
		public virtual List toTransitions(SceneType sceneType)
		{
			var formatter = new TypePatternToStringPrologFormatter(
					PatternFactoryImpl.getPatternFactory(),
					InstanceFactoryImpl.getInstanceFactory());

			List transitions = new ArrayList();
			List l = sceneType.getArcs();
			if (l != null)
			{
				int n = l.size();
				for (int i = 0; i < n; i++)
				{
					SceneArc arc = (SceneArc)l.get(i);

					List actions = arc.getArcActions();
					if (actions != null)
					{
						int m = actions.size();
						for (int j = 0; j < m; j++)
						{
							SceneArcAction action = (SceneArcAction)actions.get(j);
							if (action is SceneMessageAction)
							{
								SceneMessageAction ma = (SceneMessageAction)action;

								IllocutionPattern pattern = ma.getMessagePattern();
								// The transition joins the list before its fields are filled, but
								// a format failure returns null, so a half-filled entry is never
								// handed back.
								var transition = new Transition();
								transitions.add(transition);
								transition.source = arc.getSourceState().getName();
								transition.target = arc.getTargetState().getName();

								try
								{

									transition.senderRole = formatter.toString(pattern.getSender().getAgentRole());
									var variables = new ArrayList();
									var bounds = new ArrayList();
									var data = new ArrayList();
									// extractVariables puts variable names in uppercase into
									// variables and bound names in lowercase into bounds; only the
									// first of each is used for the agent.
									this.extractVariables(pattern.getSender().getAgentName(), variables, bounds, data);
									if (!variables.isEmpty())
									{
										transition.senderVar = (string)variables.get(0);
										transition.senderVar = transition.senderVar.ToUpper();
									}
									// A bound wins over a variable, so senderVar ends up lowercase
									// here.
									if (!bounds.isEmpty())
									{
										transition.senderBound = (string)bounds.get(0);
										transition.senderBound = transition.senderBound.ToLower();
										transition.senderVar = transition.senderBound;
									}
									// Only an all-uppercase name, in practice a variable, gets a
									// constraint: variable x with role buyer gives
									// "getValues(Xbuyer)", while bound b stays "b" and adds none.
									if (transition.senderVar != null && transition.senderVar.
										Equals(transition.senderVar.ToUpper()))
									{
										transition.constraint = "getValues(" + transition.senderVar.ToUpper() + transition.senderRole + ")";
									}
									// A sender named by a constant (neither a variable nor a bound)
									// is written by its value.
									if (transition.senderVar == null)
									{
										transition.senderVar = formatter.toString(pattern.getSender().getAgentName());
									}
									// The role is appended to the uppercased name, so x with role
									// buyer becomes Xbuyer and bound b becomes Bbuyer.
									transition.senderVar = transition.senderVar.ToUpper() + transition.senderRole;

									transition.recRole = formatter.toString(pattern.getReceiver().getAgentRole());
									var variables_ = new ArrayList();
									var bounds_ = new ArrayList();
									var data_ = new ArrayList();
									this.extractVariables(pattern.getReceiver().getAgentName(), variables_, bounds_, data_);
									if (!variables_.isEmpty())
									{
										transition.recVar = (string)variables_.get(0);
										transition.recVar = transition.recVar.ToUpper();
									}
									if (!bounds_.isEmpty())
									{
										transition.recBound = (string)bounds_.get(0);
										transition.recBound = transition.recBound.ToLower();
										transition.recVar = transition.recBound;
									}
									// Same rule as for the sender, with the receiver's getValues
									// joined to any sender constraint by ", ".
									if (transition.recVar != null && transition.recVar.
										Equals(transition.recVar.ToUpper()))
									{
										if (transition.constraint != null)
										{
											transition.constraint = transition.constraint + ", getValues(" + transition.recVar.ToUpper() + transition.recRole + ")";
										}
										else
										{
											transition.constraint = "getValues(" + transition.recVar.ToUpper() + transition.recRole + ")";
										}
									}

									// As for the sender: a constant receiver (e.g. "all") is written
									// by its value.
									if (transition.recVar == null)
									{
										transition.recVar = formatter.toString(pattern.getReceiver().getAgentName());
									}
									// Uppercasing first lets a constant receiver spelled in any
									// case match "ALL" below.
									transition.recVar = transition.recVar.ToUpper();

									// ALL keeps no role suffix and is then replaced by the
									// anonymous "_", so the clause addresses any agent of the
									// receiver role.
									if (!("ALL" == transition.recVar))
									{
										transition.recVar = transition.recVar + transition.recRole;
									}

									if (transition.recVar == "ALL")
									{
										transition.recVar = "_";
									}

									// Default message: particle and fully formatted content; kept
									// only when the branches below do not replace it.
									transition.message = pattern.getIllocutionParticle() +
										 "(" + formatter.toString(pattern.getContent()) + ")";

									transition.messageVariables = new ArrayList();
									transition.messageBounds = new ArrayList();
									var attributes = new ArrayList();

									// attributes receives extractVariables' tag trail, so
									// attributes[0] tells the kind of the top-level content
									// pattern and, for a function, attributes[1] is its name.
									this.extractVariables(pattern.getContent(),
											transition.messageVariables,
											transition.messageBounds, attributes);
									var boundmayus = new ArrayList();
									for (var i1 = 0; i1 < transition.messageBounds.size(); i1++)
									{
										boundmayus.add(((string)transition.messageBounds.get(i1)).ToUpper());
									}

									// For a function pattern the message is rebuilt from the
									// function name and the names found, using each list's string
									// form; for example variables [X] and bounds [b] give
									// "inform(price([X][B]))" for particle inform.
									if ((string)attributes.get(0) == "3")
									{
										// simple atomic message
										if ((!transition.messageVariables.isEmpty())
												 && (!transition.messageBounds.isEmpty()))
										{
											transition.message = pattern.getIllocutionParticle()
												 + "(" + (string)attributes.get(1) + "(" + transition.messageVariables + boundmayus + ")" + ")";

										}
										else if ((!transition.messageVariables.isEmpty())
												 && (transition.messageBounds.isEmpty()))
										{
											transition.message = pattern.getIllocutionParticle()
												 + "(" + (string)attributes.get(1) + "(" + transition.messageVariables + ")" + ")";

										}
										else if ((transition.messageVariables.isEmpty())
												 && (!transition.messageBounds.isEmpty()))
										{
											transition.message = pattern.getIllocutionParticle()
												 + "(" + (string)attributes.get(1) + "(" + boundmayus + ")" + ")";

										}
										else if ((transition.messageVariables.isEmpty())
												 && (transition.messageBounds.isEmpty()))
										{
											transition.message = pattern.getIllocutionParticle()
												 + "( " + (string)attributes.get(1) + "(" + ")" + ")";
										}

									}
									else
									{
										// For any other top-level pattern, the first variable is
										// used, but when bounds exist they override it with the
										// whole uppercased bound list; with neither, the default
										// message stays.
										if (!transition.messageVariables.isEmpty())
										{
											transition.message = pattern.getIllocutionParticle()
												 + "(" + (string)transition.messageVariables.get(0) + ")";
										}
										if (!transition.messageBounds.isEmpty())
										{
											transition.message = pattern.getIllocutionParticle()
												 + "(" + boundmayus + ")";
										}
									}

									// The whole list of message variables, in its string form,
									// becomes one more getValues term.
									if (!transition.messageVariables.isEmpty())
									{
										if (transition.constraint != null)
										{
											transition.constraint = transition.constraint + ", getValues(" + transition.messageVariables + ")";
										}
										else
										{
											transition.constraint = "getValues(" + transition.messageVariables + ")";
										}
									}


								}
								catch (es.quatavan.welvinia.melbevan.islander.FormatException fe)
								{
									// Only the formatter's FormatException is caught; other
									// exceptions leave this method.
									java.lang.Throwable.instancehelper_printStackTrace(fe);
									return null;
								}


							}
						}
					}
				}
				return transitions;
			}
			return transitions;
		}


		/// <summary>
		/// Merges transitions, in list order, into clauses keyed by role and state and writes them
		/// to writer. Each transition adds a send (=&gt;) alternative for the sender and a receive
		/// (&lt;=) alternative for the receiver, each followed by "then" the role at the target
		/// state when some transition starts there.
		/// </summary>
		public virtual void transitionToLcc(List transitions, java.io.Writer writer)
		{
			var ntransitions = transitions.size();
			// Only the first nclauses entries are created, which bounds how many clauses j may
			// reach.
			var clauses = new RoleClause[100];
			var j = 1;

			var nclauses = 50;
			// Maps a target state to the names known on arriving there, so a later transition
			// leaving that state carries them as its parameters.
			var messagesBound = new HashMap();
			List messagesPre = new ArrayList();
			List messages = new ArrayList();
			var isclause = 0;
			for (var i = 0; i < nclauses; i++)
			{
				clauses[i] = new RoleClause();
			}

			for (var i = 0; i < ntransitions; i++)
			{

				var transition = (Transition)transitions.get(i);
				var chargeBu = ""; var abonamientoBu = ""; var paramsBu = "";
				var transitionClause = "";

				List abonamientoList = new ArrayList();
				// When the source has no entry, messages keeps the list from the previous
				// transition, starting empty.
				if (messagesBound.containsKey(transition.source))
				{
					messages = (List)messagesBound.get(transition.source);
				}
				if (!messages.isEmpty())
				{
					abonamientoList.addAll(messages);

				}

				// Adds each message variable, replacing its lowercase form if that is already
				// listed, so a name seen as a bound earlier is promoted to a variable.
				if (!transition.messageVariables.isEmpty())
				{
					for (var k = 0; k < transition.messageVariables.size(); k++)
					{
						if (!abonamientoList.contains(transition.messageVariables.get(k)))
						{
							if (!abonamientoList.contains(((string)transition.messageVariables.get(k)).ToLower()))
								abonamientoList.add(transition.messageVariables.get(k));
							else
							{
								abonamientoList.remove(((string)transition.messageVariables.get(k)).ToLower());
								abonamientoList.add(transition.messageVariables.get(k));
							}
						}
					}
				}
				// Bounds are added only when neither their own form nor the uppercase form is
				// present, so an existing variable is not duplicated by its bound.
				for (var k = 0; k < transition.messageBounds.size(); k++)
				{
					if (!abonamientoList.contains(transition.messageBounds.get(k))
						 && !abonamientoList.contains(((string)transition.messageBounds.get(k)).ToUpper()))
					{
						abonamientoList.add(transition.messageBounds.get(k));
					}

				}
				// Appends a send alternative to every existing clause of the sender role at the
				// source state; isclause records whether any matched.
				for (var k = 0; k < j; k++)
				{
					// left part
					if (transition.senderRole.Equals(clauses[k].role)
						 && transition.source.Equals(clauses[k].state))
					{

						chargeBu = transition.message
							 + " => " + "a( " + transition.recRole + "(" + transition.source + ", " + messages + ")" + " , "
							 + transition.recVar + ")" + "\n\t\t\t\t\t" + "<- " + transition.constraint;
						// Finds whether any transition leaves the target state; if none, no "then"
						// continuation is added and the alternative ends the clause.
						for (var m = 0; m < ntransitions; m++)
						{
							// right part
							if (transition.target.Equals(((Transition)transitions.get(m)).source))
							{
								abonamientoBu = "\n\t\t\t\t\t" + " then a( " + transition.senderRole + "(" + transition.target + ", " + abonamientoList + ")" + " , " + transition.senderVar + " )";
								break;
							}
						}
						transitionClause = transitionClause + "\n " + "\t\t\t\t\t" + " or " + "\n\t\t\t\t\t" + chargeBu + abonamientoBu;
						clauses[k].clause = clauses[k].clause + transitionClause;
						isclause++;
					}
				}

				// new left part context different sender roles but same message
				// transition
				if (isclause == 0)
				{
					// No clause matched, so a new one starts at index j with the head
					// "a(senderRole(source, messages), senderVar) ::" followed by the send.
					chargeBu = transition.message
						 + " => " + "a( " + transition.recRole + "(" + transition.source + ", "
						 + messages + ")" + " , " + transition.recVar + ") "
						 + "\n\t\t\t\t\t" + "<- " + transition.constraint;

					for (var m = 0; m < ntransitions; m++)
					{
						// new right part context
						if (transition.target.Equals(((Transition)transitions.get(m)).source))
						{
							abonamientoBu = "\n\t\t\t\t\t" + " then "
								 + " a( " + transition.senderRole + "(" + transition.target + ", " + abonamientoList + ")"
								 + " , " + transition.senderVar + " )";
							break;
						}
					}
					paramsBu = "a( " + transition.senderRole + "(" + transition.source + ", " + messages + ")"
						 + " , " + transition.senderVar + " )";
					transitionClause = paramsBu + "\t :: \t"
						 + chargeBu + abonamientoBu;
					clauses[j].clause = transitionClause;
					clauses[j].role = transition.senderRole;
					clauses[j].state = transition.source;
					j++;

				}
				// right part context
				transitionClause = abonamientoBu = "";
				// Resetting here keeps the sender's continuation and match count out of the
				// receiver pass.
				isclause = 0;

				// This loop also sees a clause just created for the sender, so when both roles are
				// equal the receive is appended to that same clause.
				for (var k = 0; k < j; k++)
				{
					if (transition.recRole.Equals(clauses[k].role)
						 && transition.source.Equals(clauses[k].state))
					{
						isclause++;
						// Existing receiver clauses list abonamientoList as the sender's
						// parameters, while a new clause below uses messages.
						chargeBu = transition.message
							 + " <= " + "a( " + transition.senderRole + "(" + transition.source + ", " + abonamientoList + ")"
							 + " , " + transition.senderVar + ") ";
						for (var m = 0; m < ntransitions; m++)
						{
							if (transition.target.Equals(((Transition)transitions.get(m)).source))
							{
								abonamientoBu = "\n\t\t\t\t\t" + " then a( " + transition.recRole + "(" + transition.target + ", " + abonamientoList + ")"
									 + " , " + transition.recVar + " )";
								break;
							}
						}
						transitionClause = transitionClause + "\n " + "\t\t\t\t\t" + " or " + "\n\t\t\t\t\t" + chargeBu + abonamientoBu;
						clauses[k].clause = clauses[k].clause + transitionClause;

					}

				}
				if (isclause == 0)
				{
					chargeBu = transition.message
						 + " <= " + "a( " + transition.senderRole + "(" + transition.source + ", "
						 + messages + ")" + " , " + transition.senderVar + ") ";
					for (var m = 0; m < ntransitions; m++)
					{
						if (transition.target.Equals(((Transition)transitions.get(m)).source))
						{
							abonamientoBu = "\n\t\t\t\t\t" + " then a( " + transition.recRole + "(" + transition.target + ", " + abonamientoList + ")"
								 + " , " + transition.recVar + " )";
							break;
						}
					}
					paramsBu = "a( " + transition.recRole + "(" + transition.source + ", " + messages + ")"
						 + " , " + transition.recVar + " )";
					transitionClause = paramsBu + "\t :: \t" + chargeBu + abonamientoBu;
					clauses[j].clause = transitionClause;
					clauses[j].role = transition.recRole;
					clauses[j].state = transition.source;
					j++;

				}

				// Records what is known on reaching the target for later transitions that leave
				// it; a state reached twice keeps only the last list.
				messagesPre = abonamientoList;

				messagesBound.put(transition.target, messagesPre);

				isclause = 0;
			}

			// Index 0 never receives a clause because j starts at 1, so clauses[1] to
			// clauses[j-1] reach the writer.
			for (var ii = 1; ii < j; ii++)
			{
				writer.write(clauses[ii].clause);
				writer.write("\n");
			}
		}

		/// <summary>
		/// Wraps text as the content of a new element named eltName.
		/// </summary>
		private Element buildElement(string eltName, string eltContent)
		{
			var element = new Element(eltName);
			element.addContent(eltContent);
			return element;
		}

		/// <summary>
		/// Serialises the eight scalar fields of a transition as child elements; messageVariables,
		/// messageBounds and the bound fields are not written.
		/// </summary>
		private Element toElement(Transition transition)
		{
			var element = new Element("Transition");

			element.addContent(this.buildElement("source", transition.source));
			element.addContent(this.buildElement("target", transition.target));
			element.addContent(this.buildElement("senderRole", transition.senderRole));
			element.addContent(this.buildElement("senderVar", transition.senderVar));
			element.addContent(this.buildElement("recRole", transition.recRole));
			element.addContent(this.buildElement("recVar", transition.recVar));
			element.addContent(this.buildElement("message", transition.message));
			element.addContent(this.buildElement("constraint", transition.constraint));

			return element;
		}


		/// <summary>
		/// Walks a pattern depth-first, adding uppercase variable names to variables, lowercase
		/// bound names to bounds, and a tag trail to data ("4" marks a list, beside the codes
		/// described below). It returns the number of variables, bounds and function names found;
		/// for price(x, b), data gets "3", "price", "5", "x", "1", "b", variables [X], bounds [b],
		/// and the result is 3.
		/// </summary>
		protected internal virtual int extractVariables(TypePattern pattern, List variables, List bounds, List data)
		{

			// por cada pattern mete en variable un "1" si es bound pattern, un "2" si es data type pattern, un
			// "3" si es  function type pattern, y un "5" si es variable pattern 
			if (pattern is BoundPattern)
			{
				data.add("1");
				var bpattern = (BoundPattern)pattern;
				try
				{
					// A null name makes ToLower throw; the catch leaves bounds untouched, data
					// holding only the tag, and the pattern still counts 1.
					bounds.add(bpattern.getVariableName().ToLower());
					data.add(bpattern.getVariableName());
				}
				catch (NullReferenceException)
				{
					Console.WriteLine("null ptr ");
				}
				return 1;
			}
			if (pattern is DataTypePattern)
			{
				data.add("2");
				var count = 0;
				var dpattern = (DataTypePattern)pattern;
				var keys = dpattern.getElementKeys();
				int n = keys.Length;
				for (var i = 0; i < n; i++)
				{
					var key = keys[i];
					TypePattern val = dpattern.getElementPattern(key);
					// Element keys are visited in array order, which sets the order of names in
					// the output lists.
					count += this.extractVariables(val, variables, bounds, data);
				}
				return count;
			}
			if (pattern is FunctionTypePattern)
			{
				data.add("3");
				var count = 0;
				var fpattern = (FunctionTypePattern)pattern;
				data.add(fpattern.getFunctionName());
				count += 1;
				var args = fpattern.getArgumentPatterns().iterator();
				while (args.hasNext())
				{
					var arg = args.next();
					count += this.extractVariables((TypePattern)arg, variables, bounds, data);
				}
				return count;
			}
			if (pattern is ListPattern)
			{
				data.add("4");
				var count = 0;
				var lpattern = (ListPattern)pattern;
				var elems = lpattern.getElementPatterns().iterator();
				while (elems.hasNext())
				{
					var elem = elems.next();
					count += this.extractVariables((TypePattern)elem, variables, bounds, data);
				}
				return count;
			}
			if (pattern is VariablePattern)
			{
				data.add("5");
				var vpattern = (VariablePattern)pattern;
				try
				{
					variables.add(vpattern.getVariableName().ToUpper());
					data.add(vpattern.getVariableName());
				}
				catch (NullReferenceException)
				{
					Console.WriteLine("null ptr ");
				}
				return 1;
			}
			// Patterns of any other kind add nothing and count 0.
			return 0;
		}

		/// <summary>
		/// argv[0] is the eInstitution file and the optional argv[1] a scene name; without it the
		/// first scene is converted. Each failure prints a message and exits with status 1.
		/// </summary>
		public static void main(params string[] argv)
		{
			if (argv.Length == 0)
			{
				Console.Error.WriteLine("No eInstitution file defined.");
				Environment.Exit(1);
			}

			var eif = new XMLEInstitutionFormatter(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
			var inst = eif.load(argv[0]);
			if (inst == null)
			{
				Console.Error.WriteLine("Could not read the eInstitution file.");
				Environment.Exit(1);
			}
			var scenes = inst.getSceneTypes();
			if (scenes == null)
			{
				Console.Error.WriteLine("The eInstitution does not have scenes.");
				Environment.Exit(1);
			}
			SceneType scene;
			if (argv.Length > 1)
			{
				scene = inst.getSceneType(argv[1]);
				if (scene == null)
				{
					Console.Error.WriteLine("The scene undefined in the eInstitution.");
					Environment.Exit(1);
				}
			}
			else
			{
				// The list is not checked for being empty before taking its first scene.
				scene = (SceneType)scenes.get(0);
			}

			try
			{
				var translator = new SceneTypeToTransition();
				var transitions = translator.toTransitions(scene);

				// The output file is named after the scene with an .lcc extension; a null list
				// from toTransitions fails inside transitionToLcc and lands in the catch, exiting
				// with 1.
				var writer = new java.io.PrintWriter(scene.getName() + ".lcc");
				translator.transitionToLcc(transitions, writer);
				writer.close();
				Environment.Exit(0);
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine("Could not convert or store the conversion.");
				java.lang.Throwable.instancehelper_printStackTrace(ex);
				Environment.Exit(1);
			}
		}

		/// <summary>
		/// Writes the transitions under an LCCTransitions root as pretty-printed UTF-8 XML into
		/// file, returning true on success; any exception is printed and gives false.
		/// </summary>
		public virtual bool store(List transitions, java.io.File file)
		{
			var transitionsXML = new Element("LCCTransitions");

			var it = transitions.iterator();
			while (it.hasNext())
			{
				var transition = (Transition)it.next();
				transitionsXML.addContent(this.toElement(transition));
			}

			var doc = new Document(transitionsXML);

			try
			{
				var fileStream = new java.io.FileOutputStream(file);
				var streamWriter = new java.io.OutputStreamWriter(fileStream, "UTF-8");
				var printWriter = new java.io.PrintWriter(streamWriter);
				var outputter = new XMLOutputter(Format.getPrettyFormat());
				outputter.output(doc, printWriter);
				// Closing the PrintWriter flushes the XML through to the file stream; on the
				// exception path the streams are not closed here.
				printWriter.close();
				return true;
			}
			catch (Exception ex)
			{
				java.lang.Throwable.instancehelper_printStackTrace(ex);
				return false;
			}
		}
	}

}
