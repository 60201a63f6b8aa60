/*
 * Grid row for a permitted diagnosis, holding its key Id and its displayed name.
 */
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Shared.Enums;

namespace LIS.Express.ViewModels.Rules
{
    public class BillingPermittedDiagnosisGridDTO
    {
        [Key]
        public int Id { get; set; }

        [Display(Name = "Diagnosis")]
        public string Name { get; set; }
    }
}
