/*
 * Builds the list of tests that can be related to one test, and marks each with its existing
 * relation to that test if there is one. The caller must set Id and TestType before calling
 * GetPrimaryAllElements. TestType picks the direction. A comment or field test is matched against
 * candidate tests through its children. Any other test is matched against comment and field tests
 * through its owners. GetForeignIds hands back the ListIds value the caller stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Billing;
using LIS.Express.Forms.MasterFiles.Tests;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace LIS.Express.AccessDbRelation.Tests
{
    /// <summary>
    /// Holds per-call state (Id, TestType, ListIds) set by the caller; the repository methods read
    /// it rather than taking parameters.
    /// </summary>
    public class TestTestAccessDbRelation : IDtoRepository<TestTestViewModel>
    {
        #region Properties

        public int Id { get; set; }

        public IList<int> ListIds { get; set; }

        public TestType TestType { get; set; }

        #endregion

        #region Public methods

        public IList<TestTestViewModel> GetPrimaryAllElements()
        {
            // All queries run inside this using block, so every list is materialized with ToList
            // before the service is disposed.
            using (var dbService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>())
            {
                var result = new List<TestTestViewModel>();

                // For example, with TestType Comment, field tests are candidates; with TestType
                // Field, both comment and field tests are left out.
                if (TestType == TestType.Comment || TestType == TestType.Field)
                {
                    var children = dbService.GetChildren(this.Id).ToList();

                    // The projection is materialized before the loop, so each entity's child ids
                    // are read once into plain lists.
                    foreach (var testObj in dbService.GetFullyMappedEntities().Where(t => TestType == TestType.Comment
                                                                                       ? t.Type != TestType.Comment
                                                                                       : t.Type != TestType.Comment && t.Type != TestType.Field)
                                                                              .Select(t => new
                                                                               {
                                                                                   t.Id, t.Active, t.Code, t.Name, t.Type, ChildrenIds = t.Children.Select(x => x.ChildId).ToList()
                                                                               })
                                                                              .ToList())
                    {
                        // SingleOrDefault throws if two child relations share one ChildId. With no
                        // match, ParentId is null, OrdinalNumber is 0 and ActiveRelation defaults
                        // to true.
                        var relations = children.SingleOrDefault(x => x.ChildId == testObj.Id);

                        result.Add(new TestTestViewModel
                        {
                            Id = testObj.Id,
                            Active = testObj.Active,
                            Code = testObj.Code,
                            Name = testObj.Name,
                            Type = testObj.Type,
                            Children = testObj.ChildrenIds,

                            ParentId = relations?.ParentId,
                            OrdinalNumber = relations?.OrdinalNumber ?? 0,
                            ActiveRelation = relations?.Active ?? true
                        });
                    }
                }
                else
                {
                    // In this direction the comment and field tests are candidate owners.
                    // OrdinalNumber is not set below and keeps the view model's default.
                    var owners = dbService.GetOwners(this.Id).ToList();

                    foreach (var testObj in dbService.GetFullyMappedEntities().Where(t => t.Type == TestType.Comment
                                                                                       || t.Type == TestType.Field)
                                                                              .Select(t => new
                                                                               {
                                                                                   t.Id, t.Active, t.Code, t.Name, t.Type, ChildrenIds = t.Children.Select(x => x.ChildId).ToList()
                                                                               })
                                                                              .ToList())
                    {
                        // Throws if two owner relations share one OwnerId. A candidate with no
                        // relation gets a null ParentId and an active relation.
                        var relations = owners.SingleOrDefault(x => x.OwnerId == testObj.Id);
                        
                        result.Add(new TestTestViewModel
                        {
                            Id = testObj.Id,
                            Active = testObj.Active,
                            Code = testObj.Code,
                            Name = testObj.Name,
                            Type = testObj.Type,
                            Children = testObj.ChildrenIds,
                            
                            ParentId = relations?.ParentId,
                            ActiveRelation = relations?.Active ?? true
                        });
                    }
                }
                
                return result;
            }
        }

        /// <summary>
        /// Returns the stored list without copying it, or null if ListIds was never set.
        /// </summary>
        public IList<int> GetForeignIds()
        {
            return this.ListIds;
        }

        #endregion
    }
}
