using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;

namespace App.Billing
{
    /// <summary>
    /// Representa um grupo de organismo temporário mantido em memória.
    /// </summary>
    class Organism2 :
        CodeNameItem2
    {
        private string comments;
        private ICollection<OrganismGroup> organismGroups;

        #region Properties

        /// <summary>
        /// Comentários (temporário)
        /// </summary>
        public string Comments
        {
            get
            {
                return comments;
            }
            // The setter is internal, so code outside this assembly can read the comments but
            // cannot change them.
            internal set
            {
                comments = value;
            }
        }

        /// <summary>
        /// Grupos de organismos associados
        /// </summary>
        public ICollection<OrganismGroup> OrganismGroups
        {
            get
            {
                return organismGroups;
            }
            // Replaces the reference without copying, so the object shares the collection the
            // caller passes in, including null.
            set
            {
                organismGroups = value;
            }
        }
        #endregion

        /// <summary>
        /// Exibição para combos, listas etc.
        /// </summary>
        public new string DisplayName
        {
            get
            {
                // Hides the base DisplayName with new, so this format applies only when the static
                // type is Organism2; a CodeNameItem2 reference still gets the base version. The
                // text is name, separator, code, closing text.
                return Name + ResourceStrings.GetString2(8510) + Code + ResourceStrings.GetString2(8515);
            }
        }
    }
}
