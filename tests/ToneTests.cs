/*
 * Draws onto small bitmaps filled with Paper at 100 dpi, so the pitch is 100 / Lines px, and
 * checks pixels against the bands DrawTone should give. Most tests turn AntiArias off, so each
 * pixel is either the line colour or untouched Paper. Paper is opaque green, which differs from
 * both the black and the red lines.
 */
using System.Drawing;
using MKLines;
using Xunit;
namespace MKLines.Tests
{
	public class ToneTests
	{
		private static readonly Color Paper = Color.FromArgb(0, 255, 0);

		/// <summary>
		/// Draws config onto a size×size bitmap of Paper at 100 dpi.
		/// </summary>
		private static Bitmap Draw(ConfigData config, int size)
		{
			Bitmap image = new Bitmap(size, size);
			using (Graphics graphics = Graphics.FromImage(image))
			{
				graphics.Clear(Paper);
			}
			config.DrawTone(image, 100f, null);
			return image;
		}

		private static bool IsLine(Bitmap image, int x, int y)
		{
			return image.GetPixel(x, y).ToArgb() == Color.Black.ToArgb();
		}

		[Fact]
		public void PitchAndRateMakeHorizontalLinesAndLeaveTheRest()
		{
			// 100 dpi / 10 lines: a 10 px pitch, of which 30 % is line.
			Bitmap image = Draw(new ConfigData { Lines = 10f, Rate = 30, AntiArias = false }, 20);
			for (int y = 0; y < 20; y++)
			{
				// With pitch 10 and rate 0.3, row y's centre gives (y + 0.5) / 10. Row 2 gives
				// 0.25 < 0.3 and is a line; row 3 gives 0.35 and is not.
				Assert.Equal(y % 10 < 3, IsLine(image, 7, y));
				// At angle 0, sin gives acrossX = 0, so x has no effect.
				Assert.Equal(IsLine(image, 0, y), IsLine(image, 19, y));
			}
			Assert.Equal(Paper.ToArgb(), image.GetPixel(7, 5).ToArgb());
		}

		[Fact]
		public void AngleTurnsTheLinesCounterClockwise()
		{
			Bitmap image = Draw(new ConfigData { Lines = 10f, Rate = 30, Angle = 45f, AntiArias = false }, 20);
			int lines = 0;
			for (int y = 1; y < 20; y++)
			{
				for (int x = 0; x < 19; x++)
				{
					// At 45° acrossX equals acrossY, so one step right and one step up keep the
					// same across value.
					Assert.Equal(IsLine(image, x, y), IsLine(image, x + 1, y - 1));
					lines += IsLine(image, x, y) ? 1 : 0;
				}
			}
			Assert.InRange(lines, 1, 19 * 19 - 1);
		}

		[Fact]
		public void StartMovesTheLinesByItsShareOfThePitch()
		{
			Bitmap image = Draw(new ConfigData { Lines = 10f, Rate = 30, Start = 20, AntiArias = false }, 10);
			for (int y = 0; y < 10; y++)
			{
				// With shift 0.2, row 0 gives 0.05 + 0.2 = 0.25 and is a line. Row 8 gives 0.85 +
				// 0.2 = 1.05, whose fraction 0.05 is also a line.
				Assert.Equal((y + 2) % 10 < 3, IsLine(image, 0, y));
			}
		}

		[Fact]
		public void MoireReductionRoundsThePitchToWholePixels()
		{
			// A 3.33 px pitch becomes 3 px, so every third row is a line.
			Bitmap image = Draw(new ConfigData { Lines = 30f, Rate = 34, Moire = true, AntiArias = false }, 12);
			for (int y = 0; y < 12; y++)
			{
				// With pitch 3, row y gives (y + 0.5) / 3. Row 0 gives 0.17 < 0.34; rows 1 and 2
				// give 0.5 and 0.83.
				Assert.Equal(y % 3 == 0, IsLine(image, 0, y));
			}
		}

		[Fact]
		public void AntiAliasingBlendsTheCoveredShareOverThePixel()
		{
			// Lines 2.5 px wide: rows 0 and 1 are covered, row 2 half, row 3 not.
			ConfigData config = new ConfigData { Lines = 10f, Rate = 25, Color = Color.FromArgb(255, 0, 0) };
			Bitmap image = Draw(config, 4);
			Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), image.GetPixel(0, 1).ToArgb());
			// Row 2 has 8 of its 16 samples below 0.25. At share 0.5, red 0 + 127.5 and green 255
			// − 127.5 both round to 128.
			Assert.Equal(Color.FromArgb(128, 128, 0).ToArgb(), image.GetPixel(0, 2).ToArgb());
			Assert.Equal(Paper.ToArgb(), image.GetPixel(0, 3).ToArgb());
		}
	}
}
