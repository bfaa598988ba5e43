// Headless stand-ins for javax.swing.Icon and ImageIcon (Swing): an icon keeps its image, size, description and where it came from; nothing is decoded or painted.
using System;
using System.Runtime.Serialization;
using java.awt;

namespace javax.swing
{
	public interface Icon
	{
		void paintIcon(Component c, Graphics g, int x, int y);
		int getIconWidth();
		int getIconHeight();
	}

	[Serializable]
	public class ImageIcon : java.lang.Object, Icon
	{
		internal Image image;
		internal string description, location;
		internal int loadStatus = 8; // MediaTracker.COMPLETE
		internal java.awt.image.ImageObserver imageObserver;

		public ImageIcon() { }
		public ImageIcon(string filename) : this(filename, filename) { }
		public ImageIcon(string filename, string description)
		{
			location = filename; this.description = description;
			bool found = filename != null && System.IO.File.Exists(filename);
			image = Toolkit.getDefaultToolkit().getImage(filename); if (!found) loadStatus = 4; // ERRORED
		}
		public ImageIcon(java.net.URL location) : this(location, location?.toExternalForm()) { }
		public ImageIcon(java.net.URL location, string description)
		{
			if (location == null) throw new java.lang.NullPointerException();
			this.location = location.toExternalForm(); this.description = description; image = Toolkit.getDefaultToolkit().getImage(location);
		}
		public ImageIcon(Image image) : this(image, null) { }
		public ImageIcon(Image image, string description) { this.image = image; this.description = description; }
		public ImageIcon(byte[] imageData) : this(imageData, null) { }
		public ImageIcon(byte[] imageData, string description) { image = Toolkit.getDefaultToolkit().createImage(imageData); this.description = description; }
		protected ImageIcon(SerializationInfo info, StreamingContext context) { }

		public virtual Image getImage() => image;
		public virtual void setImage(Image image) { this.image = image; }
		public virtual string getDescription() => description;
		public virtual void setDescription(string description) { this.description = description; }
		public virtual int getImageLoadStatus() => loadStatus;
		public virtual void setImageObserver(java.awt.image.ImageObserver observer) { imageObserver = observer; }
		public virtual java.awt.image.ImageObserver getImageObserver() => imageObserver;
		public virtual void paintIcon(Component c, Graphics g, int x, int y) { }
		public virtual int getIconWidth() => image != null ? image.getWidth(null) : -1;
		public virtual int getIconHeight() => image != null ? image.getHeight(null) : -1;
		public override string toString() => description ?? base.toString();
	}
}
