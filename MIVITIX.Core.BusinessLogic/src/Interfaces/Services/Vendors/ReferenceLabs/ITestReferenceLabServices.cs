/*
 * Extends the generic IService for TestReferenceLabDTO with add and edit methods that return bool,
 * and with reading and updating comments through a separate comments DTO.
 */
using System;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors.ReferenceLabs
{
    public interface ITestReferenceLabServices: IService<TestReferenceLabDTO>, IDisposable
    {
 
        TestReferenceLabCommentsDTO GetComments(int id);
        
        bool Add(TestReferenceLabDTO instance);

        bool Edit(TestReferenceLabDTO instance);

        bool UpdateComments(int id, TestReferenceLabCommentsDTO dto);
    }
}
