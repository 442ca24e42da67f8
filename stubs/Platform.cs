// Stand-in for the platform framework that hosts this installer, which can't be had here.
// Only the members that src/ calls, written from those callers: it serves no web pages,
// holds no licence and validates none.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace Ozeki
{
    [AttributeUsage(AttributeTargets.Class)]
    public class OzA_NiceTypeName : Attribute
    {
        public string Name;
        public OzA_NiceTypeName(string name) { Name = name; }
    }

    public class OzConf_KernelBase
    {
        public const string ConfigID = "Kernel";
    }

    public class OzConf_Kernel : OzConf_KernelBase { }
}

namespace Ozeki.Platform.Ext.Linux { }
namespace Ozeki.Platform.Windows { }

namespace Ozeki.Control
{
    public enum OzRunMode { Normal, Installer }
    public enum OsType { Windows, Linux, Other }
    public enum LogLevel { Information, Warning }
    public enum OzLoginPolicy { SameInstance }

    public class ProgramInit
    {
        public static ProgramInit Instance = new ProgramInit();
        public OzRunMode Mode;
        public void WriteEventLog(string text) { Console.Error.WriteLine(text); }
    }

    public class OzProgramInitializer_Linux : ProgramInit
    {
        public static void TakeOver() { Instance = new OzProgramInitializer_Linux(); }
    }

    public class OzProgramInitializer_Windows : ProgramInit
    {
        public static void TakeOver() { Instance = new OzProgramInitializer_Windows(); }
    }

    // The stand-in has no service providers behind these factories.
    public static class OzServiceProviderFactory_Linux { public static void TakeOver() { } }
    public static class OzServiceProviderFactory_Windows { public static void TakeOver() { } }

    public static class CommonOS
    {
        public static OsType Os => OperatingSystem.IsWindows() ? OsType.Windows
            : OperatingSystem.IsLinux() ? OsType.Linux : OsType.Other;
    }

    public static class OzLogger
    {
        public static void Log(string source, LogLevel level, string text)
        {
            Console.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {level} {source}: {text}");
        }
    }

    public static class ProgramSettings
    {
        public static string OzekiPubKey, Obfuscator, ProductName, ProductCode, AutoExec;
        public static bool Protection, UseWebsocket;
        public static OzLoginPolicy LoginPolicy;
        public static int ProductID, DebugPort, ReleasePort;
    }

    public static class Labeling
    {
        public static string ProductName, ProductSlogen, OzekiLogo, ProductGuid, ProductDomain, ProductDownloadPage,
            ServiceName, ProductEmail, ProductWebsite, ProductLogo, CompanyName;
    }

    public static class OzFileManager
    {
        public static string ExeDir => AppContext.BaseDirectory;
        public static string DataSubFolder;
    }

    public static class OzWebserverGui
    {
        public static string DefaultLoadingHtmlPath;
    }

    public class OzAppProfile
    {
        public OzKernelWithFeatureManager Kernel;
    }

    public class OzKernelWithFeatureManager
    {
        public virtual void Initalization()
        {
            foreach (OzFeature feature in OzFeatureManager.Instance.Features) { feature.Load(); }
        }
    }

    public class OzFeatureManager
    {
        public static readonly OzFeatureManager Instance = new OzFeatureManager();
        public readonly List<OzFeature> Features = new List<OzFeature>();
        public void Add(OzFeature feature) { Features.Add(feature); }
        // The stand-in has none of the platform's standard features.
        public void AddStandardFeatures() { }
    }

    public abstract class OzFeature
    {
        public bool Loaded;
        public void Load()
        {
            Loaded = true;
            OzLogger.Log(OzProgram.LogSource, LogLevel.Information, GetType().Name + " loaded");
        }
    }

    public abstract class OzFeature<T> : OzFeature where T : OzFeature<T>, new()
    {
        public static readonly T Instance = new T();
    }

    public class OzFeatureExtensionsApps : OzFeature<OzFeatureExtensionsApps> { }
    public class OzFeatureExtensionsSystem : OzFeature<OzFeatureExtensionsSystem> { }
    public class OzFeatureWebserver : OzFeature<OzFeatureWebserver> { }
    public class OzFeatureMyComputer : OzFeature<OzFeatureMyComputer> { }
    public class OzFeatureDesktop : OzFeature<OzFeatureDesktop> { }
    public class OzFeatureApps : OzFeature<OzFeatureApps> { }

    public class OzConfigManager
    {
        public static readonly OzConfigManager Instance = new OzConfigManager();
        readonly Dictionary<string, object> configs = new Dictionary<string, object>();

        public T Select<T>(string id) where T : new()
        {
            if (!configs.TryGetValue(id, out object config)) { configs[id] = config = new T(); }
            return (T)config;
        }
    }

    public class OzDeviceDescriptionHelper
    {
        public static readonly OzDeviceDescriptionHelper Instance = new OzDeviceDescriptionHelper();

        public string GetDeviceDescriptionString()
        {
            return Environment.MachineName + ", " + RuntimeInformation.OSDescription + ", " + Environment.ProcessorCount + " processors";
        }
    }

    public static class OzProgram
    {
        public static string LogSource = "OzProgram";
        public static OzConf_Kernel Config;
        public static OzAppProfile ApplicationProfile;
        internal static readonly ManualResetEventSlim Stopped = new ManualResetEventSlim();

        public static void Start(string[] args)
        {
            ApplicationProfile.Kernel.Initalization();
#if DEBUG
            int port = ProgramSettings.DebugPort;
#else
            int port = ProgramSettings.ReleasePort;
#endif
            OzLogger.Log(LogSource, LogLevel.Information, "GUI: http://localhost:" + port + "/" + ProgramSettings.AutoExec);
            if (ProgramSettings.Protection) { OzLogger.Log(LogSource, LogLevel.Warning, "No licence is installed"); }
            Stopped.Wait();
        }
    }

    public static class BootLoader
    {
        public static void Stop(string reason)
        {
            OzLogger.Log(OzProgram.LogSource, LogLevel.Information, "Program stopped" + (reason == "" ? "" : ": " + reason));
            OzProgram.Stopped.Set();
        }
    }
}
