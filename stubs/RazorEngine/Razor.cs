// Stand-in for RazorEngine (not served here). Razor.Parse renders a Razor template with a model: the template is
// parsed and turned into a class by Microsoft's Razor parser (System.Web.Razor), which is compiled and run.
using RazorEngine.Templating;

namespace RazorEngine
{
    public static class Razor
    {
        /// <summary>
        /// Renders the template; the template reads the model as the dynamic Model.
        /// </summary>
        public static string Parse(string razorTemplate, object model)
        {
            return TemplateCompiler.Run(razorTemplate, null, model);
        }

        /// <summary>
        /// Renders the template; the template reads the model as Model of type T.
        /// </summary>
        public static string Parse<T>(string razorTemplate, T model)
        {
            return TemplateCompiler.Run(razorTemplate, typeof(T), model);
        }
    }
}
