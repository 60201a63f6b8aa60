/*
 * Wraps a value returned by the licensing client; a failed request leaves it at default.
 */
namespace App.Licensing
{
    internal class ApiResponse<T>
    {
        private readonly T _result;

        public ApiResponse(T result = default)
        {
            _result = result;
        }

        public bool HasResult
        {
            get
            {
                // Always true when T is a value type.
                return Result != null;
            }
        }

        public T Result
        {
            get
            {
                return _result;
            }
        }
    }
}
