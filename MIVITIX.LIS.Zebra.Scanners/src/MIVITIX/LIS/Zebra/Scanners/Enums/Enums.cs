namespace MIVITIX.LIS.Zebra.Scanners.Enums
{
    /// <summary>
    /// No values are given, so Attached = 0, Detached = 1 and NoChange = 2. Reordering the members
    /// changes these numbers.
    /// </summary>
    public enum PnPEventType
    {
        Attached,
        Detached,
        NoChange
    }
    public enum BarcodeEventType
    {
        /// <summary>
        /// Starts at 1, so a zero value is not a defined member.
        /// </summary>
        ScannerDecodeGood = 1
    }
    public enum ImageEventType
    {
        ImageComplete = 1,
        /// <summary>
        /// Implicitly 2.
        /// </summary>
        ImageTranStatus
    }
    public enum VideoEventType
    {
        VideoFrameComplete = 1
    }
    /// <summary>
    /// The values are explicit and skip 2. Code that casts raw format numbers to this enum relies
    /// on them.
    /// </summary>
    public enum ImageFormat
    {
        Jpeg = 1,
        Bmp = 3,
        Tiff = 4
    }
    public enum NotificationType
    {
        /// <summary>
        /// The members are 1, 2 and 3 in declaration order.
        /// </summary>
        BarcodeMode = 1,
        ImageMode,
        VideoMode
    }
    /// <summary>
    /// Members without a value take the previous value plus one. For example, RegisterForEvents is
    /// 1001 and ReleaseDevice is 1501. Inserting or moving a member without an explicit value
    /// shifts every number after it up to the next explicit one. Those numbers are the opcode
    /// values sent to the service.
    /// </summary>
    public enum OpCode
    {
        /// <summary>
        /// Retrieve the version of CoreScanner service.
        /// </summary>
        GetVersion = 1000,
        /// <summary>
        /// Request to receive CoreScanner event.
        /// </summary>
        RegisterForEvents,
        /// <summary>
        /// Request to NOT receive CoreScanner event.
        /// </summary>
        UnregisterForEvents,
        /// <summary>
        /// This command will be used by the client to obtain the control of a scanner before any
        /// scanner specific SNAPI and SSI command can be issued.
        /// </summary>
        ClaimDevice = 1500,
        /// <summary>
        /// This command will be used by the client to release the control of a scanner. After claiming
        /// the scanner for exclusive use, no scanner specific SNAPI and SSI commands could be issued
        /// before this command is executed.
        /// </summary>
        ReleaseDevice,
        /// <summary>
        /// This command aborts the currently running PDF Microfile XML macro message execution.
        /// </summary>
        AbortMacroPdf = 2000,
        /// <summary>
        /// Abort the current firmware update process.
        /// </summary>
        AbortUpdateFirmware,
        /// <summary>
        /// This command turns off the scanners aiming pattern.
        /// </summary>
        DeviceAimOff,
        /// <summary>
        /// This command turns on the scanners aiming pattern.
        /// </summary>
        DeviceAimOn,
        /// <summary>
        /// This command clears the specified symbol from the macro PDF array.
        /// 
        /// The program polls scanner for macro Pdf status and twice all macro pdf symbols gets flushed by
        /// below command. Because of this most of the generated events will discarded by client.
        /// </summary>
        FlushMacroPdf = 2005,
        /// <summary>
        /// Retrieve all attributes configured on the scanner.
        /// </summary>
        GetAllParameters,
        /// <summary>
        /// Retrieve specific get attribute or a list of get attributes configured on the scanner.
        /// </summary>
        GetParameters,
        /// <summary>
        /// Retrieve the scanners capabilities.
        /// </summary>
        DeviceGetScannerCapabilities,
        /// <summary>
        /// This command turns off the scanners LED (Good Read LED).
        /// </summary>
        DeviceLedOff,
        /// <summary>
        /// This command turns on the scanners LED (Good Read LED).
        /// </summary>
        DeviceLedOn,
        /// <summary>
        /// Triggers the scanner to send decoder feedback indications around the time
        /// that the scanning operation has begun.
        /// </summary>
        DevicePullTrigger,
        /// <summary>
        /// This command departs the scanning task released state where decoder feedback
        /// indications are turned off, such as LED and beeper.
        /// </summary>
        DeviceReleaseTrigger,
        /// <summary>
        /// Disable any scanning action that may take place as a result of pulling the trigger.
        /// </summary>
        DeviceScanDisable,
        /// <summary>
        /// Enable scanning, thereby enabling the scan engine to accept data.
        /// </summary>
        DeviceScanEnable,
        /// <summary>
        /// Writes default parameters to scanner's RAM.
        /// </summary>
        SetParameterDefaults,
        /// <summary>
        /// Configures feature parameters.
        /// </summary>
        DeviceSetParameters,
        /// <summary>
        /// Stores the scanner configuration to flash memory, (sets the scanner in static mode).
        /// </summary>
        SetParameterPersistance,
        /// <summary>
        /// Sets the frequency of the beeper that is emitted following a scan decode.
        /// Command also controls the host specific beeper frequency.
        /// </summary>
        DeviceBeepControl,
        /// <summary>
        /// Reboots the scanner after restoring the scanner's setting to the default values.
        /// </summary>
        RebootScanner,
        /// <summary>
        /// This command takes a pictoral representation of the target by capturing reflected ambient light
        /// reflected from the scan window.
        /// </summary>
        DeviceCaptureImage = 3000,
        /// <summary>
        /// Abort Image Transfer Command Used to abort an image transfer in progress.
        /// </summary>
        AbortImageXfer,
        /// <summary>
        /// Issues a symbol decode event.
        /// </summary>
        DeviceCaptureBarcode = 3500,
        /// <summary>
        /// Starts video capture.
        /// </summary>
        DeviceCaptureVideo = 4000,
        /// <summary>
        /// Gets all the remote management attributes exposed by scanner corresponding to attribute-metadata file.
        /// </summary>
        RsmAttrGetall = 5000,
        /// <summary>
        /// Gets requested remote management attribute values exposed by scanner corresponding to attribute-metadata file.
        /// </summary>
        RsmAttrGet,
        /// <summary>
        /// Gets next set of remote management attributes values exposed by scanner corresponding to attribute-metadata file.
        /// </summary>
        RsmAttrGetnext,
        /// <summary>
        /// Sets requested remote management attribute values exposed by scanner corresponding to attribute-metadata file.
        /// </summary>
        RsmAttrSet = 5004,
        /// <summary>
        /// Stores remote management attribute values exposed by scanner corresponding to attribute-metadata file.
        /// </summary>
        RsmAttrStore,
        /// <summary>
        ///  Gets the device (host) topology.
        /// </summary>
        GetDeviceTopology,
        /// <summary>
        /// Starts the new firmware update process. It should be called before updating firmware components.
        /// </summary>
        StartNewFirmware = 5014,
        /// <summary>
        /// Updates the attribute meta data file.
        /// </summary>
        UpdateAttribMetaFile,
        /// <summary>
        ///  Updates firmware components using file format like (.DAT, .DLL and .AFI etc).
        /// </summary>
        UpdateFirmware,
        /// <summary>
        ///  Updates the non-EAS components via beep code foe certain legacy device.
        /// </summary>
        UpdateFirmwareFromPlugin,
        /// <summary>
        ///  Imports decode tone file (Zebra Proprietary format) to device.
        /// </summary>
        UpdateDecodeTone = 5050,
        /// <summary>
        /// Erases decode tone from device.
        /// </summary>
        EraseDecodeTone,
        /// <summary>
        ///  Flushes input buffer for Async Handle.
        /// </summary>
        SetAction = 6000,
        /// <summary>
        /// These members are 6300, 6301 and 6302.
        /// </summary>
        KeyboardEmulatorEnable = 6300,
        KeyboardEmulatorSetLocale,
        KeyboardEmulatorGetConfig,
        /// <summary>
        ///  Triggers the scanner automatically when document or label counts.
        /// </summary>
        ConfigureDadf = 6400,
        /// <summary>
        ///  Resets DADF settings to default.
        /// </summary>
        ResetDadf,
        /// <summary>
        ///  Use this command to control a scanner's configuration of serial port.
        /// </summary>
        DeviceSetSerialPortSettings = 6101,
        /// <summary>
        /// Declared after 6401 but given a lower value explicitly. Because of this, it does not
        /// follow from the member above it.
        /// </summary>
        DeviceSwitchHostMode = 6200,
        /// <summary>
        ///  Requests fresh a weight value from digital scale.
        /// </summary>
        ScaleReadWeight = 7000,
        /// <summary>
        ///  Sets the current weight to zero.
        /// </summary>
        ScaleZeroScale = 7002,
        ScaleSystemReset = 7015
    }
    public enum ScannerType
    {
        /// <summary>
        /// Values are 1, 2 and 3, then jump to 6 through 9, so IbmTt is 9. An array of these is
        /// what Open receives.
        /// </summary>
        All = 1,
        Snapi,
        Ssi,
        IbmHid = 6,
        Nixmodb,
        HidKb,
        IbmTt
    }
    public enum Status
    {
        /// <summary>
        /// SNotOpen is -1 and SSuccess is 0, so status codes are not ordered by severity. Errors
        /// are grouped by hundreds: 100 for general, 200 for open or close, 300 for XML, 400 for
        /// pointers and clients, 500 for firmware.
        /// </summary>
        SNotOpen = -1,
        SSuccess,
        NNull,
        SLocked = 10,
        /// <summary>
        /// The implicit run ends at ERequestFailed = 118. Adding a member inside the run shifts the
        /// later ones.
        /// </summary>
        EInvalidApphandle = 100,
        ECommlibUnavailable,
        ENullBufferPointer,
        EInvalidBufferPointer,
        EIncorrectBufferSize,
        EDuplicateTypes,
        EIncorrectNumberOfTypes,
        EInvalidArg,
        EInvalidScannerid,
        EIncorrectNumberOfEvents,
        EDuplicateEventid,
        EInvalidEventid,
        EDeviceUnavailable,
        EInvalidOpcode,
        EInvalidType,
        EAsyncNotSupported,
        EOpcodeNotSupported,
        EOperationFailed,
        ERequestFailed,
        EAlreadyOpened = 200,
        EAlreadyClosed,
        EClosed,
        /// <summary>
        /// The members run from 300 to EXmlExceedBufferLength = 311.
        /// </summary>
        EInvalidInxml = 300,
        EXmlreaderNotCreated,
        EXmlreaderInputNotSet,
        EXmlreaderPropertyNotSet,
        EXmlwriterNotCreated,
        EXmlwriterOutputNotSet,
        EXmlwriterPropertyNotSet,
        EXmlElementCantRead,
        EXmlInvalidArg,
        EXmlWriteFail,
        EXmlInxmlExceedLength,
        EXmlExceedBufferLength,
        ENullPointer = 400,
        EDuplicateClient,
        EFwInvalidDatfile = 500,
        EFwUpdateFailedInScn,
        EFwReadFailedDatfile,
        EFwUpdateInprogress,
        EFwUpdateAlreadyAborted,
        EFwUpdateAborted,
        EFwScnDettached,
        /// <summary>
        /// The name starts with S, not E, but the value lies outside the 500 firmware-error block.
        /// </summary>
        SFwSwcompResident = 600
    }
    public enum UpdateFirmwareEvent
    {
        /// <summary>
        /// The members run from 11 to 16, ending with Status = 16.
        /// </summary>
        SessionStart = 11,
        DownloadStart,
        DownloadProgress,
        DownloadEnd,
        SessionEnd,
        Status
    }
    /// <summary>
    /// Flags, so values combine with bitwise OR. All is 0x3f = 1 + 2 + 4 + 8 + 16 + 32, the union
    /// of the six single flags; a new flag needs All widened.
    /// </summary>
    [System.Flags]
    public enum SubscriptionEvent
    {
        /// <summary>
        /// -1 has every bit set, so it is not an empty mask. None | Barcode is still -1, and None
        /// &amp; Barcode is nonzero.
        /// </summary>
        None = -1,
        Barcode = 0x1,
        Image = 0x2,
        Video = 0x4,
        Rmd = 0x8,
        PnP = 0x10,
        Other = 0x20,
        All = 0x3f,
    }
    public enum Symbology
    {
        /// <summary>
        /// Symbology numbers have explicit gaps, for example 42 to 43, 46 to 47, and 51 to 54. Each
        /// member after a gap keeps the run from its explicit value, such as Aztec = 45.
        /// </summary>
        Unknown = -1,
        Code39 = 1,
        Codabar,
        Code128,
        D2Of5,
        Iata,
        I2Of5,
        Code93,
        Upca,
        Upce0,
        Ean8,
        Ean13,
        Code11,
        Code49,
        Msi,
        Ean128,
        Upce1,
        Pdf417,
        Code16K,
        C39Full,
        Upcd,
        Trioptic,
        Bookland,
        Coupon,
        Nw7,
        Isbt128,
        MicroPdf,
        Datamatrix,
        QrCode,
        MicroPdfCca,
        PostNetUs,
        PlanetCode,
        Code32,
        Isbt128Con,
        JapanPostal,
        AusPostal,
        DutchPostal,
        Maxicode,
        CanadinPostal,
        UkPostal,
        MacroPdf,
        MicroQrCode = 44,
        Aztec,
        Rss14 = 48,
        RssLimitet,
        RssExpanded,
        Scanlet = 55,
        C25 = 57,
        Upca2 = 72,
        Upce02,
        Ean82,
        Ean132,
        Upce12 = 80,
        CcaEan128,
        CcaEan13,
        CcaEan8,
        CcaRssExpanded,
        CcaRssLimited,
        CcaRss14,
        CcaUpca,
        CcaUpce,
        CccEan128,
        Tlc39,
        CcbEan128 = 97,
        CcbEan13,
        CcbEan8,
        CcbRssExpanded,
        CcbRssLimited,
        CcbRss14,
        CcbUpca,
        CcbUpce,
        SignatureCapture,
        /// <summary>
        /// Matrix2Of5 is 113 and Chinese2Of5 is 114. The following members jump explicitly to 136
        /// and 144.
        /// </summary>
        Matrix2Of5 = 113,
        Chinese2Of5,
        Upca5 = 136,
        Upce05,
        Ean85,
        Ean135,
        Upce15 = 144,
        MacroMicroPdf = 154
    }
}
