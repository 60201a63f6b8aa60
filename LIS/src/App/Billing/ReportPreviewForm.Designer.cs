namespace App.Billing
{
    using System;
    using System.ComponentModel;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraPrinting.Preview;

    partial class ReportPreviewForm
    {
        private System.ComponentModel.IContainer components;
        private DocumentViewer DcoumnetViewer;
        private DocumentViewerRibbonController documentViewerRibbonController1;
        private RibbonStatusBar ribbonStatusBar1;
        private RibbonControl ribbonControl1;
        private PrintPreviewBarItem printPreviewBarItem1;
        private PrintPreviewBarItem printPreviewBarItem2;
        private PrintPreviewBarItem printPreviewBarItem3;
        private PrintPreviewBarItem printPreviewBarItem4;
        private PrintPreviewBarItem printPreviewBarItem5;
        private PrintPreviewBarItem printPreviewBarItem6;
        private PrintPreviewBarItem printPreviewBarItem7;
        private PrintPreviewBarItem printPreviewBarItem8;
        private PrintPreviewBarItem printPreviewBarItem9;
        private PrintPreviewBarItem printPreviewBarItem10;
        private PrintPreviewBarItem printPreviewBarItem11;
        private PrintPreviewBarItem printPreviewBarItem12;
        private PrintPreviewBarItem printPreviewBarItem13;
        private PrintPreviewBarItem printPreviewBarItem14;
        private PrintPreviewBarItem printPreviewBarItem15;
        private PrintPreviewBarItem printPreviewBarItem16;
        private PrintPreviewBarItem printPreviewBarItem17;
        private PrintPreviewBarItem printPreviewBarItem18;
        private PrintPreviewBarItem printPreviewBarItem19;
        private PrintPreviewBarItem printPreviewBarItem20;
        private PrintPreviewBarItem printPreviewBarItem21;
        private PrintPreviewBarItem printPreviewBarItem22;
        private PrintPreviewBarItem printPreviewBarItem23;
        private PrintPreviewBarItem printPreviewBarItem24;
        private PrintPreviewBarItem printPreviewBarItem25;
        private PrintPreviewBarItem printPreviewBarItem26;
        private PrintPreviewBarItem printPreviewBarItem27;
        private PrintPreviewBarItem printPreviewBarItem28;
        private PrintPreviewBarItem printPreviewBarItem29;
        private PrintPreviewBarItem printPreviewBarItem30;
        private PrintPreviewBarItem printPreviewBarItem31;
        private PrintPreviewBarItem printPreviewBarItem32;
        private PrintPreviewBarItem printPreviewBarItem33;
        private PrintPreviewBarItem printPreviewBarItem34;
        private PrintPreviewBarItem printPreviewBarItem35;
        private PrintPreviewBarItem printPreviewBarItem36;
        private PrintPreviewBarItem printPreviewBarItem37;
        private PrintPreviewBarItem printPreviewBarItem38;
        private PrintPreviewBarItem printPreviewBarItem39;
        private PrintPreviewBarItem printPreviewBarItem40;
        private PrintPreviewBarItem printPreviewBarItem41;
        private PrintPreviewBarItem printPreviewBarItem42;
        private PrintPreviewBarItem printPreviewBarItem43;
        private PrintPreviewBarItem printPreviewBarItem44;
        private PrintPreviewBarItem printPreviewBarItem45;
        private PrintPreviewBarItem printPreviewBarItem46;
        private PrintPreviewBarItem printPreviewBarItem47;
        private PrintPreviewBarItem printPreviewBarItem48;
        private PrintPreviewBarItem printPreviewBarItem49;
        private PrintPreviewBarItem printPreviewBarItem50;
        private PrintPreviewBarItem printPreviewBarItem51;
        private PrintPreviewStaticItem printPreviewStaticItem1;
        private BarStaticItem barStaticItem1;
        private ProgressBarEditItem progressBarEditItem1;
        private RepositoryItemProgressBar repositoryItemProgressBar1;
        private PrintPreviewBarItem printPreviewBarItem52;
        private BarButtonItem barButtonItem1;
        private PrintPreviewStaticItem printPreviewStaticItem2;
        private ZoomTrackBarEditItem zoomTrackBarEditItem1;
        private RepositoryItemZoomTrackBar repositoryItemZoomTrackBar1;
        private PrintPreviewRibbonPage printPreviewRibbonPage1;
        private PrintPreviewRibbonPageGroup printPreviewRibbonPageGroup1;
        private PrintPreviewRibbonPageGroup printPreviewRibbonPageGroup2;
        private PrintPreviewRibbonPageGroup printPreviewRibbonPageGroup3;
        private PrintPreviewRibbonPageGroup printPreviewRibbonPageGroup4;
        private PrintPreviewRibbonPageGroup printPreviewRibbonPageGroup5;
        private PrintPreviewRibbonPageGroup printPreviewRibbonPageGroup6;
        private PrintPreviewRibbonPageGroup printPreviewRibbonPageGroup7;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                (_reportBuilderExpress as IDisposable)?.Dispose();
            }
            base.Dispose(disposing);
        }

        private static DevExpress.Utils.SuperToolTip CreateSuperToolTip(string title, string text)
        {
            DevExpress.Utils.SuperToolTip superToolTip = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem titleItem = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem textItem = new DevExpress.Utils.ToolTipItem();
            superToolTip.FixedTooltipWidth = true;
            titleItem.Text = title;
            textItem.LeftIndent = 6;
            textItem.Text = text;
            superToolTip.Items.Add(titleItem);
            superToolTip.Items.Add(textItem);
            superToolTip.MaxWidth = 210;
            return superToolTip;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportPreviewForm));
            DcoumnetViewer = new DocumentViewer();
            documentViewerRibbonController1 = new DocumentViewerRibbonController(components);
            ribbonControl1 = new RibbonControl();
            printPreviewBarItem1 = new PrintPreviewBarItem();
            printPreviewBarItem2 = new PrintPreviewBarItem();
            printPreviewBarItem3 = new PrintPreviewBarItem();
            printPreviewBarItem4 = new PrintPreviewBarItem();
            printPreviewBarItem5 = new PrintPreviewBarItem();
            printPreviewBarItem6 = new PrintPreviewBarItem();
            printPreviewBarItem7 = new PrintPreviewBarItem();
            printPreviewBarItem8 = new PrintPreviewBarItem();
            printPreviewBarItem9 = new PrintPreviewBarItem();
            printPreviewBarItem10 = new PrintPreviewBarItem();
            printPreviewBarItem11 = new PrintPreviewBarItem();
            printPreviewBarItem12 = new PrintPreviewBarItem();
            printPreviewBarItem13 = new PrintPreviewBarItem();
            printPreviewBarItem14 = new PrintPreviewBarItem();
            printPreviewBarItem15 = new PrintPreviewBarItem();
            printPreviewBarItem16 = new PrintPreviewBarItem();
            printPreviewBarItem17 = new PrintPreviewBarItem();
            printPreviewBarItem18 = new PrintPreviewBarItem();
            printPreviewBarItem19 = new PrintPreviewBarItem();
            printPreviewBarItem20 = new PrintPreviewBarItem();
            printPreviewBarItem21 = new PrintPreviewBarItem();
            printPreviewBarItem22 = new PrintPreviewBarItem();
            printPreviewBarItem23 = new PrintPreviewBarItem();
            printPreviewBarItem24 = new PrintPreviewBarItem();
            printPreviewBarItem25 = new PrintPreviewBarItem();
            printPreviewBarItem26 = new PrintPreviewBarItem();
            printPreviewBarItem27 = new PrintPreviewBarItem();
            printPreviewBarItem28 = new PrintPreviewBarItem();
            printPreviewBarItem29 = new PrintPreviewBarItem();
            printPreviewBarItem30 = new PrintPreviewBarItem();
            printPreviewBarItem31 = new PrintPreviewBarItem();
            printPreviewBarItem32 = new PrintPreviewBarItem();
            printPreviewBarItem33 = new PrintPreviewBarItem();
            printPreviewBarItem34 = new PrintPreviewBarItem();
            printPreviewBarItem35 = new PrintPreviewBarItem();
            printPreviewBarItem36 = new PrintPreviewBarItem();
            printPreviewBarItem37 = new PrintPreviewBarItem();
            printPreviewBarItem38 = new PrintPreviewBarItem();
            printPreviewBarItem39 = new PrintPreviewBarItem();
            printPreviewBarItem40 = new PrintPreviewBarItem();
            printPreviewBarItem41 = new PrintPreviewBarItem();
            printPreviewBarItem42 = new PrintPreviewBarItem();
            printPreviewBarItem43 = new PrintPreviewBarItem();
            printPreviewBarItem44 = new PrintPreviewBarItem();
            printPreviewBarItem45 = new PrintPreviewBarItem();
            printPreviewBarItem46 = new PrintPreviewBarItem();
            printPreviewBarItem47 = new PrintPreviewBarItem();
            printPreviewBarItem48 = new PrintPreviewBarItem();
            printPreviewBarItem49 = new PrintPreviewBarItem();
            printPreviewBarItem50 = new PrintPreviewBarItem();
            printPreviewBarItem51 = new PrintPreviewBarItem();
            printPreviewStaticItem1 = new PrintPreviewStaticItem();
            barStaticItem1 = new BarStaticItem();
            progressBarEditItem1 = new ProgressBarEditItem();
            repositoryItemProgressBar1 = new RepositoryItemProgressBar();
            printPreviewBarItem52 = new PrintPreviewBarItem();
            barButtonItem1 = new BarButtonItem();
            printPreviewStaticItem2 = new PrintPreviewStaticItem();
            zoomTrackBarEditItem1 = new ZoomTrackBarEditItem();
            repositoryItemZoomTrackBar1 = new RepositoryItemZoomTrackBar();
            printPreviewRibbonPage1 = new PrintPreviewRibbonPage();
            printPreviewRibbonPageGroup1 = new PrintPreviewRibbonPageGroup();
            printPreviewRibbonPageGroup2 = new PrintPreviewRibbonPageGroup();
            printPreviewRibbonPageGroup3 = new PrintPreviewRibbonPageGroup();
            printPreviewRibbonPageGroup4 = new PrintPreviewRibbonPageGroup();
            printPreviewRibbonPageGroup5 = new PrintPreviewRibbonPageGroup();
            printPreviewRibbonPageGroup6 = new PrintPreviewRibbonPageGroup();
            printPreviewRibbonPageGroup7 = new PrintPreviewRibbonPageGroup();
            ribbonStatusBar1 = new RibbonStatusBar();
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            ((ISupportInitialize)documentViewerRibbonController1).BeginInit();
            ((ISupportInitialize)ribbonControl1).BeginInit();
            ((ISupportInitialize)repositoryItemProgressBar1).BeginInit();
            ((ISupportInitialize)repositoryItemZoomTrackBar1).BeginInit();
            SuspendLayout();

            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Location = new System.Drawing.Point(0, 142);
            HeaderPanel.Size = new System.Drawing.Size(1267, 4);

            DcoumnetViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            DcoumnetViewer.IsMetric = false;
            DcoumnetViewer.Location = new System.Drawing.Point(0, 142);
            DcoumnetViewer.Name = ResourceStrings.GetString2(93008);
            DcoumnetViewer.ShowPageMargins = false;
            DcoumnetViewer.Size = new System.Drawing.Size(1267, 580);
            DcoumnetViewer.TabIndex = 0;

            documentViewerRibbonController1.DocumentViewer = DcoumnetViewer;
            documentViewerRibbonController1.RibbonControl = ribbonControl1;
            documentViewerRibbonController1.RibbonStatusBar = ribbonStatusBar1;

            ribbonControl1.AutoHideEmptyItems = true;
            ribbonControl1.ExpandCollapseItem.Id = 0;
            ribbonControl1.Items.AddRange(new BarItem[] {
                ribbonControl1.ExpandCollapseItem,
                ribbonControl1.SearchEditItem,
                printPreviewBarItem1,
                printPreviewBarItem2,
                printPreviewBarItem3,
                printPreviewBarItem4,
                printPreviewBarItem5,
                printPreviewBarItem6,
                printPreviewBarItem7,
                printPreviewBarItem8,
                printPreviewBarItem9,
                printPreviewBarItem10,
                printPreviewBarItem11,
                printPreviewBarItem12,
                printPreviewBarItem13,
                printPreviewBarItem14,
                printPreviewBarItem15,
                printPreviewBarItem16,
                printPreviewBarItem17,
                printPreviewBarItem18,
                printPreviewBarItem19,
                printPreviewBarItem20,
                printPreviewBarItem21,
                printPreviewBarItem22,
                printPreviewBarItem23,
                printPreviewBarItem24,
                printPreviewBarItem25,
                printPreviewBarItem26,
                printPreviewBarItem27,
                printPreviewBarItem28,
                printPreviewBarItem29,
                printPreviewBarItem30,
                printPreviewBarItem31,
                printPreviewBarItem32,
                printPreviewBarItem33,
                printPreviewBarItem34,
                printPreviewBarItem35,
                printPreviewBarItem36,
                printPreviewBarItem37,
                printPreviewBarItem38,
                printPreviewBarItem39,
                printPreviewBarItem40,
                printPreviewBarItem41,
                printPreviewBarItem42,
                printPreviewBarItem43,
                printPreviewBarItem44,
                printPreviewBarItem45,
                printPreviewBarItem46,
                printPreviewBarItem47,
                printPreviewBarItem48,
                printPreviewBarItem49,
                printPreviewBarItem50,
                printPreviewBarItem51,
                printPreviewStaticItem1,
                barStaticItem1,
                progressBarEditItem1,
                printPreviewBarItem52,
                barButtonItem1,
                printPreviewStaticItem2,
                zoomTrackBarEditItem1});
            ribbonControl1.Location = new System.Drawing.Point(0, 0);
            ribbonControl1.MaxItemId = 63;
            ribbonControl1.Name = ResourceStrings.GetString2(93039);
            ribbonControl1.Pages.AddRange(new RibbonPage[] { printPreviewRibbonPage1 });
            ribbonControl1.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemProgressBar1, repositoryItemZoomTrackBar1 });
            ribbonControl1.ShowApplicationButton = DefaultBoolean.False;
            ribbonControl1.ShowToolbarCustomizeItem = false;
            ribbonControl1.Size = new System.Drawing.Size(1267, 142);
            ribbonControl1.StatusBar = ribbonStatusBar1;
            ribbonControl1.Toolbar.ShowCustomizeItem = false;
            ribbonControl1.TransparentEditorsMode = DefaultBoolean.True;

            printPreviewBarItem1.ButtonStyle = BarButtonStyle.Check;
            printPreviewBarItem1.Caption = ResourceStrings.GetString2(93068);
            printPreviewBarItem1.Command = (PrintingSystemCommand)72;
            printPreviewBarItem1.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem1.Enabled = false;
            printPreviewBarItem1.Id = 1;
            printPreviewBarItem1.Name = ResourceStrings.GetString2(93097);
            printPreviewBarItem1.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(93138), ResourceStrings.GetString2(93187));

            printPreviewBarItem2.ButtonStyle = BarButtonStyle.Check;
            printPreviewBarItem2.Caption = ResourceStrings.GetString2(93375);
            printPreviewBarItem2.Command = PrintingSystemCommand.DocumentMap;
            printPreviewBarItem2.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem2.Enabled = false;
            printPreviewBarItem2.Id = 2;
            printPreviewBarItem2.Name = ResourceStrings.GetString2(93394);
            printPreviewBarItem2.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(93435), ResourceStrings.GetString2(93460));

            printPreviewBarItem3.ButtonStyle = BarButtonStyle.Check;
            printPreviewBarItem3.Caption = ResourceStrings.GetString2(93650);
            printPreviewBarItem3.Command = PrintingSystemCommand.Parameters;
            printPreviewBarItem3.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem3.Enabled = false;
            printPreviewBarItem3.Id = 3;
            printPreviewBarItem3.Name = ResourceStrings.GetString2(93671);
            printPreviewBarItem3.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(93650), ResourceStrings.GetString2(93712));

            printPreviewBarItem4.ButtonStyle = BarButtonStyle.Check;
            printPreviewBarItem4.Caption = ResourceStrings.GetString2(93876);
            printPreviewBarItem4.Command = PrintingSystemCommand.Find;
            printPreviewBarItem4.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem4.Enabled = false;
            printPreviewBarItem4.Id = 4;
            printPreviewBarItem4.Name = ResourceStrings.GetString2(93885);
            printPreviewBarItem4.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(93876), ResourceStrings.GetString2(93926));

            printPreviewBarItem5.ButtonStyle = BarButtonStyle.Check;
            printPreviewBarItem5.Caption = ResourceStrings.GetString2(94027);
            printPreviewBarItem5.Command = (PrintingSystemCommand)71;
            printPreviewBarItem5.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem5.Enabled = false;
            printPreviewBarItem5.Id = 5;
            printPreviewBarItem5.Name = ResourceStrings.GetString2(94048);
            printPreviewBarItem5.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(94027), ResourceStrings.GetString2(94089));

            printPreviewBarItem6.Caption = ResourceStrings.GetString2(94233);
            printPreviewBarItem6.Command = PrintingSystemCommand.Customize;
            printPreviewBarItem6.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem6.Enabled = false;
            printPreviewBarItem6.Id = 6;
            printPreviewBarItem6.Name = ResourceStrings.GetString2(94248);
            printPreviewBarItem6.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(94233), ResourceStrings.GetString2(94289));

            printPreviewBarItem7.Caption = ResourceStrings.GetString2(94435);
            printPreviewBarItem7.Command = PrintingSystemCommand.Print;
            printPreviewBarItem7.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem7.Enabled = false;
            printPreviewBarItem7.Id = 7;
            printPreviewBarItem7.Name = ResourceStrings.GetString2(94446);
            printPreviewBarItem7.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(94487), ResourceStrings.GetString2(94516));

            printPreviewBarItem8.Caption = ResourceStrings.GetString2(94674);
            printPreviewBarItem8.Command = PrintingSystemCommand.PrintDirect;
            printPreviewBarItem8.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem8.Enabled = false;
            printPreviewBarItem8.Id = 8;
            printPreviewBarItem8.Name = ResourceStrings.GetString2(94697);
            printPreviewBarItem8.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(94674), ResourceStrings.GetString2(94738));

            printPreviewBarItem9.Caption = ResourceStrings.GetString2(94886);
            printPreviewBarItem9.Command = PrintingSystemCommand.PageSetup;
            printPreviewBarItem9.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem9.Enabled = false;
            printPreviewBarItem9.Id = 9;
            printPreviewBarItem9.Name = ResourceStrings.GetString2(94921);
            printPreviewBarItem9.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(94962), ResourceStrings.GetString2(94983));

            printPreviewBarItem10.Caption = ResourceStrings.GetString2(95038);
            printPreviewBarItem10.Command = PrintingSystemCommand.EditPageHF;
            printPreviewBarItem10.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem10.Enabled = false;
            printPreviewBarItem10.Id = 10;
            printPreviewBarItem10.Name = ResourceStrings.GetString2(95065);
            printPreviewBarItem10.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(95108), ResourceStrings.GetString2(95143));

            printPreviewBarItem11.ButtonStyle = BarButtonStyle.DropDown;
            printPreviewBarItem11.Caption = ResourceStrings.GetString2(95230);
            printPreviewBarItem11.Command = PrintingSystemCommand.Scale;
            printPreviewBarItem11.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem11.Enabled = false;
            printPreviewBarItem11.Id = 11;
            printPreviewBarItem11.Name = ResourceStrings.GetString2(95241);
            printPreviewBarItem11.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(95230), ResourceStrings.GetString2(95284));

            printPreviewBarItem12.ButtonStyle = BarButtonStyle.Check;
            printPreviewBarItem12.Caption = ResourceStrings.GetString2(95430);
            printPreviewBarItem12.Command = PrintingSystemCommand.Pointer;
            printPreviewBarItem12.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem12.Down = true;
            printPreviewBarItem12.Enabled = false;
            printPreviewBarItem12.GroupIndex = 1;
            printPreviewBarItem12.Id = 12;
            printPreviewBarItem12.Name = ResourceStrings.GetString2(95445);
            printPreviewBarItem12.RibbonStyle = RibbonItemStyles.SmallWithoutText;
            printPreviewBarItem12.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(95488), ResourceStrings.GetString2(95515));

            printPreviewBarItem13.ButtonStyle = BarButtonStyle.Check;
            printPreviewBarItem13.Caption = ResourceStrings.GetString2(95562);
            printPreviewBarItem13.Command = PrintingSystemCommand.HandTool;
            printPreviewBarItem13.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem13.Enabled = false;
            printPreviewBarItem13.GroupIndex = 1;
            printPreviewBarItem13.Id = 13;
            printPreviewBarItem13.Name = ResourceStrings.GetString2(95581);
            printPreviewBarItem13.RibbonStyle = RibbonItemStyles.SmallWithoutText;
            printPreviewBarItem13.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(95562), ResourceStrings.GetString2(95624));

            printPreviewBarItem14.ButtonStyle = BarButtonStyle.Check;
            printPreviewBarItem14.Caption = ResourceStrings.GetString2(95733);
            printPreviewBarItem14.Command = PrintingSystemCommand.Magnifier;
            printPreviewBarItem14.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem14.Enabled = false;
            printPreviewBarItem14.GroupIndex = 1;
            printPreviewBarItem14.Id = 14;
            printPreviewBarItem14.Name = ResourceStrings.GetString2(95752);
            printPreviewBarItem14.RibbonStyle = RibbonItemStyles.SmallWithoutText;
            printPreviewBarItem14.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(95733), ResourceStrings.GetString2(95795));

            printPreviewBarItem15.Caption = ResourceStrings.GetString2(90050);
            printPreviewBarItem15.Command = PrintingSystemCommand.ZoomOut;
            printPreviewBarItem15.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem15.Enabled = false;
            printPreviewBarItem15.Id = 15;
            printPreviewBarItem15.Name = ResourceStrings.GetString2(96155);
            printPreviewBarItem15.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(90050), ResourceStrings.GetString2(96198));

            printPreviewBarItem16.Caption = ResourceStrings.GetString2(90289);
            printPreviewBarItem16.Command = PrintingSystemCommand.ZoomIn;
            printPreviewBarItem16.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem16.Enabled = false;
            printPreviewBarItem16.Id = 16;
            printPreviewBarItem16.Name = ResourceStrings.GetString2(96301);
            printPreviewBarItem16.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(90289), ResourceStrings.GetString2(96344));

            printPreviewBarItem17.ButtonStyle = BarButtonStyle.DropDown;
            printPreviewBarItem17.Caption = ResourceStrings.GetString2(90143);
            printPreviewBarItem17.Command = PrintingSystemCommand.Zoom;
            printPreviewBarItem17.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem17.Enabled = false;
            printPreviewBarItem17.Id = 17;
            printPreviewBarItem17.Name = ResourceStrings.GetString2(96439);
            printPreviewBarItem17.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(90143), ResourceStrings.GetString2(96482));

            printPreviewBarItem18.Caption = ResourceStrings.GetString2(96575);
            printPreviewBarItem18.Command = PrintingSystemCommand.ShowFirstPage;
            printPreviewBarItem18.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem18.Enabled = false;
            printPreviewBarItem18.Id = 18;
            printPreviewBarItem18.Name = ResourceStrings.GetString2(96596);
            printPreviewBarItem18.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(96639), ResourceStrings.GetString2(96684));

            printPreviewBarItem19.Caption = ResourceStrings.GetString2(96771);
            printPreviewBarItem19.Command = PrintingSystemCommand.ShowPrevPage;
            printPreviewBarItem19.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem19.Enabled = false;
            printPreviewBarItem19.Id = 19;
            printPreviewBarItem19.Name = ResourceStrings.GetString2(96798);
            printPreviewBarItem19.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(96841), ResourceStrings.GetString2(96886));

            printPreviewBarItem20.Caption = ResourceStrings.GetString2(96979);
            printPreviewBarItem20.Command = PrintingSystemCommand.ShowNextPage;
            printPreviewBarItem20.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem20.Enabled = false;
            printPreviewBarItem20.Id = 20;
            printPreviewBarItem20.Name = ResourceStrings.GetString2(97002);
            printPreviewBarItem20.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(97045), ResourceStrings.GetString2(97086));

            printPreviewBarItem21.Caption = ResourceStrings.GetString2(97171);
            printPreviewBarItem21.Command = PrintingSystemCommand.ShowLastPage;
            printPreviewBarItem21.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem21.Enabled = false;
            printPreviewBarItem21.Id = 21;
            printPreviewBarItem21.Name = ResourceStrings.GetString2(97194);
            printPreviewBarItem21.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(97237), ResourceStrings.GetString2(97278));

            printPreviewBarItem22.ButtonStyle = BarButtonStyle.DropDown;
            printPreviewBarItem22.Caption = ResourceStrings.GetString2(97363);
            printPreviewBarItem22.Command = PrintingSystemCommand.MultiplePages;
            printPreviewBarItem22.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem22.Enabled = false;
            printPreviewBarItem22.Id = 22;
            printPreviewBarItem22.Name = ResourceStrings.GetString2(97384);
            printPreviewBarItem22.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(97427), ResourceStrings.GetString2(97458));

            printPreviewBarItem23.ButtonStyle = BarButtonStyle.DropDown;
            printPreviewBarItem23.Caption = ResourceStrings.GetString2(97588);
            printPreviewBarItem23.Command = PrintingSystemCommand.FillBackground;
            printPreviewBarItem23.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem23.Enabled = false;
            printPreviewBarItem23.Id = 23;
            printPreviewBarItem23.Name = ResourceStrings.GetString2(97609);
            printPreviewBarItem23.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(97652), ResourceStrings.GetString2(97685));

            printPreviewBarItem24.Caption = ResourceStrings.GetString2(97798);
            printPreviewBarItem24.Command = PrintingSystemCommand.Watermark;
            printPreviewBarItem24.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem24.Enabled = false;
            printPreviewBarItem24.Id = 24;
            printPreviewBarItem24.Name = ResourceStrings.GetString2(97817);
            printPreviewBarItem24.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(97798), ResourceStrings.GetString2(97860));

            printPreviewBarItem25.ButtonStyle = BarButtonStyle.DropDown;
            printPreviewBarItem25.Caption = ResourceStrings.GetString2(98134);
            printPreviewBarItem25.Command = PrintingSystemCommand.ExportFile;
            printPreviewBarItem25.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem25.Enabled = false;
            printPreviewBarItem25.Id = 25;
            printPreviewBarItem25.Name = ResourceStrings.GetString2(98153);
            printPreviewBarItem25.RibbonStyle = RibbonItemStyles.Large;
            printPreviewBarItem25.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(98196), ResourceStrings.GetString2(98221));

            printPreviewBarItem26.ButtonStyle = BarButtonStyle.DropDown;
            printPreviewBarItem26.Caption = ResourceStrings.GetString2(98413);
            printPreviewBarItem26.Command = PrintingSystemCommand.SendFile;
            printPreviewBarItem26.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem26.Enabled = false;
            printPreviewBarItem26.Id = 26;
            printPreviewBarItem26.Name = ResourceStrings.GetString2(98432);
            printPreviewBarItem26.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(98475), ResourceStrings.GetString2(98500));
            printPreviewBarItem26.Visibility = BarItemVisibility.Never;

            printPreviewBarItem27.Caption = ResourceStrings.GetString2(98680);
            printPreviewBarItem27.Command = PrintingSystemCommand.ClosePreview;
            printPreviewBarItem27.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem27.Enabled = false;
            printPreviewBarItem27.Id = 27;
            printPreviewBarItem27.Name = ResourceStrings.GetString2(98691);
            printPreviewBarItem27.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(98734), ResourceStrings.GetString2(98773));

            printPreviewBarItem28.ButtonStyle = BarButtonStyle.DropDown;
            printPreviewBarItem28.Caption = ResourceStrings.GetString2(98846);
            printPreviewBarItem28.Command = PrintingSystemCommand.PageOrientation;
            printPreviewBarItem28.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem28.Enabled = false;
            printPreviewBarItem28.Id = 28;
            printPreviewBarItem28.Name = ResourceStrings.GetString2(98869);
            printPreviewBarItem28.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(98912), ResourceStrings.GetString2(98945));

            printPreviewBarItem29.ButtonStyle = BarButtonStyle.DropDown;
            printPreviewBarItem29.Caption = ResourceStrings.GetString2(99058);
            printPreviewBarItem29.Command = PrintingSystemCommand.PaperSize;
            printPreviewBarItem29.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem29.Enabled = false;
            printPreviewBarItem29.Id = 29;
            printPreviewBarItem29.Name = ResourceStrings.GetString2(99067);
            printPreviewBarItem29.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(99110), ResourceStrings.GetString2(99129));

            printPreviewBarItem30.ButtonStyle = BarButtonStyle.DropDown;
            printPreviewBarItem30.Caption = ResourceStrings.GetString2(99206);
            printPreviewBarItem30.Command = PrintingSystemCommand.PageMargins;
            printPreviewBarItem30.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem30.Enabled = false;
            printPreviewBarItem30.Id = 30;
            printPreviewBarItem30.Name = ResourceStrings.GetString2(99221);
            printPreviewBarItem30.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(99264), ResourceStrings.GetString2(99289));

            printPreviewBarItem31.Caption = ResourceStrings.GetString2(99533);
            printPreviewBarItem31.Command = (PrintingSystemCommand)41;
            printPreviewBarItem31.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem31.Description = ResourceStrings.GetString2(99550);
            printPreviewBarItem31.Enabled = false;
            printPreviewBarItem31.Id = 31;
            printPreviewBarItem31.Name = ResourceStrings.GetString2(99611);
            printPreviewBarItem31.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(99654), ResourceStrings.GetString2(99681));

            printPreviewBarItem32.Caption = ResourceStrings.GetString2(99792);
            printPreviewBarItem32.Command = (PrintingSystemCommand)42;
            printPreviewBarItem32.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem32.Description = ResourceStrings.GetString2(99811);
            printPreviewBarItem32.Enabled = false;
            printPreviewBarItem32.Id = 32;
            printPreviewBarItem32.Name = ResourceStrings.GetString2(99832);
            printPreviewBarItem32.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(99875), ResourceStrings.GetString2(99904));

            printPreviewBarItem33.Caption = ResourceStrings.GetString2(100017);
            printPreviewBarItem33.Command = (PrintingSystemCommand)43;
            printPreviewBarItem33.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem33.Description = ResourceStrings.GetString2(100034);
            printPreviewBarItem33.Enabled = false;
            printPreviewBarItem33.Id = 33;
            printPreviewBarItem33.Name = ResourceStrings.GetString2(100089);
            printPreviewBarItem33.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(100132), ResourceStrings.GetString2(100159));

            printPreviewBarItem34.Caption = ResourceStrings.GetString2(100270);
            printPreviewBarItem34.Command = (PrintingSystemCommand)44;
            printPreviewBarItem34.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem34.Description = ResourceStrings.GetString2(100287);
            printPreviewBarItem34.Enabled = false;
            printPreviewBarItem34.Id = 34;
            printPreviewBarItem34.Name = ResourceStrings.GetString2(100328);
            printPreviewBarItem34.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(100371), ResourceStrings.GetString2(100398));

            printPreviewBarItem35.Caption = ResourceStrings.GetString2(100509);
            printPreviewBarItem35.Command = (PrintingSystemCommand)45;
            printPreviewBarItem35.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem35.Description = ResourceStrings.GetString2(100526);
            printPreviewBarItem35.Enabled = false;
            printPreviewBarItem35.Id = 35;
            printPreviewBarItem35.Name = ResourceStrings.GetString2(100595);
            printPreviewBarItem35.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(100638), ResourceStrings.GetString2(100665));

            printPreviewBarItem36.Caption = ResourceStrings.GetString2(100776);
            printPreviewBarItem36.Command = (PrintingSystemCommand)46;
            printPreviewBarItem36.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem36.Description = ResourceStrings.GetString2(100795);
            printPreviewBarItem36.Enabled = false;
            printPreviewBarItem36.Id = 36;
            printPreviewBarItem36.Name = ResourceStrings.GetString2(100854);
            printPreviewBarItem36.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(100897), ResourceStrings.GetString2(100926));

            printPreviewBarItem37.Caption = ResourceStrings.GetString2(101039);
            printPreviewBarItem37.Command = (PrintingSystemCommand)47;
            printPreviewBarItem37.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem37.Description = ResourceStrings.GetString2(101056);
            printPreviewBarItem37.Enabled = false;
            printPreviewBarItem37.Id = 37;
            printPreviewBarItem37.Name = ResourceStrings.GetString2(101089);
            printPreviewBarItem37.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(101132), ResourceStrings.GetString2(101159));

            printPreviewBarItem38.Caption = ResourceStrings.GetString2(101270);
            printPreviewBarItem38.Command = (PrintingSystemCommand)48;
            printPreviewBarItem38.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem38.Description = ResourceStrings.GetString2(101289);
            printPreviewBarItem38.Enabled = false;
            printPreviewBarItem38.Id = 38;
            printPreviewBarItem38.Name = ResourceStrings.GetString2(101346);
            printPreviewBarItem38.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(101389), ResourceStrings.GetString2(101418));

            printPreviewBarItem39.Caption = ResourceStrings.GetString2(101531);
            printPreviewBarItem39.Command = (PrintingSystemCommand)40;
            printPreviewBarItem39.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem39.Description = ResourceStrings.GetString2(101552);
            printPreviewBarItem39.Enabled = false;
            printPreviewBarItem39.Id = 39;
            printPreviewBarItem39.Name = ResourceStrings.GetString2(101623);
            printPreviewBarItem39.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(101666), ResourceStrings.GetString2(101697));

            printPreviewBarItem40.Caption = ResourceStrings.GetString2(99533);
            printPreviewBarItem40.Command = (PrintingSystemCommand)30;
            printPreviewBarItem40.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem40.Description = ResourceStrings.GetString2(99550);
            printPreviewBarItem40.Enabled = false;
            printPreviewBarItem40.Id = 40;
            printPreviewBarItem40.Name = ResourceStrings.GetString2(101812);
            printPreviewBarItem40.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(101855), ResourceStrings.GetString2(101882));

            printPreviewBarItem41.Caption = ResourceStrings.GetString2(102005);
            printPreviewBarItem41.Command = (PrintingSystemCommand)38;
            printPreviewBarItem41.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem41.Description = ResourceStrings.GetString2(102024);
            printPreviewBarItem41.Enabled = false;
            printPreviewBarItem41.Id = 41;
            printPreviewBarItem41.Name = ResourceStrings.GetString2(102041);
            printPreviewBarItem41.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(102084), ResourceStrings.GetString2(102113));

            printPreviewBarItem42.Caption = ResourceStrings.GetString2(99792);
            printPreviewBarItem42.Command = (PrintingSystemCommand)31;
            printPreviewBarItem42.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem42.Description = ResourceStrings.GetString2(99811);
            printPreviewBarItem42.Enabled = false;
            printPreviewBarItem42.Id = 42;
            printPreviewBarItem42.Name = ResourceStrings.GetString2(102238);
            printPreviewBarItem42.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(102281), ResourceStrings.GetString2(102310));

            printPreviewBarItem43.Caption = ResourceStrings.GetString2(100017);
            printPreviewBarItem43.Command = (PrintingSystemCommand)32;
            printPreviewBarItem43.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem43.Description = ResourceStrings.GetString2(100034);
            printPreviewBarItem43.Enabled = false;
            printPreviewBarItem43.Id = 43;
            printPreviewBarItem43.Name = ResourceStrings.GetString2(102435);
            printPreviewBarItem43.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(102478), ResourceStrings.GetString2(102505));

            printPreviewBarItem44.Caption = ResourceStrings.GetString2(100270);
            printPreviewBarItem44.Command = (PrintingSystemCommand)33;
            printPreviewBarItem44.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem44.Description = ResourceStrings.GetString2(100287);
            printPreviewBarItem44.Enabled = false;
            printPreviewBarItem44.Id = 44;
            printPreviewBarItem44.Name = ResourceStrings.GetString2(102628);
            printPreviewBarItem44.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(102671), ResourceStrings.GetString2(102698));

            printPreviewBarItem45.Caption = ResourceStrings.GetString2(100509);
            printPreviewBarItem45.Command = (PrintingSystemCommand)34;
            printPreviewBarItem45.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem45.Description = ResourceStrings.GetString2(100526);
            printPreviewBarItem45.Enabled = false;
            printPreviewBarItem45.Id = 45;
            printPreviewBarItem45.Name = ResourceStrings.GetString2(102821);
            printPreviewBarItem45.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(102864), ResourceStrings.GetString2(102891));

            printPreviewBarItem46.Caption = ResourceStrings.GetString2(100776);
            printPreviewBarItem46.Command = (PrintingSystemCommand)35;
            printPreviewBarItem46.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem46.Description = ResourceStrings.GetString2(100795);
            printPreviewBarItem46.Enabled = false;
            printPreviewBarItem46.Id = 46;
            printPreviewBarItem46.Name = ResourceStrings.GetString2(103014);
            printPreviewBarItem46.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(103057), ResourceStrings.GetString2(103086));

            printPreviewBarItem47.Caption = ResourceStrings.GetString2(101039);
            printPreviewBarItem47.Command = (PrintingSystemCommand)36;
            printPreviewBarItem47.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem47.Description = ResourceStrings.GetString2(101056);
            printPreviewBarItem47.Enabled = false;
            printPreviewBarItem47.Id = 47;
            printPreviewBarItem47.Name = ResourceStrings.GetString2(103211);
            printPreviewBarItem47.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(103254), ResourceStrings.GetString2(103281));

            printPreviewBarItem48.Caption = ResourceStrings.GetString2(101270);
            printPreviewBarItem48.Command = (PrintingSystemCommand)37;
            printPreviewBarItem48.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem48.Description = ResourceStrings.GetString2(101289);
            printPreviewBarItem48.Enabled = false;
            printPreviewBarItem48.Id = 48;
            printPreviewBarItem48.Name = ResourceStrings.GetString2(103404);
            printPreviewBarItem48.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(103447), ResourceStrings.GetString2(103476));

            printPreviewBarItem49.Caption = ResourceStrings.GetString2(101531);
            printPreviewBarItem49.Command = (PrintingSystemCommand)29;
            printPreviewBarItem49.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem49.Description = ResourceStrings.GetString2(101552);
            printPreviewBarItem49.Enabled = false;
            printPreviewBarItem49.Id = 49;
            printPreviewBarItem49.Name = ResourceStrings.GetString2(103601);
            printPreviewBarItem49.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(103644), ResourceStrings.GetString2(103675));

            printPreviewBarItem50.Caption = ResourceStrings.GetString2(103802);
            printPreviewBarItem50.Command = PrintingSystemCommand.Open;
            printPreviewBarItem50.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem50.Enabled = false;
            printPreviewBarItem50.Id = 50;
            printPreviewBarItem50.Name = ResourceStrings.GetString2(103811);
            printPreviewBarItem50.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(103854), ResourceStrings.GetString2(103885));

            printPreviewBarItem51.Caption = ResourceStrings.GetString2(69289);
            printPreviewBarItem51.Command = PrintingSystemCommand.Save;
            printPreviewBarItem51.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem51.Enabled = false;
            printPreviewBarItem51.Id = 51;
            printPreviewBarItem51.Name = ResourceStrings.GetString2(103918);
            printPreviewBarItem51.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(103961), ResourceStrings.GetString2(103992));

            printPreviewStaticItem1.Caption = ResourceStrings.GetString2(104029);
            printPreviewStaticItem1.Id = 52;
            printPreviewStaticItem1.LeftIndent = 1;
            printPreviewStaticItem1.Name = ResourceStrings.GetString2(104044);
            printPreviewStaticItem1.RightIndent = 1;
            printPreviewStaticItem1.Type = ResourceStrings.GetString2(104091);

            barStaticItem1.Id = 53;
            barStaticItem1.Name = ResourceStrings.GetString2(104114);
            barStaticItem1.Visibility = BarItemVisibility.OnlyInRuntime;

            progressBarEditItem1.ContextSpecifier = documentViewerRibbonController1;
            progressBarEditItem1.Edit = repositoryItemProgressBar1;
            progressBarEditItem1.EditHeight = 12;
            progressBarEditItem1.EditWidth = 150;
            progressBarEditItem1.Id = 54;
            progressBarEditItem1.Name = ResourceStrings.GetString2(104143);
            progressBarEditItem1.Visibility = BarItemVisibility.Never;

            repositoryItemProgressBar1.Name = ResourceStrings.GetString2(104184);

            printPreviewBarItem52.Caption = ResourceStrings.GetString2(104237);
            printPreviewBarItem52.Command = PrintingSystemCommand.StopPageBuilding;
            printPreviewBarItem52.ContextSpecifier = documentViewerRibbonController1;
            printPreviewBarItem52.Enabled = false;
            printPreviewBarItem52.Hint = ResourceStrings.GetString2(104237);
            printPreviewBarItem52.Id = 55;
            printPreviewBarItem52.Name = ResourceStrings.GetString2(104246);
            printPreviewBarItem52.Visibility = BarItemVisibility.Never;

            barButtonItem1.Alignment = BarItemLinkAlignment.Left;
            barButtonItem1.Enabled = false;
            barButtonItem1.Id = 56;
            barButtonItem1.Name = ResourceStrings.GetString2(104289);
            barButtonItem1.Visibility = BarItemVisibility.OnlyInRuntime;

            printPreviewStaticItem2.Alignment = BarItemLinkAlignment.Right;
            printPreviewStaticItem2.AutoSize = BarStaticItemSize.None;
            printPreviewStaticItem2.Caption = ResourceStrings.GetString2(104318);
            printPreviewStaticItem2.Id = 57;
            printPreviewStaticItem2.Name = ResourceStrings.GetString2(104327);
            printPreviewStaticItem2.Type = ResourceStrings.GetString2(104374);

            zoomTrackBarEditItem1.Alignment = BarItemLinkAlignment.Right;
            zoomTrackBarEditItem1.ContextSpecifier = documentViewerRibbonController1;
            zoomTrackBarEditItem1.Edit = repositoryItemZoomTrackBar1;
            zoomTrackBarEditItem1.EditValue = 90;
            zoomTrackBarEditItem1.EditWidth = 140;
            zoomTrackBarEditItem1.Enabled = false;
            zoomTrackBarEditItem1.Id = 58;
            zoomTrackBarEditItem1.Name = ResourceStrings.GetString2(104403);
            zoomTrackBarEditItem1.Range = new int[] { 10, 500 };

            repositoryItemZoomTrackBar1.Alignment = VertAlignment.Center;
            repositoryItemZoomTrackBar1.AllowFocused = false;
            repositoryItemZoomTrackBar1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            repositoryItemZoomTrackBar1.Maximum = 180;
            repositoryItemZoomTrackBar1.Name = ResourceStrings.GetString2(104446);

            printPreviewRibbonPage1.ContextSpecifier = documentViewerRibbonController1;
            printPreviewRibbonPage1.Groups.AddRange(new RibbonPageGroup[] {
                printPreviewRibbonPageGroup1,
                printPreviewRibbonPageGroup2,
                printPreviewRibbonPageGroup3,
                printPreviewRibbonPageGroup4,
                printPreviewRibbonPageGroup5,
                printPreviewRibbonPageGroup6,
                printPreviewRibbonPageGroup7});
            printPreviewRibbonPage1.Name = ResourceStrings.GetString2(104501);
            printPreviewRibbonPage1.Text = ResourceStrings.GetString2(104524);

            printPreviewRibbonPageGroup1.AllowTextClipping = false;
            printPreviewRibbonPageGroup1.CaptionButtonVisible = DefaultBoolean.False;
            printPreviewRibbonPageGroup1.ContextSpecifier = documentViewerRibbonController1;
            printPreviewRibbonPageGroup1.ItemLinks.Add(printPreviewBarItem7);
            printPreviewRibbonPageGroup1.ItemLinks.Add(printPreviewBarItem8);
            printPreviewRibbonPageGroup1.ItemLinks.Add(printPreviewBarItem6);
            printPreviewRibbonPageGroup1.ItemLinks.Add(printPreviewBarItem3);
            printPreviewRibbonPageGroup1.Kind = PrintPreviewRibbonPageGroupKind.Print;
            printPreviewRibbonPageGroup1.Name = ResourceStrings.GetString2(104551);
            printPreviewRibbonPageGroup1.Text = ResourceStrings.GetString2(94435);

            printPreviewRibbonPageGroup2.AllowTextClipping = false;
            printPreviewRibbonPageGroup2.ContextSpecifier = documentViewerRibbonController1;
            printPreviewRibbonPageGroup2.ItemLinks.Add(printPreviewBarItem10);
            printPreviewRibbonPageGroup2.ItemLinks.Add(printPreviewBarItem11);
            printPreviewRibbonPageGroup2.ItemLinks.Add(printPreviewBarItem30);
            printPreviewRibbonPageGroup2.ItemLinks.Add(printPreviewBarItem28);
            printPreviewRibbonPageGroup2.ItemLinks.Add(printPreviewBarItem29);
            printPreviewRibbonPageGroup2.Kind = PrintPreviewRibbonPageGroupKind.PageSetup;
            printPreviewRibbonPageGroup2.Name = ResourceStrings.GetString2(104608);
            printPreviewRibbonPageGroup2.SuperTip = CreateSuperToolTip(ResourceStrings.GetString2(94962), ResourceStrings.GetString2(94983));
            printPreviewRibbonPageGroup2.Text = ResourceStrings.GetString2(94962);

            printPreviewRibbonPageGroup3.AllowTextClipping = false;
            printPreviewRibbonPageGroup3.CaptionButtonVisible = DefaultBoolean.False;
            printPreviewRibbonPageGroup3.ContextSpecifier = documentViewerRibbonController1;
            printPreviewRibbonPageGroup3.ItemLinks.Add(printPreviewBarItem4);
            printPreviewRibbonPageGroup3.ItemLinks.Add(printPreviewBarItem5);
            printPreviewRibbonPageGroup3.ItemLinks.Add(printPreviewBarItem2);
            printPreviewRibbonPageGroup3.ItemLinks.Add(printPreviewBarItem1);
            printPreviewRibbonPageGroup3.ItemLinks.Add(printPreviewBarItem18, true);
            printPreviewRibbonPageGroup3.ItemLinks.Add(printPreviewBarItem19);
            printPreviewRibbonPageGroup3.ItemLinks.Add(printPreviewBarItem20);
            printPreviewRibbonPageGroup3.ItemLinks.Add(printPreviewBarItem21);
            printPreviewRibbonPageGroup3.Kind = PrintPreviewRibbonPageGroupKind.Navigation;
            printPreviewRibbonPageGroup3.Name = ResourceStrings.GetString2(104665);
            printPreviewRibbonPageGroup3.Text = ResourceStrings.GetString2(104722);

            printPreviewRibbonPageGroup4.AllowTextClipping = false;
            printPreviewRibbonPageGroup4.CaptionButtonVisible = DefaultBoolean.False;
            printPreviewRibbonPageGroup4.ContextSpecifier = documentViewerRibbonController1;
            printPreviewRibbonPageGroup4.ItemLinks.Add(printPreviewBarItem12);
            printPreviewRibbonPageGroup4.ItemLinks.Add(printPreviewBarItem13);
            printPreviewRibbonPageGroup4.ItemLinks.Add(printPreviewBarItem14);
            printPreviewRibbonPageGroup4.ItemLinks.Add(printPreviewBarItem22);
            printPreviewRibbonPageGroup4.ItemLinks.Add(printPreviewBarItem15);
            printPreviewRibbonPageGroup4.ItemLinks.Add(printPreviewBarItem17);
            printPreviewRibbonPageGroup4.ItemLinks.Add(printPreviewBarItem16);
            printPreviewRibbonPageGroup4.Kind = PrintPreviewRibbonPageGroupKind.Zoom;
            printPreviewRibbonPageGroup4.Name = ResourceStrings.GetString2(104743);
            printPreviewRibbonPageGroup4.Text = ResourceStrings.GetString2(90143);

            printPreviewRibbonPageGroup5.AllowTextClipping = false;
            printPreviewRibbonPageGroup5.CaptionButtonVisible = DefaultBoolean.False;
            printPreviewRibbonPageGroup5.ContextSpecifier = documentViewerRibbonController1;
            printPreviewRibbonPageGroup5.ItemLinks.Add(printPreviewBarItem23);
            printPreviewRibbonPageGroup5.ItemLinks.Add(printPreviewBarItem24);
            printPreviewRibbonPageGroup5.Kind = PrintPreviewRibbonPageGroupKind.Background;
            printPreviewRibbonPageGroup5.Name = ResourceStrings.GetString2(104800);
            printPreviewRibbonPageGroup5.Text = ResourceStrings.GetString2(104857);

            printPreviewRibbonPageGroup6.AllowTextClipping = false;
            printPreviewRibbonPageGroup6.CaptionButtonVisible = DefaultBoolean.False;
            printPreviewRibbonPageGroup6.ContextSpecifier = documentViewerRibbonController1;
            printPreviewRibbonPageGroup6.ItemLinks.Add(printPreviewBarItem25);
            printPreviewRibbonPageGroup6.ItemLinks.Add(printPreviewBarItem26);
            printPreviewRibbonPageGroup6.Kind = PrintPreviewRibbonPageGroupKind.Export;
            printPreviewRibbonPageGroup6.Name = ResourceStrings.GetString2(104888);
            printPreviewRibbonPageGroup6.State = RibbonPageGroupState.Expanded;
            printPreviewRibbonPageGroup6.Text = ResourceStrings.GetString2(37153);

            printPreviewRibbonPageGroup7.AllowTextClipping = false;
            printPreviewRibbonPageGroup7.CaptionButtonVisible = DefaultBoolean.False;
            printPreviewRibbonPageGroup7.ContextSpecifier = documentViewerRibbonController1;
            printPreviewRibbonPageGroup7.ItemLinks.Add(printPreviewBarItem27);
            printPreviewRibbonPageGroup7.Kind = PrintPreviewRibbonPageGroupKind.Close;
            printPreviewRibbonPageGroup7.Name = ResourceStrings.GetString2(104945);
            printPreviewRibbonPageGroup7.Text = ResourceStrings.GetString2(98680);

            ribbonStatusBar1.Location = new System.Drawing.Point(0, 722);
            ribbonStatusBar1.Name = ResourceStrings.GetString2(105002);
            ribbonStatusBar1.Ribbon = ribbonControl1;
            ribbonStatusBar1.Size = new System.Drawing.Size(1267, 28);

            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1267, 750);
            Controls.Add(DcoumnetViewer);
            Controls.Add(ribbonStatusBar1);
            Controls.Add(ribbonControl1);
            IconOptions.Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.GetString2(105035));
            IconOptions.ShowIcon = false;
            MinimumSize = new System.Drawing.Size(1267, 705);
            Name = ResourceStrings.GetString2(105112);
            SizeCustomGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            Text = ResourceStrings.GetString2(105112);
            Controls.SetChildIndex(ribbonControl1, 0);
            Controls.SetChildIndex(ribbonStatusBar1, 0);
            Controls.SetChildIndex(DcoumnetViewer, 0);
            Controls.SetChildIndex(HeaderPanel, 0);
            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)HeaderPanel).EndInit();
            ((ISupportInitialize)documentViewerRibbonController1).EndInit();
            ((ISupportInitialize)ribbonControl1).EndInit();
            ((ISupportInitialize)repositoryItemProgressBar1).EndInit();
            ((ISupportInitialize)repositoryItemZoomTrackBar1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
