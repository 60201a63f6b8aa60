namespace MIVITIX.LIS.HL7.Models.Segments
{
    #region Using

    using System.Collections.Generic;

    using MIVITIX.LIS.HL7.Attributes;
    using MIVITIX.LIS.HL7.Models.Types;
    #endregion
    /// <summary>
    /// Notes and comments.
    /// </summary>
    public class NTE : Segment
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NTE"/> class.
        /// </summary>
        public NTE()
            : base()
        {
            // Comments starts as an empty list, so a note with no NTE-3 text gives zero items
            // instead of null. Code can add to it or loop over it without a null check. The
            // mapping layer reaches this field through the member name "GetComment", not
            // "Comments", so renaming either side breaks the link.
            this.Comments = new List<FT>();
        }
        
        /// <summary> Set ID (Source Id = NTE-1) </summary>
        [HL7Property(MemberName = "SetIDNotesAndComments")]
        public int? Id { get; set; }


        /// <summary> Source Of Comment (Source SourceOfComment = NTE-2) </summary>
        [HL7Property(MemberName = "SourceOfComment")]
        public string SourceOfComment { get; set; }
        
        
        /// <summary> Comment (Source Comments = NTE-3) </summary>
        [HL7Property(MemberName = "GetComment")]
        public IList<FT> Comments { get; set; }
        
    }
}
