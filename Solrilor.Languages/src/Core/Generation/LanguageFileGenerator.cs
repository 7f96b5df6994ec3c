/*
 * Renders the generation model into a C# source file through an embedded Scriban template. The
 * server and client entry points differ only in the template name they pass to Generate. Generate
 * loads that template's text from the assembly's manifest resources, exposes the model's members
 * as globals and overwrites the target file with the result.
 */
using Scriban;
using Scriban.Runtime;
using System.IO;
using System.Reflection;

namespace Solrilor.Languages.Core.Generation
{
    internal class LanguageFileGenerator
    {
        public void GenerateServerLanguageFile(
            string resultFile, LanguageGenerationModel input)
        {
            Generate("TemplateServer", resultFile, input);
        }

        public void GenerateClientLanguageFile(
            string resultFile, LanguageGenerationModel input)
        {
            Generate("TemplateClient", resultFile, input);
        }

        /// <summary>
        /// The resource name is built from the assembly name and the template name, so
        /// "TemplateServer" gives "&lt;assembly name&gt;.Core.Templates.TemplateServer.sbntxt". A
        /// name with no matching resource gives a null stream, which the StreamReader constructor
        /// rejects.
        /// </summary>
        private void Generate(string templateName, string resultPath, LanguageGenerationModel input)
        {
            // Get executing assembly. Find the embedded resource templates.
            var assembly = Assembly.GetExecutingAssembly();
            var assemblyName = assembly.GetName().Name;
            string source;
            var stream = assembly
                .GetManifestResourceStream($"{assemblyName}.Core.Templates.{templateName}.sbntxt");
            using (StreamReader reader = new StreamReader(stream))
            {
                source = reader.ReadToEnd();
            }

            var nonMemberScriptObject = new ScriptObject();
            // Both renamers keep C# member names as they are instead of Scriban's default
            // snake_case, so templates refer to members such as RootNamespace by exactly that
            // name. LoopLimit 0 turns off Scriban's loop iteration limit.
            nonMemberScriptObject.Import(input, renamer: member => member.Name);
            var context = new TemplateContext
            {
                LoopLimit = 0,
                MemberRenamer = member => member.Name
            };

            context.PushGlobal(nonMemberScriptObject);
            var template = Template.Parse(source);
            var result = template.Render(context);
            File.WriteAllText(resultPath, result);
        }

    }
}
