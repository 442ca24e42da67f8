using Ozeki.Control;
using Ozeki.Platform.Ext.Linux;
using Ozeki.Platform.Windows;
using System;
using System.Diagnostics;

namespace Ozeki
{
    /// <summary>
    /// Tells wich app profile to use
    /// </summary>
    public class OzAppProfileInstaller : OzAppProfile
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public OzAppProfileInstaller() : base()
        {
            ProgramInit.Instance.WriteEventLog("OzAppProfileInstaller constructor start");
            try
            {
                ProgramSettingsInstaller.Init();
                Kernel = new OzKernelInstaller();
                ProgramInit.Instance.WriteEventLog("OzAppProfileInstaller constructor end");
            }
            catch (Exception ex)
            {
                ProgramInit.Instance.WriteEventLog("Error during app profile constructor: " + ex.Message + " " + ex.StackTrace);
            }
            
        }
    }
}
