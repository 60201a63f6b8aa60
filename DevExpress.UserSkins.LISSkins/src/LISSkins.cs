/*
 * Exposes a fixed two-entry string array through a read-only property.
 */
using System;

namespace DevExpress.UserSkins {
    public class LISSkins {
        public LISSkins() { }

        public string[] SkinInfo1 {
            // Each read builds a new array, so caller edits never persist.
            get { String[] SchemeInfo1 = { "LIS_Style", "lis_style." }; return SchemeInfo1; }
        }
    }
}
