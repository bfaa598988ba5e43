/*
 * A list cell renderer that alternates background colours by row and passes each value, together
 * with itself as the label, to a ModelLabelRenderer that fills in the content. Its settings live
 * in fields set by the constructor and the setters, and getListCellRendererComponent reads them
 * each time a cell is painted.
 */
using System;
using javax.swing;

using java.awt;

using ikvm.@internal;
using ikvm.extensions;
namespace es.quatavan.welvinia.renvilor.gui
{
	[Serializable]
	public class ModelListCellRenderer:DefaultListCellRenderer
	{
		private const long serialVersionUID = 1L;

		protected internal ModelLabelRenderer renderer;
		protected internal int horizontalAlignment;
		protected internal java.awt.Color oddBackground;
		protected internal java.awt.Color evenBackground;
		
		public ModelListCellRenderer(ModelLabelRenderer renderer, int horizontalAlignment, java.awt.Color oddBackground, java.awt.Color evenBackground)
		{
			setModelRenderer(renderer);
			setHorizontalAlignment(horizontalAlignment);
			setOddBackground(oddBackground);
			setEvenBackground(evenBackground);
		}
		
		public virtual void  setModelRenderer(ModelLabelRenderer renderer)
		{
			this.renderer = renderer;
		}
    public override void setHorizontalAlignment(int aligmnet)
		{
			this.horizontalAlignment = aligmnet;
		}
		
		public virtual void  setOddBackground(java.awt.Color background)
		{
			this.oddBackground = background;
		}
		
		public virtual void  setEvenBackground(java.awt.Color background)
		{
			this.evenBackground = background;
		}
		
		/// <summary>
		/// A plain JList supplies its own locale. For any subclass, the parent chain is climbed to
		/// the top container and that container's locale is used.
		/// </summary>
		protected internal virtual void  setLocaleFrom(JList list)
		{
			if (ClassLiteral<JList>.Value == list.getClass())
			{
				this.setLocale(list.getLocale());
			}
			else
			{
				java.awt.Container parent = list;
				java.awt.Container component = list.getParent();
				while (component != null)
				{
					parent = component;
					component = component.getParent();
				}
				this.setLocale(parent.getLocale());
			}
		}
		
		/// <summary>
		/// Defaults to alignment 0 and no alternate colours, so the base backgrounds stay.
		/// </summary>
		public ModelListCellRenderer(ModelLabelRenderer renderer):this(renderer, 0, null, null)
		{
		}
    public virtual ModelLabelRenderer getModelRenderer()
		{
			return renderer;
		}

    public override int getHorizontalAlignment()
		{
			return this.horizontalAlignment;
		}
		
		public virtual java.awt.Color getOddBackground()
		{
			return this.oddBackground;
		}
		
		public virtual java.awt.Color getEvenBackground()
		{
			return this.evenBackground;
		}
		
		/// <summary>
		/// Passes null to the base so it sets the selection colours and font and leaves the text
		/// empty without converting value. Unselected rows then get evenBackground at indexes 0, 2,
		/// … and oddBackground at 1, 3, …, each only when that colour is set. Selected rows keep
		/// the selection colour. The model renderer must be non-null here.
		/// </summary>
		public override java.awt.Component getListCellRendererComponent(JList list, System.Object value, int index, bool isSelected, bool hasFocus)
		{
			base.getListCellRendererComponent(list, null, index, isSelected, hasFocus);
			setLocaleFrom(list);
			setHorizontalAlignment(this.horizontalAlignment);
			if (!isSelected)
			{
				if (index%2 == 0)
				{
					if (this.evenBackground != null)
						this.setBackground(evenBackground);
				}
				else
				{
					if (this.oddBackground != null)
						this.setBackground(oddBackground);
				}
			}
			renderer.render(value, this);
			
			return this;
		}
	}
}
