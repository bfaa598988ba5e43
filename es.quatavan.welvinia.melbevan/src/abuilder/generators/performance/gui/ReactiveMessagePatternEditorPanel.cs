using System;
using System.Collections;
using System.Diagnostics;
using System.Text;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	using IllocutionPattern = es.quatavan.welvinia.melbevan.common.model.IllocutionPattern;
	using PatternFactoryImpl = es.quatavan.welvinia.melbevan.common.model.impl.PatternFactoryImpl;
	using AgentPattern = es.quatavan.welvinia.melbevan.common.model.AgentPattern;
	using TypePattern = es.quatavan.welvinia.melbevan.common.model.TypePattern;
	using VariablePattern = es.quatavan.welvinia.melbevan.common.model.VariablePattern;
	using BoundPattern = es.quatavan.welvinia.melbevan.common.model.BoundPattern;
	using InstancePattern = es.quatavan.welvinia.melbevan.common.model.InstancePattern;
	using SceneArc = es.quatavan.welvinia.melbevan.common.model.SceneArc;
	using SceneArcAction = es.quatavan.welvinia.melbevan.common.model.SceneArcAction;
	using SceneMessageAction = es.quatavan.welvinia.melbevan.common.model.SceneMessageAction;
	using SceneType = es.quatavan.welvinia.melbevan.common.model.SceneType;
	using DialogicalFramework = es.quatavan.welvinia.melbevan.common.model.DialogicalFramework;
	using InstanceFactoryImpl = es.quatavan.welvinia.melbevan.common.model.impl.InstanceFactoryImpl;
	using IllocutionPatternImpl = es.quatavan.welvinia.melbevan.common.model.impl.IllocutionPatternImpl;
	using FormatException = es.quatavan.welvinia.melbevan.islander.FormatException;
	using TypePatternToStringFormatter = es.quatavan.welvinia.melbevan.islander.formatters.TypePatternToStringFormatter;
	using TypePatternToStringLispFormatter = es.quatavan.welvinia.melbevan.islander.formatters.TypePatternToStringLispFormatter;
	using TypePatternToStringPrologFormatter = es.quatavan.welvinia.melbevan.islander.formatters.TypePatternToStringPrologFormatter;
	using ReactiveMessagePattern = es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.ReactiveMessagePattern;
	using ButtonedTablePanel = es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel;
	using ButtonedTablePanelModel = es.quatavan.welvinia.renvilor.gui.ButtonedTablePanelModel;
	using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;
	using ArrayList = java.util.ArrayList;
	using Collections = java.util.Collections;
	using List = java.util.List;
	using Vector = java.util.Vector;
	using IllegalArgumentException = java.lang.IllegalArgumentException;
	using ActionEvent = java.awt.@event.ActionEvent;
	using ComponentListener = java.awt.@event.ComponentListener;
	using Component = java.awt.Component;
	using GridBagConstraints = java.awt.GridBagConstraints;
	using ActionListener = java.awt.@event.ActionListener;
	using ListCellRenderer = javax.swing.ListCellRenderer;
	using JComboBox = javax.swing.JComboBox;
	using JComponent = javax.swing.JComponent;
	using JLabel = javax.swing.JLabel;
	using JList = javax.swing.JList;
	using BasicComboBoxRenderer = javax.swing.plaf.basic.BasicComboBoxRenderer;
	/// <summary>
	/// <para>A concrete <code>JPanel</code> with support to edition of
	/// Reactive Message Patterns.</para>
	/// 
	/// <para>Principales properties:</para>
	/// 
	/// <ul><li><para>The DialogicalFramework language for showing paterns.</para></li>
	/// <li><para>The entire SceneType to obtain messages entered and exiting.</para></li>
	/// <li><para>The role to control messages entered and exiting</para></li></ul>
	/// 
	/// <para>The principal updating options are:</para>
	/// 
	/// <ul><li><para>update Possible Pattern of Messages (client the ScreenType could
	/// be modified)</para></li>
	/// <li><para>set the Model with a different model.</para></li></ul>
	/// </summary>
	/// <seealso cref="es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.ReactiveMessagePattern" />
	[Serializable]
	public class ReactiveMessagePatternEditorPanel : ButtonedTablePanel
	{
		/// <summary>
		/// <para>This is an internal renderer class for the combo boxes of this edit panel,
		/// that format the <code>TypePattern</code> as Prolog o LISP type pattern depending of the
		/// Scene.</para>
		/// </summary>
		[Serializable]
		public class ComboBoxesRenderer : BasicComboBoxRenderer
		{
			// The formatter methods for TypePattern
			protected internal TypePatternToStringFormatter formatter;
			
			/// <summary>
			/// <para>The returned string value ofthe typePattern.</para>
			/// </summary>
			/// <param name="pattern">the typePattern</param>
			/// <returns>The format pattern</returns>
			/// <exception cref="IllegalArgumentException">When the formatter doesn't known how to format the pattern.</exception>
			protected internal virtual string toString(TypePattern pattern)
			{
				try
				{
					return formatter.toString(pattern);
				}
				catch (FormatException e)
				{
					// The format error is wrapped in an unchecked Java exception so that it can
					// leave the Swing renderer call, and it keeps the original as its cause.
					IllegalArgumentException iae = new IllegalArgumentException("Can't render the pattern.");
					iae.initCause(e);
					throw iae;
				}
			}
			
			/// <summary>
			/// <para>Default constructor of <code>ComboBoxesRenderer</code>.</para>
			/// 
			/// <para>Principal properties:</para>
			/// 
			/// <ul><li><para>The rmpep container.</para></li>
			/// <li><para>The SceneType for the formatter languages.</para></li></ul>
			/// </summary>
			/// <param name="rmpep">Reactive Message Pattern</param>
			/// <param name="sceneType">The Scene Type</param>
			public ComboBoxesRenderer(ReactiveMessagePatternEditorPanel rmpep, SceneType sceneType) : base()
			{
                this.rmpep = rmpep;
				formatter = null;
				
				if (sceneType != null)
				{
					DialogicalFramework df = sceneType.getDialogicalFramework();
					
					// 2 is the LISP language
					if (df != null && df.getLanguage() == 2)
					{
						formatter = new TypePatternToStringLispFormatter(PatternFactoryImpl.getPatternFactory(), InstanceFactoryImpl.getInstanceFactory());
					}
					else
					{
						formatter = new TypePatternToStringPrologFormatter(PatternFactoryImpl.getPatternFactory(), InstanceFactoryImpl.getInstanceFactory());
					}
				}
				
				// Without a scene type the boxes fall back to Prolog syntax.
				if (formatter == null)
				{
					formatter = new TypePatternToStringPrologFormatter(PatternFactoryImpl.getPatternFactory(), InstanceFactoryImpl.getInstanceFactory());
				}
			}
			
			/// <summary>
			/// <para>Overriden method to render the elements inside of combo boxes.</para>
			/// </summary>
			/// <param name="list">the related <code>JList</code>.</param>
			/// <param name="value">the value to return.</param>
			/// <param name="index">the cell index.</param>
			/// <param name="isSelected">is the element selected?</param>
			/// <param name="cellHasFocus">does the cell have the focus?</param>
			/// <returns>The component used for rendering the object.</returns>
			/// <exception cref="IllegalArgumentException">When the formatter doesn't known how to format the value object.</exception>
			public override Component getListCellRendererComponent(JList list, object value, int index, bool isSelected, bool cellHasFocus)
			{
				// The base call sets the colours and the selection state. The text is overwritten
				// afterwards according to the value's type.
				base.getListCellRendererComponent(list, value, index, isSelected, cellHasFocus);
				
				if (value == null)
				{
					setText("");
				}
				else if (value is string)
				{
					setText((string) value);
				}
				else if (value is AgentPattern)
				{
					// An agent pattern is shown as "(name role)", with each part formatted in the
					// scene's syntax.
					AgentPattern agentPattern = (AgentPattern) value;
					StringBuilder sb = new StringBuilder();
					sb.Append("(");
					sb.Append(toString(agentPattern.getAgentName()));
					sb.Append(" ");
					sb.Append(toString(agentPattern.getAgentRole()));
					sb.Append(")");
					setText(sb.ToString());
				}
				else if (value is TypePattern)
				{
					setText(toString((TypePattern) value));
				}
				else
				{
					// Only null, strings, agent patterns and type patterns are expected in these
					// boxes. Anything else ends rendering with an exception.
					throw new IllegalArgumentException("Doesn't known how to render :" + value);
				}
				
				return this;
			}

            internal ReactiveMessagePatternEditorPanel rmpep;
		}
		
		/// <summary>
		/// <para>The principal <code>ReactiveMessagePatternEditorPanelModel</code>
		/// data.</para>
		/// </summary>
		protected internal ReactiveMessagePatternEditorPanelModel model;
		
		/// <summary>
		/// <para>The illocution particle <code>JLabel</code> reference.</para>
		/// </summary>
		protected internal JLabel messageParticle;
		
		/// <summary>
		/// <para>The message sender <code>JLabel</code> reference.</para>
		/// </summary>
		protected internal JLabel messageSender;
		
		/// <summary>
		/// <para>The message receiver <code>JLabel</code> reference.</para>
		/// </summary>
		protected internal JLabel messageReceiver;
		
		/// <summary>
		/// <para>The message content <code>JLabel</code> reference.</para>
		/// </summary>
		protected internal JLabel messageContent;
		
		/// <summary>
		/// <para>The <code>IllocutionPattern</code> of <code>ReactiveMessagePattern</code>.</para>
		/// </summary>
		protected internal List possibleMessagePatterns;
		
		/// <summary>
		/// <para>This method has to be verify that the <code>CellEditor</code> is not
		/// editing anymore and do anything that need to be done last.</para>
		/// </summary>
		public override void  stopEditing()
		{
			// The base class finishes editing first. The combo selections are then written into
			// the model's pattern, replacing whatever pattern was stored before.
			base.stopEditing();
			model.getMessagePattern().setIllocutionPattern(getSelectedMessagePattern());
		}
		
		/// <summary>
		/// <para>Revise and update the <code>possibleMessagePatterns</code> property using
		/// the parameters.</para>
		/// </summary>
		/// <param name="sceneType">the arcs avaible in the scene.</param>
		/// <param name="role">the role of receiver messages pattern or the emisor message
		/// pattern.</param>
		/// <param name="sendPatterns">this boolean indicate if we have to use the sender
		/// message pattern of the arc, or the receiver message pattern.</param>
		public virtual void  upDatePossiblePatternMessages(SceneType sceneType, string role, bool sendPatterns)
		{
			// The flag is kept as 1 or 0 and tested against zero below, so true selects patterns
			// by their sender and false by their receiver.
			int sendPatternsInd = (sendPatterns)?1:0;
			// The list is emptied first, so a call with a null scene or a scene without arcs
			// leaves no possible patterns, and the combo boxes then show only the empty entry.
			possibleMessagePatterns.clear();

			if (sceneType != null)
			{
				List sceneArcList = sceneType.getArcs();

				if (sceneArcList != null && !sceneArcList.isEmpty())
				{
					int sceneArcListLength = sceneArcList.size();

					for (int i = 0; i < sceneArcListLength; i++)
					{
						int j = 0; // initializing

						SceneArc sceneArc = (SceneArc) sceneArcList.get(i);

						List arcActionList = sceneArc.getArcActions();

						if (arcActionList != null && !arcActionList.isEmpty())
						{
							int arcActionListLength = arcActionList.size();

							for (j = 0; j < arcActionListLength; j++)
							{
								// Should be only messages in here
								SceneArcAction arcAction = (SceneArcAction) arcActionList.get(j);

								// Arc actions that are not message actions are skipped. A message
								// action without a pattern is skipped too, so neither can put a
								// null into the list.
								if (arcAction is SceneMessageAction)
								{
									SceneMessageAction sceneAction = (SceneMessageAction) arcAction;

									IllocutionPattern illocutionPattern = sceneAction.getMessagePattern();

									if (illocutionPattern != null)
									{
										// canMatch also returns true when the role or the agent
										// pattern is missing. A pattern whose sender or receiver
										// is unconstrained is therefore always offered.
										if ((sendPatternsInd != 0 && canMatch(role, illocutionPattern.getSender())) || (sendPatternsInd == 0 && canMatch(role, illocutionPattern.getReceiver())))
										{
											possibleMessagePatterns.add(illocutionPattern);
										}
									}

								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Sets the model for this panel. The old model is discharged and
		/// with the new model this <code>ReactiveMessagePatternEditorPanel</code>
		/// is updated and refreshed.
		/// </summary>
		/// <param name="model">the new model</param>
		public override void setModel(ButtonedTablePanelModel model)
		{
			// Setting the same model instance again does nothing, so the combo boxes and the
			// current selection are not rebuilt.
			if (!ReferenceEquals(this.model, model))
			{
				this.model = (ReactiveMessagePatternEditorPanelModel) model;
				base.setModel(model);
				
				IllocutionPattern illocutionPattern = null;
				
				if (this.model != null)
				{
					// Read the stored pattern before the combo boxes are cleared. It is the only
					// record of the selection once clearComboBoxes has reset every box.
					ReactiveMessagePattern rmp = this.model.getMessagePattern();
					
					if (rmp != null)
					{
						illocutionPattern = rmp.getIllocutionPattern();
					}
				}
				
				// Listeners are removed so that clearing the boxes fires no ActionEvent back into
				// actionPerformed. changedParticle subscribes them again when it finishes.
				unsubscribeActionEvents();
				
				clearComboBoxes();

				// With every box cleared, the selection read inside changedParticle is all nulls.
				// Each box is then filled with every value from the possible patterns.
				changedParticle();
				
				if (illocutionPattern != null)
				{
					// changedParticle has subscribed the listeners again. They are removed once
					// more so that selecting the stored pattern does not start the cascade of
					// changedX calls.
					unsubscribeActionEvents();
					
					setSelectedMessagePattern(illocutionPattern);

					subscribeActionEvents();
				}
			}
		}
		
		/// <summary>
		/// <para>Sets the renderes of the combo boxes.</para>
		/// </summary>
		/// <param name="sceneType">Scene Type.</param>
		protected internal virtual void  setRenderToComboBoxes(SceneType sceneType)
		{
			// One renderer instance is shared by all four boxes. The Prolog or LISP syntax is
			// fixed by the scene type given here.
			ComboBoxesRenderer renderer = new ComboBoxesRenderer(this, sceneType);


			JComboBox comboBox = (JComboBox) messageParticle.getLabelFor();
			comboBox.setRenderer(renderer);

			comboBox = (JComboBox) messageSender.getLabelFor();
			comboBox.setRenderer(renderer);

			comboBox = (JComboBox) messageReceiver.getLabelFor();
			comboBox.setRenderer(renderer);

			comboBox = (JComboBox) messageContent.getLabelFor();
			comboBox.setRenderer(renderer);

		}
		
		/// <summary>
		/// <para>Default constructor of this </para>
		/// <para>abstraction</para>
		/// </summary>
		/// <param name="model">principal model data</param>
		/// <param name="sceneType">Scene Type</param>
		/// <param name="role">Agent Patter role of the activity scene</param>
		/// <param name="sendPatterns">Indicify if we should use the sender patterns or the
		/// receiver patterns</param>
		public ReactiveMessagePatternEditorPanel(ReactiveMessagePatternEditorPanelModel model, SceneType sceneType, string role, bool sendPatterns)
		{
			int sendPatternsInd = (sendPatterns)?1:0;

			// The list is synchronized because changedX iterates it while holding its lock. It
			// must exist before upDatePossiblePatternMessages runs, because that method clears it.
			possibleMessagePatterns = Collections.synchronizedList(new ArrayList(0));

            // WARNING: Update the possiblePatternsMessages before setting the model
            upDatePossiblePatternMessages(sceneType, role, sendPatternsInd != 0);
			
			// setModel fills the combo boxes from possibleMessagePatterns, so that list must
			// already be filled, as the warning above says.
			setModel(model);

            setRenderToComboBoxes(sceneType);
		}
		
		/// <summary>
		/// <para>Initially method calls all methods need to set up this object.</para>
		/// </summary>
		/// <param name="constraints">the GridBagConstraint object</param>
		protected internal virtual void  buildPatternComponents(GridBagConstraints constraints)
		{
			messageParticle = new JLabel();

			JComboBox auxComboBox = new JComboBox();
			auxComboBox.addActionListener(this);

			// Each combo box is reached only through its label's getLabelFor. Every later method
			// depends on this link, so a label must never be left without one.
			messageParticle.setLabelFor(auxComboBox);
			constraints.weightx = 0;
			constraints.weighty = 0;
			constraints.gridx = 0;
			constraints.gridy++;
			add(messageParticle, constraints);
			
			constraints.weightx = 1;
			constraints.gridx++;
			add(auxComboBox, constraints);


			messageSender = new JLabel();

			auxComboBox = new JComboBox();
			auxComboBox.addActionListener(this);
			messageSender.setLabelFor(auxComboBox);
			constraints.weightx = 0;
			constraints.gridx = 0;
			constraints.gridy++;
			add(messageSender, constraints);
			
			constraints.weightx = 1;
			constraints.gridx++;
			add(auxComboBox, constraints);


			messageReceiver = new JLabel();

			auxComboBox = new JComboBox();
			auxComboBox.addActionListener(this);
			messageReceiver.setLabelFor(auxComboBox);
			constraints.weightx = 0;
			constraints.gridx = 0;
			constraints.gridy++;
			add(messageReceiver, constraints);
			
			constraints.weightx = 1;
			constraints.gridx++;
			add(auxComboBox, constraints);


			messageContent = new JLabel();

			auxComboBox = new JComboBox();
			auxComboBox.addActionListener(this);
			messageContent.setLabelFor(auxComboBox);
			constraints.weightx = 0;
			constraints.gridx = 0;
			constraints.gridy++;
			add(messageContent, constraints);
			
			constraints.weightx = 1;
			constraints.gridx++;
			add(auxComboBox, constraints);
			
			// The weights are left at 1 so that the components added after this method take the
			// extra space.
			constraints.weightx = 1;
			constraints.weighty = 1;
		}
		
		/// <summary>
		/// <para>To update all properties values of this
		/// <code>ReactiveMessagePattern</code> panel.</para>
		/// </summary>
		protected internal override void  upDateProperties()
		{
			base.upDateProperties();
			
			DoubleResourceBundle properties = getProperties();
			
			messageParticle.setText(properties.getValue("MESSAGE_PARTICLE"));
			messageParticle.setToolTipText(properties.getValue("MESSAGE_PARTICLE_HELP"));
			
			JComboBox jcb = (JComboBox) messageParticle.getLabelFor();
			jcb.setToolTipText(properties.getValue("MESSAGE_PARTICLE_HELP"));
			
			messageSender.setText(properties.getValue("MESSAGE_SENDER"));
			messageSender.setToolTipText(properties.getValue("MESSAGE_SENDER_HELP"));
			
			jcb = (JComboBox) messageSender.getLabelFor();
			jcb.setToolTipText(properties.getValue("MESSAGE_SENDER_HELP"));
			
			messageReceiver.setText(properties.getValue("MESSAGE_RECEIVER"));
			messageReceiver.setToolTipText(properties.getValue("MESSAGE_RECEIVER_HELP"));
			
			jcb = (JComboBox) messageReceiver.getLabelFor();
			jcb.setToolTipText(properties.getValue("MESSAGE_RECEIVER_HELP"));
			
			messageContent.setText(properties.getValue("MESSAGE_CONTENT"));
			messageContent.setToolTipText(properties.getValue("MESSAGE_CONTENT_HELP"));
			
			jcb = (JComboBox) messageContent.getLabelFor();
			jcb.setToolTipText(properties.getValue("MESSAGE_CONTENT_HELP"));
		}
		
		/// <summary>
		/// <para>Checks if the agentPattern can be matched with the role of the
		/// activity scene agent.</para>
		/// </summary>
		/// <param name="role">The role of the activity scene agent.</param>
		/// <param name="agentPattern">The Agent Pattern will be checked.</param>
		/// <returns><code>true</code>If the agentPattern can be matched with the role of the
		/// activity scene agent; <code>false</code> on the contrary.</returns>
		protected internal virtual bool canMatch(string role, AgentPattern agentPattern)
		{
			// A missing role, agent pattern or agent role counts as a match. Nothing is then
			// filtered out instead of everything being rejected.
			if (role == null || agentPattern == null || agentPattern.getAgentRole() == null)
			{
                return true;
			}
			
			TypePattern t = agentPattern.getAgentRole();
			
			// Variables and bound patterns can take any role, so they always match.
			if (t is VariablePattern || t is BoundPattern)
			{
                return true;
			}
			else if (t is InstancePattern)
			{
				object instance = ((InstancePattern) t).getInstance();
				
				// An instance matches when it equals the role, or when it is the literal "all",
				// which matches every role. For example, with role "buyer", the instances "buyer"
				// and "all" match and "seller" does not.
				return (role.Equals(instance) || "all".Equals(instance))?true:false;
			}
			
			// Any other kind of type pattern never matches.
			return false;
		}
		
		/// <summary>
		/// <para>This kind of function are in relation with combobox listeners and the
		/// member variables <code>messageSender</code>, <code>messageReceiver</code>...</para>
		/// </summary>
		protected internal virtual void  unsubscribeActionEvents()
		{
			JComboBox auxComboBox = (JComboBox) messageParticle.getLabelFor();
			auxComboBox.removeActionListener(this);

			auxComboBox = (JComboBox) messageSender.getLabelFor();
			auxComboBox.removeActionListener(this);

			auxComboBox = (JComboBox) messageReceiver.getLabelFor();
			auxComboBox.removeActionListener(this);

			auxComboBox = (JComboBox) messageContent.getLabelFor();
			auxComboBox.removeActionListener(this);
		}
		
		/// <summary>
		/// Every box is left with a single null item at index 0. It stands for "no choice", renders
		/// as an empty string, and is the reason setSelectedMessagePattern tests for two items.
		/// </summary>
		protected internal virtual void  clearComboBoxes()
		{
            JComboBox illParticleComboBox = (JComboBox) messageParticle.getLabelFor();

            illParticleComboBox.removeAllItems();
            // for DefaultValues all comboboxes...
            illParticleComboBox.addItem(null);
            
            JComboBox illSenderComboBox = (JComboBox) messageSender.getLabelFor();

            illSenderComboBox.removeAllItems();
            // for DefaultValues all comboboxes...
            illSenderComboBox.addItem(null);
            
            JComboBox illReceiverComboBox = (JComboBox) messageReceiver.getLabelFor();

            illReceiverComboBox.removeAllItems();
            // for DefaultValues all comboboxes...
            illReceiverComboBox.addItem(null);
            
            JComboBox illContentComboBox = (JComboBox) messageContent.getLabelFor();

            illContentComboBox.removeAllItems();
            // for DefaultValues all comboboxes...
            illContentComboBox.addItem(null);
		}
		
		/// <summary>
		/// <para>Action must be performed with the changed events of the pattern
		/// particles message <code>JComboBox</code> components</para>
		/// </summary>
		protected internal virtual void  changedParticle()
		{
			// Adding items and changing the selection below fire ActionEvents. Without
			// unsubscribing, each change would call changedX again and recurse.
			unsubscribeActionEvents();

			if (!possibleMessagePatterns.isEmpty())
			{
				// The selection must be read before clearComboBoxes, which discards it.
				IllocutionPattern selectedPattern = getSelectedMessagePattern();
				string particle = selectedPattern.getIllocutionParticle();

				clearComboBoxes();

				lock (possibleMessagePatterns)
				{
					int possibleMessagePatternsSize = possibleMessagePatterns.size();

					for (int i = 0; i < possibleMessagePatternsSize; i++)
					{
						IllocutionPattern illocutionPattern = (IllocutionPattern) possibleMessagePatterns.get(i);
						string aux_particle = illocutionPattern.getIllocutionParticle();

						// The particle box always lists every particle, so the user can switch to
						// another one. The other three boxes list only values from patterns that
						// match the chosen particle, or from every pattern when no particle is
						// chosen. For example, the patterns (inform, A, B, x) and (request, A, C,
						// y) with "inform" chosen give particles {null, inform, request}, senders
						// {null, A}, receivers {null, B} and contents {null, x}.
						addParticle(aux_particle);

						if (particle == null || (particle != null && particle.Equals(aux_particle)))
						{
							addSender(illocutionPattern.getSender());
							addReceiver(illocutionPattern.getReceiver());
							addContent(illocutionPattern.getContent());
						}
					}
				}

				// The earlier selection is restored in the refilled boxes. A box whose only real
				// entry is one value then selects it; in the example above, receiver B and content
				// x become selected.
				setSelectedMessagePattern(selectedPattern);
			}
			else
			{
				clearComboBoxes();
			}

			subscribeActionEvents();
		}
		
		/// <summary>
		/// <para>Update the combo boxes with a new value for the
		/// IllocutionPattern.</para>
		/// </summary>
		/// <param name="pattern">the new values for the <code>selectedPattern</code>
		/// property.</param>
		protected internal virtual void  setSelectedMessagePattern(IllocutionPattern pattern)
		{
			// A null pattern becomes an empty IllocutionPattern, so every box selects its null
			// item, unless the box has a single real entry.
			if (pattern == null)
			{
				pattern = new IllocutionPatternImpl();
			}
			
			JComboBox illParticleComboBox = (JComboBox) messageParticle.getLabelFor();

			illParticleComboBox.setSelectedItem(pattern.getIllocutionParticle());
			// Two items means the null placeholder plus exactly one real value. That value is
			// selected, because it is the only choice left.
			if (illParticleComboBox.getItemCount() == 2)
			{
				illParticleComboBox.setSelectedIndex(1);
			}
			
			
			JComboBox illSenderComboBox = (JComboBox) messageSender.getLabelFor();

			illSenderComboBox.setSelectedItem(pattern.getSender());
			if (illSenderComboBox.getItemCount() == 2)
			{
				illSenderComboBox.setSelectedIndex(1);
			}
			
			
			JComboBox illReceiverComboBox = (JComboBox) messageReceiver.getLabelFor();

			illReceiverComboBox.setSelectedItem(pattern.getReceiver());
			if (illReceiverComboBox.getItemCount() == 2)
			{
				illReceiverComboBox.setSelectedIndex(1);
			}
			
			
			JComboBox illContentComboBox = (JComboBox) messageContent.getLabelFor();

			illContentComboBox.setSelectedItem(pattern.getContent());
			if (illContentComboBox.getItemCount() == 2)
			{
				illContentComboBox.setSelectedIndex(1);
			}
		}
		
		/// <summary>
		/// <para>To subscribe action event over each combo box label.</para>
		/// </summary>
		protected internal virtual void  subscribeActionEvents()
		{
			JComboBox auxComboBox = (JComboBox) messageParticle.getLabelFor();
			auxComboBox.addActionListener(this);

			auxComboBox = (JComboBox) messageSender.getLabelFor();
			auxComboBox.addActionListener(this);

			auxComboBox = (JComboBox) messageReceiver.getLabelFor();
			auxComboBox.addActionListener(this);

			auxComboBox = (JComboBox) messageContent.getLabelFor();
			auxComboBox.addActionListener(this);
		}
		
		/// <summary>
		/// <para>To read all information from all combo boxes and assign the correct
		/// <code>IllocutionPattern</code> with the data of all combo boxes.</para>
		/// </summary>
		/// <returns>The selected IllocutionPattern</returns>
		protected internal virtual IllocutionPattern getSelectedMessagePattern()
		{
			// A new pattern is built on every call, so the caller may change it without affecting
			// the combo boxes. A box left on its null item gives null for that part.
			IllocutionPattern selectedPattern = new IllocutionPatternImpl();
			
			JComboBox illParticleComboBox = (JComboBox) messageParticle.getLabelFor();

			selectedPattern.setIllocutionParticle((string) illParticleComboBox.getSelectedItem());
			
			
			JComboBox illSenderComboBox = (JComboBox) messageSender.getLabelFor();

			selectedPattern.setSender((AgentPattern) illSenderComboBox.getSelectedItem());
			
			
			JComboBox illReceiverComboBox = (JComboBox) messageReceiver.getLabelFor();

			selectedPattern.setReceiver((AgentPattern) illReceiverComboBox.getSelectedItem());
			
			
			JComboBox illContentComboBox = (JComboBox) messageContent.getLabelFor();

			selectedPattern.setContent((TypePattern) illContentComboBox.getSelectedItem());
			
			return selectedPattern;
		}
		
		/// <summary>
		/// <para>Action must be performed with the changed events of the pattern
		/// particles message <code>JComboBox</code> components</para>
		/// </summary>
		protected internal virtual void  changedSender()
		{
			unsubscribeActionEvents();

			if (!possibleMessagePatterns.isEmpty())
			{
				// changedSender mirrors changedParticle with the roles swapped. The sender box
				// keeps every sender, and the other three boxes are narrowed to patterns with the
				// chosen sender.
				IllocutionPattern selectedPattern = getSelectedMessagePattern();
				
				AgentPattern senderPattern = selectedPattern.getSender();

				clearComboBoxes();

				lock (possibleMessagePatterns)
				{
					int possibleMessagePatternsSize = possibleMessagePatterns.size();

					for (int i = 0; i < possibleMessagePatternsSize; i++)
					{
						IllocutionPattern illocutionPattern = (IllocutionPattern) possibleMessagePatterns.get(i);
						AgentPattern aux_senderPattern = illocutionPattern.getSender();

						addSender(aux_senderPattern);

						// Senders are compared with Equals, so the narrowing relies on
						// AgentPattern equality and not on identity.
						if (senderPattern == null || (senderPattern != null && senderPattern.Equals(aux_senderPattern)))
						{
							addParticle(illocutionPattern.getIllocutionParticle());
							addReceiver(illocutionPattern.getReceiver());
							addContent(illocutionPattern.getContent());
						}
					}
				}

				setSelectedMessagePattern(selectedPattern);
			}
			else
			{
				clearComboBoxes();
			}

			subscribeActionEvents();
		}
		
		/// <summary>
		/// <para>Action must be performed with the changed events of the pattern
		/// particles message <code>JComboBox</code> components</para>
		/// </summary>
		protected internal virtual void  changedReceiver()
		{
			unsubscribeActionEvents();

			if (!possibleMessagePatterns.isEmpty())
			{
				// changedReceiver mirrors changedParticle. The receiver box keeps every receiver,
				// and the other boxes are narrowed to patterns with the chosen receiver.
				IllocutionPattern selectedPattern = getSelectedMessagePattern();
				
				AgentPattern receiverPattern = selectedPattern.getReceiver();

				clearComboBoxes();

				lock (possibleMessagePatterns)
				{
					int possibleMessagePatternsSize = possibleMessagePatterns.size();

					for (int i = 0; i < possibleMessagePatternsSize; i++)
					{
						IllocutionPattern illocutionPattern = (IllocutionPattern) possibleMessagePatterns.get(i);
						AgentPattern aux_receiverPattern = illocutionPattern.getReceiver();

						addReceiver(aux_receiverPattern);

						if (receiverPattern == null || (receiverPattern != null && receiverPattern.Equals(aux_receiverPattern)))
						{
							addParticle(illocutionPattern.getIllocutionParticle());
							addSender(illocutionPattern.getSender());
							addContent(illocutionPattern.getContent());
						}
					}
				}

				setSelectedMessagePattern(selectedPattern);
			}
			else
			{
				clearComboBoxes();
			}

			subscribeActionEvents();
		}
		
		/// <summary>
		/// <para>Action must be performed with the changed events of the pattern
		/// particles message <code>JComboBox</code> components</para>
		/// </summary>
		protected internal virtual void  changedContent()
		{
			unsubscribeActionEvents();

			if (!possibleMessagePatterns.isEmpty())
			{
				// changedContent mirrors changedParticle. The content box keeps every content, and
				// the other boxes are narrowed to patterns with equal content.
				IllocutionPattern selectedPattern = getSelectedMessagePattern();
				
				TypePattern contentPattern = selectedPattern.getContent();

				clearComboBoxes();

				lock (possibleMessagePatterns)
				{
					int possibleMessagePatternsSize = possibleMessagePatterns.size();

					for (int i = 0; i < possibleMessagePatternsSize; i++)
					{
						IllocutionPattern illocutionPattern = (IllocutionPattern) possibleMessagePatterns.get(i);
						TypePattern aux_contentPattern = illocutionPattern.getContent();

						addContent(aux_contentPattern);

						if (contentPattern == null || (contentPattern != null && contentPattern.Equals(aux_contentPattern)))
						{
							addParticle(illocutionPattern.getIllocutionParticle());
							addSender(illocutionPattern.getSender());
							addReceiver(illocutionPattern.getReceiver());
						}
					}
				}

				setSelectedMessagePattern(selectedPattern);
			}
			else
			{
				clearComboBoxes();
			}

			subscribeActionEvents();
		}
		
		/// <summary>
		/// <para>To add the particle message if needed.</para>
		/// </summary>
		/// <param name="particle">the valur to add a particle . if need.</param>
		/// <returns>If the particle was added or not.</returns>
		protected internal virtual bool addParticle(string particle)
		{
			JComboBox messageParticleComboBox = (JComboBox) messageParticle.getLabelFor();

			lock (messageParticleComboBox)
			{
                // Items are de-duplicated by reference or by Equals. A null particle matches the
                // null placeholder already present, so the placeholder is never added twice.
                int j = messageParticleComboBox.getItemCount();
                for (int i = 0; i < j; i++)
                {
                    object tmp = messageParticleComboBox.getItemAt(i);

                    if ((object) particle == tmp || (particle != null && particle.Equals(tmp)))
                    {
                        return false;
                    }
                }
            }

			// The item is added after the lock is released, so another thread could add the same
			// value between the check and the add. The lock covers only the scan.
			messageParticleComboBox.addItem(particle);

			return true;
		}
		
		/// <summary>
		/// <para>To add the sender if needed.</para>
		/// </summary>
		/// <param name="sender">the valur to add a sender . if need.</param>
		/// <returns>If the <code>sender</code> was added or not.</returns>
		protected internal virtual bool addSender(AgentPattern sender)
		{
			JComboBox messageSenderComboBox = (JComboBox) messageSender.getLabelFor();

			lock (messageSenderComboBox)
			{
                int j = messageSenderComboBox.getItemCount();
                for (int i = 0; i < j; i++)
                {
                    object tmp = messageSenderComboBox.getItemAt(i);

                    // Duplicate senders are dropped, so patterns with the same sender add one
                    // entry. A null sender matches the placeholder.
                    if (sender == tmp || (sender != null && sender.Equals(tmp)))
                    {
                        return false;
                    }
                }
            }

			messageSenderComboBox.addItem(sender);

			return true;
		}
		
		/// <summary>
		/// <para>To add the receiver if needed.</para>
		/// </summary>
		/// <param name="receiver">the valur to add a receiver . if need.</param>
		/// <returns>If the <code>receiver</code> was added or not.</returns>
		protected internal virtual bool addReceiver(AgentPattern receiver)
		{
			JComboBox messageReceiverComboBox = (JComboBox) messageReceiver.getLabelFor();

			lock (messageReceiverComboBox)
			{
                int j = messageReceiverComboBox.getItemCount();
                for (int i = 0; i < j; i++)
                {
                    object tmp = messageReceiverComboBox.getItemAt(i);

                    // Duplicate receivers are dropped in the same way as senders, and a null
                    // receiver is absorbed by the placeholder.
                    if (receiver == tmp || (receiver != null && receiver.Equals(tmp)))
                    {
                        return false;
                    }
                }
            }

			messageReceiverComboBox.addItem(receiver);

			return true;
		}
		
		/// <summary>
		/// <para>To add the content if needed.</para>
		/// </summary>
		/// <param name="content">the valur to add a content . if need.</param>
		/// <returns>If the <code>content</code> was added or not.</returns>
		protected internal virtual bool addContent(TypePattern content)
		{
			JComboBox messageContentComboBox = (JComboBox) messageContent.getLabelFor();

			lock (messageContentComboBox)
			{
                int j = messageContentComboBox.getItemCount();
                for (int i = 0; i < j; i++)
                {
                    object tmp = messageContentComboBox.getItemAt(i);

                    // Duplicate contents are dropped, and a null content is absorbed by the
                    // placeholder.
                    if (content == tmp || (content != null && content.Equals(tmp)))
                    {
                        return false;
                    }
                }
            }

			messageContentComboBox.addItem(content);

			return true;
		}
		
		/// <summary>
		/// <para>Initially method call all methods need to set up this object.</para>
		/// </summary>
		protected internal override void  buildComponents()
		{
			GridBagConstraints constraints = buildPanel();
			
			// The pattern rows are built first, so they take the top rows of the grid before the
			// name, table and button components.
			buildPatternComponents(constraints);
			
			constraints.gridx = 0;
			buildNameComponents(constraints);
			
			constraints.gridx = 0;
			buildTableComponents(constraints);
			
			constraints.gridy = 1;
			buildEditableComponents(constraints);
			
			buildMovibleComponents(constraints);
			
			buildSortableComponents(constraints);
			
			// Labels and tooltips come from the resource bundle once all components exist.
			// upDateProperties reads the combo boxes through getLabelFor, so
			// buildPatternComponents must run before it.
			upDateProperties();
		}
		
		/// <summary>
		/// <para>Process action events.</para>
		/// </summary>
		/// <param name="actionEvent">Action event.</param>
		public override void  actionPerformed(ActionEvent actionEvent)
		{
			object source = actionEvent.getSource();

			if (source is JComboBox)
			{
				JComboBox jComboBox = (JComboBox) source;

				// Boxes are told apart by reference, by comparing with each label's getLabelFor. A
				// combo box that belongs to no label is rejected.
				if (jComboBox == messageParticle.getLabelFor())
				{
					changedParticle();
				}
				else if (jComboBox == messageSender.getLabelFor())
				{
					changedSender();
				}
				else if (jComboBox == messageReceiver.getLabelFor())
				{
					changedReceiver();
				}
				else if (jComboBox == messageContent.getLabelFor())
				{
					changedContent();
				}
				else
				{
					// A combo box that is none of the four pattern boxes is treated as an error
					// and not passed to the base panel.
					throw new IllegalArgumentException("Unexpected event:" + actionEvent);
				}
			}
			else
			{
				// Events from components other than combo boxes, such as the table buttons, are
				// handled by the base panel.
				base.actionPerformed(actionEvent);
			}
		}
	}
}
