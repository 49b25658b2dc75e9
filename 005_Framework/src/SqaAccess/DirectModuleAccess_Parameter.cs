using Framework.Param;
using Framework.SqaAccess;
using Framework.SqaAccess.Parameter;

namespace Framework.SqaAccess
{
    /// <summary>
    /// Set, Get Parameter to direct module access
    /// </summary>
    public abstract class DirectModuleAccess_Parameter : DirectModuleAccess
    {
        /// <summary>
        /// Key names the parameter on the instrument server; it is passed unchanged to every set,
        /// get and execute call.
        /// </summary>
        protected DirectModuleAccess_Parameter(string key)
        {
            Key = key;
        }

        public string Key { get; set; }
    } // public abstract class DirectModuleAccess_Parameter
}
