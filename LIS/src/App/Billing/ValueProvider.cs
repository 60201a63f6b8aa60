/*
 * Exposes an item count and a total amount for a source object by running caller-supplied
 * selectors on every property read. The values therefore track the source's current state rather
 * than a copy taken at construction.
 */
using System;

namespace App.Billing {
    internal class ValueProvider<T> : ITotalsSnapshot, IDisposable {

        #region Other

        private Func<T, Decimal> totalAmountSelector;
        private Func<T, int> itemCountSelector;
        private T source;

        #endregion Other

        #region Ctors

        public ValueProvider(Func<T, Decimal> totalAmountSelector, Func<T, int> itemCountSelector, T source) {
            this.totalAmountSelector = totalAmountSelector;
            this.itemCountSelector = itemCountSelector;
            this.source = source;
        }

        #endregion Ctors

        #region Properties

        public int ItemCount {
            get {
                return itemCountSelector(source);
            }
        }

        public Decimal TotalAmount {
            get {
                return totalAmountSelector(source);
            }
        }

        #endregion Properties

        #region IDisposable

        /// <summary>
        /// Clears both selectors and the source. Reading ItemCount or TotalAmount after this
        /// invokes a null delegate and throws NullReferenceException.
        /// </summary>
        public void Dispose() {
            totalAmountSelector = null;
            itemCountSelector = null;
            source = default(T);
        }

        #endregion IDisposable
    }
}
