// Headless stand-ins for javax.swing.Icon and ImageIcon (Swing): an icon keeps its image, size, description and where it came from; nothing is decoded or painted.
using System;
using java.awt;

namespace javax.swing
{
	public interface Icon
	{
		int getIconWidth();
		int getIconHeight();
	}

	[Serializable]
	public class ImageIcon : java.lang.Object, Icon
	{
		internal Image image;
		internal string description, location;

		public ImageIcon() { }
		public ImageIcon(java.net.URL location) : this(location, location?.toExternalForm()) { }
		public ImageIcon(java.net.URL location, string description)
		{
			if (location == null) throw new java.lang.NullPointerException();
			this.location = location.toExternalForm(); this.description = description; image = Toolkit.getDefaultToolkit().getImage(location);
		}

		public virtual Image getImage() => image;
		public virtual void setImage(Image image) { this.image = image; }
		public virtual int getIconWidth() => image != null ? image.getWidth(null) : -1;
		public virtual int getIconHeight() => image != null ? image.getHeight(null) : -1;
		public override string toString() => description ?? base.toString();
	}
}
