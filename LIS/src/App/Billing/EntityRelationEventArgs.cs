/*
 * Describes a relation between a primary and a foreign LISEntity, plus a direction flag, and lets
 * a handler veto it through the inherited Cancel flag. All three values are fixed in the
 * constructor, so only Cancel can change afterwards.
 */
using MIVITIX.Core.Domain.Data.Entities;
using System.Windows.Forms;

namespace App.Billing
{
    internal class EntityRelationEventArgs<TPrimary, TForeign> : CancelableEventArgs where TPrimary : LISEntity where TForeign : LISEntity
    {
        private TPrimary _primaryEntity;
        private TForeign _foreignEntity;
        private bool _leftToRight;

        public EntityRelationEventArgs(TPrimary primaryEntity, TForeign foreignEntity, bool leftToRight) 
        {
            PrimaryEntity = primaryEntity;
            ForeignEntity = foreignEntity;
            LeftToRight = leftToRight;
        }

        public TPrimary PrimaryEntity
        {
            get => _primaryEntity;
            private set => _primaryEntity = value;
        }

        public TForeign ForeignEntity 
        {
            get => _foreignEntity;
            private set => _foreignEntity = value; 
        }

        /// <summary>
        /// Direction as passed by the raiser; nothing in this class reads it.
        /// </summary>
        public bool LeftToRight 
        {
            get => _leftToRight;
            private set => _leftToRight = value; 
        }
    }
}
