using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;

using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing;

/// <summary>
/// Presentatio of <see cref="AdditionalCopy"/>.
/// </summary>
internal class AdditionalCopyModel
{
    #region Public Properties

    /// <summary>
    /// Id of <see cref="AdditionalCopy"/> object. This property cannot have a public setter for prevent changes.
    /// </summary>
    public Int32 Id { get; private set; }

    /// <summary>
    /// Destination selected for the additional copy.
    /// </summary>
    public DestinationModel Destination { get; set; }

    /// <summary>
    /// Email destination for the copy.
    /// </summary>
    public String Email { get; set; }

    /// <summary>
    /// Fax destination for the copy.
    /// </summary>
    public String Fax { get; set; }

    /// <summary>
    /// Name of destination.
    /// </summary>
    public String DestinationName => Destination is null == false ? Destination.Name : String.Empty;
    
    /// <summary>
    /// Contact information for the additional copy.
    /// </summary>
    public String Recipient
    {
        // With no destination, the email wins over the fax; when both are empty the result is an
        // empty string, never null.
        get
        {
            if (Destination == null)
            {
                if (!String.IsNullOrEmpty(Email))
                {
                    return Email;
                }

                return String.IsNullOrEmpty(Fax) ? String.Empty : Fax;
            }

            // With a destination set, its resolved contact is used even if this model's own Email
            // or Fax differ.
            return Destination.ResolvedContact;
        }
    }
    
    /// <summary>
    /// Tests selected for the additional copy.
    /// </summary>
    public ICollection<TestSelectionModel> SelectedTests { get; set; }
    
    /// <summary>
    /// Status of the additional copy.
    /// </summary>
    public AdditionalCopyStatus Status { get; set; }

    /// <summary>
    /// Attention of the entity. It uses for transmission (Email subject, fax front page...).
    /// </summary>
    public string Attention { get; set; }

    /// <summary>
    /// Body of the entity. It uses for transmission (Email body...).
    /// </summary>
    public string Body { get; set; }

    /// <summary>
    /// Select automatically the tests selected. If false save the original select context.
    /// </summary>
    public Boolean SelectAutomaticallyAllTests { get; set; }

    /// <summary>
    /// Only tests marked as selected are listed, each by name, or by its code when the name is
    /// null. Throws if SelectedTests is null.
    /// </summary>
    public string SelectedTestNames => String.Join(ResourceStrings.GetString2(6230),
        this.SelectedTests.Where(x => x.Selected).Select(x => x.Test.Name ?? x.Test.Code));

    #endregion

    #region Public Methods

    /// <summary>
    /// Create a <see cref="StandingOrderAdditionalCopy"/> with this information.
    /// </summary>
    /// <returns></returns>
    public StandingOrderAdditionalCopy ToStandingOrder(Boolean updateTestList = false)
    {
        StandingOrderAdditionalCopy result = new StandingOrderAdditionalCopy();

        // An Id of zero or less is left unset on the record, so the copy is treated as new.
        if (Id > 0)
        {
            result.Id = Id;
        }

        result.Status = Status;
        result.Attention = Attention;
        result.Body = Body;
        // A null destination, or one with no stored Id, stores a null DestinationId; the copy then
        // relies on its own Email or Fax.
        result.DestinationId = Destination?.Id > 0 ? Destination?.Id : null;
        result.Email = Email;
        result.Fax = Fax;        
        result.SelectAutomaticallyAllTests = SelectAutomaticallyAllTests;

        // By default the stored test list is not touched; only pass true when the selection was
        // edited.
        if (updateTestList)
        {
            // Each entry keeps its selection Id, so existing rows are matched rather than
            // duplicated, and unselected tests are kept with IsSelected false.
            result.Tests = SelectedTests.Select(x => new TestSelected()
            {
                Id = x.Id,
                TestId = x.Test.Id,
                IsSelected = x.Selected,
                Level = x.Level
            }).ToList();
        }

        return result;
    }

    #endregion Public Methods

    #region Construtors

    /// <summary>
    /// Basic constructor.
    /// </summary>
    public AdditionalCopyModel()
    {
    }

    public AdditionalCopyModel(AdditionalCopy additional)
    {
        if (additional == null)
        {
            throw new ArgumentNullException(ResourceStrings.GetString2(8518));
        }

        this.Id = additional.Id;
        this.Email = additional.Email;
        this.Fax = additional.Fax;
        this.Status = additional.Status;
        this.Attention = additional.Attention;
        this.Body = additional.Body;
        this.SelectAutomaticallyAllTests = additional.SelectAutomaticallyAllTests;

        // A copy without a stored destination gets a synthetic one typed from its own contact:
        // email if one is present, otherwise fax, even when the fax is empty too. Its Id stays 0,
        // so ToStandingOrder later writes a null DestinationId for it.
        this.Destination = additional.Destination == null 
            ? new DestinationModel()
            {
                Type = String.IsNullOrEmpty(this.Email) == false ? DestinationType.Email : DestinationType.Fax,
                Email = this.Email,
                Fax = this.Fax,
            }
            : new DestinationModel(additional.Destination);
        
        // Throws if the record's Tests collection is null, or if any entry lacks its test.
        this.SelectedTests = additional.Tests.Select(x => new TestSelectionModel(x)).ToList();
    }

    #endregion Constructors
}
