/*
 * Wraps an animated loader image helper and a WinForms timer; disposing stops and releases the
 * timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LIS.Express.Helpers;
using LIS.Properties;

namespace App.Billing
{
    internal class WaitSpinner : IDisposable
    {
        private readonly AnimatedGifImageHelper GifProvider;
        private Image Gif;
        private Timer GifTimer;

        public WaitSpinner()
        {
            GifProvider = new AnimatedGifImageHelper(Resources.ajax_loader);
            GifTimer = new Timer();
        }

        /// <summary>
        /// Release resources
        /// </summary>
        public void Dispose()
        {
            // Stopping before disposing prevents any further Tick; the null checks allow for the
            // field not being readonly.
            GifTimer?.Stop();
            GifTimer?.Dispose();
        }
    }
}
