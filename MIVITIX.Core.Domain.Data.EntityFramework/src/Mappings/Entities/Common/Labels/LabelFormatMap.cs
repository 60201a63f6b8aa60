/*
 * Maps label formats, requiring a Name and storing XmlContent in an xml-typed column.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.Labels
{
    // ReSharper disable once UnusedType.Global
    internal class LabelFormatMap :
   LISEntityMap<LabelFormat>
    {
        public LabelFormatMap() : base()
        {

            // Properties
            this.Property(t => t.Name).IsRequired();
            // The xml column type means the database rejects content that is not well-formed XML.
            this.Property(t => t.XmlContent).HasColumnType("xml");
        }
    }
}
