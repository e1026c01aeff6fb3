using System;
using System.Windows.Forms;
namespace MKLines
{
	public partial class SettingForm : Form
	{
		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Settings are committed with REDRAW_CHECK before the dialog returns OK.
			this.UpdateConfigData(RedrawType.REDRAW_CHECK);
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void OnTrackChanged(object sender, EventArgs e)
		{
			TrackBar track = (TrackBar)sender;
			if (track == this.trackLines)
			{
				// Track values are fixed-point: lines 100..1000 show as 10.0..100.0, angle 0..1800
				// as -90.0..90.0, start 0..100 as -50..50.
				this.textLines.Text = string.Format("{0:f1}", ((float)track.Value) / 10f);
			}
			else if (track == this.trackRate)
			{
				int rate = track.Value;
				this.textRate.Text = rate.ToString();
			}
			else if (track == this.trackAngle)
			{
				this.textAngle.Text = string.Format("{0:f1}", ((float)track.Value) / 10.0 - 90.0);
			}
			else if (track == this.trackStart)
			{
				int start = track.Value - 50;
				this.textStart.Text = start.ToString();
			}
		}

		/// <summary>
		/// Redraws only on left-button release, so dragging updates text without a full redraw each
		/// step.
		/// </summary>
		private void OnTrackMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.UpdateConfigData(RedrawType.REDRAW_FULL);
			}
		}
	}
}
