// Stand-in for DevExpress.DataAccess.ObjectBinding (DevExpress not served): an object data source hands a report
// the objects it is given (a list or sequence), or an empty list when it is given only their type; enumerating it
// gives those objects. Like the real one it takes the BeginInit/EndInit calls a report layout's designer code makes.
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;

namespace DevExpress.DataAccess.ObjectBinding
{
    public class ObjectDataSource : Component, IListSource, IEnumerable, ISupportInitialize
    {
        public ObjectDataSource() { }
        public ObjectDataSource(IContainer container) { container?.Add(this); }

        public string Name { get; set; }
        /// <summary>The objects, or only the type of the objects a report is laid out for.</summary>
        public object DataSource { get; set; }
        public string DataMember { get; set; }

        public bool ContainsListCollection => false;

        public IList GetList()
        {
            var source = DataSource is Type ? null : DataSource;
            var list = System.Windows.Forms.ListBindingHelper.GetList(source, DataMember);
            if (list is IList items) return items;
            if (list is IEnumerable sequence && !(list is string)) return sequence.Cast<object>().ToList();
            return list == null ? new ArrayList() : new ArrayList { list };
        }

        public IEnumerator GetEnumerator() => GetList().GetEnumerator();

        public void BeginInit() { }
        public void EndInit() { }
    }
}
