/*
 * Shows a borderless splash window that fades in, loads startup data on a background task, and
 * fades itself out once that data is ready. The loading chain runs off the UI thread and sends
 * every label or visibility change back through Invoke. Parameters, profiles and licenses load in
 * that order, and the chain stops at the first failure. On success the scanner is started,
 * Availability becomes true, and the timer's step turns negative so the next ticks fade the form
 * out and close it. On failure the form stays visible with an orange message and a close button.
 */
using DevExpress.XtraEditors;
using MIVITIX.LIS.Core.Extensions.Schedulers;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.System.Providers;
using MIVITIX.LIS.System.Server.Services;
using MIVITIX.LIS.Zebra.Scanners.Enums;
using MIVITIX.LIS.Zebra.Scanners.Services;
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal class SplashForm : Form
    {
        /// <summary>
        /// Started in Splash_Load; cancellationTokenSource is the token source passed to Task.Run,
        /// and the close button cancels it.
        /// </summary>
        Task loadingTask;
        CancellationTokenSource cancellationTokenSource;

        /// <summary>
        /// Fade-out amount per tick; from full opacity 1.0 it takes about 13 ticks of 50 ms
        /// (roughly 0.65 s) to reach 0.
        /// </summary>
        private const double closeStep = 0.08;
        /// <summary>
        /// Timer interval in milliseconds; with opacityStep 0.05, fading in from 0 to 1 takes about
        /// 20 ticks, roughly one second.
        /// </summary>
        private const int splashTimeLimit = 50;

        private bool isDragging;
        private Point dragOffset;
        /// <summary>
        /// Written from the background loading task and exposed read-only through Availability.
        /// </summary>
        private bool availability;

        private System.ComponentModel.IContainer components;
        private LabelControl LISLoadingTitleControl;
        private System.Windows.Forms.Timer splashTimer;
        private PictureBox LISLoadingPictureBox;
        private SimpleButton LISCloseButton;

        /// <summary>
        /// Positive means fading in; BeginInitializeRequirements flips it to -closeStep, which
        /// makes Splash_TimerTick fade out and then close.
        /// </summary>
        private double opacityStep = 0.05;

        public SplashForm()
        {
            InitializeComponent();
            Opacity = 0;
            splashTimer.Interval = splashTimeLimit;
            splashTimer.Start();
            // Replaces the designer's fixed ClientSize so the window matches the background image
            // exactly.
            ClientSize = this.BackgroundImage.Size;
            this.Icon = LIS.Properties.Resources.Icon;
        }

        public bool Availability
        {
            get => availability;
            private set => availability = value;
        }

        private async void Splash_Load(object sender, EventArgs e)
        {
            cancellationTokenSource = new CancellationTokenSource();
            // Runs the loading chain on the thread pool so the timer can keep animating opacity
            // while the blocking service calls run.
            loadingTask = Task.Run(BeginInitializeRequirements, cancellationTokenSource.Token);
            await loadingTask;
        }

        private bool EnsureInitializeParameters()
        {
            // Invoke blocks until the UI thread has applied the status text, so the label is
            // updated before the service call starts.
            Invoke((Action)InvokeLoadingAccountParameters);
            try
            {
                SystemProvider.Instance.EnsureParameters();
            }
            catch (Exception ex)
            {
                Invoke((Action)InvokeFailedLoadingAccountParameters);
                LISLogger.WriteErrorLog(ex);
                return false;
            }

            return true;
        }

        private bool EnsureInitialProfiles()
        {
            Invoke((Action)InvokeLoadingAccountProfiles);
            try
            {
                ProfileService.Instance.DownloadProfiles();
            }
            catch (Exception ex)
            {
                Invoke((Action)InvokeFailedLoadingAccountProfiles);
                LISLogger.WriteErrorLog(ex);
                return false;
            }

            return true;
        }

        private bool EnsureInitialLicenses()
        {
            Invoke((Action)InvokeLoadingAccountLicenses);
            try
            {
                LicenseService.Instance.DownloadLicenses();
            }
            catch (Exception ex)
            {
                Invoke((Action)InvokeFailedLoadingAccountLicenses);
                LISLogger.WriteErrorLog(ex);
                return false;
            }
            return true;
        }

        private void BeginInitializeScanner()
        {
            Invoke((Action)InvokeInitializingScanner);
            try
            {
                // When the SDK is missing, the failure message and close button appear, but the
                // method returns normally; Availability is still set to true and the form still
                // fades out.
                if (!ScannerService.IsSupported)
                {
                    Invoke((Action)InvokeInitializingScannerFailed);
                    LISLogger.WriteWarningLog(LIS.Properties.Resources.ScannerSDKNotInstalled);
                    return;
                }

                // Opening the scanner is handed to SingleThreadTaskScheduler.Instance, and the
                // returned task is not awaited, so the success message below can appear before
                // Open finishes.
                Task.Factory.StarNew(
                    () =>
                    {
                        ScannerService.Default.Open(ScannerType.All);
                        LISLogger.WriteInfoLog(LIS.Properties.Resources.ScannerSDKInitialized);
                    },
                    SingleThreadTaskScheduler.Instance
                    );

                Invoke((Action)InvokeInitializingScannerSuccessful);
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
                Invoke((Action)InvokeInitializingScannerFailed);
            }
        }

        private void InvokeLoadingAccountParameters()
        {
            LISLoadingTitleControl.Text = LIS.Properties.Resources.LoadingAccountParameters;
        }

        private void InvokeFailedLoadingAccountParameters()
        {
            LISLoadingTitleControl.Text = LIS.Properties.Resources.FailedLoadingAccountParameters;
            LISLoadingTitleControl.ForeColor = Color.FromArgb(249, 126, 10);
            LISLoadingPictureBox.Hide();
            LISCloseButton.Visible = true;
        }

        private void InvokeLoadingAccountProfiles()
        {
            LISLoadingTitleControl.Text = LIS.Properties.Resources.LoadingAccountProfiles;
        }

        private void InvokeFailedLoadingAccountProfiles()
        {
            LISLoadingTitleControl.Text = LIS.Properties.Resources.FailedLoadingAccountProfiles;
            LISLoadingTitleControl.ForeColor = Color.FromArgb(249, 126, 10);
            LISLoadingPictureBox.Hide();
            LISCloseButton.Visible = true;
        }

        private void InvokeLoadingAccountLicenses()
        {
            LISLoadingTitleControl.Text = LIS.Properties.Resources.LoadingAccountLicenses;
        }

        private void InvokeFailedLoadingAccountLicenses()
        {
            LISLoadingTitleControl.Text = LIS.Properties.Resources.FailedLoadingAccountLicenses;
            LISLoadingTitleControl.ForeColor = Color.FromArgb(249, 126, 10);
            LISLoadingPictureBox.Hide();
            LISCloseButton.Visible = true;
        }

        private void InvokeInitializingScanner()
        {
            LISLoadingTitleControl.Text = LIS.Properties.Resources.InitializingScanner;
        }

        private void InvokeInitializingScannerFailed()
        {
            LISLoadingTitleControl.Text = LIS.Properties.Resources.FailedInitializingScanner;
            LISLoadingTitleControl.ForeColor = Color.FromArgb(249, 126, 10);
            LISLoadingPictureBox.Hide();
            LISCloseButton.Visible = true;
        }

        private void InvokeInitializingScannerSuccessful()
        {
            LISLoadingTitleControl.Text = LIS.Properties.Resources.LoadingScannerSuccessful;
        }

        private void Splash_TimerTick(object sender, EventArgs e)
        {
            // While fading in, ticks stop changing Opacity once it reaches 1 but the timer keeps
            // running, so a later sign flip starts the fade-out on the next tick.
            if (opacityStep > 0)
            {
                if (Opacity < 1)
                    Opacity += opacityStep;
            }
            else
            {
                // Adding the negative step lowers Opacity; only after it has reached 0 does a
                // later tick close the form.
                if (Opacity > 0)
                    Opacity += opacityStep;
                else
                    Close();
            }
        }

        private void Splash_Close_Click(object sender, EventArgs e)
        {
            // This is the only way out after a failed step, because a failure leaves opacityStep
            // positive and the form never fades out.
            cancellationTokenSource.Cancel();
            Close();
        }

        private void BeginInitializeRequirements()
        {
            // The && operators short-circuit, so for example a profile failure skips the license
            // download and the scanner start and sets Availability to false.
            if (EnsureInitializeParameters()
                && EnsureInitialProfiles()
                && EnsureInitialLicenses())
            {
                BeginInitializeScanner();
                Availability = true;
                opacityStep = -closeStep;
            }
            else
                Availability = false;
        }

        private void Splash_MouseDown(object sender, MouseEventArgs e)
        {
            // Records where inside the form the cursor was pressed, used as the anchor for
            // dragging the borderless window.
            dragOffset = e.Location;
            isDragging = true;
        }

        private void Splash_MouseUp(object sender, MouseEventArgs e)
        {
            isDragging = false;
        }

        private void Splash_MouseMove(object sender, MouseEventArgs e)
        {
            if (!isDragging)
                return;

            // Both coordinates are relative to the form. With anchor (100, 50) and cursor at (110,
            // 45), the delta is (-10, 5) and the window moves 10 right and 5 up, putting the
            // cursor back over the anchor point.
            var deltaX = dragOffset.X - e.Location.X;
            var deltaY = dragOffset.Y - e.Location.Y;

            var windowNewPositionX = Location.X - deltaX;
            var windowNewPositionY = Location.Y - deltaY;

            Location = new Point(windowNewPositionX, windowNewPositionY);
        }

        /// <summary>
        /// Disposes the container that owns splashTimer, which stops its ticks, before the base
        /// form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the events. The close button starts hidden and only the
        /// failure handlers show it. The ClientSize set here is overwritten in the constructor by
        /// the background image size.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.LISLoadingTitleControl = new LabelControl();
            this.splashTimer = new System.Windows.Forms.Timer(this.components);
            this.LISLoadingPictureBox = new PictureBox();
            this.LISCloseButton = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.LISLoadingPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // LISLoadingTitleControl
            // 
            this.LISLoadingTitleControl.Appearance.BackColor = Color.Transparent;
            this.LISLoadingTitleControl.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.LISLoadingTitleControl.Appearance.ForeColor = Color.Navy;
            this.LISLoadingTitleControl.Appearance.Options.UseBackColor = true;
            this.LISLoadingTitleControl.Appearance.Options.UseFont = true;
            this.LISLoadingTitleControl.Appearance.Options.UseForeColor = true;
            this.LISLoadingTitleControl.Location = new Point(501, 276);
            this.LISLoadingTitleControl.Name = ResourceStrings.GetString2(133829);
            this.LISLoadingTitleControl.Size = new Size(52, 13);
            this.LISLoadingTitleControl.TabIndex = 0;
            this.LISLoadingTitleControl.Text = ResourceStrings.GetString2(110591);
            // 
            // splashTimer
            // 
            this.splashTimer.Tick += new EventHandler(this.Splash_TimerTick);
            // 
            // LISLoadingPictureBox
            // 
            this.LISLoadingPictureBox.BackColor = Color.Transparent;
            this.LISLoadingPictureBox.BackgroundImageLayout = ImageLayout.Center;
            this.LISLoadingPictureBox.Image = LIS.Properties.Resources.Spin_1s_65px;
            this.LISLoadingPictureBox.Location = new Point(562, 33);
            this.LISLoadingPictureBox.Name = ResourceStrings.GetString2(106194);
            this.LISLoadingPictureBox.Size = new Size(66, 61);
            this.LISLoadingPictureBox.TabIndex = 1;
            this.LISLoadingPictureBox.TabStop = false;
            // 
            // LISCloseButton
            // 
            this.LISCloseButton.Appearance.ForeColor = Color.Transparent;
            this.LISCloseButton.Appearance.Options.UseForeColor = true;
            this.LISCloseButton.BackgroundImage = LIS.Properties.Resources.close;
            this.LISCloseButton.Location = new Point(829, 6);
            this.LISCloseButton.Margin = new Padding(0);
            this.LISCloseButton.Name = ResourceStrings.GetString2(133846);
            this.LISCloseButton.Size = new Size(10, 10);
            this.LISCloseButton.TabIndex = 2;
            this.LISCloseButton.Visible = false;
            this.LISCloseButton.Click += new EventHandler(this.Splash_Close_Click);
            // 
            // SplashForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = LIS.Properties.Resources.Splash_ver_3A;
            this.ClientSize = new Size(846, 508);
            this.Controls.Add(this.LISCloseButton);
            this.Controls.Add(this.LISLoadingPictureBox);
            this.Controls.Add(this.LISLoadingTitleControl);
            this.ForeColor = Color.Transparent;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = ResourceStrings.GetString2(63583);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = ResourceStrings.GetString2(133863);
            this.Load += new EventHandler(this.Splash_Load);
            this.MouseDown += new MouseEventHandler(this.Splash_MouseDown);
            this.MouseMove += new MouseEventHandler(this.Splash_MouseMove);
            this.MouseUp += new MouseEventHandler(this.Splash_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.LISLoadingPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
