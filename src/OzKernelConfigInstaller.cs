using System;
using System.Runtime.Serialization;

namespace Ozeki
{
    /// <summary>
    /// Default config for installer profile
    /// </summary>
    [Serializable]
    [OzA_NiceTypeName("SolmeVio config")]
    [DataContract(Namespace = "Ozeki", Name = "OzKernelConfigInstaller")]
    public class OzKernelConfigInstaller : OzConf_Kernel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public OzKernelConfigInstaller()
        {
          
        }
    }
}
