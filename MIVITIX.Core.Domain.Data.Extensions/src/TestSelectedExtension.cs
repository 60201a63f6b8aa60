/*
 * Copies a TestSelected into a new instance that carries only IsSelected, Level and TestId; every
 * other property keeps its default.
 */
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;

// ReSharper disable once CheckNamespace
namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class TestSelectedExtension
    {
        public static TestSelected Clone(this TestSelected testSelected)
        {
            return new TestSelected
            {
                IsSelected = testSelected.IsSelected,
                Level = testSelected.Level,
                TestId = testSelected.TestId
            };
        }
    }
}
