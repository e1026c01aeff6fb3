using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace MKLines
{
	public partial class SettingForm : Form
	{
		private PictureBox pctPreview;
		private ProgressBar progressBar;
		private Button buttonColor;
		private Button buttonOK;
		private Button buttonCancel;
		private GroupBox groupType;
		private ComboBox comboType;
		private Label labelLines;
		private GroupBox groupStart;
		private GroupBox groupOption;
		private CheckBox checkMoire;
		private CheckBox checkAntiArias;
		private Label labelSep;
		private TrackBar trackAngle;
		private TrackBar trackRate;
		private TrackBar trackLines;
		private TextBox textAngle;
		private TextBox textRate;
		private TextBox textLines;
		private Label labelType;
		private Label labelAngle;
		private Label labelRate;
		private TrackBar trackStart;
		private TextBox textStart;
		private Container components;

		private void DisposeComponents()
		{
			if( this.components != null )
			{
				this.components.Dispose();
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
					DisposeComponents();
				}
				finally
				{
					base.Dispose( true );
				}
			}
			else
			{
				base.Dispose( false );
			}
		}

		private void InitializeComponent()
		{
			this.pctPreview = new PictureBox();
			this.progressBar = new ProgressBar();
			this.buttonColor = new Button();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.groupType = new GroupBox();
			this.trackAngle = new TrackBar();
			this.trackRate = new TrackBar();
			this.trackLines = new TrackBar();
			this.textAngle = new TextBox();
			this.textRate = new TextBox();
			this.textLines = new TextBox();
			this.comboType = new ComboBox();
			this.labelType = new Label();
			this.labelAngle = new Label();
			this.labelRate = new Label();
			this.labelLines = new Label();
			this.groupStart = new GroupBox();
			this.trackStart = new TrackBar();
			this.textStart = new TextBox();
			this.groupOption = new GroupBox();
			this.checkMoire = new CheckBox();
			this.checkAntiArias = new CheckBox();
			this.labelSep = new Label();
			this.browser = new WebBrowser();
			((ISupportInitialize)this.pctPreview).BeginInit();
			this.groupType.SuspendLayout();
			((ISupportInitialize)this.trackAngle).BeginInit();
			((ISupportInitialize)this.trackRate).BeginInit();
			((ISupportInitialize)this.trackLines).BeginInit();
			this.groupStart.SuspendLayout();
			((ISupportInitialize)this.trackStart).BeginInit();
			this.groupOption.SuspendLayout();
			this.SuspendLayout();
			// 
			// pctPreview
			// 
			this.pctPreview.BorderStyle = BorderStyle.FixedSingle;
			this.pctPreview.Location = new Point( 10, 10 );
			this.pctPreview.Name = "pctPreview";
			this.pctPreview.Size = new Size( 130, 120 );
			this.pctPreview.TabIndex = 0;
			this.pctPreview.TabStop = false;
			// 
			// progressBar
			// 
			this.progressBar.Location = new Point( 10, 130 );
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new Size( 130, 10 );
			this.progressBar.TabIndex = 0;
			// 
			// buttonColor
			// 
			this.buttonColor.BackColor = Color.Black;
			this.buttonColor.Location = new Point( 10, 155 );
			this.buttonColor.Name = "buttonColor";
			this.buttonColor.Size = new Size( 30, 30 );
			this.buttonColor.TabIndex = 1;
			this.buttonColor.UseVisualStyleBackColor = false;
			this.buttonColor.Click += new EventHandler( this.buttonColor_Click );
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new Point( 50, 150 );
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size( 90, 20 );
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new EventHandler( this.buttonOK_Click );
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new Point( 50, 170 );
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size( 90, 20 );
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new EventHandler( this.buttonCancel_Click );
			// 
			// groupType
			// 
			this.groupType.Controls.Add( this.trackAngle );
			this.groupType.Controls.Add( this.trackRate );
			this.groupType.Controls.Add( this.trackLines );
			this.groupType.Controls.Add( this.textAngle );
			this.groupType.Controls.Add( this.textRate );
			this.groupType.Controls.Add( this.textLines );
			this.groupType.Controls.Add( this.comboType );
			this.groupType.Controls.Add( this.labelType );
			this.groupType.Controls.Add( this.labelAngle );
			this.groupType.Controls.Add( this.labelRate );
			this.groupType.Controls.Add( this.labelLines );
			this.groupType.Location = new Point( 150, 10 );
			this.groupType.Name = "groupType";
			this.groupType.Size = new Size( 200, 180 );
			this.groupType.TabIndex = 4;
			this.groupType.TabStop = false;
			this.groupType.Text = "トーンの種類";
			// 
			// trackAngle
			// 
			this.trackAngle.AutoSize = false;
			this.trackAngle.Location = new Point( 50, 150 );
			this.trackAngle.Name = "trackAngle";
			this.trackAngle.Size = new Size( 140, 20 );
			this.trackAngle.TabIndex = 10;
			this.trackAngle.TickStyle = TickStyle.None;
			this.trackAngle.ValueChanged += new EventHandler( this.OnTrackChanged );
			this.trackAngle.MouseUp += new MouseEventHandler( this.OnTrackMouseUp );
			// 
			// trackRate
			// 
			this.trackRate.AutoSize = false;
			this.trackRate.Location = new Point( 50, 110 );
			this.trackRate.Name = "trackRate";
			this.trackRate.Size = new Size( 140, 20 );
			this.trackRate.TabIndex = 7;
			this.trackRate.TickStyle = TickStyle.None;
			this.trackRate.ValueChanged += new EventHandler( this.OnTrackChanged );
			this.trackRate.MouseUp += new MouseEventHandler( this.OnTrackMouseUp );
			// 
			// trackLines
			// 
			this.trackLines.AutoSize = false;
			this.trackLines.Location = new Point( 50, 70 );
			this.trackLines.Name = "trackLines";
			this.trackLines.Size = new Size( 140, 20 );
			this.trackLines.TabIndex = 4;
			this.trackLines.TickStyle = TickStyle.None;
			this.trackLines.ValueChanged += new EventHandler( this.OnTrackChanged );
			this.trackLines.MouseUp += new MouseEventHandler( this.OnTrackMouseUp );
			// 
			// textAngle
			// 
			this.textAngle.Location = new Point( 10, 150 );
			this.textAngle.Name = "textAngle";
			this.textAngle.Size = new Size( 40, 19 );
			this.textAngle.TabIndex = 9;
			this.textAngle.TextAlign = HorizontalAlignment.Right;
			this.textAngle.Leave += new EventHandler( this.OnKillTextFocus );
			// 
			// textRate
			// 
			this.textRate.Location = new Point( 10, 110 );
			this.textRate.Name = "textRate";
			this.textRate.Size = new Size( 40, 19 );
			this.textRate.TabIndex = 6;
			this.textRate.TextAlign = HorizontalAlignment.Right;
			this.textRate.Leave += new EventHandler( this.OnKillTextFocus );
			// 
			// textLines
			// 
			this.textLines.Location = new Point( 10, 70 );
			this.textLines.Name = "textLines";
			this.textLines.Size = new Size( 40, 19 );
			this.textLines.TabIndex = 3;
			this.textLines.TextAlign = HorizontalAlignment.Right;
			this.textLines.Leave += new EventHandler( this.OnKillTextFocus );
			// 
			// comboType
			// 
			this.comboType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboType.FormattingEnabled = true;
			this.comboType.Location = new Point( 120, 20 );
			this.comboType.Name = "comboType";
			this.comboType.Size = new Size( 70, 20 );
			this.comboType.TabIndex = 1;
			this.comboType.SelectedIndexChanged += new EventHandler( this.comboType_SelectedIndexChanged );
			// 
			// labelType
			// 
			this.labelType.Location = new Point( 10, 20 );
			this.labelType.Name = "labelType";
			this.labelType.Size = new Size( 110, 20 );
			this.labelType.TabIndex = 0;
			this.labelType.Text = "型番から選択";
			this.labelType.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelAngle
			// 
			this.labelAngle.Location = new Point( 10, 130 );
			this.labelAngle.Name = "labelAngle";
			this.labelAngle.Size = new Size( 180, 20 );
			this.labelAngle.TabIndex = 8;
			this.labelAngle.Text = "貼り付ける角度";
			this.labelAngle.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelRate
			// 
			this.labelRate.Location = new Point( 10, 90 );
			this.labelRate.Name = "labelRate";
			this.labelRate.Size = new Size( 180, 20 );
			this.labelRate.TabIndex = 5;
			this.labelRate.Text = "線の面積を占める割合";
			this.labelRate.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelLines
			// 
			this.labelLines.Location = new Point( 10, 50 );
			this.labelLines.Name = "labelLines";
			this.labelLines.Size = new Size( 180, 20 );
			this.labelLines.TabIndex = 2;
			this.labelLines.Text = "１インチあたりの列数";
			this.labelLines.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// groupStart
			// 
			this.groupStart.Controls.Add( this.trackStart );
			this.groupStart.Controls.Add( this.textStart );
			this.groupStart.Location = new Point( 360, 10 );
			this.groupStart.Name = "groupStart";
			this.groupStart.Size = new Size( 200, 100 );
			this.groupStart.TabIndex = 5;
			this.groupStart.TabStop = false;
			this.groupStart.Text = "描画開始位置";
			// 
			// trackStart
			// 
			this.trackStart.AutoSize = false;
			this.trackStart.Location = new Point( 60, 20 );
			this.trackStart.Name = "trackStart";
			this.trackStart.Size = new Size( 130, 20 );
			this.trackStart.TabIndex = 1;
			this.trackStart.TickStyle = TickStyle.None;
			this.trackStart.ValueChanged += new EventHandler( this.OnTrackChanged );
			this.trackStart.MouseUp += new MouseEventHandler( this.OnTrackMouseUp );
			// 
			// textStart
			// 
			this.textStart.Location = new Point( 10, 20 );
			this.textStart.Name = "textStart";
			this.textStart.Size = new Size( 50, 19 );
			this.textStart.TabIndex = 0;
			this.textStart.TextAlign = HorizontalAlignment.Right;
			this.textStart.Leave += new EventHandler( this.OnKillTextFocus );
			// 
			// groupOption
			// 
			this.groupOption.Controls.Add( this.checkMoire );
			this.groupOption.Controls.Add( this.checkAntiArias );
			this.groupOption.Location = new Point( 360, 120 );
			this.groupOption.Name = "groupOption";
			this.groupOption.Size = new Size( 200, 70 );
			this.groupOption.TabIndex = 6;
			this.groupOption.TabStop = false;
			this.groupOption.Text = "描画オプション";
			// 
			// checkMoire
			// 
			this.checkMoire.Location = new Point( 10, 40 );
			this.checkMoire.Name = "checkMoire";
			this.checkMoire.Size = new Size( 180, 20 );
			this.checkMoire.TabIndex = 1;
			this.checkMoire.Text = "モアレ低減";
			this.checkMoire.UseVisualStyleBackColor = true;
			this.checkMoire.CheckedChanged += new EventHandler( this.OnCheckChanged );
			// 
			// checkAntiArias
			// 
			this.checkAntiArias.Location = new Point( 10, 20 );
			this.checkAntiArias.Name = "checkAntiArias";
			this.checkAntiArias.Size = new Size( 180, 20 );
			this.checkAntiArias.TabIndex = 0;
			this.checkAntiArias.Text = "アンチエイリアス";
			this.checkAntiArias.UseVisualStyleBackColor = true;
			this.checkAntiArias.CheckedChanged += new EventHandler( this.OnCheckChanged );
			// 
			// labelSep
			// 
			this.labelSep.BorderStyle = BorderStyle.Fixed3D;
			this.labelSep.Location = new Point( 10, 200 );
			this.labelSep.Name = "labelSep";
			this.labelSep.Size = new Size( 550, 2 );
			this.labelSep.TabIndex = 7;
			// 
			// browser
			// 
			this.browser.AllowWebBrowserDrop = false;
			this.browser.IsWebBrowserContextMenuEnabled = false;
			this.browser.Location = new Point( 52, 210 );
			this.browser.MinimumSize = new Size( 20, 20 );
			this.browser.Name = "browser";
			this.browser.ScrollBarsEnabled = false;
			this.browser.Size = new Size( 468, 60 );
			this.browser.TabIndex = 8;
			// 
			// SettingForm
			// 
			this.AutoScaleDimensions = new SizeF( 6f, 12f );
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size( 572, 281 );
			this.Controls.Add( this.browser );
			this.Controls.Add( this.labelSep );
			this.Controls.Add( this.groupOption );
			this.Controls.Add( this.groupStart );
			this.Controls.Add( this.groupType );
			this.Controls.Add( this.buttonCancel );
			this.Controls.Add( this.buttonOK );
			this.Controls.Add( this.buttonColor );
			this.Controls.Add( this.progressBar );
			this.Controls.Add( this.pctPreview );
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "SettingForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "J-Comic Creator - 線トーン：PR Edition";
			((ISupportInitialize)this.pctPreview).EndInit();
			this.groupType.ResumeLayout( false );
			this.groupType.PerformLayout();
			((ISupportInitialize)this.trackAngle).EndInit();
			((ISupportInitialize)this.trackRate).EndInit();
			((ISupportInitialize)this.trackLines).EndInit();
			this.groupStart.ResumeLayout( false );
			this.groupStart.PerformLayout();
			((ISupportInitialize)this.trackStart).EndInit();
			this.groupOption.ResumeLayout( false );
			this.ResumeLayout( false );
		}

		private void OnKillTextFocus(object sender, EventArgs e)
		{
			int val;
			int max;
			int min;
			TrackBar track;
			if( sender == textLines ) {
				float num;
				if( !float.TryParse( textLines.Text, out num ) ) {
					val = trackLines.Value;
				} else {
					val = (int)Math.Round( num * 10d );
				}

				min = 100;
				max = 1000;
				track = trackLines;
			} else if( sender == textRate ) {
				if( !int.TryParse( textRate.Text, out val ) ) {
					val = trackRate.Value;
				}

				min = 5;
				max = 75;
				track = trackRate;
			} else if( sender == textAngle ) {
				float num;
				if( !float.TryParse( textAngle.Text, out num ) ) {
					val = trackAngle.Value;
				} else {
					val = (int)Math.Round( ( num + 90d ) * 10d );
				}

				min = 0;
				max = 180 * 10;
				track = trackAngle;
			} else if( sender == textStart ) {
				if( !int.TryParse( textStart.Text, out val ) ) {
					val = trackStart.Value;
				} else {
					val += 50;
				}

				min = 0;
				max = 100;
				track = trackStart;
			} else {
				return;
			}

			if( val >= min && val <= max && val != track.Value ) {
				track.Value = val;
			} else {
				val = track.Value;
				if( sender == textLines ) {
					textLines.Text = string.Format( "{0:f1}", val / 10.0f );
				} else if( sender == textRate ) {
					textRate.Text = val.ToString();
				} else if( sender == textStart ) {
					textStart.Text = ( val - 50 ).ToString();
				} else {
					textAngle.Text = string.Format( "{0:f1}", ( val / 10.0f ) - 90.0f );
				}
			}

			UpdateConfigData( RedrawType.REDRAW_FULL );
		}

		private void OnCheckChanged( object sender, EventArgs e )
		{
			if( ((Control)sender).IsHandleCreated )
			{
				UpdateConfigData( RedrawType.REDRAW_FULL );
			}
		}
	}
}
