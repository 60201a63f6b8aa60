/*
 * Base datatype that reports the concrete subclass's runtime class name as TypeName.
 */
namespace MIVITIX.LIS.HL7.Models.Types
{
    public abstract class AbstractType : IDatatype
    {
        protected AbstractType()
        {
        }

        public string TypeName
        {
            get { return GetType().Name; }
        }
    }
}
