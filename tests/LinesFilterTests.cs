using System.Drawing;
using System.Windows.Forms;
using MKLines;
using Xunit;
namespace MKLines.Tests
{
	public class LinesFilterTests
	{
		[Theory]
		[InlineData("buttonOK", true)]
		[InlineData("buttonCancel", false)]
		public void RunDrawsTheToneOnlyOnOK(string button, bool drawn)
		{
			Bitmap image = new Bitmap(20, 20);
			image.SetResolution(600f, 600f);
			using (Timer timer = new Timer())
			{
				// Clicks the button once the dialog is up, from inside its modal loop.
				timer.Interval = 100;
				timer.Tick += (sender, e) =>
				{
					timer.Stop();
					((Button)Application.OpenForms[0].Controls.Find(button, true)[0]).PerformClick();
				};
				timer.Start();
				Assert.Equal(drawn, LinesFilter.Run(null, image));
			}
			// 600 dpi / 60 lines: a 10 px pitch with lines 3 px wide, on a transparent image.
			Assert.Equal(drawn ? Color.Black.ToArgb() : 0, image.GetPixel(5, 1).ToArgb());
			Assert.Equal(0, image.GetPixel(5, 5).ToArgb());
		}
	}
}
