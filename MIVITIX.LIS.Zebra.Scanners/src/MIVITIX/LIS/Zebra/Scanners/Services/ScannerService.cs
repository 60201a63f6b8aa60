/*
 * Wraps the CoreScanner COM driver in one lazily created instance. Its private constructor creates
 * the driver object and subscribes to every driver callback, and each callback is re-raised
 * through the matching public event with its raw short codes cast to this library's enums. Open,
 * Close and GetScanners call the driver directly and turn any nonzero status into a
 * CommandExecutionException. RegisterForEvents and UnRegisterForEvents build an XML argument from
 * flag values and send it through ExecuteCommand. The public operations check IsSupported first,
 * and it reports false whenever the driver object cannot be created.
 */
using Interop.CoreScanner;
using MIVITIX.LIS.Zebra.Scanners.Enums;
using MIVITIX.LIS.Zebra.Scanners.Exceptions;
using MIVITIX.LIS.Zebra.Scanners.Handlers;
using MIVITIX.LIS.Zebra.Scanners.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace MIVITIX.LIS.Zebra.Scanners.Services
{
    /// <summary>
    /// https://stackoverflow.com/questions/35812480/how-to-register-for-event-notifications-from-net-client-for-zb-coreapi#comment91144326_35814965
    /// https://www.zebra.com/content/dam/zebra_new_ia/en-us/software/operational-software/snapi-complete-framework/snapi-framework-v2_23-105.pdf
    /// </summary>
    public class ScannerService : IScannerService
    {
        #region Singleton implementation
        /// <summary>
        /// Stays null until the constructor completes, so if creating the driver throws, the next
        /// access to Default or IsSupported tries the construction again.
        /// </summary>
        private static ScannerService instance;

        public static ScannerService Default
        {
            get
            {
                if (instance == null) instance = new ScannerService();
                return instance;
            }
        }

        public static bool IsSupported
        {
            get
            {
                try
                {
                    // Reading Default may run the constructor; an exception thrown while creating
                    // the driver is caught and reported as false. Once an instance exists this is
                    // always true, since coreScanner is readonly and set in the constructor.
                    return Default.coreScanner != null;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        #endregion

        private readonly CCoreScanner coreScanner;
        /// <summary>
        /// Turns the driver's XML output into Scanner lists and barcode parts; used by GetScanners
        /// and the barcode handler.
        /// </summary>
        private readonly ScannerXmlParser parsingService;

        /// <summary>
        /// Creates the driver wrapper, which throws when the CoreScanner driver is absent, and hands
        /// every driver event to its handler below.
        /// </summary>
        private ScannerService()
        {
            coreScanner = new CCoreScanner();
            parsingService = new ScannerXmlParser();

            // The driver events are wired only here, so no public event fires until Default has
            // been read at least once.
            coreScanner.ImageEvent += CoreScanner_ImageEvent;
            coreScanner.VideoEvent += CoreScanner_VideoEvent;
            coreScanner.BarcodeEvent += CoreScanner_BarcodeEvent;
            coreScanner.PNPEvent += CoreScanner_PNPEvent;
            coreScanner.IOEvent += CoreScanner_IOEvent;
            coreScanner.ScanRMDEvent += CoreScanner_ScanRMDEvent;
            coreScanner.CommandResponseEvent += CoreScanner_CommandResponseEvent;
            coreScanner.ScannerNotificationEvent += CoreScanner_NotificationEvent;
            coreScanner.BinaryDataEvent += CoreScanner_BinaryDataEvent;
        }

        #region Events
        public event ImageEventHandler ImageEvent;
        public event VideoEventHandler VideoEvent;
        public event BarcodeEventHandler BarcodeEvent;
        public event PNPEventHandler PnPEvent;
        public event IOEventHandler IOEvent;
        public event ScanRMDEventHandler ScanRMDEvent;
        public event CommandResponseEventHandler CommandResponseEvent;
        public event NotificationEventHandler NotificationEvent;
        public event BinaryDataEventHandler BinaryDataEvent;
        #endregion

        #region Methods
        public void Open(params ScannerType[] scannerTypes)
        {
            if (!IsSupported) throw new ScannerException(Messages.UnsupportedOperation);

            // A null array is treated as empty, so the driver receives a zero-length array and a
            // count of 0; each ScannerType is passed as its short value.
            short[] sts = (scannerTypes ?? Array.Empty<ScannerType>())
                .Select(s => (short)s)
                .ToArray();

            coreScanner.Open(0, sts, (short)sts.Length, out int status);

            // Status 0 is treated as success; any other value is cast to Status only to name it in
            // the exception message.
            if (status != 0)
            {
                throw new CommandExecutionException($"Unable to Open: {(Status)status}");
            }
        }

        public void Close()
        {
            if (!IsSupported) throw new ScannerException(Messages.UnsupportedOperation);

            coreScanner.Close(0, out int status);

            if (status != 0)
            {
                throw new CommandExecutionException($"Unable to Close: {(Status)status}");
            }
        }

        public IEnumerable<Scanner> GetScanners()
        {
            if (!IsSupported) throw new ScannerException(Messages.UnsupportedOperation);

            // Only the XML output and status are used; the returned count is discarded, and the
            // 255-element int array is passed to the driver as is.
            coreScanner.GetScanners(out _, new int[255], out string outXML, out int status);

            if (status != 0)
            {
                throw new CommandExecutionException($"Unable to Find any Scanners: {(Status)status}");
            }

            var xdoc = XDocument.Parse(outXML);
            // The result is exactly what the parser yields from the driver's XML; XDocument.Parse
            // throws if that XML is malformed.
            var scanners = parsingService.ParseScannerList(xdoc);
            return scanners;
        }

        private void CoreScanner_PNPEvent(short eventType, ref string pscanData)
        {
            // Every event type is forwarded; a code with no named PnPEventType member still passes
            // through as its numeric value.
            PnPEvent?.Invoke((PnPEventType)eventType, pscanData);
        }

        private void CoreScanner_IOEvent(short eventType, byte actionID)
        {
            IOEvent?.Invoke(eventType, actionID);
        }

        private void CoreScanner_ImageEvent(short eventType, int scanDataLabel, short scanDataType, ref object pscanData, ref string pScanDataXML)
        {
            // Only event type 1 is forwarded; any other image event is dropped silently. The video
            // and barcode handlers follow the same rule.
            if (eventType != 1) return;
            ImageEvent?.Invoke((ImageEventType)eventType, scanDataLabel, (ImageFormat)scanDataType, pscanData, pScanDataXML);
        }

        private void CoreScanner_VideoEvent(short eventType, int scanDataLabel, ref object pscanData, ref string pScanDataXML)
        {
            if (eventType != 1) return;
            VideoEvent?.Invoke((VideoEventType)eventType, scanDataLabel, pscanData, pScanDataXML);
        }

        private void CoreScanner_BarcodeEvent(short eventType, ref string pscanData)
        {
            if (eventType != 1) return;
            // With no subscriber, the XML is not parsed at all, which avoids parsing work whose
            // result nobody would receive.
            if (BarcodeEvent == null) return;

            // Data, symbology and scanner are all read from the same parsed document; a parse
            // failure throws inside the driver callback instead of raising BarcodeEvent.
            var xdoc = XDocument.Parse(pscanData);
            var barcodeData = parsingService.DecodeHexText(xdoc);
            var symbology = parsingService.ParseSymbology(xdoc);
            var scanner = parsingService.ParseScanner(xdoc);

            BarcodeEvent.Invoke(new BarCode(barcodeData, symbology, scanner));
        }

        private void CoreScanner_ScanRMDEvent(short eventType, ref string pscanData)
        {
            // Forwarded unfiltered, with the raw code cast to UpdateFirmwareEvent.
            ScanRMDEvent?.Invoke((UpdateFirmwareEvent)eventType, pscanData);
        }

        private void CoreScanner_CommandResponseEvent(short status, ref string pPrompt)
        {
            CommandResponseEvent?.Invoke((Status)status, pPrompt);
        }

        private void CoreScanner_NotificationEvent(short notificationType, ref string pNotificationData)
        {
            NotificationEvent?.Invoke((NotificationType)notificationType, pNotificationData);
        }

        private void CoreScanner_BinaryDataEvent(short eventType, int scanDataLabel, short scanDataType, ref object binaryData, ref string pScanDataXML)
        {
            // The only handler that forwards its codes as raw numbers instead of enum values.
            BinaryDataEvent?.Invoke(eventType, scanDataLabel, scanDataType, binaryData, pScanDataXML);
        }
        #endregion

        #region Events

        public void RegisterForEvents(SubscriptionEvent subscription)
        {
            // Collects each defined SubscriptionEvent member whose bits are all set in the
            // argument. All is left out so that only the individual members' codes are listed.
            var events = Enum.GetValues(typeof(SubscriptionEvent))
                .Cast<SubscriptionEvent>()
                .Where(e => subscription.HasFlag(e) && e != SubscriptionEvent.All);

            var subs = events.Select(e => ((short)e).ToString()).ToList();
            string evts = string.Join(",", subs);
            
            // For a value combining two members, the template receives 2 and their two numbers
            // joined by a comma. An argument matching no member still sends a count of 0 and an
            // empty list.
            string xml = string.Format(ScannerMessages.RegisterForEventsTemplate, subs.Count, evts);
            // The returned XML is ignored. Support is checked inside ExecuteCommand, not here.
            ExecuteCommand(OpCode.RegisterForEvents, xml);
        }

        public void UnRegisterForEvents(SubscriptionEvent subscription)
        {
            // Builds the same count and comma list as RegisterForEvents, but sends the unregister
            // template and opcode.
            var events = Enum.GetValues(typeof(SubscriptionEvent))
                .Cast<SubscriptionEvent>()
                .Where(e => subscription.HasFlag(e) && e != SubscriptionEvent.All);

            var subs = events.Select(e => ((short)e).ToString()).ToList();
            string evts = string.Join(",", subs);

            string xml = string.Format(ScannerMessages.UnRegisterForEventsTemplate, subs.Count, evts);
            ExecuteCommand(OpCode.UnregisterForEvents, xml);
        }
        #endregion

        public bool IsAnyScannerConnected()
        {
            // Returns false instead of throwing when the driver is missing. A nonzero status from
            // GetScanners still throws CommandExecutionException.
            if (!IsSupported) return false;
            return Default.GetScanners().Any();
        }

        #region Exec
        /// <summary>
        /// Performs specified scanner command synchronously
        /// </summary>
        /// <param name="opcode">The <c>SNAPI</c> op_code to be executed.</param>
        /// <param name="argXml">Executes the command in a synchronous mode and sends the response outXML to the
        /// corresponding command response callback OR directly to CoreScanner application via return
        /// value in case of local (simulator) server. </param>
        /// <exception cref="ScannerException">Thrown when there is no <c>Zebra
        /// CoreScanner API</c> driver installed on the system.</exception>
        /// <exception cref="InvalidEnumArgumentException"><paramref name="opcode"/> is invalid <c>SNAPI</c> command code.</exception>
        /// <exception cref="ArgumentNullException">Argument XML cannot be <c>NULL</c>.</exception>
        /// <exception cref="Exceptions.CommandExecutionException">An exception occurred while invoking the command.</exception>
        private string ExecuteCommand(OpCode opcode, string argXml)
        {
            if (!IsSupported) throw new ScannerException(Messages.UnsupportedOperation);
            // Rejects OpCode values cast from integers that name no member, before anything
            // reaches the driver.
            if (!Enum.IsDefined(typeof(OpCode), opcode)) throw new InvalidEnumArgumentException();
            if (argXml == null) throw new ArgumentNullException(nameof(argXml));
            // The driver takes the XML by ref, so a local copy is passed and the caller's string
            // is not replaced.
            var xml = argXml;
            coreScanner.ExecCommand((int)opcode, ref xml, out var outXML, out var status);
            if (status != 0)
            {
                throw new Exceptions.CommandExecutionException(string.Format("An exception occured while exceuting {0}, (): {1}", opcode, (Status)status));
            }

            // Returns the driver's output XML unchanged; callers that need it must parse it
            // themselves.
            return outXML;
        }

        /// <summary>
        /// Runs the same checks as ExecuteCommand but returns no output XML; only the status of the
        /// call is checked here.
        /// </summary>
        protected void ExecuteCommandAsync(OpCode opcode, string argXml)
        {
            if (!IsSupported) throw new ScannerException(Messages.UnsupportedOperation);
            if (!Enum.IsDefined(typeof(OpCode), opcode)) throw new InvalidEnumArgumentException();
            if (argXml == null) throw new ArgumentNullException(nameof(argXml));
            var xml = argXml;
            coreScanner.ExecCommandAsync((int)opcode, ref xml, out var status);
            if (status != 0)
            {
                throw new Exceptions.CommandExecutionException($"An exception occured while exceuting {opcode}, (): {(Status)status}");
            }
        }
        #endregion
    }
}
