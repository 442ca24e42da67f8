using Ozeki.Control;

namespace Ozeki
{
    /// <summary>
    /// OzKernelInstaller main class
    /// </summary>
    public class OzKernelInstaller : OzKernelWithFeatureManager
    {
        /// <summary>
        /// Method for initialization of all features, operation of the program
        /// </summary>
        public override void Initalization()
        {
            OzLogger.Log(OzProgram.LogSource, LogLevel.Information, "System initialization started");

            CreateConfig();

            OzFeatureManager.Instance.Add(OzFeatureExtensionsApps.Instance);
            OzFeatureManager.Instance.Add(OzFeatureExtensionsSystem.Instance);
            OzFeatureManager.Instance.Add(OzFeatureWebserver.Instance);
            OzFeatureManager.Instance.Add(OzFeatureMyComputer.Instance);
            OzFeatureManager.Instance.Add(OzFeatureDesktop.Instance);
            OzFeatureManager.Instance.Add(OzFeatureApps.Instance);
            OzFeatureManager.Instance.AddStandardFeatures();

            OzLogger.Log(OzProgram.LogSource, LogLevel.Information, "Loading program features...");
            base.Initalization();


            OzLogger.Log(OzProgram.LogSource, LogLevel.Information, "Features loaded successfully");
            OzLogger.Log(OzProgram.LogSource, LogLevel.Information, "System: " + OzDeviceDescriptionHelper.Instance.GetDeviceDescriptionString());
        }

        /// <summary>
        /// Creates config
        /// </summary>
        protected void CreateConfig()
        {
            if(OzProgram.Config != null) { return; }
            OzLogger.Log(OzProgram.LogSource, LogLevel.Information, "Loading system configuration");
            OzProgram.Config = OzConfigManager.Instance.Select<OzKernelConfigInstaller>(OzConf_KernelBase.ConfigID);
            
        }
    }

    public static class ProgramSettingsInstaller
    {
        public static int ReleasePort = 9545;
        public static int DebugPort = 9541;

        public static void Init()
        {
            ProgramInit.Instance.WriteEventLog("Programsettings Init");
            ProgramInit.Instance.Mode = OzRunMode.Installer;

            ProgramSettings.OzekiPubKey =
            "MIIBIjANBgkqhkiG9w0BAQEFAAOCAQ8AMIIBCgKCAQEA1Leqnq8" +
            "4L7hZibnYINVZXly36L+v7SFr8AFFSA2cu1r708mTb5uqiZsDGyYeqQ" +
            "/xa/07neRSuBTHTaVQmBuHNfP9diYuygihFS66Kg3ob7fz8rdCovFzV" +
            "E3pLedCjacFFVGuS+Pt2zaco4tsjD63tAMkGhc3u9WLNUeMUb3M1xvX" +
            "a/zlSzcfqUbrs78BllWdtpXDF978GCTwoCXjmFIQ3AhVNCM/vxKcViR" +
            "BtLa7ck/oU0vdrdDKdy5OWHeLG8l37Ft79lwnmni4PH2TzCtshdw323" +
            "OrkzQXoxocAvDegK2JuqL8jG+b/dMzNMvwvIT+jIjT2x2/GqvNIO2E2v5/6QIDAQAB";

            ProgramSettings.Obfuscator = "SmartAssembly";
            ProgramSettings.ProductName = "SolmeVio";
            ProgramSettings.ProductCode = "OZI";
            ProgramSettings.Protection = true;
            ProgramSettings.LoginPolicy = OzLoginPolicy.SameInstance;
            ProgramSettings.ProductID = 7;

            Labeling.ProductName = "SolmeVio";
            Labeling.ProductSlogen = "The Installer contains the Ozeki Store"
                + " App, that allows you to download and install"
                + " apps to your system. The Ozeki store app also"
                + " allows you to buy software licenses on-line and to"
                + " transfer licenses from one computer to another."
                + " Software updates, new versions and fixes are also"
                + " distributed through this app.";
            Labeling.OzekiLogo = @"Resources\WebIcons\ozekilogo.ico";
            Labeling.ProductGuid = "356f5478-b9cf-440f-bb52-86f956c0e7e3";
            Labeling.ProductDomain = "vendor.example";
            Labeling.ProductDownloadPage = "702";
            Labeling.ServiceName = "SolmeVio";
            Labeling.ProductEmail = "info@vendor.example";
            Labeling.ProductWebsite = "www.vendor.example";
            Labeling.ProductLogo = @"Resources\WebIcons\homeicon.png";
            Labeling.CompanyName = "Ozeki Systems Ltd.";

            ProgramInit.Instance.WriteEventLog("Programsettings Init end");
        }
    }

    public class Program
    {
        static void Main(string[] args)
        {
            if (CommonOS.Os == OsType.Windows)
            {
                SetupForWindows();
            }

            if (CommonOS.Os == OsType.Linux)
            {
                SetupForLinux();
            }

            OzProgram.ApplicationProfile = new OzAppProfileInstaller();

            OzWebserverGui.DefaultLoadingHtmlPath = OzFileManager.ExeDir;

            ProgramSettings.UseWebsocket = true;

            ProgramSettings.DebugPort = ProgramSettingsInstaller.DebugPort;
            ProgramSettings.ReleasePort = ProgramSettingsInstaller.ReleasePort;
            ProgramSettings.AutoExec = "Store/?a=Home";

            System.Console.CancelKeyPress += (sender, e) => { e.Cancel = true; Stop(); };
            OzProgram.Start(args);
        }

        static void SetupForWindows()
        {
            OzProgramInitializer_Windows.TakeOver();
            OzServiceProviderFactory_Windows.TakeOver();

            OzFileManager.DataSubFolder = System.IO.Path.Combine("..", "..", "Data");
        }

        static void SetupForLinux()
        {
            OzProgramInitializer_Linux.TakeOver();
            OzServiceProviderFactory_Linux.TakeOver();
        }

        /// <summary>
        /// Stops the application
        /// </summary>
        private static void Stop()
        {
            BootLoader.Stop("");
        }
    }
}
