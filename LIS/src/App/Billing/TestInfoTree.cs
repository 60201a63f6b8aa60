/*
 * Defines the node kinds of a test tree built on TreeTestInfo: a group holds single tests and
 * panels, a panel holds single tests, and a single test adds nothing of its own.
 */
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using System.Collections.Generic;

namespace App.Billing
{
    internal class TestPanel2 : TreeTestInfo
    {
        private List<SingleTest> _testsSingleChilds;

        public TestPanel2()
        {
            // Starts empty so children can be added right after construction; the setter accepts
            // any list, including null.
            TestsSingleChilds = new List<SingleTest>();
        }

        public List<SingleTest> TestsSingleChilds
        {
            get => _testsSingleChilds;
            set => _testsSingleChilds = value;
        }
    }

    internal class SingleTest : TreeTestInfo
    {
        public SingleTest()
        {
        }
    }

    internal class TestGroup2 : TreeTestInfo
    {
        private List<SingleTest> _testsSingleChilds;
        private List<TestPanel2> _testsPanelChilds;

        public TestGroup2()
        {
            TestsSingleChilds = new List<SingleTest>();
            // A new group has no members of either kind until filled.
            TestsPanelChilds = new List<TestPanel2>();
        }

        public List<SingleTest> TestsSingleChilds
        {
            get => _testsSingleChilds;
            set => _testsSingleChilds = value;
        }

        public List<TestPanel2> TestsPanelChilds
        {
            get => _testsPanelChilds;
            set => _testsPanelChilds = value;
        }
    }
}
