/*
 * Nested helpers for the CommentEditor control: a single shared instance whose handler turns
 * rich-edit unhandled exceptions into error-log entries, a holder for two strings, and delegate
 * types for key-down and content-changed events.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing {
    internal partial class CommentEditor : System.Windows.Forms.UserControl
    {
        [System.Serializable]
        private sealed class SharedEvents {
            public static readonly CommentEditor.SharedEvents Instance = new SharedEvents();
            public static DevExpress.XtraRichEdit.RichEditUnhandledExceptionEventHandler UnhandledExceptionHandler;
            internal void HandleUnhandledException(object sender, DevExpress.XtraRichEdit.RichEditUnhandledExceptionEventArgs e) {
                // Marking the exception handled before logging tells the rich edit control it was
                // dealt with, so the error only goes to the log.
                e.Handled = true;
                MIVITIX.LIS.Logging.NLog.LISLogger.WriteErrorLog(e.Exception, null);
            }
        }
        private sealed class CaptureContext {
            public string FirstValue;
            public string SecondValue;
        }
        public delegate void KeyDownEventHandler(object sender, System.Windows.Forms.KeyEventArgs args);
        public delegate void ContentChangedEventHandler(object sender, System.EventArgs args);
    }
}
