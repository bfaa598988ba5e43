// Headless stand-ins for java.awt.image (ImageObserver, RenderedImage, BufferedImage, ColorModel, DirectColorModel, Raster, WritableRaster): an image keeps its size, type and an ARGB pixel array; drawing on it changes nothing.
using System;

namespace java.awt.image
{
	public interface ImageObserver
	{
	}

	public interface RenderedImage
	{
	}

	public abstract class ColorModel : java.lang.Object
	{
		protected internal int pixelBits;
		protected ColorModel(int bits) { pixelBits = bits; }
		public static ColorModel getRGBdefault() => new DirectColorModel(32);
	}

	public class DirectColorModel : ColorModel
	{
		public DirectColorModel(int bits) : base(bits) { }
	}

	public class Raster : java.lang.Object
	{
		internal int width, height; internal int[] data;
		protected internal Raster(int width, int height) { this.width = width; this.height = height; data = new int[Math.Max(width * height, 0)]; }
	}

	public class WritableRaster : Raster
	{
		protected internal WritableRaster(int width, int height) : base(width, height) { }
	}

	public class BufferedImage : java.awt.Image, RenderedImage
	{
		public const int TYPE_INT_RGB = 1, TYPE_INT_ARGB = 2;
		readonly int type; readonly WritableRaster raster; readonly ColorModel colorModel;
		public BufferedImage(int width, int height, int imageType)
		{
			if (width <= 0 || height <= 0) throw new java.lang.IllegalArgumentException("Width (" + width + ") and height (" + height + ") cannot be <= 0");
			type = imageType; raster = new WritableRaster(width, height); colorModel = ColorModel.getRGBdefault();
		}
		public virtual int getType() => type;
		public virtual int getWidth() => raster.width;
		public virtual int getHeight() => raster.height;
		public override int getWidth(ImageObserver observer) => raster.width;
		public override int getHeight(ImageObserver observer) => raster.height;
		public virtual int getRGB(int x, int y) => raster.data[y * raster.width + x];
		public override java.awt.Graphics getGraphics() => createGraphics();
		public virtual java.awt.Graphics2D createGraphics() => new java.awt.HeadlessGraphics(null);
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
