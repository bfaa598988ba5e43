/*
 * Renders ProtocolNodeType entries in a combo box list as their name plus an icon chosen by kind:
 * scene types get the scene icon and performative structures get the performative structure icon.
 * The base renderer runs first to apply selection and focus styling, and then the text and icon
 * are overwritten. This component is returned for every cell, so each branch sets both text and
 * icon to avoid carrying over values from the previous cell.
 */
using System;
using commonmodel=es.quatavan.welvinia.melbevan.common.model;
using java.awt;
using java.lang;
using javax.swing;
using javax.swing.plaf.basic;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.islander.renders
{
	[Serializable()]
	public class ProtocolNodeTypeListCellRenderer : BasicComboBoxRenderer, ListCellRenderer
	{
		public ProtocolNodeTypeListCellRenderer()
		{
		}

		public override Component getListCellRendererComponent(JList list, object value, int index, bool isSelected, bool cellHasFocus)
		{
            base.getListCellRendererComponent(list, value, index, isSelected, cellHasFocus);
            if (value is ProtocolNodeType)
            {
                var protocolNodeType = (ProtocolNodeType)value;
                string name = protocolNodeType.getName();
                // A null name shows as empty text.
                if (name != null)
                {
                    setText(name);
                }
                else
                {
                    setText("");
                }
                ImageResource instance = ImageResource.getInstance();
                if (protocolNodeType is SceneType)
                {
                    setIcon(instance.getImageIcon(ImageResource.SCENE_16));
                }
                else
                {
                    if (protocolNodeType is PerformativeStructure)
                    {
                        setIcon(instance.getImageIcon(ImageResource.PS_TYPE_16));
                    }
                    else
                    {
                        // Any other ProtocolNodeType subtype throws during rendering.
                        throw new IllegalArgumentException("Unknown how to render the protocol node type '" + protocolNodeType + "'.");
                    }
                }
            }
            else
            {
                // Values that are not a ProtocolNodeType, including null, are shown blank with no
                // icon.
                setText("");
                setIcon(null);
            }
            return this;
        }
	}
}
