// A stand-in for the image library (namespace ASPPainterNET) that WorldMap draws through, which
// no package registry serves. It holds only the members that Form1 calls, done on System.Drawing.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ASPPainterNET
{
	/// <summary>
	/// A painter holding numbered images and numbered colour slots; one image and one slot are
	/// current at a time, image 0 and slot 0 at first. The slots belong to the painter, not to an
	/// image.
	/// </summary>
	public class ASPPainter
	{
		private readonly Dictionary<int, Bitmap> images = new Dictionary<int, Bitmap>();
		private readonly Dictionary<int, Color> colors = new Dictionary<int, Color>();
		private int imageIndex;
		private int colorIndex;
		private Color background = Color.White;

		private Bitmap Current
		{
			get { return images[imageIndex]; }
		}

		private Color Slot(int k)
		{
			Color c;
			return colors.TryGetValue(k, out c) ? c : Color.Black;
		}

		private void Put(int index, Bitmap image)
		{
			Bitmap old;
			if (images.TryGetValue(index, out old))
				old.Dispose();
			images[index] = image;
		}

		/// <summary>Loads a file into the current image, as 32-bit ARGB.</summary>
		public void LoadFile(string path)
		{
			// Read through a stream: MONO_IOMAP maps the backslashes of a FileStream's path.
			using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read))
			using (Image image = Image.FromStream(file))
				Put(imageIndex, new Bitmap(image));
		}

		public int Width()
		{
			return Current.Width;
		}

		public int Height()
		{
			return Current.Height;
		}

		public void SetImageIndex(int index)
		{
			imageIndex = index;
		}

		public void SetColorIndex(int index)
		{
			colorIndex = index;
		}

		public void SetColor(Color color)
		{
			colors[colorIndex] = color;
		}

		public void SetColor(int r, int g, int b)
		{
			SetColor(Color.FromArgb(r, g, b));
		}

		/// <summary>Sets the colour that Create fills with; a is the transparency, 0 for none.</summary>
		public void SetBKColor(int a, int r, int g, int b)
		{
			background = Color.FromArgb(255 - a, r, g, b);
		}

		/// <summary>Makes the current image a new one of this size, filled with the background colour.</summary>
		public void Create(int width, int height)
		{
			Bitmap image = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(image))
				g.Clear(background);
			Put(imageIndex, image);
		}

		/// <summary>Draws a one-pixel line on the current image in the current slot's colour.</summary>
		public void DrawLine(int x1, int y1, int x2, int y2)
		{
			using (Graphics g = Graphics.FromImage(Current))
			using (Pen pen = new Pen(Slot(colorIndex), 1))
				g.DrawLine(pen, x1, y1, x2, y2);
		}

		/// <summary>Draws the w by h area at (sx, sy) of image src onto image dst at (x, y), at its own size.</summary>
		public void Copy(int dst, int src, int x, int y, int sx, int sy, int w, int h)
		{
			using (Graphics g = Graphics.FromImage(images[dst]))
				g.DrawImage(images[src], new Rectangle(x, y, w, h), sx, sy, w, h, GraphicsUnit.Pixel);
		}

		/// <summary>Image index becomes a copy of the current image.</summary>
		public void MakeClone(int index)
		{
			Put(index, new Bitmap(Current));
		}

		/// <summary>Puts into slot k the current image's colour nearest to the current slot's colour.</summary>
		public void GetNearestColor(int k)
		{
			Color wanted = Slot(colorIndex);
			Color nearest = wanted;
			long best = long.MaxValue;
			Bitmap image = Current;
			for (int y = 0; y < image.Height; y++)
				for (int x = 0; x < image.Width; x++)
				{
					Color c = image.GetPixel(x, y);
					long dr = c.R - wanted.R, dg = c.G - wanted.G, db = c.B - wanted.B;
					long distance = dr * dr + dg * dg + db * db;
					if (distance < best)
					{
						best = distance;
						nearest = c;
					}
				}
			colors[k] = nearest;
		}

		/// <summary>Gives every pixel of the current image that has slot a's colour slot b's colour.</summary>
		public void ChangeColor(int a, int b)
		{
			int from = Slot(a).ToArgb();
			Color to = Slot(b);
			Bitmap image = Current;
			for (int y = 0; y < image.Height; y++)
				for (int x = 0; x < image.Width; x++)
					if (image.GetPixel(x, y).ToArgb() == from)
						image.SetPixel(x, y, to);
		}

		/// <summary>A new stream, at its start, holding the current image as PNG.</summary>
		public Stream SaveToStream()
		{
			MemoryStream stream = new MemoryStream();
			Current.Save(stream, ImageFormat.Png);
			stream.Position = 0;
			return stream;
		}

		/// <summary>Releases the images; streams already handed out stay readable.</summary>
		public void Destroy()
		{
			foreach (Bitmap image in images.Values)
				image.Dispose();
			images.Clear();
		}
	}
}
