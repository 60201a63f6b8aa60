/*
 * A label definition with its format XML, label count, specimen type and tests. It includes a
 * joined display string of the tests' short names.
 */
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Common.Labels {
    public class LabelDTO : LISDTO {
        public string Name { get; set; }
        public int NumberOfLabels { get; set;}
        public string FormatXmlContent { get; set;}
        public List<TestLabelTestGroupDTO> Tests { get; set;}
        public string SpecimenType { get; set;}
        /// <summary>
        /// Joins each test's AbbreviatedName with ", ". For example, names "A" and "B" give "A, B",
        /// and a null name contributes an empty entry. Tests must be set before this is read.
        /// </summary>
        public string TestNames { get { return string.Join(", " ,this.Tests.Select(x => x.AbbreviatedName)); } } 
    }
}
