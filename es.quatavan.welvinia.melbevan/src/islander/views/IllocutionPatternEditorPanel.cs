/*
 * Builds a Swing form for editing one IllocutionPattern (particle, sender name and role, receiver
 * name and role, free-text content, time variable) and converts between that form and the pattern.
 * Every child is found by a fixed index constant, so buildComponents must run before any other
 * method touches the panel. setSceneTypeController fills the combo boxes with suggestions taken
 * from the controller's scene type. fillEditorWith copies a pattern into the form. fillUp and
 * buildIllocutionPattern read the form back, parsing the text through the controller's formatter
 * and rethrowing parse errors with a localized message.
 */
using System;
using System.Collections.Generic;
using java.awt;
using javax.swing;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.islander.controllers;
using es.quatavan.welvinia.melbevan.islander.formatters;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.islander.views {
	[System.Serializable]
	public class IllocutionPatternEditorPanel : JPanel {
		/// <summary>
		/// Child indexes, in the order buildComponents adds the children. Each add passes the next
		/// free index, so these values equal the children's positions and getComponent can cast on
		/// them. Changing the add order without changing these constants breaks every cast.
		/// </summary>
		public const int PARTICLE_LABEL = (0);
		public const int PARTICLE_COMBO_BOX = (1);
		public const int SENDER_NAME_LABEL = (2);
		public const int SENDER_NAME_COMBO_BOX = (3);
		public const int SENDER_ROLE_LABEL = (4);
		public const int SENDER_ROLE_COMBO_BOX = (5);
		public const int RECEIVER_NAME_LABEL = (6);
		public const int RECEIVER_NAME_COMBO_BOX = (7);
		public const int RECEIVER_ROLE_LABEL = (8);
		public const int RECEIVER_ROLE_COMBO_BOX = (9);
		public const int CONTENT_SCROLL = (10);
		public const int TIME_VARIABLE_LABEL = (11);
		public const int TIME_VARIABLE_COMBO_BOX = (12);
		/// <summary>
		/// Extra choice appended to the receiver name and role lists only, never to the sender
		/// lists.
		/// </summary>
		public const string ALL = "all";
		
		/// <summary>
		/// Read by the populate and extract methods, which tolerate null, and by fillEditorWith,
		/// fillUp and buildIllocutionPattern, which dereference it without a check.
		/// </summary>
		protected internal SceneTypeController controller;

		public IllocutionPatternEditorPanel(IllocutionPattern illocutionPattern, SceneTypeController controller) : 
				base(new GridBagLayout()) {
			// Calls the base setLocale so the override below does not run upDatedLocale before the
			// labels exist.
			base.setLocale(java.util.Locale.getDefault());
			buildComponents();
			// The controller is set before fillEditorWith because that method reads the formatter
			// from it. setSceneTypeController ends by clearing all editors, so the pattern must be
			// filled in after it.
			upDatedLocale();
			this.setSceneTypeController(controller);
			fillEditorWith(illocutionPattern);
		}

		/// <summary>
		/// Relabels only when the locale really changes. The reference check returns early, the
		/// equals check catches equal but distinct instances, and a null current locale always
		/// counts as a change. Values already shown in the combo boxes are not reformatted.
		/// </summary>
		public override void setLocale(Locale locale) {
			if (this.getLocale() == locale) {
				return ;
			}
			if (this.getLocale() == null || !this.getLocale().equals(locale)){
				base.setLocale(locale);
				upDatedLocale();
			}
		}
		
		/// <summary>
		/// Lays out one row per field: the label in column 0 with weight 0 and the editor in column
		/// 1 with weight 1, so extra width goes to the editors. The one constraints object is
		/// reused and mutated for every row, which works because GridBagLayout keeps its own copy
		/// of the constraints for each component. Row trace: particle 0, sender name 1, sender role
		/// 2, receiver name 3, receiver role 4, content 5 to 8, time 9.
		/// </summary>
		protected internal virtual void buildComponents() {
			GridBagConstraints constraints = new GridBagConstraints();
			constraints.insets = new java.awt.Insets(5, 5, 5, 5);
			constraints.fill = GridBagConstraints.HORIZONTAL;
			constraints.anchor = GridBagConstraints.WEST;
			constraints.gridy = 0;
			constraints.gridx = 0;
			constraints.weightx = 0f;
			constraints.weighty = 0f;
			constraints.gridwidth = java.awt.GridBagConstraints.RELATIVE;
			// RELATIVE makes the label take every cell up to the last one in its row, and the
			// editor with REMAINDER closes the row.
			this.add(new JLabel(), constraints, PARTICLE_LABEL);
			constraints.gridx++;
			constraints.weightx = 1f;
			constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			JComboBox particle = new JComboBox();
			// Editable, so the user can type a value that is not among the suggestions.
			particle.setEditable(true);
			this.add(particle, constraints, PARTICLE_COMBO_BOX);
			buildSenderComponents(constraints);
			buildReceiverComponents(constraints);
			constraints.gridy++;
			constraints.gridx = 0;
			constraints.weightx = 0f;
			constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			// The content area spans four rows and fills both directions. It has no label, and its
			// title sits on its border.
			constraints.gridheight = 4;
			constraints.fill = GridBagConstraints.BOTH;
			constraints.anchor = java.awt.GridBagConstraints.CENTER;
			JScrollPane scrollPaneContent = new JScrollPane(new JTextArea());
			// Created as an etched titled border with no title yet. upDatedLocale casts the border
			// back to TitledBorder to set the text, so this border type must stay.
			scrollPaneContent.setBorder(javax.swing.BorderFactory.createTitledBorder(javax.swing.BorderFactory.createEtchedBorder()));
			scrollPaneContent.setPreferredSize(new java.awt.Dimension(400, 100));
			this.add(scrollPaneContent, constraints, CONTENT_SCROLL);
			// Skips past the four rows used by the content area: 5 + 4 = 9, so the time row lands
			// on row 9.
			constraints.gridy += constraints.gridheight;
			constraints.gridheight = 1;
			constraints.anchor = java.awt.GridBagConstraints.WEST;
			constraints.fill = GridBagConstraints.HORIZONTAL;
			constraints.gridwidth = java.awt.GridBagConstraints.RELATIVE;
			constraints.gridx = 0;
			constraints.weightx = 0f;
			this.add(new JLabel(), constraints, TIME_VARIABLE_LABEL);
			constraints.gridx++;
			constraints.weightx = 1f;
			constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			JComboBox timeObligationCombo = new JComboBox();
			timeObligationCombo.setEditable(true);
			this.add(timeObligationCombo, constraints, TIME_VARIABLE_COMBO_BOX);
		}

		/// <summary>
		/// Adds two label/editor rows and advances gridy by one before each, leaving the caller's
		/// constraints on the last row used.
		/// </summary>
		protected internal virtual void buildSenderComponents(GridBagConstraints constraints) {
			constraints.gridy++;
			constraints.gridx = 0;
			constraints.weightx = 0f;
			constraints.gridwidth = java.awt.GridBagConstraints.RELATIVE;
			this.add(new JLabel(), constraints, SENDER_NAME_LABEL);
			constraints.gridx++;
			constraints.weightx = 1f;
			constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			JComboBox senderName = new JComboBox();
			senderName.setEditable(true);
			this.add(senderName, constraints, SENDER_NAME_COMBO_BOX);
			constraints.gridy++;
			constraints.gridx = 0;
			constraints.weightx = 0f;
			constraints.gridwidth = java.awt.GridBagConstraints.RELATIVE;
			this.add(new JLabel(), constraints, SENDER_ROLE_LABEL);
			constraints.gridx++;
			constraints.weightx = 1f;
			constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			JComboBox senderRole = new JComboBox();
			senderRole.setEditable(true);
			this.add(senderRole, constraints, SENDER_ROLE_COMBO_BOX);
		}

		/// <summary>
		/// Same pattern as the sender rows, using the next two grid rows.
		/// </summary>
		protected internal virtual void buildReceiverComponents(GridBagConstraints constraints) {
			constraints.gridy++;
			constraints.gridx = 0;
			constraints.weightx = 0f;
			constraints.gridwidth = java.awt.GridBagConstraints.RELATIVE;
			this.add(new JLabel(), constraints, RECEIVER_NAME_LABEL);
			constraints.gridx++;
			constraints.weightx = 1f;
			constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			JComboBox receiverName = new JComboBox();
			receiverName.setEditable(true);
			this.add(receiverName, constraints, RECEIVER_NAME_COMBO_BOX);
			constraints.gridy++;
			constraints.gridx = 0;
			constraints.weightx = 0f;
			constraints.gridwidth = java.awt.GridBagConstraints.RELATIVE;
			this.add(new JLabel(), constraints, RECEIVER_ROLE_LABEL);
			constraints.gridx++;
			constraints.weightx = 1f;
			constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			JComboBox receiverRole = new JComboBox();
			receiverRole.setEditable(true);
			this.add(receiverRole, constraints, RECEIVER_ROLE_COMBO_BOX);
		}
			
		/// <summary>
		/// Sets text and tooltips on the labels, plus the title and tooltip of the content border.
		/// It looks each one up by index and casts it, so it depends on buildComponents having run.
		/// The combo boxes themselves get no localized text.
		/// </summary>
		protected internal virtual void upDatedLocale() {
			DoubleResourceBundle resources = getLocalizationProperties();
			JLabel illocutionLabel = (JLabel) this.getComponent(PARTICLE_LABEL);
			illocutionLabel.setText(resources.getValue("PARTICLE_LABEL_TEXT"));
			illocutionLabel.setToolTipText(resources.getValue("PARTICLE_LABEL_TOOL_TIP_TEXT"));
			JLabel senderNameLabel = (JLabel) this.getComponent(SENDER_NAME_LABEL);
			senderNameLabel.setText(resources.getValue("SENDER_NAME_LABEL_TEXT"));
			senderNameLabel.setToolTipText(resources.getValue("SENDER_NAME_LABEL_TOOL_TIP_TEXT"));
			JLabel senderRoleLabel = (JLabel) this.getComponent(SENDER_ROLE_LABEL);
			senderRoleLabel.setText(resources.getValue("SENDER_ROLE_LABEL_TEXT"));
			senderRoleLabel.setToolTipText(resources.getValue("SENDER_ROLE_LABEL_TOOL_TIP_TEXT"));
			JLabel receiverNameLabel = (JLabel) this.getComponent(RECEIVER_NAME_LABEL);
			receiverNameLabel.setText(resources.getValue("RECEIVER_NAME_LABEL_TEXT"));
			receiverNameLabel.setToolTipText(resources.getValue("RECEIVER_NAME_LABEL_TOOL_TIP_TEXT"));
			JLabel receiverRoleLabel = (JLabel) this.getComponent(RECEIVER_ROLE_LABEL);
			receiverRoleLabel.setText(resources.getValue("RECEIVER_ROLE_LABEL_TEXT"));
			receiverRoleLabel.setToolTipText(resources.getValue("RECEIVER_ROLE_LABEL_TOOL_TIP_TEXT"));
			JScrollPane scrollContent = (JScrollPane) this.getComponent(CONTENT_SCROLL);
			javax.swing.border.TitledBorder titledBoder = (javax.swing.border.TitledBorder) scrollContent.getBorder();
			titledBoder.setTitle(resources.getValue("CONTENT_SCROLL_BORDER_TITLE"));
			scrollContent.setToolTipText(resources.getValue("CONTENT_SCROLL_TOOL_TIP_TEXT"));
			JLabel timeLabel = (JLabel) this.getComponent(TIME_VARIABLE_LABEL);
			timeLabel.setText(resources.getValue("TIME_VARIABLE_LABEL_TEXT"));
			timeLabel.setToolTipText(resources.getValue("TIME_VARIABLE_LABEL_TOOL_TIP_TEXT"));
		}

		/// <summary>
		/// Rebuilds every suggestion list from the new controller. Names come only from existing
		/// message patterns. Roles start with the dialogical framework's role names and are then
		/// extended with the roles seen in message patterns. Both sets feed the sender and receiver
		/// boxes alike, and the TreeSets keep the entries sorted and free of duplicates.
		/// </summary>
		public virtual void setSceneTypeController(SceneTypeController controller) {
			this.controller = controller;
			populateParticleEditor();
			TreeSet nameValues = new TreeSet();
			Set roleValues = getRoleNames();
			TreeSet timeValues = new TreeSet();
			extractMessagePatternInfo(nameValues, roleValues, timeValues);
			populateSenderEditors(nameValues, roleValues);
			populateReceiverEditors(nameValues, roleValues);
			populateTimeEditor(timeValues);
			// Adding items to an empty combo box selects the first one, so the selections are
			// cleared here to leave every field blank.
			clearAllEditors();
		}
		
		/// <summary>
		/// A null pattern blanks the form. Otherwise the controller must be set. Formatting errors
		/// from formatter.toString are not caught here and reach the caller.
		/// </summary>
		public virtual void fillEditorWith(IllocutionPattern pattern) {// throws FormatException {
			if (pattern != null) {
				TypePatternToStringFormatter formatter = controller.getTypePatternToStringFormatter();
				// The formatter is shared through the controller, so its locale is reset to this
				// panel's locale before each use.
				formatter.setLocale(this.getLocale());
				JComboBox particleEditor = (JComboBox) this.getComponent(PARTICLE_COMBO_BOX);
				// The particle is a plain string and is shown without going through the formatter.
				// An editable combo box can show a value that is not in its list.
				particleEditor.setSelectedItem(pattern.getIllocutionParticle());
				fillSenderEditorsWith(pattern.getSender(), formatter);
				fillReceiverEditorsWith(pattern.getReceiver(), formatter);
				TypePattern contentPattern = pattern.getContent();
				JScrollPane  scrollContent = (JScrollPane) this.getComponent(CONTENT_SCROLL);
				JTextArea contentEditor  = (JTextArea) scrollContent.getViewport().getView();
				if (contentPattern != null) {
					contentEditor.setText(formatter.toString(contentPattern));
				} else {
					contentEditor.setText("");
				}
				JComboBox timeEditor = (JComboBox) this.getComponent(TIME_VARIABLE_COMBO_BOX);
				VariablePattern time = pattern.getTimeVariable();
				if (time != null) {
					timeEditor.setSelectedItem(formatter.toString(time));
				} else {
					timeEditor.setSelectedItem(null);
				}
			} else {
				clearAllEditors();
			}
		}

		/// <summary>
		/// Clears the particle list, then refills it from the dialogical framework's particles.
		/// Copying them into a TreeSet sorts them and drops duplicates. A missing controller, scene
		/// type, framework or an empty list leaves the box empty.
		/// </summary>
		public virtual void populateParticleEditor() {
			JComboBox particleEditor = (JComboBox) this.getComponent(PARTICLE_COMBO_BOX);
			particleEditor.removeAllItems();
			if (controller != null) {
				SceneTypeGraph sceneType = controller.getSceneType();
				if (sceneType != null) {
					DialogicalFramework df = sceneType.getDialogicalFramework();
					if (df != null) {
						java.util.List particles = df.getParticles();
						if (particles != null && !particles.isEmpty()) {
							TreeSet sorted = new TreeSet(particles);
							Iterator particleIterator = sorted.iterator();
							while (particleIterator.hasNext()) {
								String particle = (String) particleIterator.next();
								particleEditor.addItem(particle);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Collects the framework's role names into a sorted set, skipping roles with a null name.
		/// It returns an empty set, not null, when anything along the chain is missing.
		/// </summary>
		protected internal virtual Set getRoleNames() {
			TreeSet roleValues = new TreeSet();
			if (controller != null) {
				SceneTypeGraph sceneType = controller.getSceneType();
				if (sceneType != null) {
					DialogicalFramework df = sceneType.getDialogicalFramework();
					if (df != null) {
						java.util.List roles = df.getRoles();
						if (roles != null && !roles.isEmpty()) {
							int l = roles.size();
							for (int i=0; i<l; ++i) {
								Role role = (Role) roles.get(i);
								String name = role.getName();
								if (name != null) {
									roleValues.add(name);
								}
							}
						}
					}
				}
			}
			return roleValues;
		}
		
		/// <summary>
		/// Walks every action on every arc of the scene type and collects suggestions only from
		/// message actions. The sender and receiver names both go into the one name set, and both
		/// roles go into the one role set.
		/// </summary>
		protected internal virtual void extractMessagePatternInfo(Set nameValues, Set roleValues, Set timeValues) {
			if (controller != null) {
				SceneTypeGraph sceneType = controller.getSceneType();
				if (sceneType != null) {
					java.util.List arcs = sceneType.getArcs();
					if (arcs != null) {
						TypePatternToStringFormatter formatter = controller.getTypePatternToStringFormatter();
						int l = arcs.size();
						for (int i=0; i<l; ++i) {
							SceneArc arc = (SceneArc) arcs.get(i);
							java.util.List arcActions = arc.getArcActions();
							int len = arcActions.size();
							for (int j=0; j<len; ++j) {
								SceneArcAction action = (SceneArcAction) arcActions.get(j);
								if (action is SceneMessageAction) {
									SceneMessageAction messageAction = (SceneMessageAction) action;
									IllocutionPattern illocutionPattern = messageAction.getMessagePattern();
									extractIllocutionPatternInfo(illocutionPattern, nameValues, roleValues, timeValues, formatter);
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Replaces the sender suggestions with the given sets, in their iteration order (sorted
		/// for the TreeSets built above).
		/// </summary>
		protected internal virtual void populateSenderEditors(Set nameValues, Set roleValues) {
			JComboBox nameEditor = (JComboBox) this.getComponent(SENDER_NAME_COMBO_BOX);
			nameEditor.removeAllItems();
			if (!nameValues.isEmpty()) {
				Iterator names = nameValues.iterator();
				while (names.hasNext()) {
					String name = (String) names.next();
					nameEditor.addItem(name);
				}
			}
			JComboBox roleEditor = (JComboBox) this.getComponent(SENDER_ROLE_COMBO_BOX);
			roleEditor.removeAllItems();
			if (!roleValues.isEmpty()) {
				Iterator roles = roleValues.iterator();
				while (roles.hasNext()) {
					String role = (String) roles.next();
					roleEditor.addItem(role);
				}
			}
		}
		
		/// <summary>
		/// Like the sender lists, but "all" is added after the sorted entries unless the set
		/// already holds it. Example: names {"a", "z"} become a, z, all, while an empty set gives
		/// just all.
		/// </summary>
		protected internal virtual void populateReceiverEditors(Set nameValues, Set roleValues) {
			JComboBox nameEditor = (JComboBox) this.getComponent(RECEIVER_NAME_COMBO_BOX);
			nameEditor.removeAllItems();
			if (!nameValues.isEmpty()) {
				Iterator names = nameValues.iterator();
				while (names.hasNext()) {
					String name = (String) names.next();
					nameEditor.addItem(name);
				}
				if (!nameValues.contains(ALL)) {
					nameEditor.addItem(ALL);
				}
			} else {
				nameEditor.addItem(ALL);
			}
			JComboBox roleEditor = (JComboBox) this.getComponent(RECEIVER_ROLE_COMBO_BOX);
			roleEditor.removeAllItems();
			if (!roleValues.isEmpty()) {
				Iterator roles = roleValues.iterator();
				while (roles.hasNext()) {
					String role = (String) roles.next();
					roleEditor.addItem(role);
				}
				if (!roleValues.contains(ALL)) {
					roleEditor.addItem(ALL);
				}
			}  else {
				roleEditor.addItem(ALL);
			}
		}
		
		/// <summary>
		/// Replaces the time suggestions with the formatted time variables collected from the
		/// message patterns.
		/// </summary>
		protected internal virtual void populateTimeEditor(Set timeValues) {
			JComboBox nameEditor = (JComboBox) this.getComponent(TIME_VARIABLE_COMBO_BOX);
			nameEditor.removeAllItems();
			if (!timeValues.isEmpty()) {
				Iterator times = timeValues.iterator();
				while (times.hasNext()) {
					String name = (String) times.next();
					nameEditor.addItem(name);
				}
			}
		}

		/// <summary>
		/// Setting a null selection on an editable combo box blanks its shown text but keeps its
		/// list of suggestions.
		/// </summary>
		protected internal virtual void clearAllEditors() {
			JComboBox particleEditor = (JComboBox) this.getComponent(PARTICLE_COMBO_BOX);
			particleEditor.setSelectedItem(null);
			JComboBox nameSenderEditor = (JComboBox) this.getComponent(SENDER_NAME_COMBO_BOX);
			nameSenderEditor.setSelectedItem(null);
			JComboBox roleSenderEditor = (JComboBox) this.getComponent(SENDER_ROLE_COMBO_BOX);
			roleSenderEditor.setSelectedItem(null);
			JComboBox nameReceiverEditor = (JComboBox) this.getComponent(RECEIVER_NAME_COMBO_BOX);
			nameReceiverEditor.setSelectedItem(null);
			JComboBox roleReceiverEditor = (JComboBox) this.getComponent(RECEIVER_ROLE_COMBO_BOX);
			roleReceiverEditor.setSelectedItem(null);
			JScrollPane scrollContent = (JScrollPane) this.getComponent(CONTENT_SCROLL);
			JTextArea contentEditor  = (JTextArea) scrollContent.getViewport().getView();
			contentEditor.setText("");
			JComboBox timeEditor = (JComboBox) this.getComponent(TIME_VARIABLE_COMBO_BOX);
			timeEditor.setSelectedItem(null);
		}
		
		/// <summary>
		/// Formats an agent's name and role patterns into the suggestion sets. A pattern the
		/// formatter cannot turn into text is skipped silently, so it simply is not offered.
		/// </summary>
		protected internal virtual void extractAgentPatternInfo(
				AgentPattern agent, 
				Set nameValues, 
				Set roleValues,
				TypePatternToStringFormatter formatter) {
			if (agent != null) {
				TypePattern namePattern = agent.getAgentName();
				if (namePattern != null) {
					try {
						String name = formatter.toString(namePattern);
						nameValues.add(name);
					} catch (FormatException) {
					}
				}
				TypePattern rolePattern = agent.getAgentRole();
				if (rolePattern != null) {
					try {
						String role = formatter.toString(rolePattern);
						roleValues.add(role);
					} catch (FormatException) {
					}
				}
			}
		}

		/// <summary>
		/// Gathers suggestions from the sender, the receiver and the time variable of one message
		/// pattern. A null pattern adds nothing.
		/// </summary>
		protected internal virtual void extractIllocutionPatternInfo(
				IllocutionPattern illocution, 
				Set nameValues, 
				Set roleValues,
				Set timeValues, 
				TypePatternToStringFormatter formatter) {
			if (illocution != null) {
				AgentPattern senderPattern = illocution.getSender();
				extractAgentPatternInfo(senderPattern, nameValues, roleValues, formatter);
				AgentPattern receiverPattern = illocution.getReceiver();
				extractAgentPatternInfo(receiverPattern, nameValues, roleValues, formatter);
				VariablePattern timePattern = illocution.getTimeVariable();
				if (timePattern != null) {
					try {
						String time_ = formatter.toString(timePattern);
						timeValues.add(time_);
					} catch (FormatException) {
					}
				}
			}
		}
		
		/// <summary>
		/// Shows the sender's formatted name and role. A null sender or a null part blanks the
		/// matching box, and a FormatException from the formatter propagates.
		/// </summary>
		protected internal virtual void fillSenderEditorsWith(
				AgentPattern sender, 
				TypePatternToStringFormatter formatter) {// throws FormatException {
			JComboBox nameEditor = (JComboBox) this.getComponent(SENDER_NAME_COMBO_BOX);
			JComboBox roleEditor = (JComboBox) this.getComponent(SENDER_ROLE_COMBO_BOX);
			if (sender != null) {
				TypePattern typePattern = sender.getAgentName();
				if (typePattern != null) {
					nameEditor.setSelectedItem(formatter.toString(typePattern));
				} else {
					nameEditor.setSelectedItem(null);
				}
				typePattern = sender.getAgentRole();
				if (typePattern != null) {
					roleEditor.setSelectedItem(formatter.toString(typePattern));
				} else {
					roleEditor.setSelectedItem(null);
				}
			} else {
				nameEditor.setSelectedItem(null);
				roleEditor.setSelectedItem(null);
			}
		}

		/// <summary>
		/// Same as fillSenderEditorsWith, for the receiver boxes.
		/// </summary>
		protected internal virtual void fillReceiverEditorsWith(
				AgentPattern receiver, 
				TypePatternToStringFormatter formatter) {// throws FormatException {
			JComboBox nameEditor = (JComboBox) this.getComponent(RECEIVER_NAME_COMBO_BOX);
			JComboBox roleEditor = (JComboBox) this.getComponent(RECEIVER_ROLE_COMBO_BOX);
			if (receiver != null) {
				TypePattern typePattern = receiver.getAgentName();
				if (typePattern != null) {
					nameEditor.setSelectedItem(formatter.toString(typePattern));
				} else {
					nameEditor.setSelectedItem(null);
				}
				typePattern = receiver.getAgentRole();
				if (typePattern != null) {
					roleEditor.setSelectedItem(formatter.toString(typePattern));
				} else {
					roleEditor.setSelectedItem(null);
				}
			} else {
				nameEditor.setSelectedItem(null);
				roleEditor.setSelectedItem(null);
			}
		}
		
		/// <summary>
		/// Asks the controller's pattern factory for a new pattern and fills it from the form. Any
		/// FormatException from fillUp reaches the caller, and the partly filled pattern is not
		/// returned.
		/// </summary>
		public virtual IllocutionPattern buildIllocutionPattern() {// throws FormatException {
			IllocutionPattern illocutionPattern = controller.getPatternFactory().buildIllocutionPattern();
			fillUp(illocutionPattern);
			return illocutionPattern;
		}
		
		/// <summary>
		/// Writes the form into the given pattern in a fixed order: particle, sender, receiver,
		/// content, time. If a later step throws, the fields written by earlier steps stay changed
		/// on the pattern.
		/// </summary>
		public virtual void fillUp(IllocutionPattern pattern) {// throws FormatException {
			fillUpParticle(pattern);
			TypePatternToStringFormatter formatter = controller.getTypePatternToStringFormatter();
			formatter.setLocale(this.getLocale());
			fillUpSender(pattern, formatter);
			fillUpReceiver(pattern, formatter);
			fillUpContent(pattern, formatter);
			fillUpTimeVariable(pattern, formatter);
		}

		/// <summary>
		/// A null or whitespace-only selection clears the particle. Any other selection is stored
		/// trimmed, so "  ask " becomes "ask".
		/// </summary>
		protected internal virtual void fillUpParticle(IllocutionPattern pattern) {
			JComboBox particleEditor = (JComboBox) this.getComponent(PARTICLE_COMBO_BOX);
			String s = (String) particleEditor.getSelectedItem();
			if (s == null) {
				pattern.setIllocutionParticle(null);
				return ;
			}
			s = s.Trim();
			if (("").Equals(s)) {
				pattern.setIllocutionParticle(null);
			} else {
				pattern.setIllocutionParticle(s);
			}
		}
		
		/// <summary>
		/// Reuses the existing sender, or creates one with the factory when there is none, then
		/// sets its name and role. Blank text clears a part. Other text is parsed with
		/// toTypePattern, and a parse error is rethrown as a FormatException carrying a localized
		/// message that includes the original message, with the original error kept as the cause.
		/// </summary>
		protected internal virtual void fillUpSender(IllocutionPattern pattern, TypePatternToStringFormatter formatter) {// throws FormatException {
			AgentPattern sender = pattern.getSender();
			if (sender == null) {
				sender = controller.getPatternFactory().buildAgentPattern();
				pattern.setSender(sender);
			}
			JComboBox nameEditor = (JComboBox) this.getComponent(SENDER_NAME_COMBO_BOX);
			String name = (String) nameEditor.getSelectedItem();
			if (name == null) {
				sender.setAgentName(null);
			} else {
				name = name.Trim();
				if (("").Equals(name)) {
					sender.setAgentName(null);
				} else {
					try {
						sender.setAgentName(formatter.toTypePattern(name));
					} catch (FormatException e) {
						DoubleResourceBundle bundle = getLocalizationProperties();
						// The original error message fills the bundle entry's placeholder.
						String message = bundle.getValue("ERROR_FORMATING_SENDER_NAME", new object[] {e.getMessage()});
						throw new FormatException(message, e);
					}
				}
			}
			JComboBox roleEditor = (JComboBox) this.getComponent(SENDER_ROLE_COMBO_BOX);
			String role = (String) roleEditor.getSelectedItem();
			if (role == null) {
				sender.setAgentRole(null);
			} else {
				role = role.Trim();
				if (("").Equals(role)) {
					sender.setAgentRole(null);
				} else {
					try {
						sender.setAgentRole(formatter.toTypePattern(role));
					} catch (FormatException e) {
						DoubleResourceBundle bundle = getLocalizationProperties();
						String message = bundle.getValue("ERROR_FORMATING_SENDER_ROLE", new object[] {e.getMessage()});
						throw new FormatException(message, e);
					}
				}
			}
		}
		
		/// <summary>
		/// Same rules as fillUpSender, for the receiver. The choice "all" gets no special handling
		/// and is parsed like any other text.
		/// </summary>
		protected internal virtual void fillUpReceiver(IllocutionPattern pattern, TypePatternToStringFormatter formatter) {// throws FormatException {
			AgentPattern receiver = pattern.getReceiver();
			if (receiver == null) {
				receiver = controller.getPatternFactory().buildAgentPattern();
				pattern.setReceiver(receiver);
			}
			JComboBox nameEditor = (JComboBox) this.getComponent(RECEIVER_NAME_COMBO_BOX);
			String name = (String) nameEditor.getSelectedItem();
			if (name == null) {
				receiver.setAgentName(null);
			} else {
				name = name.Trim();
				if (("").Equals(name)) {
					receiver.setAgentName(null);
				} else {
					try {
						receiver.setAgentName(formatter.toTypePattern(name));
					} catch (FormatException e) {
						DoubleResourceBundle bundle = getLocalizationProperties();
						String message = bundle.getValue("ERROR_FORMATING_RECEIVER_NAME", new object[] {e.getMessage()});
						throw new FormatException(message, e);
					}
				}
			}
			JComboBox roleEditor = (JComboBox) this.getComponent(RECEIVER_ROLE_COMBO_BOX);
			string role = (String) roleEditor.getSelectedItem();
			if (role == null) {
				receiver.setAgentRole(null);
			} else {
				role = role.Trim();
				if (("").Equals(role)) {
					receiver.setAgentRole(null);
				} else {
					try {
						receiver.setAgentRole(formatter.toTypePattern(role));
					} catch (FormatException e) {
						DoubleResourceBundle bundle = getLocalizationProperties();
						String message = bundle.getValue("ERROR_FORMATING_RECEIVER_ROLE", new object[] {e.getMessage()});
						throw new FormatException(message, e);
					}
				}
			}
		}
		
		/// <summary>
		/// Trims the whole text area. Blank content clears the pattern's content, and anything else
		/// is parsed as one type pattern, with parse errors rethrown with a localized message.
		/// </summary>
		protected internal virtual void fillUpContent(IllocutionPattern pattern, TypePatternToStringFormatter formatter) {
			JScrollPane scrollpane = (JScrollPane) this.getComponent(CONTENT_SCROLL);
			JTextArea textArea = (JTextArea) scrollpane.getViewport().getView();
			String content = textArea.getText().Trim();
			if (("").Equals(content)) {
				pattern.setContent(null);
			} else {
				try {
					pattern.setContent(formatter.toTypePattern(content));
				} catch (FormatException e) {
					DoubleResourceBundle bundle = getLocalizationProperties();
					String message = bundle.getValue("ERROR_FORMATING_CONTENT", new object[] {e.getMessage()});
					throw new FormatException(message, e);
				}
			}
		}
		
		/// <summary>
		/// Same blank and trim rules as the other fields, but the text is parsed with
		/// toVariablePattern rather than toTypePattern.
		/// </summary>
		protected internal virtual void fillUpTimeVariable(IllocutionPattern pattern, TypePatternToStringFormatter formatter) {// throws FormatException {
			JComboBox timeEditor = (JComboBox) this.getComponent(TIME_VARIABLE_COMBO_BOX);
			String timeString = (String) timeEditor.getSelectedItem();
			if (timeString == null) {
				pattern.setTimeVariable(null);
				return ;
			}
			timeString = timeString.Trim();
			if (("").Equals(timeString)) {
				pattern.setTimeVariable(null);
			} else {
				try {
					pattern.setTimeVariable(formatter.toVariablePattern(timeString));
				} catch (FormatException e) {
					DoubleResourceBundle bundle = getLocalizationProperties();
					String message = bundle.getValue("ERROR_FORMATING_TIME_VARIABLE", new object[] {e.getMessage()});
					throw new FormatException(message, e);
				}
			}
		}
		
		/// <summary>
		/// Loads this panel's resource bundle for its current locale. If that throws
		/// MissingResourceException, it retries with the constructor that takes no locale.
		/// </summary>
		protected internal virtual DoubleResourceBundle getLocalizationProperties() {
			try {
				return new DoubleResourceBundle(ikvm.runtime.Util.getClassFromTypeHandle(typeof(IllocutionPatternEditorPanel).TypeHandle), getLocale());
			} catch (java.util.MissingResourceException) {
			}
			return new DoubleResourceBundle(ikvm.runtime.Util.getClassFromTypeHandle(typeof(IllocutionPatternEditorPanel).TypeHandle));
		}
	}
}
