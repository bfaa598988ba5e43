using java.awt;
using java.awt.@event;
using javax.swing;
using javax.swing.@event;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.common.grapheditor
{
  public class GraphNodeEditorPanel : JPanel, ActionListener, ChangeListener {

    /* These constants define the GraphNodeEditorPanel's child indexes. */
    public const int TEXT_LABEL = 0;
    /// <summary>
    /// The getters cast getComponent(index), so buildComponents must add children in exactly this
    /// order or the casts fail.
    /// </summary>
    public const int TEXT_TEXT_FIELD = 1;
    public const int X_COORDINATE_LABEL = 2;
    public const int X_COORDINATE_TEXT_FIELD = 3;
    public const int Y_COORDINATE_LABEL = 4;
    public const int Y_COORDINATE_TEXT_FIELD = 5;
    public const int ROTATION_LABEL = 6;
    public const int ROTATION_SPINNER = 7;

    /**
     * Creates an editor panel for a new node, using the default locale.
     */
    public GraphNodeEditorPanel() : this(java.util.Locale.getDefault(), new GraphNode()) {
    }

    /**
     * Creates an editor panel for the given node, using the default locale.
     *
     * @param node The node to be visualized/edited.
     */
    public GraphNodeEditorPanel(GraphNode node) : this(java.util.Locale.getDefault(), node) {
    }

    /**
     * Creates an editor panel for the given node.
     *
     * @param locale The locale for this panel, if it is not
     * supported the English locale is used.
     * @param node The node to be visualized/edited.
     */
    public GraphNodeEditorPanel(java.util.Locale locale, GraphNode node) : base(new GridBagLayout()) {
      // Children must exist before upDatedLocale fetches them by index, and the locale must be set
      // before upDatedLocale reads it through getProperties.
      buildComponents();
      base.setLocale(locale);
      upDatedLocale();
      setNode(node);
    }

    /* Overload from JPanel. */
    public override void setLocale(java.util.Locale locale) {
      java.util.Locale activeLocale = getLocale();
      // The reference check also catches a change to or from null; equals then skips a relabel
      // when an equal locale is passed again.
      if ((activeLocale != locale) ||
          ((activeLocale != null) && (!activeLocale.equals(locale)))) {
        base.setLocale(locale);
        upDatedLocale();
      }
    }

    /**
     * In this method the user defined properties file are obtained in base of
     * the current locale of this GraphNodeEditorPanel. If this locale is not
     * defined the properties are set in English as language.
     **/
    protected internal virtual DoubleResourceBundle getProperties() {
      java.util.Locale locale = getLocale();
      // English, or no locale, uses the base bundle directly without a locale lookup.
      if ((locale == null) || ("en".Equals(locale.getLanguage()))) {
        DoubleResourceBundle defaultBundle =
            new DoubleResourceBundle(ikvm.runtime.Util.getClassFromTypeHandle(typeof(GraphNodeEditorPanel).TypeHandle));
        return defaultBundle;
      }
      DoubleResourceBundle drb;
      try {
        drb = new DoubleResourceBundle(ikvm.runtime.Util.getClassFromTypeHandle(typeof(GraphNodeEditorPanel).TypeHandle),
                                       new java.util.Locale(locale.getLanguage()));
      } catch (java.util.MissingResourceException) {
        // Setting the English locale first means the fallback lookup and any later getProperties
        // call take the English branch instead of retrying the missing bundle.
        base.setLocale(java.util.Locale.ENGLISH);//for not entering in this method again in the next line
        DoubleResourceBundle properties =
            new DoubleResourceBundle(ikvm.runtime.Util.getClassFromTypeHandle(typeof(GraphNodeEditorPanel).TypeHandle));
        java.lang.System.err.println(properties.getValue("UNDEFINED_LOCALE",
                                                         new object[] { locale.getLanguage() }));
        return properties;
      }
      return drb;
    }

    /* ************** get components */
    protected internal virtual JLabel getTextLabel() {
      return (JLabel) getComponent(TEXT_LABEL);
    }

    protected internal virtual JTextField getTextTextField() {
      return (JTextField) getComponent(TEXT_TEXT_FIELD);
    }

    protected internal virtual JLabel getXCoordinateLabel() {
      return (JLabel) getComponent(X_COORDINATE_LABEL);
    }

    protected internal virtual JFormattedTextField getXCoordinateFormattedTextField() {
      return (JFormattedTextField) getComponent(X_COORDINATE_TEXT_FIELD);
    }

    protected internal virtual JLabel getYCoordinateLabel() {
      return (JLabel) getComponent(Y_COORDINATE_LABEL);
    }

    protected internal virtual JFormattedTextField getYCoordinateFormattedTextField() {
      return (JFormattedTextField) getComponent(Y_COORDINATE_TEXT_FIELD);
    }

    protected internal virtual JLabel getRotationLabel() {
      return (JLabel) getComponent(ROTATION_LABEL);
    }

    protected internal virtual JSpinner getRotationSpinner() {
      return (JSpinner) getComponent(ROTATION_SPINNER);
    }

    /**
     * Builds the components of the panel.
     */
    protected internal virtual void buildComponents() {
      GridBagConstraints gbc = new GridBagConstraints();
      gbc.fill = GridBagConstraints.HORIZONTAL;
      gbc.insets = new Insets(5, 5, 5, 5);

      gbc.gridx = 0; gbc.gridy = 0;
      gbc.weightx = 0; gbc.weighty = 0;
      add(new JLabel(), gbc);
      gbc.gridx++;
      gbc.weightx = 1;
      add(new JTextField(), gbc);

      gbc.gridx = 0; gbc.gridy++;
      gbc.weightx = 0;
      add(new JLabel(), gbc);
      gbc.gridx++;
      gbc.weightx = 1;
      JFormattedTextField formattedTF = new JFormattedTextField();
      // A Double initial value makes the field format and parse numbers instead of free text.
      formattedTF.setValue(new java.lang.Double(0.0));
      add(formattedTF, gbc);

      gbc.gridx = 0; gbc.gridy++;
      gbc.weightx = 0;
      add(new JLabel(), gbc);
      gbc.gridx++;
      gbc.weightx = 1;
      formattedTF = new JFormattedTextField();
      formattedTF.setValue(new java.lang.Double(0.0));
      add(formattedTF, gbc);

      gbc.gridx = 0; gbc.gridy++;
      gbc.weightx = 0;
      add(new JLabel(), gbc);
      gbc.gridx++;
      gbc.weightx = 1;
      // The rotation spinner works in whole degrees from -360 to 360, stepping by 10.
      SpinnerNumberModel snm =
                             new SpinnerNumberModel(0, //initial value
                                                    -360, //min
                                                    360, //max
                                                    10);//step
      add(new JSpinner(snm), gbc);
    }

    /**
     * ************** update properties ****************
     */
    protected internal virtual void upDatedLocale() {
      DoubleResourceBundle properties = getProperties();
      JLabel label = getTextLabel();
      label.setText(properties.getValue("TEXT_TEXT"));
      label.setToolTipText(properties.getValue("TEXT_TOOL_TIP_TEXT"));
      getTextTextField().setToolTipText(properties.getValue("TEXT_TOOL_TIP_TEXT"));
      label = getXCoordinateLabel();
      label.setText(properties.getValue("X_COORDINATE_TEXT"));
      label.setToolTipText(properties.getValue("X_COORDINATE_TOOL_TIP_TEXT"));
      getXCoordinateFormattedTextField().
                         setToolTipText(properties.getValue("X_COORDINATE_TOOL_TIP_TEXT"));
      label = getYCoordinateLabel();
      label.setText(properties.getValue("Y_COORDINATE_TEXT"));
      label.setToolTipText(properties.getValue("Y_COORDINATE_TOOL_TIP_TEXT"));
      getYCoordinateFormattedTextField().
                         setToolTipText(properties.getValue("Y_COORDINATE_TOOL_TIP_TEXT"));
      label = getRotationLabel();
      label.setText(properties.getValue("ROTATION_TEXT"));
      label.setToolTipText(properties.getValue("ROTATION_TOOL_TIP_TEXT"));
      getRotationSpinner().setToolTipText(properties.getValue("ROTATION_TOOL_TIP_TEXT"));
    }

    /**
     * Sets the node to be edited and shows its values.
     */
    public virtual void setNode(GraphNode node) {
      this.node = node;
      getTextTextField().setText(this.node.getText());
      getXCoordinateFormattedTextField().setValue(new java.lang.Float(this.node.getX()));
      getYCoordinateFormattedTextField().setValue(new java.lang.Float(this.node.getY()));
      // Radians become whole degrees kept within (-360, 360) to fit the spinner range; for example
      // 7.0 rad gives about 401.07 degrees, then 41.07, shown as 41 after truncation.
      double rot = java.lang.Math.toDegrees(this.node.getRotation()) % 360;
      getRotationSpinner().setValue(new java.lang.Integer((int)rot));
    }

    /**
     * Backup the node values on start the editing.
     */
    public virtual void backupNodeValues() {
      // The backup is a detached GraphNode holding just text, position and rotation, so later
      // edits to the live node leave it untouched.
      this.originalNode = new GraphNode();
      originalNode.setText(this.node.getText());
      originalNode.setX(this.node.getX());
      originalNode.setY(this.node.getY());
      originalNode.setRotation(this.node.getRotation());

      if(graphEditor != null) {
        GraphData graphData = graphEditor.getGraphData();

        if(graphData != null) {
          // Any older backup list is replaced here, even when the node has no edges, so restore
          // only brings back the edges found by the latest backup.
          this.originalEdges = new java.util.ArrayList();
          string id = this.node.getId();
          java.util.Collection col = graphData.getInputEdgesFromNode(id);

          if(col != null && col.size() > 0) {
            // Iteration runs under the collection's monitor so other code that locks the same
            // collection cannot change it while edges are copied.
            lock(col) {
              java.util.Iterator it = col.iterator();
              while(it.hasNext()) {
                GraphEdge next = (GraphEdge) it.next();

                // Only id, end points and port indexes are copied; the other edge properties are
                // not saved or restored.
                GraphEdge newEdge = new GraphEdge();
                newEdge.setId(next.getId());
                newEdge.setSourceX(next.getSourceX());
                newEdge.setSourceY(next.getSourceY());
                newEdge.setSourcePortIndex(next.getSourcePortIndex());
                newEdge.setTargetX(next.getTargetX());
                newEdge.setTargetY(next.getTargetY());
                newEdge.setTargetPortIndex(next.getTargetPortIndex());

                this.originalEdges.add(newEdge);
              }
            }
          }

          col = graphData.getOutputEdgesFromNode(id);

          if(col != null && col.size() > 0) {
            lock(col) {
              java.util.Iterator it = col.iterator();
              while(it.hasNext()) {
                GraphEdge next = (GraphEdge) it.next();

                GraphEdge newEdge = new GraphEdge();
                newEdge.setId(next.getId());
                newEdge.setSourceX(next.getSourceX());
                newEdge.setSourceY(next.getSourceY());
                newEdge.setSourcePortIndex(next.getSourcePortIndex());
                newEdge.setTargetX(next.getTargetX());
                newEdge.setTargetY(next.getTargetY());
                newEdge.setTargetPortIndex(next.getTargetPortIndex());

                this.originalEdges.add(newEdge);
              }
            }
          }
        }
      }
    }

    /**
     * Restore the node values on finish the editing of the node.
     */
    public virtual void restoreNodeValues() {
      // Without a backup the node is left unchanged, but the bounding box tables and repaint below
      // still run.
      if(this.originalNode != null) {
        node.setText(this.originalNode.getText());
        node.setX(this.originalNode.getX());
        node.setY(this.originalNode.getY());
        node.setRotation(this.originalNode.getRotation());

      }

      if(this.graphEditor != null) {
        // The node is registered again with the bounding box table after its position is reset, so
        // lookups match the restored position.
        graphEditor.addNodeToBoundingBoxNodeTable(node);

        GraphData graphData = graphEditor.getGraphData();

        if(graphData != null && this.originalEdges != null &&
           this.originalEdges.size() > 0) {
          lock(this.originalEdges) {
            int size = this.originalEdges.size();
            for(int i = 0; i < size; i++) {
              GraphEdge next = (GraphEdge) this.originalEdges.get(i);
              // Each backed-up id is expected to still exist in the graph data; if the lookup
              // returned null, the setters below would throw.
              GraphEdge oldEdge = graphData.getEdgeById(next.getId());
              oldEdge.setSourceX(next.getSourceX());
              oldEdge.setSourceY(next.getSourceY());
              oldEdge.setSourcePortIndex(next.getSourcePortIndex());
              oldEdge.setTargetX(next.getTargetX());
              oldEdge.setTargetY(next.getTargetY());
              oldEdge.setTargetPortIndex(next.getTargetPortIndex());

              // Each restored edge is refreshed in the bounding box table so it matches its reset
              // end points.
              this.graphEditor.addEdgeToBoundingBoxEdgeTable(oldEdge);
            }
          }

        }

        this.graphEditor.repaint();

      }
    }

    /**
     * Reset the backup of the node.
     */
    public virtual void resetBackupNodeValues() {
      this.originalNode = null;

      if(this.originalEdges != null) {
        lock(this.originalEdges) {
          // The list is cleared before it is dropped, which also empties any reference to it still
          // held elsewhere.
          this.originalEdges.clear();
          this.originalEdges = null;
        }
      }
    }

    /**
     * Set if the properties values are immediately reset in apply.
     *
     * @param autoApply true for reset the properties immediately or false for do it
     * only when you push the Apply button.
     */
    public virtual void setAutoApply(bool autoApply) {
      // Without this guard a second enable would register the panel twice and each edit would be
      // applied twice.
      if(isAutoApply() != autoApply) {

        if(autoApply) {
          getTextTextField().addActionListener(this);
          getXCoordinateFormattedTextField().addActionListener(this);
          getYCoordinateFormattedTextField().addActionListener(this);
          getRotationSpinner().addChangeListener(this);
        } else {
          getTextTextField().removeActionListener(this);
          getXCoordinateFormattedTextField().removeActionListener(this);
          getYCoordinateFormattedTextField().removeActionListener(this);
          getRotationSpinner().removeChangeListener(this);
        }

      }
    }

    /**
     * Set the text of the node in the current editor.
     */
    protected internal virtual void stopTextEditing() {
      string text = java.lang.String.instancehelper_trim(getTextTextField().getText());
      // Text that is empty or only whitespace is stored as null, never as an empty string.
      if("".Equals(text)) {
        node.setText(null);
      } else {
        node.setText(text);
      }
    }

    /**
     * Set the x coordinate of the node in the current editor.
     */
    protected internal virtual void stopXCoordinateEditing() {
      // The cast relies on the field holding a Number, which holds from buildComponents and
      // setNode; an empty field can still return null here.
      java.lang.Number xCoordinate = (java.lang.Number) getXCoordinateFormattedTextField().getValue();
      node.setX(xCoordinate.floatValue());
    }

    /**
     * Set the y coordinate of the node in the current editor.
     */
    protected internal virtual void stopYCoordinateEditing() {
      java.lang.Number yCoordinate = (java.lang.Number) getYCoordinateFormattedTextField().getValue();
      node.setY(yCoordinate.floatValue());
    }

    /**
     * Set the rotation of the node in the current editor.
     */
    protected internal virtual void stopRotationEditing() {
      java.lang.Number rotation = (java.lang.Number) getRotationSpinner().getValue();
      // The spinner limits the value to -360..360, so the remainder only folds the ends: 360 and
      // -360 both become 0 radians.
      double rot = rotation.doubleValue() % 360;
      node.setRotation((float) java.lang.Math.toRadians(rot));
    }

    /**
     * Determine if the editor is editing the node values instantaneously (true)
     * or not (false).
     */
    public virtual bool isAutoApply() {
      // Swing returns an empty array when there are no listeners, so the null check only guards an
      // unusual implementation.
      ActionListener[] ls = getTextTextField().getActionListeners();

      if(ls == null) {
        return false;
      }

      // Auto apply is inferred from the text field alone; setAutoApply adds or removes this panel
      // on all four fields together, so the text field stands for the rest.
      if(java.util.Arrays.asList(ls).contains(this)) {
        return true;
      }

      return false;
    }

    /**
     * Returns the node being edited.
     */
    public virtual GraphNode getNode() {
      return this.node;
    }

    public virtual void setGraphEditor(GraphEditor graphEditor) {
      this.graphEditor = graphEditor;
    }

    /**
     * Called to stop the current editor. Applies all the edited values
     * to the node.
     */
    public virtual void stopEditing() {
      // Applies every field whether or not it changed, for the on-demand mode where no listeners
      // are attached.
      stopTextEditing();
      stopXCoordinateEditing();
      stopYCoordinateEditing();
      stopRotationEditing();
    }

    public virtual void actionPerformed(ActionEvent @event) {
      object source = @event.getSource();

      if(source == getTextTextField()) {
        stopTextEditing();

        if(graphEditor != null) {
          graphEditor.repaintNode(node);
        }
        return;
      }//end if

      if(source == getXCoordinateFormattedTextField()) {
        stopXCoordinateEditing();

        if(graphEditor != null) {
          // A coordinate change moves the node, so the bounding box entry and nearest ports are
          // updated before repainting; a text change only needs a repaint of the node.
          graphEditor.addNodeToBoundingBoxNodeTable(node);
          graphEditor.upDatePortsToTheLessDistance(node);
          graphEditor.repaint();
        }
        return;
      }//end if

      if(source == getYCoordinateFormattedTextField()) {
        stopYCoordinateEditing();

        if(graphEditor != null) {
          graphEditor.addNodeToBoundingBoxNodeTable(node);
          graphEditor.upDatePortsToTheLessDistance(node);
          graphEditor.repaint();
        }
        return;
      }//end if

      // The panel listens only to its own fields, so an event from any other source is treated as
      // a caller error.
      throw new java.lang.IllegalArgumentException("Editor not registered for the event:" +
                                                   @event);
    }

    public virtual void stateChanged(ChangeEvent @event) {
      object source = @event.getSource();

      if(source == getRotationSpinner()) {
        stopRotationEditing();

        if(graphEditor != null) {
          // Rotation uses upDatePortsToTheNearest, while moves use upDatePortsToTheLessDistance.
          graphEditor.upDatePortsToTheNearest(node);
          graphEditor.repaint();
        }
        return;
      }//end if

      throw new java.lang.IllegalArgumentException("Editor not registered for the event:" +
                                                   @event);
    }

    /* protected attributes */
    protected internal GraphNode node;
    protected internal GraphEditor graphEditor;
    protected internal GraphNode originalNode;
    protected internal java.util.List originalEdges;
  }
}
