// Headless stand-in for javax.imageio.ImageIO (Image I/O): writes a BufferedImage's pixels as a PNG or BMP file through System.Drawing; reports false for formats it has no writer for.
using System;

namespace javax.imageio
{
	public sealed class ImageIO : java.lang.Object
	{
		static System.Drawing.Imaging.ImageFormat formatOf(string name)
		{
			switch ((name ?? "").ToLowerInvariant())
			{
				case "png": return System.Drawing.Imaging.ImageFormat.Png;
				case "bmp": return System.Drawing.Imaging.ImageFormat.Bmp;
				case "jpg": case "jpeg": return System.Drawing.Imaging.ImageFormat.Jpeg;
				case "gif": return System.Drawing.Imaging.ImageFormat.Gif;
				default: return null;
			}
		}
		static byte[] encode(java.awt.image.RenderedImage im, string formatName)
		{
			var fmt = formatOf(formatName);
			// A RenderedImage that is not a BufferedImage gives false here, although Java's
			// writers accept any RenderedImage.
			if (fmt == null || !(im is java.awt.image.BufferedImage bi)) return null;
			using (var bmp = new System.Drawing.Bitmap(bi.getWidth(), bi.getHeight(), System.Drawing.Imaging.PixelFormat.Format32bppArgb))
			{
				bool opaque = bi.getType() == java.awt.image.BufferedImage.TYPE_INT_RGB;
				for (int y = 0; y < bi.getHeight(); y++)
					for (int x = 0; x < bi.getWidth(); x++)
					{
						int argb = bi.getRGB(x, y);
						bmp.SetPixel(x, y, System.Drawing.Color.FromArgb(opaque ? argb | unchecked((int)0xff000000) : argb));
					}
				using (var ms = new System.IO.MemoryStream()) { bmp.Save(ms, fmt); return ms.ToArray(); }
			}
		}
		public static bool write(java.awt.image.RenderedImage im, string formatName, java.io.File output)
		{
			if (im == null || formatName == null || output == null) throw new java.lang.IllegalArgumentException("im, formatName or output == null!");
			byte[] data;
			try { data = encode(im, formatName); }
			catch (Exception e) when (!(e is java.lang.Throwable)) { throw new java.io.IOException(e.Message); }
			if (data == null) return false;
			try { System.IO.File.WriteAllBytes(output.getPath(), data); }
			catch (Exception e) when (!(e is java.lang.Throwable)) { throw new java.io.IOException(e.Message); }
			return true;
		}
	}
}
