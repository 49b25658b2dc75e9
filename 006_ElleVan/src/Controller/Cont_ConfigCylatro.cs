using Framework;
using ElleVan.Model;

namespace ElleVan.Controller
{
    ///<summary>
    ///  CYLATROPlugInの動作を設定するModelに対応するController
    ///</summary>
    public class Cont_ConfigCylatro : ContBase
    {
        /// <summary>
        /// Binds the key to a new Model_ConfigCylatro; no controls are assigned here.
        /// </summary>
        public Cont_ConfigCylatro(string key) : base(key, new Model_ConfigCylatro(key))
        {
        }
    }
}
