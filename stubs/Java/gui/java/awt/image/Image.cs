// Headless stand-ins for java.awt.image (ImageObserver, RenderedImage, BufferedImage, ColorModel, IndexColorModel, Raster, WritableRaster): an image keeps its size, type and an ARGB pixel array; drawing on it changes nothing.
using System;
using System.Runtime.Serialization;

namespace java.awt.image
{
	public interface ImageObserver
	{
		bool imageUpdate(java.awt.Image img, int infoflags, int x, int y, int width, int height);
	}


	public interface RenderedImage
	{
		int getWidth();
		int getHeight();
	}

	public abstract class ColorModel : java.lang.Object
	{
		protected internal int pixelBits;
		protected ColorModel(int bits) { pixelBits = bits; }
		protected ColorModel() { }
		public virtual int getPixelSize() => pixelBits;
		public static ColorModel getRGBdefault() => new DirectColorModel(32);
	}

	public class DirectColorModel : ColorModel
	{
		protected DirectColorModel() { }
		public DirectColorModel(int bits) : base(bits) { }
	}

	public class IndexColorModel : ColorModel
	{
		protected IndexColorModel() { }
		internal int[] rgb;
		public IndexColorModel(int bits, int size, byte[] r, byte[] g, byte[] b) : base(bits)
		{
			rgb = new int[size];
			for (int i = 0; i < size; i++) rgb[i] = unchecked((int)0xff000000) | (r[i] << 16) | (g[i] << 8) | b[i];
		}
		public IndexColorModel(int bits, int size, int[] cmap, int start, bool hasalpha, int trans, int transferType) : base(bits)
		{
			rgb = new int[size]; Array.Copy(cmap, start, rgb, 0, size);
		}
		public virtual int getMapSize() => rgb.Length;
		public virtual int getRGB(int pixel) => rgb[pixel];
	}

	public class Raster : java.lang.Object
	{
		internal int width, height; internal int[] data;
		protected internal Raster(int width, int height) { this.width = width; this.height = height; data = new int[Math.Max(width * height, 0)]; }
		protected Raster() { }
		public int getWidth() => width;
		public int getHeight() => height;
		public virtual int[] getPixel(int x, int y, int[] iArray) { iArray = iArray ?? new int[1]; iArray[0] = data[y * width + x]; return iArray; }
	}

	public class WritableRaster : Raster
	{
		protected internal WritableRaster(int width, int height) : base(width, height) { }
		protected WritableRaster() { }
		public virtual void setPixel(int x, int y, int[] iArray) { data[y * width + x] = iArray[0]; }
	}

	public class BufferedImage : java.awt.Image, RenderedImage
	{
		protected BufferedImage() : this(1, 1, TYPE_INT_ARGB) { }
		public const int TYPE_CUSTOM = 0, TYPE_INT_RGB = 1, TYPE_INT_ARGB = 2, TYPE_INT_ARGB_PRE = 3, TYPE_INT_BGR = 4, TYPE_3BYTE_BGR = 5, TYPE_4BYTE_ABGR = 6,
			TYPE_BYTE_GRAY = 10, TYPE_BYTE_BINARY = 12, TYPE_BYTE_INDEXED = 13;
		readonly int type; readonly WritableRaster raster; readonly ColorModel colorModel;
		public BufferedImage(int width, int height, int imageType)
		{
			if (width <= 0 || height <= 0) throw new java.lang.IllegalArgumentException("Width (" + width + ") and height (" + height + ") cannot be <= 0");
			type = imageType; raster = new WritableRaster(width, height); colorModel = ColorModel.getRGBdefault();
		}
		public BufferedImage(int width, int height, int imageType, IndexColorModel cm) : this(width, height, imageType) { colorModel = cm; }
		public BufferedImage(ColorModel cm, WritableRaster raster, bool isRasterPremultiplied, java.util.Hashtable properties) { type = TYPE_CUSTOM; colorModel = cm; this.raster = raster; }
		public virtual int getType() => type;
		public virtual int getWidth() => raster.width;
		public virtual int getHeight() => raster.height;
		public override int getWidth(ImageObserver observer) => raster.width;
		public override int getHeight(ImageObserver observer) => raster.height;
		public virtual ColorModel getColorModel() => colorModel;
		public virtual WritableRaster getRaster() => raster;
		public virtual int getRGB(int x, int y) => raster.data[y * raster.width + x];
		public virtual void setRGB(int x, int y, int rgb) { raster.data[y * raster.width + x] = rgb; }
		public override java.awt.Graphics getGraphics() => createGraphics();
		public virtual java.awt.Graphics2D createGraphics() => new java.awt.HeadlessGraphics(null);
		public virtual BufferedImage getSubimage(int x, int y, int w, int h)
		{
			var r = new BufferedImage(w, h, type == TYPE_CUSTOM ? TYPE_INT_ARGB : type);
			for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) r.setRGB(i, j, getRGB(x + i, y + j));
			return r;
		}
	}
}

namespace java.awt.color
{
	// Stand-in for java.awt.color.ColorSpace (AWT): only sRGB exists here.
	[Serializable]
	public abstract class ColorSpace : java.lang.Object
	{
		protected ColorSpace() { }
		public const int TYPE_RGB = 5, CS_sRGB = 1000, CS_GRAY = 1003;
		readonly int type, numComponents;
		protected ColorSpace(int type, int numcomponents) { this.type = type; numComponents = numcomponents; }
		protected ColorSpace(SerializationInfo info, StreamingContext context) { }
		public static ColorSpace getInstance(int colorspace) => new SRGB();
		public virtual int getType() => type;
		public virtual int getNumComponents() => numComponents;
		sealed class SRGB : ColorSpace { internal SRGB() : base(TYPE_RGB, 3) { } }
	}
}

namespace java.awt.datatransfer
{
	// Placeholder so the namespace java.awt.datatransfer exists (002 imports it; no clipboard headless).
	internal static class DataTransferPlaceholder { }
}

namespace java.awt.dnd
{
	// Placeholder so the namespace java.awt.dnd exists (002 imports it; no drag and drop headless).
	internal static class DragAndDropPlaceholder { }
}
