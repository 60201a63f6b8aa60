/*
 * Lets the user place a stored requisition logo and an address block using two track bars, then
 * save the offsets together with the logo bytes. The constructor loads the saved settings, and
 * cbKind decides whether the track bars move the logo or only record the address offsets. Logo
 * moves shift picLogo by the difference from the last stored offset. Save writes all four offsets
 * and the current logo, then closes the form. Resize scales an oversized logo to fit 310 by 60.
 */
using DevExpress.XtraEditors;
using LIS.Utils;
using MIVITIX.Core.BusinessLogic.Utils;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class LogoSettingsForm : ScannerForm
    {
        /// <summary>
        /// cbKind's items are these two strings, and the handlers compare SelectedItem's text
        /// against them.
        /// </summary>
        private const string LOGO = "LOGO";
        private const string ADDRESS = "ADDRESS";
        private const string PNG = ".png";
        /// <summary>
        /// These limits size the panel, picture box and text boxes, and set the bounds for the
        /// oversize check and the resize.
        /// </summary>
        private const int MAX_HEIGHT = 60;
        private const int MAX_WIDTH = 310;
        /// <summary>
        /// Null means no stored logo, so loading stops early and resize does nothing.
        /// </summary>
        private byte[] _Logo = null;
        /// <summary>
        /// The logo offsets hold the last applied track values, so each move can be computed as a
        /// delta from them.
        /// </summary>
        private int logoLeft = 0;
        private int logoTop = 0;
        private int addressLeft = 0;
        private int addressTop = 0;

        public LogoSettingsForm()
        {
            InitializeComponent();
            // Selecting LOGO before GetLogo gives UpdatePosition a non-null SelectedItem.
            // Attaching the handler afterwards keeps this first selection from raising it.
            cbKind.SelectedIndex = 0;
            GetLogo();
            cbKind.SelectedIndexChanged += CbKind_SelectedIndexChanged;
        }

        /// <summary>
        /// thong tin logo bao gom logo, khoang cach logo, thong tin address, phone, fax, va dia chi hien thi tren template
        /// </summary>
        private void GetLogo()
        {
            ReportSettings2 infoLogo = SettingsStore.GetReportSetting();
            _Logo = infoLogo.LogoBlankRequisition;
            // With no logo, the offsets, address text and alignment all keep their defaults.
            if (_Logo == null) return;
            var image = ByteArrayToImage(_Logo);
            picLogo.Image = image;
            picLogo.Size = new Size(image.Width, image.Height);
            lblLogoName.Text = infoLogo.LogoBlankRequisitionName;
            ResizeLogo(image);
            // The stored offsets go straight to SetLogoLocation, so logoLeft and logoTop already
            // equal the track values that UpdatePosition sets later.
            logoLeft = infoLogo.PaddingLeftLogo;
            logoTop = infoLogo.PaddingTopLogo;
            //Resum logo from original size setting
            SetLogoLocation(logoLeft, logoTop);
            addressLeft = infoLogo.PaddingLeftAddress;
            addressTop = infoLogo.PaddingTopAddress;

            // Setting the track values raises their ValueChanged handlers. Because the offsets
            // already match, the delta is zero and the logo is not moved a second time.
            UpdatePosition();
            txtAddress.Text = infoLogo.Address;
            txtFacility.Text = "Phone: " + infoLogo.Phone + " - Fax: " + infoLogo.Fax;
            var align = infoLogo.ResultAddressAlign ?? HorizontalAlignment.Center.ToString();
            // A null alignment becomes "Center". An empty one also falls back to Center; any other
            // value is parsed.
            var hAlign = string.IsNullOrEmpty(align) ? HorizontalAlignment.Center : align.StringToValue<HorizontalAlignment>();
            txtAddress.TextAlign = hAlign;
            txtFacility.TextAlign = hAlign;
        }

        /// <summary>
        /// neu logo vuot qua size 310x60 thi se hien thi tinh chinh picture left, top bang 0 cach le tren, logo cua ban cao rong >60x310
        /// </summary>
        private void ResizeLogo(Bitmap newImage)
        {
            // The warning shows if either dimension is over its limit. For example, a 320x50 image
            // shows it because its width is over 310.
            var isVisible = !(newImage.Height <= MAX_HEIGHT && newImage.Width <= MAX_WIDTH);
            lblSizeLogo.Visible = isVisible;
            btnResize.Visible = isVisible;
        }

        private void SetLogoLocation(int left, int top)
        {
            picLogo.Location = new Point(left, top);
        }

        private void UpdatePosition()
        {
            var cbkind = cbKind.SelectedItem.ToString();
            if (cbkind == LOGO)
            {
                trackLeft.Value = logoLeft;
                trackTop.Value = logoTop;
                return;
            }

            if (cbkind == ADDRESS)
            {
                trackLeft.Value = addressLeft;
                trackTop.Value = addressTop;
            }
        }

        /// <summary>
        /// hien thi image tren pic logo
        /// </summary>
        private Bitmap ByteArrayToImage(byte[] imageBytes)
        {
            // The bitmap is copied out of the decoded one, so the result no longer needs the
            // stream, which is disposed right after.
            var ms = new System.IO.MemoryStream();
            ms.Write(imageBytes, 0, Convert.ToInt32(imageBytes.Length));
            ms.Position = 0;
            Bitmap image;
            using (var decoded = new Bitmap(ms, false))
            {
                image = new Bitmap(decoded);
            }
            ms.Dispose();

            return image;
        }

        private void UpdateLogoLeftPosition()
        {
            // For example, if logoLeft is 10 and the track moves to 15, the delta is 5 and the
            // picture shifts 5 pixels right from its current spot.
            var imgLeft = trackLeft.Value - logoLeft;
            // Update logo left position
            logoLeft = trackLeft.Value;
            var xTo = picLogo.Location.X + imgLeft;
            picLogo.Location = new Point(xTo, picLogo.Location.Y);
        }

        private void UpdateLogoTopPosition()
        {
            var imgTop = trackTop.Value - logoTop;
            // Update logo top position
            logoTop = trackTop.Value;
            var yTo = picLogo.Location.Y + imgTop;
            picLogo.Location = new Point(picLogo.Location.X, yTo);
        }

        private void UpdateAddressLeftPosition()
        {
            // Update address left position
            addressLeft = trackLeft.Value;
        }

        private void UpdateAddressTopPosition()
        {
            // Update address top position
            addressTop = trackTop.Value;
        }

        //selectedIndexChanged cbKind
        private void CbKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdatePosition();
        }

        //valueChange trackLeft
        private void trackLeft_Scroll(object sender, EventArgs e)
        {
            var cbkind = cbKind.SelectedItem.ToString();
            if (cbkind == LOGO)
            {
                UpdateLogoLeftPosition();
                return;
            }

            if (cbkind == ADDRESS)
            {
                UpdateAddressLeftPosition();
            }
        }

        //valueChange trackTop
        private void trackTop_Scroll(object sender, EventArgs e)
        {
            var cbkind = cbKind.SelectedItem.ToString();
            if (cbkind == LOGO)
            {
                UpdateLogoTopPosition();
                return;
            }

            if (cbkind == ADDRESS)
            {
                UpdateAddressTopPosition();
            }
        }

        //btn lưu (update trackLeft, trackTop, logo)
        private void Save_Click(object sender, EventArgs e)
        {
            // The results of both saves are ignored, and the form closes either way.
            var isSaveSuccess = SettingsStore.SaveReportPadding(logoLeft, logoTop, addressLeft, addressTop); // insert layout của logo vào database

            var result = SettingsStore.SaveBlankRequisitionLogo(_Logo, String.Empty);

            Close();
        }

        //btnResize for logo file
        private void btnResize_Click(object sender, EventArgs e)
        {
            if (_Logo == null) return;

            try
            {
                // Only a label name ending in .png, in any case, counts as transparent; its
                // transparent pixels are filled with white before scaling.
                var _haveTranparentPixel = Path.GetExtension(lblLogoName.Text)?.Equals(PNG, StringComparison.InvariantCultureIgnoreCase) == true;
                // Remove tranparent pixel
                byte[] resized = ImageUtils.ScaleImageByPercent(_haveTranparentPixel ? ImageUtils.RemovingTranparentPixel(_Logo, Color.White) : _Logo, MAX_WIDTH, MAX_HEIGHT);
                var newImage = ByteArrayToImage(resized);
                picLogo.Image = newImage;
                picLogo.Size = new Size(newImage.Width, newImage.Height);
                // The check runs again, which hides the warning and button once the scaled logo
                // fits.
                ResizeLogo(newImage);
                // _Logo is replaced only after the scaled bytes decode, so a failure keeps the
                // earlier logo.
                _Logo = resized;
            }
            catch (Exception ex)
            {
                MIVITIX.LIS.Logging.NLog.LISLogger.WriteErrorLog(ex);
                var result = MessageDialogs.ShowMessage(global::LIS.Properties.Resources.LogoSettingFormErrorResizeLogo, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
            }
        }
    }
}
