// Stand-in for RazorEngine (not served here): turns a template into a class with Microsoft's Razor parser
// (System.Web.Razor), compiles it with the C# CodeDom provider and runs it with the model. Compiled templates are
// kept per template text and model type.
using System;
using System.CodeDom.Compiler;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Razor;
using Microsoft.CSharp;

namespace RazorEngine.Templating
{
    internal static class TemplateCompiler
    {
        private const string Namespace = "RazorEngine.Dynamic";

        private static readonly ConcurrentDictionary<Tuple<string, Type>, Type> Compiled =
            new ConcurrentDictionary<Tuple<string, Type>, Type>();

        /// <summary>
        /// A null model type (or one the template cannot see) makes Model dynamic.
        /// </summary>
        public static string Run(string template, Type modelType, object model)
        {
            if (template == null)
            {
                throw new ArgumentNullException(nameof(template));
            }

            if (modelType != null && !modelType.IsVisible)
            {
                modelType = null;
            }

            Type templateType = Compiled.GetOrAdd(Tuple.Create(template, modelType), key => Compile(key.Item1, key.Item2));
            var instance = (TemplateBase)Activator.CreateInstance(templateType);
            templateType.GetProperty("Model").SetValue(instance, modelType == null ? RazorDynamicObject.Wrap(model) : model);
            return instance.Render();
        }

        private static Type Compile(string template, Type modelType)
        {
            string className = "Template_" + Guid.NewGuid().ToString("N");
            string modelTypeName = modelType == null ? "dynamic" : CSharpName(modelType);

            var host = new RazorEngineHost(new CSharpRazorCodeLanguage())
            {
                DefaultNamespace = Namespace,
                DefaultClassName = className,
                DefaultBaseClass = typeof(TemplateBase).Namespace + ".TemplateBase<" + modelTypeName + ">",
                GeneratedClassContext = new System.Web.Razor.Generator.GeneratedClassContext("Execute", "Write", "WriteLiteral")
            };
            host.NamespaceImports.Add("System");
            host.NamespaceImports.Add("System.Collections.Generic");
            host.NamespaceImports.Add("System.Linq");

            GeneratorResults results;
            using (var reader = new StringReader(template))
            {
                results = new RazorTemplateEngine(host).GenerateCode(reader);
            }

            if (!results.Success)
            {
                throw new InvalidOperationException("The template could not be parsed: " +
                    string.Join("; ", results.ParserErrors.Select(e => e.ToString())));
            }

            using (var provider = new CSharpCodeProvider())
            {
                var source = new StringBuilder();
                using (var writer = new StringWriter(source))
                {
                    provider.GenerateCodeFromCompileUnit(results.GeneratedCode, writer, new CodeGeneratorOptions());
                }

                var parameters = new CompilerParameters { GenerateInMemory = true, GenerateExecutable = false };
                parameters.ReferencedAssemblies.Add(typeof(object).Assembly.Location);
                parameters.ReferencedAssemblies.Add(typeof(Uri).Assembly.Location);
                parameters.ReferencedAssemblies.Add(typeof(Enumerable).Assembly.Location);
                parameters.ReferencedAssemblies.Add(typeof(Microsoft.CSharp.RuntimeBinder.Binder).Assembly.Location);
                parameters.ReferencedAssemblies.Add(typeof(TemplateBase).Assembly.Location);
                if (modelType != null)
                {
                    AddReferences(parameters, modelType);
                }

                CompilerResults compiled = provider.CompileAssemblyFromSource(parameters, source.ToString());
                if (compiled.Errors.HasErrors)
                {
                    throw new InvalidOperationException("The template could not be compiled: " +
                        string.Join("; ", compiled.Errors.Cast<CompilerError>().Where(e => !e.IsWarning).Select(e => e.ErrorText)));
                }

                return compiled.CompiledAssembly.GetType(Namespace + "." + className);
            }
        }

        private static void AddReferences(CompilerParameters parameters, Type modelType)
        {
            var assembly = modelType.Assembly;
            var locations = new[] { assembly.Location }
                .Concat(assembly.GetReferencedAssemblies().Select(name =>
                {
                    try
                    {
                        return System.Reflection.Assembly.Load(name).Location;
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }))
                .Concat(modelType.GetGenericArguments().Select(t => t.Assembly.Location));

            foreach (var location in locations.Where(l => !string.IsNullOrEmpty(l)))
            {
                if (!parameters.ReferencedAssemblies.Contains(location))
                {
                    parameters.ReferencedAssemblies.Add(location);
                }
            }
        }

        private static string CSharpName(Type type)
        {
            if (!type.IsGenericType)
            {
                return type.FullName.Replace('+', '.');
            }

            string name = type.GetGenericTypeDefinition().FullName;
            name = name.Substring(0, name.IndexOf('`')).Replace('+', '.');
            return name + "<" + string.Join(", ", type.GetGenericArguments().Select(CSharpName)) + ">";
        }
    }
}
