/*
 * Tests a SettingForm built for 600 dpi by finding its controls by name, searching nested
 * containers, and by reaching its non-public members (OnLeave, the two timer fields, CheckAd)
 * through reflection. xUnit creates a new instance for each test and calls Dispose after it, so
 * every test starts from a freshly built form. ClickOK runs its change inside the dialog's modal
 * loop and closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MKLines;
using Xunit;
namespace MKLines.Tests
{
	public class SettingFormTests : IDisposable
	{
		private readonly SettingForm form = new SettingForm(600f);

		public void Dispose()
		{
			this.form.Dispose();
		}

		private T Find<T>(string name) where T : Control
		{
			return (T)this.form.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Types text into a text box and leaves it, as a user tabbing away does.
		/// </summary>
		private void Enter(string name, string text)
		{
			TextBox box = this.Find<TextBox>(name);
			box.Text = text;
			// OnLeave is protected on Control. Calling it raises Leave without focus or a visible
			// window, and setting Text alone does not stand for the user leaving the box.
			typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
		}

		[Fact]
		public void OpensWithTheDefaultsAndADrawnPreview()
		{
			Assert.Equal("60.0", this.Find<TextBox>("textLines").Text);
			Assert.Equal("30", this.Find<TextBox>("textRate").Text);
			Assert.Equal("0.0", this.Find<TextBox>("textAngle").Text);
			Assert.Equal("0", this.Find<TextBox>("textStart").Text);
			Assert.True(this.Find<CheckBox>("checkAntiArias").Checked);
			ProgressBar progress = this.Find<ProgressBar>("progressBar");
			Assert.Equal(progress.Maximum, progress.Value);
			// 600 dpi / 60 lines: a 10 px pitch with lines 3 px wide.
			Bitmap preview = (Bitmap)this.Find<PictureBox>("pctPreview").Image;
			Assert.Equal(Color.Black.ToArgb(), preview.GetPixel(5, 1).ToArgb());
			Assert.Equal(Color.White.ToArgb(), preview.GetPixel(5, 5).ToArgb());
		}

		[Fact]
		public void LeftTextBoxMovesItsTrackOrKeepsItsValue()
		{
			// After leaving the box, the track and Config are expected to hold the typed value.
			this.Enter("textAngle", "-45");
			Assert.Equal(450, this.Find<TrackBar>("trackAngle").Value);
			Assert.Equal(-45f, this.form.Config.Angle);

			// 100.5 is expected to be refused: the track stays at 600 and the text goes back to
			// its earlier "60.0".
			this.Enter("textLines", "100.5");
			Assert.Equal(600, this.Find<TrackBar>("trackLines").Value);
			Assert.Equal("60.0", this.Find<TextBox>("textLines").Text);

			// Text that is not a number is expected to leave the track and Config unchanged.
			this.Enter("textStart", "x");
			Assert.Equal(50, this.Find<TrackBar>("trackStart").Value);
			Assert.Equal(0, this.form.Config.Start);
		}

		[Fact]
		public void TypeSetsLinesAndRate()
		{
			// Choosing entry 0 is expected to fill both the text boxes and Config.
			this.Find<ComboBox>("comboType").SelectedIndex = 0;
			Assert.Equal("10.0", this.Find<TextBox>("textLines").Text);
			Assert.Equal("50", this.Find<TextBox>("textRate").Text);
			Assert.Equal(10f, this.form.Config.Lines);
			Assert.Equal(50, this.form.Config.Rate);
		}

		/// <summary>
		/// Shows the dialog, makes change once it is shown, clicks OK and returns whether the preview was
		/// redrawn.
		/// </summary>
		private bool ClickOK(Action change)
		{
			PictureBox preview = this.Find<PictureBox>("pctPreview");
			Image before = preview.Image;
			// Shown fires once the dialog is visible, inside ShowDialog, so the change and the
			// click happen while it is modal. ShowDialog returns only after OK closes the dialog.
			this.form.Shown += (sender, e) =>
			{
				change();
				this.Find<Button>("buttonOK").PerformClick();
			};
			Assert.Equal(DialogResult.OK, this.form.ShowDialog());
			// Compares references, so a redraw counts only if it replaced the PictureBox's Image
			// object.
			return before != preview.Image;
		}

		[Fact]
		public void OKCommitsTheControlsAndRedrawsTheChangedPreview()
		{
			Assert.True(this.ClickOK(() =>
			{
				// The change is made on the controls, not on Config, so the asserts below show
				// that OK copies the controls into Config.
				this.Find<TrackBar>("trackRate").Value = 60;
				this.Find<Button>("buttonColor").BackColor = Color.Red;
			}));
			Assert.Equal(60, this.form.Config.Rate);
			Assert.Equal(Color.Red.ToArgb(), this.form.Config.Color.ToArgb());
		}

		[Fact]
		public void OKKeepsAnUnchangedPreviewAndStopsTheBannerTimers()
		{
			Assert.False(this.ClickOK(() => { }));
			foreach (string name in new[] { "refreshTimer", "checkTimer" })
			{
				// The timers are private fields, and these names must match them exactly.
				Timer timer = (Timer)typeof(SettingForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this.form);
				Assert.False(timer.Enabled);
			}
		}

		[Fact]
		public void CheckAdKeepsADialogOnScreenAndMovesBackOneBelowIt()
		{
			MethodInfo checkAd = typeof(SettingForm).GetMethod("CheckAd", BindingFlags.NonPublic | BindingFlags.Instance);
			Rectangle screen = Screen.PrimaryScreen.Bounds;
			this.form.StartPosition = FormStartPosition.Manual;
			this.form.Show();
			// A centred form lies fully on the screen, so it should stay where it is.
			Point centred = new Point((screen.Width - this.form.Width) / 2, (screen.Height - this.form.Height) / 2);
			this.form.Location = centred;
			checkAd.Invoke(this.form, null);
			Assert.Equal(centred, this.form.Location);

			// The banner ends near the form's bottom, so this puts it well past the screen's.
			this.form.Top = screen.Bottom - this.form.Height + 50;
			checkAd.Invoke(this.form, null);
			// The form is expected to move up until its bottom meets the screen's bottom.
			Assert.Equal(screen.Bottom, this.form.Bottom);
		}
	}
}
