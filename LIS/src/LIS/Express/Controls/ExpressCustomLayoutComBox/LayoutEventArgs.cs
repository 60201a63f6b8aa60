/*
 * Event arguments that carry a layout as a raw byte array, or null when none is given.
 */
using System;

namespace LIS.Express.Controls.ExpressCustomLayoutComBox
{
    public class LayoutEventArgs : EventArgs
    {
        public LayoutEventArgs()
        {
            
        }
        public LayoutEventArgs(byte[] layout)
        {
            Layout = layout;
        }
        public byte[] Layout;
    }
}
