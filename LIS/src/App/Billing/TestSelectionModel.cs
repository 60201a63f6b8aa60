using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using System;

namespace App.Billing;

/// <summary>
/// Presentation of <see cref="TestSelected"/> domain entity.
/// </summary>
internal class TestSelectionModel
{
    #region Public Propertties

    /// <summary>
    /// Id of <see cref="TestSelected"/> domain entity.
    /// </summary>
    public Int32 Id { get; internal set; }

    /// <summary>
    /// <see cref="Test"/> selected.
    /// </summary>
    public TestModel Test { get; set; }

    /// <summary>
    /// Determines if the test is selected.
    /// </summary>
    public Boolean Selected { get; set; }

    /// <summary>
    /// Level of the test.
    /// </summary>
    public Int32 Level { get; set; }

    #endregion Public Properties

    #region Constructors

    /// <summary>
    /// Empty constructor
    /// </summary>
    public TestSelectionModel()
    {
    }

    /// <summary>
    /// Basic constructor.
    /// </summary>
    /// <param name="testSelected"></param>
    public TestSelectionModel(TestSelected testSelected)
    {
        if (testSelected == null)
        {
            throw new ArgumentNullException(ResourceStrings.GetString2(8518));
        }

        // A selection without its test cannot be shown, so it fails at once instead of later when
        // the name is read.
        if (testSelected.Test == null)
        {
            throw new NullReferenceException();
        }

        this.Id = testSelected.Id;
        this.Level = testSelected.Level;
        this.Selected = testSelected.IsSelected;
        // The test model holds only Id, code and name; Physician, ParentId and EntityId stay
        // unset.
        this.Test = new TestModel(testSelected.Test);
    }

    #endregion
}
