/*
 * Declares AutoMapper profiles that pair core billing and microbiology DTOs with local types. The
 * local types are small LISDTO-derived property bags in App.Billing and view models in
 * LIS.Express.ViewModels. Each profile registers its maps in its constructor, so the maps exist
 * once the profile is added to a mapper configuration. Most maps call ReverseMap and so run in
 * both directions, but the diagnosis, life stage and remark code maps run only from the core DTO
 * to the local type. ProcedureAction adds UTC/local date conversion, value equality and cloning;
 * the other local types only carry fields.
 */
using System;
using AutoMapper;

namespace App.Billing { 
    /// <summary>
    /// Maps a diagnosis control DTO one way into its view model, naming the Code and Name members
    /// explicitly.
    /// </summary>
    internal class DiagnosisGlassProfile : global::AutoMapper.Profile {
		public DiagnosisGlassProfile( ) { 
			CreateMap<global::MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.DiagnosisControlDTO, global::LIS.Express.ViewModels.DiagnosisGlassDTO>()
				.ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.Code))
				.ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Name));
		}
    }

    /// <summary>
    /// Adds only a Name to the LISDTO base members, so BillingRuleProfile's name-based map copies
    /// just the DTO members whose names match a member here.
    /// </summary>
    internal class BillingRuleSource : global::MIVITIX.Core.DataTransferObjects.LISDTO {
        private string _name;
		public BillingRuleSource() { } 
		public string Name { get {return _name;} set {_name=value;} }
    }

    internal class BillingRuleProfile : global::AutoMapper.Profile {
		public BillingRuleProfile( ) { 
			// ReverseMap adds the opposite direction, so a BillingRuleSource can also be mapped
			// back into a BillingRuleDTO with the same name matching.
			CreateMap<global::MIVITIX.Core.DataTransferObjects.Billing.Rules.BillingRuleDTO, global::App.Billing.BillingRuleSource>().ReverseMap();
		}

    }

    internal class FindingSource : global::MIVITIX.Core.DataTransferObjects.LISDTO {
        private string _code;
        private string _name;
        private string _shortName;
		public FindingSource() { } 
		/// <summary>
		/// These properties are virtual, unlike those on the other local types, so a subclass can
		/// override how each value is stored or read.
		/// </summary>
		public virtual string Code { get {return _code;} set {_code=value;} }
		public virtual string Name { get {return _name;} set {_name=value;} }
		public virtual string ShortName { get {return _shortName;} set {_shortName=value;} }
    }

    internal class FindingProfile : global::AutoMapper.Profile {
		public FindingProfile( ) { 
			CreateMap<global::MIVITIX.Core.DataTransferObjects.Results.Microbiology.FindingDTO, global::App.Billing.FindingSource>().ReverseMap();
		}

    }
}

namespace LIS.Express.ViewModels {
	public class LifeStageGlassDTO : global::MIVITIX.Core.DataTransferObjects.LISDTO {
        private string _code;
        private string _name;
        public LifeStageGlassDTO() { } 
        public string Code { get {return _code;} set {_code=value;} }
        public string Name { get {return _name;} set {_name=value;} }
    }
}

namespace App.Billing {
internal class LifeStageProfile : global::AutoMapper.Profile {
		public LifeStageProfile( ) { 
			// There is no ReverseMap here, so this profile configures no map from a
			// LifeStageGlassDTO back to a LifeStageDTO.
			CreateMap<global::MIVITIX.Core.DataTransferObjects.Billing.LifeStageDTO, global::LIS.Express.ViewModels.LifeStageGlassDTO>();
		}
    }
}

namespace LIS.Express.ViewModels {

    public class OrganismGlassDTO : global::MIVITIX.Core.DataTransferObjects.LISDTO {
        private string _code;
        private string _name;
        private string _shortName;
		public OrganismGlassDTO() { } 
		public string Code { get {return _code;} set {_code=value;} }
		public string Name { get {return _name;} set {_name=value;} }
		public string ShortName { get {return _shortName;} set {_shortName=value;} }
    }
}

namespace App.Billing {
    internal class OrganismProfile : global::AutoMapper.Profile {
		public OrganismProfile( ) { 
			// Works in both directions, and members are matched by name, so Code, Name and
			// ShortName are copied whenever the organism DTO has same-named members.
			CreateMap<global::MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms.OrganismDTO, global::LIS.Express.ViewModels.OrganismGlassDTO>().ReverseMap();
		}

    }

    internal class PriceRuleRelationSource : global::MIVITIX.Core.DataTransferObjects.LISDTO {
        private string _name;
        private decimal _price;
        private global::MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge _charge;
        private string _item;
        private string _billTo;
		public PriceRuleRelationSource() { } 
		public string Name { get {return _name;} set {_name=value;} }
		public decimal Price { get {return _price;} set {_price=value;} }
		public global::MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge Charge { get {return _charge;} set {_charge=value;} }
		public string Item { get {return _item;} set {_item=value;} }
		public string BillTo { get {return _billTo;} set {_billTo=value;} }
    }

    internal class PriceRuleRelationProfile : global::AutoMapper.Profile {
		public PriceRuleRelationProfile( ) { 
			// The decimal Price and the BillingCharge enum are copied in both directions wherever
			// the DTO has members of the same name.
			CreateMap<global::MIVITIX.Core.DataTransferObjects.Billing.Rules.PriceRuleRelationDTO, global::App.Billing.PriceRuleRelationSource>().ReverseMap();
		}
    }

}

namespace LIS.Express.ViewModels {

	public class RemarkCodeGlassDTO : global::MIVITIX.Core.DataTransferObjects.LISDTO {
        private string _code;
        private string _description;
        public RemarkCodeGlassDTO() { } 
        public string Code { get {return _code;} set {_code=value;} }
        public string Description { get {return _description;} set {_description=value;} }
    }
}

namespace App.Billing {
internal class RemarkCodeProfile : global::AutoMapper.Profile {
		public RemarkCodeProfile( ) { 
			// This map is one way only, from the core remark code DTO to the view model.
			CreateMap<global::MIVITIX.Core.DataTransferObjects.Billing.RemarkCodeDTO, global::LIS.Express.ViewModels.RemarkCodeGlassDTO>();
		}

    }

    /// <summary>
    /// Adds cloning and value equality to a procedure action, so instances with the same content
    /// compare equal even when they are different objects.
    /// </summary>
    internal class ProcedureAction : global::MIVITIX.Core.DataTransferObjects.LISDTO, global::System.ICloneable {
        private global::System.Nullable<global::System.DateTime> _actionDate;
        private global::MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeDto _employee;
        private global::System.Nullable<int> _employeeId;
        private global::MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures.ProcedureDTO _procedure;
        private string _comments;
		public ProcedureAction() { } 
		public global::System.Nullable<global::System.DateTime> ActionDate { get {return _actionDate;} set {_actionDate=value;} }
		/// <summary>
		/// ActionDate is treated as UTC and this property is its local view. For example, on a
		/// machine at UTC+2, setting 10:00 stores 08:00 in ActionDate, and reading gives 10:00
		/// again. Null passes through unchanged in both directions.
		/// </summary>
		public global::System.Nullable<global::System.DateTime> ActionDateLocal { get {return ActionDate.HasValue ? ActionDate.Value.ToLocalTime() : null; } set {ActionDate = value.HasValue ? value.Value.ToUniversalTime() : null; } }
		public global::MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeDto Employee { get {return _employee;} set {_employee=value;} }
		public global::System.Nullable<int> EmployeeId { get {return _employeeId;} set {_employeeId=value;} }
		/// <summary>
		/// Null and empty Comments both count as having no comments here, although Equals tells
		/// null apart from an empty string.
		/// </summary>
		public bool HasComments { get { return !string.IsNullOrEmpty(Comments); } }
		public global::MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures.ProcedureDTO Procedure { get {return _procedure;} set {_procedure=value;} }
		public string Comments { get {return _comments;} set {_comments=value;} }
		/// <summary>
		/// Equality rests only on ActionDate, EmployeeId, the procedure's Id and Comments.
		/// Employee, the base Id and Active are not compared, so actions that differ only in those
		/// fields are equal.
		/// </summary>
		public override bool Equals(object obj) {
			global::App.Billing.ProcedureAction other = obj as global::App.Billing.ProcedureAction;
			if (other == null) {return false;}
			// Lifted nullable comparison makes two null dates, or two null employee ids, equal,
			// while a null never equals a value.
			if (ActionDate == other.ActionDate && EmployeeId == other.EmployeeId) {
				// If either Procedure is null, the two match only when both are null. Otherwise
				// only the Ids are compared, so separate instances with the same Id count as the
				// same procedure.
				bool sameProcedure = Procedure == null || other.Procedure == null
					? Procedure == other.Procedure
					: Procedure.Id == other.Procedure.Id;
				// An ordinal comparison is case-sensitive, so "a" and "A" differ. Two null
				// Comments compare equal, but null and "" do not.
				if (sameProcedure) {return string.CompareOrdinal(Comments, other.Comments) == 0;}
			}
			return false;
		}
		/// <summary>
		/// Copies the Employee and Procedure references rather than the objects, so the clone
		/// shares them with the original. The base Id and Active are copied as well.
		/// </summary>
		public object Clone() { return new global::App.Billing.ProcedureAction{Id = base.Id, ActionDate = ActionDate, Employee = Employee, EmployeeId = EmployeeId, Procedure = Procedure, Comments = Comments, Active = base.Active}; }
    }

    internal class OrderTestProcedureProfile : global::AutoMapper.Profile {
		public OrderTestProcedureProfile( ) { 
			// Links order test procedure DTOs and ProcedureAction in both directions by member
			// name.
			CreateMap<global::MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures.OrderTestProcedureDTO, global::App.Billing.ProcedureAction>().ReverseMap();
		}

    }

    internal class PanelBillingRuleSource : global::MIVITIX.Core.DataTransferObjects.LISDTO {
        private string _name;
		public PanelBillingRuleSource() { } 
		public string Name { get {return _name;} set {_name=value;} }
    }

    internal class PanelBillingRuleProfile : global::AutoMapper.Profile {
		public PanelBillingRuleProfile( ) { 
			CreateMap<global::MIVITIX.Core.DataTransferObjects.Billing.Rules.PanelBillingRuleDTO, global::App.Billing.PanelBillingRuleSource>().ReverseMap();
		}

    }

    internal class PriceRuleSource : global::MIVITIX.Core.DataTransferObjects.LISDTO {
        private string _name;
		public PriceRuleSource() { } 
		public string Name { get {return _name;} set {_name=value;} }
    }

    internal class PriceRuleProfile : global::AutoMapper.Profile {
		public PriceRuleProfile( ) { 
			CreateMap<global::MIVITIX.Core.DataTransferObjects.Billing.Rules.PriceRuleDTO, global::App.Billing.PriceRuleSource>().ReverseMap();
		}

    }

    internal class PermittedDiagnosisSource : global::MIVITIX.Core.DataTransferObjects.LISDTO {
        private string _name;
		public PermittedDiagnosisSource() { } 
		public string Name { get {return _name;} set {_name=value;} }
    }

    internal class PermittedDiagnosisProfile : global::AutoMapper.Profile {
		public PermittedDiagnosisProfile( ) { 
			CreateMap<global::MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO, global::App.Billing.PermittedDiagnosisSource>().ReverseMap();
		}

    }

    internal class ModifierRuleSource : global::MIVITIX.Core.DataTransferObjects.LISDTO {
        private string _name;
		public ModifierRuleSource() { } 
		public string Name { get {return _name;} set {_name=value;} }
    }

    internal class ModifierRuleProfile : global::AutoMapper.Profile {
		public ModifierRuleProfile( ) { 
			CreateMap<global::MIVITIX.Core.DataTransferObjects.Billing.Rules.ModifierRuleDTO, global::App.Billing.ModifierRuleSource>().ReverseMap();
		}

    }

    /// <summary>
    /// Code and Name have internal setters, so code outside this assembly can read these values but
    /// not assign them.
    /// </summary>
    internal class DiagnosisControlModel : global::MIVITIX.Core.DataTransferObjects.LISDTO {
        private string _code;
        private string _name;
		public DiagnosisControlModel() { } 
		public string Code { get {return _code;} internal set {_code=value;} }
		public string Name { get {return _name;} internal set {_name=value;} }
    }

    internal class DiagnosisControlProfile : global::AutoMapper.Profile {
		public DiagnosisControlProfile( ) { 
			// This map is one way only, from the diagnosis control DTO to this model; no
			// ReverseMap is configured here.
			CreateMap<global::MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.DiagnosisControlDTO, global::App.Billing.DiagnosisControlModel>();
		}
    }
}
