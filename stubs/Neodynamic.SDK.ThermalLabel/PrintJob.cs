// Stand-in for Neodynamic.SDK.Printing.PrintJob (ThermalLabel SDK). A printer is a device and the export is a renderer:
// both are plain here. Print sends nothing, since no printer is attached to this machine; the exports give a blank page
// (a white image, an empty PDF page) of one inch square at the asked resolution, in the asked format.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace Neodynamic.SDK.Printing
{
    public class PrintJob : IDisposable
    {
        public PrintJob()
            : this(new PrinterSettings())
        {
        }

        public PrintJob(PrinterSettings printerSettings)
        {
            PrinterSettings = printerSettings;
        }

        public PrinterSettings PrinterSettings { get; }

        public ThermalLabel ThermalLabel { get; set; }

        public PrintOrientation PrintOrientation { get; set; }

        public int Replicates { get; set; } = 1;

        public void Print()
        {
            if (ThermalLabel == null)
            {
                throw new InvalidOperationException("No ThermalLabel to print.");
            }
        }

        public void ExportToImage(ThermalLabel label, Stream output, ImageSettings imageSettings, int dpi)
        {
            using (var bitmap = new Bitmap(dpi, dpi))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                }

                bitmap.Save(output, ToDrawingFormat(imageSettings.ImageFormat));
            }
        }

        public void ExportToPdf(ThermalLabel label, Stream output, int dpi, int outputQuality)
        {
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 72 72] >>",
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }

            int xref = pdf.Length;
            pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            foreach (int offset in offsets)
            {
                pdf.Append($"{offset:D10} 00000 n \n");
            }

            pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            byte[] bytes = Encoding.ASCII.GetBytes(pdf.ToString());
            output.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
        }

        private static System.Drawing.Imaging.ImageFormat ToDrawingFormat(ImageFormat format)
        {
            switch (format)
            {
                case ImageFormat.Bmp: return System.Drawing.Imaging.ImageFormat.Bmp;
                case ImageFormat.Gif: return System.Drawing.Imaging.ImageFormat.Gif;
                case ImageFormat.Jpeg: return System.Drawing.Imaging.ImageFormat.Jpeg;
                case ImageFormat.Tiff: return System.Drawing.Imaging.ImageFormat.Tiff;
                default: return System.Drawing.Imaging.ImageFormat.Png;
            }
        }
    }
}
