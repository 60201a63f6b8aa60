/*
 * Holds an antibiotic's code, names, abbreviation and comments. HasComments is true for any
 * non-empty Comments, including whitespace only.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics
{
    public class AntibioticDTO : LISDTO
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string ShortName { get; set; }

        public string Abbreviation { get; set; }

        public string Comments { get; set; }
        public Boolean HasComments
        {
            get { return !String.IsNullOrEmpty(Comments); }
        }
    }
}
