using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace App.Management
{
    /// <summary>
    /// The machine components whose values, joined in the order they were added, name the machine's RSA key
    /// container (SecureRegistryProvider.GetKeyContainerName).
    /// </summary>
    internal class ComponentCollection : Collection<INamed>, INameJoiner
    {
        public string JoinNames(IEnumerable<INamed> items) => string.Concat(items.Select(item => item.ToDisplayString()));

        public string Serialize() => JoinNames(this);
    }

    /// <summary>
    /// The five parts of a <see cref="ComponentCollection"/>, each a WMI query whose name, scope and text come from
    /// the hidden table (<see cref="EncodedStringTable"/>). Their offsets in the table are not in the first commit, so
    /// each part reads its own entries of the blank placeholder.
    /// </summary>
    internal static class ComponentCollectionExtensions
    {
        public static ComponentCollection AddFirstPart(this ComponentCollection components) => components.AddPart(0);

        public static ComponentCollection AddSecondPart(this ComponentCollection components) => components.AddPart(1);

        public static ComponentCollection AddThirdPart(this ComponentCollection components) => components.AddPart(2);

        public static ComponentCollection AddFourthPart(this ComponentCollection components) => components.AddPart(3);

        public static ComponentCollection AddFifthPart(this ComponentCollection components) => components.AddPart(4);

        private static ComponentCollection AddPart(this ComponentCollection components, int part)
        {
            components.Add(new WmiQuery(EncodedStringTable.DecodeString(part * 3),
                                        EncodedStringTable.DecodeString(part * 3 + 1),
                                        EncodedStringTable.DecodeString(part * 3 + 2)));
            return components;
        }
    }
}
