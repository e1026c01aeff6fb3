// Stands in for the drawing program that loads the MKLines plug-in: it hands the plug-in one image
// and saves what comes back. Usage: MKLinesExample.exe OUT.png [IN.png]
using System;
using System.Drawing;
using System.Drawing.Imaging;
using MKLines;
namespace MKLinesExample
{
	public static class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.WriteLine("Usage: MKLinesExample.exe OUT.png [IN.png]");
				return 2;
			}
			Bitmap source = args.Length > 1 ? new Bitmap(args[1]) : null;
			Bitmap image = new Bitmap(source?.Width ?? 1000, source?.Height ?? 1000, PixelFormat.Format32bppArgb);
			image.SetResolution(source?.HorizontalResolution ?? 600f, source?.VerticalResolution ?? 600f);
			using (Graphics graphics = Graphics.FromImage(image))
			{
				graphics.Clear(Color.White);
				if (source != null)
				{
					graphics.DrawImage(source, 0, 0, source.Width, source.Height);
					source.Dispose();
				}
			}
			if (!LinesFilter.Run(null, image))
			{
				Console.WriteLine("cancelled");
				return 0;
			}
			image.Save(args[0], ImageFormat.Png);
			Console.WriteLine("saved " + args[0]);
			return 0;
		}
	}
}
