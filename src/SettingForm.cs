/*
 * Shows a web page in the strip under the settings and keeps checking it while the dialog is open.
 * StartAdvertise, called from the constructor, hooks Closing and Navigated, starts two timers that
 * share timer_Tick, and loads the page. The 20-second timer reloads the page completely. The
 * 6-second timer runs CheckAd: when a fully loaded page lacks the "[PR]" text it shows a message
 * and reloads. Otherwise it moves the form so the browser stays within the screens. The browser
 * stays hidden until its first navigation completes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MKLines {
    public partial class SettingForm : Form {
        private int bDown = 0;
        private WebBrowser browser;
        private Bitmap bmp;
        private bool isMsgShowing;
        private Timer refreshTimer;
        private Timer checkTimer;

        private void StartAdvertise() {
            this.Closing += new CancelEventHandler(this.Advertise_Closing);
            this.browser.Navigated += new WebBrowserNavigatedEventHandler(this.browser_Navigated);
            this.isMsgShowing = false;
            this.refreshTimer = new Timer();
            this.refreshTimer.Interval = 20000;
            this.refreshTimer.Tick += new EventHandler(this.timer_Tick);
            this.checkTimer = new Timer();
            this.checkTimer.Interval = 6000;
            this.checkTimer.Tick += new EventHandler(this.timer_Tick);
            this.refreshTimer.Start();
            this.checkTimer.Start();
            Color control = SystemColors.Control;
            // The page gets the dialog's Control colour as six hex digits, so R=G=B=240 gives
            // "F0F0F0".
            this.browser.Navigate("http://www.bramerel.example/shohin/ad_soft.php?bg=" + string.Format("{0:X2}{1:X2}{2:X2}", control.R, control.G, control.B) + "&target=jclines");
        }

        private void timer_Tick(object sender, EventArgs e) {
            if (sender == this.refreshTimer) {
                this.refreshTimer.Start();
                this.checkTimer.Start();
                this.browser.Refresh(WebBrowserRefreshOption.Completely);
            } else {
                CheckAd();
            }
        }

        private void CheckAd() {
            if (!this.browser.IsDisposed) {

                // DocumentText is read only after the IsDisposed test, because the Closing handler
                // disposes the browser.
                string documentText = this.browser.DocumentText;


                if (
                    this.Enabled &&
                    !this.isMsgShowing &&
                    this.browser.ReadyState == WebBrowserReadyState.Complete &&
                    documentText.IndexOf("[PR]") == -1
                    ) {
                    // MessageBox.Show is modal but still pumps messages, so checkTimer keeps
                    // ticking while it is open. This flag stops a second box from stacking on the
                    // first.
                    isMsgShowing = true;

                    MessageBox.Show(
                        "データのダウンロードに失敗しました。\r\n" +
                        "インターネットに接続していない、もしくは広告ブロック機能が有効になっている可能性があります。\r\n" +
                        "\r\n" +
                        "Data downloading was failed.\r\n" +
                        "There is a possibility to which you doesn't connect to Internet or advertising remove software is active.",
                        "Information",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);

                    this.refreshTimer.Start();
                    this.checkTimer.Start();
                    this.browser.Refresh(WebBrowserRefreshOption.Completely);
                    this.isMsgShowing = false;
                } else if (this.Visible && this.Enabled) {
                    // The bounds start at zero, so the union always contains the origin. With
                    // screens at (-1920,0) and (0,0), each 1920x1080, they end at left -1920,
                    // right 1920, top 0, bottom 1080.
                    int left = 0;
                    int right = 0;
                    int top = 0;
                    int bottom = 0;
                    foreach (Screen screen in Screen.AllScreens) {
                        Rectangle rectangle = screen.Bounds;
                        left = Math.Min(left, rectangle.X);
                        right = Math.Max(right, rectangle.X + rectangle.Width);
                        top = Math.Min(top, rectangle.Y);
                        bottom = Math.Max(bottom, rectangle.Y + rectangle.Height);
                    }

                    // Location is in form-client coordinates, so the form converts it to the screen.
                    Point screenPoint = this.PointToScreen(this.browser.Location);
                    // The browser may overhang the screens by 100 pixels horizontally and 10
                    // vertically before the form is moved. With left -1920, a browser at X -2100
                    // moves the form to Left = -1920.
                    if (screenPoint.X < (left - 100)) {
                        this.Left = left;
                    }
                    if (screenPoint.Y < (top - 10)) {
                        this.Top = top;
                    }
                    // These right and bottom tests run after the left and top ones, so they win
                    // when the browser is larger than the union.
                    if ((this.browser.Width + screenPoint.X) > (right + 100)) {
                        this.Left = right - this.Width;
                    }
                    if ((this.browser.Height + screenPoint.Y) > (bottom + 10)) {
                        this.Top = bottom - this.Height;
                    }
                }
            }
        }

        /// <summary>
        /// The browser is disposed when the form closes, which is why CheckAd tests IsDisposed
        /// first; both timers stop then, so neither reloads the disposed browser.
        /// </summary>
        private void Advertise_Closing(object sender, CancelEventArgs e) {
            // Both timers stop before the browser is disposed, so no tick reloads it afterwards.
            this.refreshTimer.Stop();
            this.checkTimer.Stop();
            if (this.browser != null) {
                this.browser.Dispose();
            }
        }

        private void browser_Navigated(object sender, WebBrowserNavigatedEventArgs e) {
            this.browser.Visible = true;
        }

    }
}
