// Stand-in for RazorEngine (not served here): lets a template read a model of a type it cannot see (an anonymous
// type of the caller's assembly) through dynamic, by reading its properties by reflection.
using System.Collections;
using System.Dynamic;

namespace RazorEngine.Templating
{
    public class RazorDynamicObject : DynamicObject
    {
        private readonly object _model;

        private RazorDynamicObject(object model)
        {
            _model = model;
        }

        public static object Wrap(object value)
        {
            if (value == null || value.GetType().IsVisible || value is IEnumerable)
            {
                return value;
            }

            return new RazorDynamicObject(value);
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            var property = _model.GetType().GetProperty(binder.Name);
            if (property == null)
            {
                result = null;
                return false;
            }

            result = Wrap(property.GetValue(_model, null));
            return true;
        }

        public override string ToString()
        {
            return _model.ToString();
        }
    }
}
