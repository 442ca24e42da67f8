using System;
using System.Reflection;
using System.Threading;
using Ozeki;
using Ozeki.Control;
using Xunit;

namespace Installer.Tests
{
    public class InstallerTests
    {
        static MethodInfo Private(Type type, string name) =>
            type.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);

        [Fact]
        public void MainStartsInstallerAndStopsOnProgramStop()
        {
            OzProgram.Config = null;
            var main = new Thread(() => Private(typeof(Program), "Main").Invoke(null, new object[] { new string[0] }));
            main.Start();
            Private(typeof(Program), "Stop").Invoke(null, null);
            Assert.True(main.Join(TimeSpan.FromSeconds(30)));

            Assert.IsType<OzProgramInitializer_Linux>(ProgramInit.Instance);
            Assert.True(ProgramSettings.UseWebsocket);
            Assert.Equal((9541, 9545, "Store/?a=Home"), (ProgramSettings.DebugPort, ProgramSettings.ReleasePort, ProgramSettings.AutoExec));
            Assert.Equal(OzFileManager.ExeDir, OzWebserverGui.DefaultLoadingHtmlPath);
            Assert.Same(OzConfigManager.Instance.Select<OzKernelConfigInstaller>(OzConf_KernelBase.ConfigID), OzProgram.Config);

            Assert.IsType<OzAppProfileInstaller>(OzProgram.ApplicationProfile);
            Assert.IsType<OzKernelInstaller>(OzProgram.ApplicationProfile.Kernel);
            Assert.Equal(OzRunMode.Installer, ProgramInit.Instance.Mode);
            Assert.Equal(("SolmeVio", "OZI", 7), (ProgramSettings.ProductName, ProgramSettings.ProductCode, ProgramSettings.ProductID));
            Assert.True(ProgramSettings.Protection);

            Assert.Equal(new OzFeature[] { OzFeatureExtensionsApps.Instance, OzFeatureExtensionsSystem.Instance,
                OzFeatureWebserver.Instance, OzFeatureMyComputer.Instance, OzFeatureDesktop.Instance, OzFeatureApps.Instance },
                OzFeatureManager.Instance.Features);
            Assert.All(OzFeatureManager.Instance.Features, feature => Assert.True(feature.Loaded));
        }

        [Fact]
        public void ConfigAlreadyLoadedIsKept()
        {
            var loaded = new OzKernelConfigInstaller();
            OzProgram.Config = loaded;
            Private(typeof(OzKernelInstaller), "CreateConfig").Invoke(new OzKernelInstaller(), null);
            Assert.Same(loaded, OzProgram.Config);
        }
    }
}
