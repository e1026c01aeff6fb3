using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
namespace MKLines
{
	/// <summary>
	/// The line tone's settings, as the dialog edits them, and the drawing of the tone onto an image.
	/// </summary>
	public class ConfigData
	{
		public float Lines = 60f;
		public int Rate = 30;
		public float Angle = 0f;
		public int Start = 0;
		public bool AntiArias = true;
		public bool Moire = false;
		public Color Color = Color.Black;

		public override bool Equals(object obj)
		{
			ConfigData other = obj as ConfigData;
			return other != null && other.Lines == this.Lines && other.Rate == this.Rate && other.Angle == this.Angle &&
				other.Start == this.Start && other.AntiArias == this.AntiArias && other.Moire == this.Moire &&
				other.Color.ToArgb() == this.Color.ToArgb();
		}

		public override int GetHashCode()
		{
			return this.Lines.GetHashCode() ^ this.Rate ^ this.Angle.GetHashCode() ^ this.Color.ToArgb();
		}

		/// <summary>
		/// Draws the lines onto image at dpi; rowDrawn, if any, is told each row's index once it is drawn.
		/// </summary>
		public void DrawTone(Bitmap image, float dpi, Action<int> rowDrawn)
		{
			double pitch = dpi / this.Lines;
			if (this.Moire)
			{
				pitch = Math.Max(1d, Math.Round(pitch));
			}
			double radian = this.Angle * Math.PI / 180d;
			// Across the lines, in pitches: lines counter-clockwise on screen, where y runs down.
			double acrossX = Math.Sin(radian) / pitch;
			double acrossY = Math.Cos(radian) / pitch;
			double shift = this.Start / 100d;
			double rate = this.Rate / 100d;
			int samples = this.AntiArias ? 4 : 1;
			int color = this.Color.ToArgb();

			Rectangle rect = new Rectangle(0, 0, image.Width, image.Height);
			BitmapData data = image.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			int[] pixels = new int[data.Stride / 4 * image.Height];
			Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
			for (int y = 0; y < image.Height; y++)
			{
				for (int x = 0; x < image.Width; x++)
				{
					int hits = 0;
					for (int sy = 0; sy < samples; sy++)
					{
						for (int sx = 0; sx < samples; sx++)
						{
							double across = (x + (sx + 0.5d) / samples) * acrossX + (y + (sy + 0.5d) / samples) * acrossY + shift;
							if (across - Math.Floor(across) < rate)
							{
								hits++;
							}
						}
					}
					if (hits > 0)
					{
						int index = y * data.Stride / 4 + x;
						pixels[index] = Blend(pixels[index], color, (double)hits / (samples * samples));
					}
				}
				if (rowDrawn != null)
				{
					rowDrawn(y);
				}
			}
			Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
			image.UnlockBits(data);
		}

		private static int Blend(int pixel, int color, double share)
		{
			int result = 0;
			for (int bit = 0; bit < 32; bit += 8)
			{
				int own = (pixel >> bit) & 0xFF;
				int over = (color >> bit) & 0xFF;
				result |= (int)Math.Round(own + (over - own) * share) << bit;
			}
			return result;
		}
	}
}
