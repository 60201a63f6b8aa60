using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal partial class GridExportPanel : DevExpress.XtraEditors.XtraUserControl
    {
        private bool backgroundIsTransparent;
        private bool useBackgroundImage;
        private Image hiddenBackgroundImage;

        /// <summary>
        /// True makes the panel paint no solid back colour, so what lies behind it shows through;
        /// false restores the default back colour.
        /// </summary>
        public bool BackgruondIsTransparent
        {
            get => backgroundIsTransparent;
            set
            {
                backgroundIsTransparent = value;
                if (value)
                {
                    SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                    BackColor = Color.Transparent;
                }
                else
                {
                    ResetBackColor();
                }
            }
        }

        /// <summary>
        /// True shows the panel's BackgroundImage (stretched) behind the grid; false keeps the
        /// image aside and paints none, until it is switched on again.
        /// </summary>
        public bool UseBackgroundImage
        {
            get => useBackgroundImage;
            set
            {
                useBackgroundImage = value;
                if (value)
                {
                    if (BackgroundImage == null && hiddenBackgroundImage != null)
                    {
                        BackgroundImage = hiddenBackgroundImage;
                    }
                    BackgroundImageLayout = ImageLayout.Stretch;
                }
                else if (BackgroundImage != null)
                {
                    hiddenBackgroundImage = BackgroundImage;
                    BackgroundImage = null;
                }
            }
        }

        /// <summary>
        /// Row predicates and unwrapping used by GetSelectedItems, cached per row type.
        /// </summary>
        private sealed class RowDelegateCache<T> where T : LISDTO
        {
            public static readonly RowDelegateCache<T> Instance = new RowDelegateCache<T>();

            /// <summary>
            /// True for a row that is not a NotLoadedObject placeholder (one still being fetched).
            /// </summary>
            internal bool IsNotLoadedRow(object row)
            {
                return !(row is NotLoadedObject);
            }

            /// <summary>
            /// Unwraps a thread-safe proxy to its DTO; a plain DTO is returned as is, anything else
            /// as null.
            /// </summary>
            internal T SafeUnwrapRow(object row)
            {
                if (row is ReadonlyThreadSafeProxyForObjectFromAnotherThread proxy)
                {
                    return proxy.OriginalRow as T;
                }

                return row as T;
            }
        }

        private sealed class CallSiteCache
        {
            public static readonly CallSiteCache Instance = new CallSiteCache();

            /// <summary>
            /// True for a row that is not a NotLoadedObject placeholder (one still being fetched).
            /// </summary>
            internal bool IsNotLoaded(object row)
            {
                return !(row is NotLoadedObject);
            }
        }
    }
}
