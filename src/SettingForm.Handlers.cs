/*
 * Runs the line-tone settings dialog, with the track bars holding every setting as a scaled
 * integer. The constructor sets their ranges, loads a fresh ConfigData's defaults into them, fills
 * the tone-type list and draws the first preview. Dragging a track only rewrites its text box.
 * UpdateConfigData runs on a left-button release, a text box losing focus, a checkbox, colour or
 * type change, or OK: it builds a new ConfigData from the controls, replaces Config and redraws
 * the preview bitmap. Cancel closes without reading the controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace MKLines
{
	public partial class SettingForm : Form
	{
		private enum RedrawType
		{
			REDRAW_FULL,
			REDRAW_CHECK,
		}

		/// <summary>
		/// comboType's line-tone types: name, lines per inch, rate.
		/// </summary>
		private static readonly (string Name, int Lines, int Rate)[] ToneTypes =
		{
			("L10-50", 10, 50),
			("L27-65", 27, 65),
			("L42-20", 42, 20),
			("L60-30", 60, 30),
			("L85-10", 85, 10),
			("L100-40", 100, 40),
		};

		private readonly float dpi;

		/// <summary>
		/// The settings, as committed by the controls; read after OK.
		/// </summary>
		public ConfigData Config { get; private set; }

		/// <param name="dpi">The resolution of the host's image that the tone is drawn at.</param>
		public SettingForm(float dpi)
		{
			this.dpi = dpi;
			this.Config = new ConfigData();
			this.InitializeComponent();
			// The ranges must be set before any Value below, since a TrackBar throws on a Value
			// outside its range.
			this.trackLines.SetRange(100, 1000);
			this.trackRate.SetRange(5, 75);
			this.trackAngle.SetRange(0, 1800);
			this.trackStart.SetRange(0, 100);
			this.trackLines.Value = (int)Math.Round(this.Config.Lines * 10f);
			this.trackRate.Value = this.Config.Rate;
			this.trackAngle.Value = (int)Math.Round((this.Config.Angle + 90f) * 10f);
			this.trackStart.Value = this.Config.Start + 50;
			// CheckedChanged fires here too, but OnCheckChanged skips the redraw while the
			// checkbox has no handle yet.
			this.checkAntiArias.Checked = this.Config.AntiArias;
			this.checkMoire.Checked = this.Config.Moire;
			this.buttonColor.BackColor = this.Config.Color;
			foreach (var toneType in ToneTypes)
			{
				this.comboType.Items.Add(toneType.Name);
			}
			this.browser.Visible = false;
			this.StartAdvertise();
			this.UpdateConfigData(RedrawType.REDRAW_FULL);
		}

		/// <summary>
		/// Reads the controls into the settings by OnTrackChanged's fixed-point rules, then redraws the
		/// preview: always for REDRAW_FULL, only on a change for REDRAW_CHECK (the preview always shows the
		/// settings from before this call).
		/// </summary>
		private void UpdateConfigData(RedrawType type)
		{
			ConfigData data = new ConfigData();
			data.Lines = this.trackLines.Value / 10f;
			data.Rate = this.trackRate.Value;
			data.Angle = this.trackAngle.Value / 10f - 90f;
			data.Start = this.trackStart.Value - 50;
			data.AntiArias = this.checkAntiArias.Checked;
			data.Moire = this.checkMoire.Checked;
			data.Color = this.buttonColor.BackColor;
			// The changed flag matters only for REDRAW_CHECK, since REDRAW_FULL redraws anyway.
			bool changed = !data.Equals(this.Config);
			this.Config = data;
			if (type == RedrawType.REDRAW_FULL || changed)
			{
				this.DrawPreview();
			}
		}

		private void DrawPreview()
		{
			Size size = this.pctPreview.ClientSize;
			// The old bitmap is disposed only after the PictureBox holds the new one, so the
			// control never shows a disposed image.
			Bitmap old = this.bmp;
			this.bmp = new Bitmap(size.Width, size.Height);
			using (Graphics graphics = Graphics.FromImage(this.bmp))
			{
				graphics.Clear(Color.White);
			}
			this.progressBar.Maximum = size.Height;
			// With Maximum set to the height, the bar is full when the callback passes row height
			// - 1.
			this.Config.DrawTone(this.bmp, this.dpi, row => this.progressBar.Value = row + 1);
			this.pctPreview.Image = this.bmp;
			if (old != null)
			{
				old.Dispose();
			}
		}

		private void buttonColor_Click(object sender, EventArgs e)
		{
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = this.buttonColor.BackColor;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					this.buttonColor.BackColor = dialog.Color;
					this.UpdateConfigData(RedrawType.REDRAW_FULL);
				}
			}
		}

		private void comboType_SelectedIndexChanged(object sender, EventArgs e)
		{
			int index = this.comboType.SelectedIndex;
			if (index >= 0)
			{
				// The tone list and ToneTypes share indexes. L42-20 sets the tracks to 420 and 20,
				// inside both ranges.
				this.trackLines.Value = ToneTypes[index].Lines * 10;
				this.trackRate.Value = ToneTypes[index].Rate;
				this.UpdateConfigData(RedrawType.REDRAW_FULL);
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// This puts the current track values into Config for the caller, redrawing only if
			// they differ from the last committed settings.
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
				this.textLines.Text = string.Format("{0:f1}", track.Value / 10f);
			}
			else if (track == this.trackRate)
			{
				this.textRate.Text = track.Value.ToString();
			}
			else if (track == this.trackAngle)
			{
				this.textAngle.Text = string.Format("{0:f1}", track.Value / 10.0 - 90.0);
			}
			else if (track == this.trackStart)
			{
				this.textStart.Text = (track.Value - 50).ToString();
			}
		}

		private void OnTrackMouseUp(object sender, MouseEventArgs e)
		{
			// Only a left-button release commits a drag, so the preview is not redrawn on every
			// intermediate value.
			if (e.Button == MouseButtons.Left)
			{
				this.UpdateConfigData(RedrawType.REDRAW_FULL);
			}
		}
	}
}
