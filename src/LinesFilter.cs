using System.Drawing;
using System.Windows.Forms;
namespace MKLines
{
	/// <summary>
	/// The plug-in's start: the class that the host calls.
	/// </summary>
	public static class LinesFilter
	{
		/// <summary>
		/// Shows the settings dialog for image's resolution; on OK draws the tone onto image and returns
		/// true, on Cancel leaves image as it was and returns false.
		/// </summary>
		public static bool Run(IWin32Window owner, Bitmap image)
		{
			using (SettingForm form = new SettingForm(image.HorizontalResolution))
			{
				if (form.ShowDialog(owner) != DialogResult.OK)
				{
					return false;
				}
				form.Config.DrawTone(image, image.HorizontalResolution, null);
				return true;
			}
		}
	}
}
