/*
 * Helpers for documents and the entities that hold them: owner names taken from the creator, a
 * file name stamped with the creation time, and get, set and add operations on an IDocumentable's
 * collection.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Extensions.AuxiliarEntities;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Extensions;

public static class DocumentExtension
{
    public static string OwnerFirstName(this Document self)
    {
        return self.CreatedBy == null ? string.Empty : self.CreatedBy.FirstName;
    }

    public static string OwnerLastName(this Document self)
    {
        return self.CreatedBy == null ? string.Empty : self.CreatedBy.LastName;
    }

    public static string FormatedName(this Document self)
    {
        var extension = Path.GetExtension(self.Name);
        var name = Path.GetFileNameWithoutExtension(self.Name);
        // The timestamp goes before the extension as M-D-Y Hh Mm Ss with no zero padding, so
        // "report.pdf" keeps ".pdf" at the end.
        return
            $"{name} ({self.CreationDate.Month}-{self.CreationDate.Day}-{self.CreationDate.Year} {self.CreationDate.Hour}h {self.CreationDate.Minute}m {self.CreationDate.Second}s){extension}";
    }

    public static ICollection<Document> GetDocuments(this IDocumentable self)
    {
        return self.Documents;
    }

    /// <summary>
    /// Replaces the collection, including when no collection is present yet.
    /// </summary>
    public static void SetDocuments(this IDocumentable self, ICollection<Document> documents)
    {
        // Assigning the same instance again is skipped.
        if (ReferenceEquals(self.Documents, documents))
            return;
        self.Documents = documents;
    }

    public static void AddDocuments(this IDocumentable self, IList<Document> documents)
    {
        // Except drops documents already held under default equality and duplicates within the
        // input, so each document is added once; self.Documents must not be null.
        foreach (var document in documents.Except(self.Documents))
            self.Documents.Add(document);
    }

    public static DocumentData GetDocumentData(this IDocumentable self)
    {
        return new DocumentData();
    }
}
