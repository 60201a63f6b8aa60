/*
 * Starts the desktop application with two Application.Run loops in turn. Before the first, it sets
 * the WinForms error mode, registers report view models and DTOs as trusted for DevExpress
 * deserialization and runs a splash form. If the splash reports it is not available, Main returns
 * -1 at once. Otherwise it saves a setting, hooks handlers that log unhandled exceptions and show
 * a concurrency alert or an exception dialog, applies a DevExpress skin and runs the main form. On
 * exit, a Windows service helper is stopped if it reports being started.
 */
namespace App.Billing
{
    using System;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using LIS.Forms.Main;
    using LIS.Properties;
    using MIVITIX.Core.DataTransferObjects.Billing.Reports;
    using MIVITIX.Core.DataTransferObjects.Billing.Reports.MissingInformation;
    using MIVITIX.Core.DataTransferObjects.Reports.Statistics;
    using MIVITIX.LIS.Logging.NLog;
    using MIVITIX.LIS.Reports.Express.ViewModels.Phelotomist;
    using MIVITIX.LIS.Reports.Express.ViewModels;
    using MIVITIX.LIS.Reports.Express.ViewModels.ReferenceLab;
    using MIVITIX.LIS.Reports.Express.ViewModels.Base;
    using MIVITIX.LIS.Reports.Express.ViewModels.Order;
    using MIVITIX.LIS.Reports.Express.ViewModels.BlankRequisition;
    using MIVITIX.LIS.Reports.Express.ViewModels.Requisitions;
    using MIVITIX.LIS.Reports.Express.ViewModels.Log;
    internal static class Program
    {
        [STAThread]
        static int Main()
        {
            // UI-thread exceptions go to Application.ThreadException instead of ending the
            // process. WinForms accepts this call only before any window is created, so it comes
            // first.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ApplicationExit += Application_ApplicationExit;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // This runs before any form is built, so DevExpress deserialization in the splash or
            // main form already finds these types registered.
            InitializeDeserializationProtection();

            SplashForm splashForm = new SplashForm();
            // Its window is made before it is shown: Mono raises Load while making a shown window, before the
            // form knows its UI thread, and the Invoke calls of the checks that Load starts would run on their own.
            _ = splashForm.Handle;
            // This blocks until the splash form closes. Its Availability value then decides
            // whether the main form is started at all.
            Application.Run(splashForm);

            if (!splashForm.Availability)
            {
                return -1;
            }

            // This overwrites the stored value with UInt32.MaxValue, which has every bit set. It
            // saves it on each start that gets past the splash.
            Settings.Default.AllowedNotifications = UInt32.MaxValue;
            Settings.Default.Save();

            // These handlers are hooked only after the splash has closed, so they cover the main
            // form's run but not the splash.
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException +=
                CurrentDomain_UnhandledException; // Plugin for non uniform thread exceptions (threads created manually)

            ExpressMainForm mainForm = new ExpressMainForm();
            // The skin name comes from a resource lookup, so AppTheme's default name is not used
            // here. The skin is set before the main form's loop starts.
            AppTheme(ResourceStrings.GetString2(5893));
            Application.Run(mainForm);
            return -1;
        }

        /// <summary>
        /// Registers seventeen view model and DTO types as trusted classes with DevExpress
        /// deserialization settings. A type not listed here is not registered by this method.
        /// </summary>
        private static void InitializeDeserializationProtection()
        {
            DevExpress.Utils.DeserializationSettings.RegisterTrustedClass(typeof(LaboratoryResultViewModel));
            DevExpress.Utils.DeserializationSettings.RegisterTrustedClass(typeof(AbnormalResultViewModel));
            DevExpress.Utils.DeserializationSettings.RegisterTrustedClass(typeof(BlankRequisitionLinesViewModel));
            DevExpress.Utils.DeserializationSettings.RegisterTrustedClass(typeof(OrderLogViewModel));
            DevExpress.Utils.DeserializationSettings.RegisterTrustedClass(typeof(CummulativeResultViewModel));
            DevExpress.Utils.DeserializationSettings.RegisterTrustedClass(typeof(BillingInfoViewModel));
            DevExpress.Utils.DeserializationSettings.RegisterTrustedClass(typeof(ReferenceLabViewModel));
            DevExpress.Utils.DeserializationSettings.RegisterTrustedClass(typeof(OrderResultDTO));
            DevExpress.Utils.DeserializationSettings.RegisterTrustedClass(typeof(StatisticalOrderDTO));
            DevExpress.Utils.DeserializationSettings.RegisterTrustedClass(typeof(InvoicePerDiemDTO));
            DevExpress.Utils.DeserializationSettings.RegisterTrustedClass(typeof(InvoiceClientDTO));
            DevExpress.Utils.DeserializationSettings.RegisterTrustedClass(typeof(InvoicePatientDTO));
            DevExpress.Utils.DeserializationSettings.RegisterTrustedClass(typeof(PhlebotomistTestViewModel));
            DevExpress.Utils.DeserializationSettings.RegisterTrustedClass(typeof(MissingInformationRequiredInfoDTO));
            DevExpress.Utils.DeserializationSettings.RegisterTrustedClass(typeof(RequistionResultViewModel));
            DevExpress.Utils.DeserializationSettings.RegisterTrustedClass(typeof(RequiredInfo));
            DevExpress.Utils.DeserializationSettings.RegisterTrustedClass(typeof(PhlebotomistRequisitionViewModel));
        }

        private static void Application_ApplicationExit(object sender, EventArgs e)
        {
            try
            {
                // Stop is called only when the helper reports a started service, with a 30-second
                // timeout, and its result is not used.
                if (WindowsServiceHelper.Default.IsStarted())
                {
                    var stopped = WindowsServiceHelper.Default.Stop(TimeSpan.FromSeconds(30));
                }
            }
            catch (Exception exception)
            {
                // Failures while checking or stopping the service are logged and swallowed, so the
                // exit path continues.
                LISLogger.WriteErrorLog(exception);
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object, and a thrown value that is not an Exception is
            // ignored without logging.
            if (e.ExceptionObject is not Exception exception)
            {
                return;
            }

            LISLogger.WriteErrorLog(exception);
            // Only DbUpdateConcurrencyException gets the concurrency alert here. Unlike in
            // Application_ThreadException, an OptimisticConcurrencyException falls through to the
            // exception dialog.
            if (exception is System.Data.Entity.Infrastructure.DbUpdateConcurrencyException)
            {
                DialogResult res = MessageDialogs.ShowMessage(Resources.UpdateConcurrencyAlert, ReviewStage.Submitted, MessageBoxButtons.OK, "", null);
                return;
            }

            using ExceptionNotifyForm notifyForm = new ExceptionNotifyForm(exception);
            WinFormsHelpers.ShowDialogTracked(notifyForm, null);
        }


        /// <summary>
        /// This receives UI-thread exceptions because Main sets the CatchException mode. After it
        /// returns, the message loop keeps running.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Exception exception = e.Exception;

            LISLogger.WriteErrorLog(exception);

            if (exception is System.Data.Entity.Infrastructure.DbUpdateConcurrencyException
                || exception is System.Data.Entity.Core.OptimisticConcurrencyException)
            {
                DialogResult res = MessageDialogs.ShowMessage(Resources.UpdateConcurrencyAlert, ReviewStage.Submitted, MessageBoxButtons.OK, "", null);
                return;
            }

            using ExceptionNotifyForm notifyForm = new ExceptionNotifyForm(exception);
            WinFormsHelpers.ShowDialogTracked(notifyForm, null);
        }

        /// <summary>
        /// The assembly holding LISSkins is registered before its skin name is selected, and splash
        /// screens get the same user skins afterwards.
        /// </summary>
        private static void AppTheme(string skinName = "LIS_Style")
        {
            DevExpress.UserSkins.BonusSkins.Register();
            DevExpress.Skins.SkinManager.EnableFormSkins();
            DevExpress.Skins.SkinManager.EnableMdiFormSkins();
            Assembly assembly = typeof(DevExpress.UserSkins.LISSkins).Assembly;
            var needInitialize = DevExpress.Skins.SkinManager.Default.RegisterAssembly(assembly);
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = skinName;
            DevExpress.XtraSplashScreen.SplashScreenManager.RegisterUserSkins(assembly);
        }

        /// <summary>
        /// Its constructor registers the same skin assembly, so creating an instance registers the
        /// skins without calling AppTheme. The registration result is discarded.
        /// </summary>
        public class SkinRegistrar : System.ComponentModel.Component
        {
            public SkinRegistrar()
            {
                var needInitialize = DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.LISSkins).Assembly);
            }
        }
    }

}
