/*
 * Inspector pane that edits the text description of a Describable in a scrollable text area with
 * line wrapping. updatePane switches the pane to a new target and loads its text with the document
 * listener detached, then reattaches it. updateData writes the text area back to the target and
 * reports the change through dataUpdated.
 */
using System;
using java.awt;
using javax.swing;
using javax.swing.@event;

namespace es.quatavan.welvinia.melbevan.islander.inspectpane
{
    [Serializable()]
	public class InspectDescriptionPane : es.quatavan.welvinia.melbevan.islander.AbstractInspectPane
	{
		protected internal JTextArea descriptionTextArea;

		protected internal es.quatavan.welvinia.melbevan.common.model.Describable describable;

        /// <summary>
        /// describable starts null, so updatePane must run before updateData.
        /// </summary>
        public InspectDescriptionPane(es.quatavan.welvinia.melbevan.islander.Islander islander, InspectPane inspectPane) : base(islander, 
			inspectPane)
        {
            describable = null;
            initGUI();
        }

        /// <summary>
        /// The argument must not be null, because getTextDescription is called on it directly.
        /// </summary>
        public virtual void updatePane(es.quatavan.welvinia.melbevan.common.model.Describable describable)
        {
            this.describable = describable;
            // The listener is detached around setText so that loading a description is not
            // reported to changeListener as an edit.
            removeListenersToComponents();
            descriptionTextArea.setText(describable.getTextDescription());
            addListenersToComponents();
        }

        private void initGUI()
        {
            setBorder(GUIConstants.PANE_BORDER);
            setLayout(new BorderLayout());
            descriptionTextArea = new JTextArea();
            descriptionTextArea.setLineWrap(true);
            var jscrollPane = new JScrollPane(descriptionTextArea);
            add(jscrollPane);
        }

        protected internal virtual void removeListenersToComponents()
        {
            descriptionTextArea.getDocument().removeDocumentListener(changeListener);
        }

        protected internal virtual void addListenersToComponents()
        {
            descriptionTextArea.getDocument().addDocumentListener(changeListener);
        }

        public override void updateData()
        {
            string text = descriptionTextArea.getText();
            // An empty text area is stored as null, so a cleared description and a missing one
            // look the same.
            if (text.Equals(""))
            {
                text = null;
            }
            describable.setTextDescription(text);
            dataUpdated();
        }
	}
}
