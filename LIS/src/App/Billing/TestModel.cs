using System;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

using AutoMapper;

namespace App.Billing;

/// <summary>
/// Presentation of <see cref="Test"/> domain entity.
/// </summary>
internal class TestModel
{
    #region Public Properties

    /// <summary>
    /// Id of test.
    /// </summary>
    public Int32 Id { get; set; }

    /// <summary>
    /// Code of test.
    /// </summary>
    public String Code { get; set; }

    /// <summary>
    /// Name of test.
    /// </summary>
    public String Name { get; set; }

    /// <summary>
    /// Identifier of query parent.
    /// </summary>
    public Int32? ParentId { get; set; }

    /// <summary>
    /// Physician to made the test.
    /// </summary>
    public PhysicianModel Physician { get; set; }

    /// <summary>
    /// Entity identifier
    /// </summary>
    public Int32? EntityId { get; set; }

    #endregion Public Properties

    /// <summary>
    /// Empty constructor.
    /// </summary>
    public TestModel()
    {
    }

    /// <summary>
    /// Basic constructor.
    /// </summary>
    /// <param name="test"></param>
    public TestModel(Test test)
    {
        if (test == null)
        {
            throw new ArgumentNullException(ResourceStrings.GetString2(8518));
        }

        this.Id = test.Id;
        this.Code = test.Code;
        // The short name is shown when present; the full name is used only when the short name is
        // null, so an empty short name still wins.
        this.Name = test.ShortName ?? test.Name;
    }
}
