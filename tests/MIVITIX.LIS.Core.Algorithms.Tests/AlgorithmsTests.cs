using System;
using System.Linq;
using MIVITIX.LIS.Core.Algorithms;
using MIVITIX.LIS.Core.Algorithms.Clustering;
using Xunit;

namespace MIVITIX.LIS.Core.Algorithms.Tests
{
    public class JaroWinklerTests
    {
        [Fact]
        public void CommonPrefixRaisesTheJaroScore()
        {
            // Jaro for "son"/"songs" is 13/15; the three-letter prefix adds 0.1 * 3 * (2/15).
            Assert.Equal(0.9067f, "son".JaroWinklerDistance("songs"), 4);
        }

        [Fact]
        public void TranspositionsAndThresholdFollowTheFormula()
        {
            // MARTHA/MARHTA: one transposition, Jaro 0.9444, prefix MAR gives 0.9611.
            Assert.Equal(0.9611f, "MARTHA".JaroWinklerDistance("MARHTA"), 4);
            // At or under the threshold the plain Jaro value stands: DIXON/DICKSONX is 0.7667 above 0.7, but
            // with a threshold of 0.8 the prefix bonus is left out.
            Assert.Equal(0.7667f, "DIXON".JaroWinklerDistance("DICKSONX", 0.8f), 4);
            Assert.Equal(1f, "".JaroWinklerDistance(""));
            Assert.Equal(0f, "".JaroWinklerDistance("A"));
            Assert.Equal(0f, "ABC".JaroWinklerDistance("XYZ"));
        }
    }

    public class ClusterTests
    {
        [Fact]
        public void ClusterKeepsInsertionOrderAndDuplicatesAndRefusesNull()
        {
            var cluster = new Cluster<string>(new[] { "Glucose" });
            cluster.Insert("Glucose, fasting");
            cluster.Insert("Glucose");

            Assert.True(cluster.Remove("Glucose"));
            Assert.Equal(new[] { "Glucose, fasting", "Glucose" }, cluster.ToArray());
            Assert.False(cluster.Remove("Insulin"));
            Assert.Throws<ArgumentNullException>(() => cluster.Insert(null));
        }
    }
}
