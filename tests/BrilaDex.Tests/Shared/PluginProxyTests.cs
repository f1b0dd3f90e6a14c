using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Core;
using Microsoft.CSharp;
using Xunit;

namespace BrilaDex.Tests.Shared
{
    public class PluginProxyTests : IDisposable
    {
        readonly string _dir = Path.Combine(Path.GetTempPath(), "BrilaDexPlugins" + Guid.NewGuid().ToString("N"));

        public PluginProxyTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void EmptyFolderHoldsNoPlugin()
        {
            var context = new PluginProxy().SearchForPossiblePlugins(_dir);

            Assert.Empty(context.PluginsFound);
        }

        [Fact]
        public void InfoOnAMissingPluginFileLeavesItsPathFree()
        {
            string file = Path.Combine(_dir, "Later", "Later.dll");

            new PluginProxy().GetSpecificPluginInfo(file);

            Assert.False(Directory.Exists(file));
            File.WriteAllText(file, "copied later");
        }

        [Fact]
        public void PluginAssemblyIsFoundAndABrokenDllIsSkipped()
        {
            const string source = @"
namespace TestPlugin
{
    public class PluginMain : BrilaDex.GUI.Shared.Abstract.IPlugin
    {
        public string GetName() { return ""Test pendant""; }
        public bool GetIsExecutable() { return true; }
        public string GetDescription() { return ""Built by the test""; }
        public string GetPluginVersion() { return ""1.2""; }
        public string GetPluginID() { return ""6F1A0D52-3C1B-4C53-9A49-2C1E0B8F4F11""; }
    }
}";
            var options = new CompilerParameters(new[] { typeof(IPlugin).Assembly.Location },
                Path.Combine(_dir, "TestPlugin.dll"));
            var result = new CSharpCodeProvider().CompileAssemblyFromSource(options, source);
            Assert.False(result.Errors.HasErrors, string.Join(Environment.NewLine, result.Errors.Cast<CompilerError>()));
            File.WriteAllText(Path.Combine(_dir, "Broken.dll"), "not an assembly");

            var plugin = Assert.Single(new PluginProxy().SearchForPossiblePlugins(_dir).PluginsFound);

            Assert.Equal("Test pendant", plugin.Name);
            Assert.Equal("1.2", plugin.Version);
            Assert.Equal("6F1A0D52-3C1B-4C53-9A49-2C1E0B8F4F11", plugin.UniqueID);
            Assert.True(plugin.IsExecutable);
            Assert.Equal(Path.Combine(_dir, "TestPlugin.dll"), plugin.FilePath);
        }
    }
}
