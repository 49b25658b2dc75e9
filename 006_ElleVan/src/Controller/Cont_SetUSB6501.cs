/*
 * Registers a controller under the given key, tied to a new Model_SetUSB6501 created with that
 * same key.
 */
using System.Windows.Forms;
using Framework;
using Framework.Param;

namespace ElleVan.Controller
{
    class Cont_SetUSB6501 : ContBase
    {
        public Cont_SetUSB6501(string key) : base(key, new Model.Model_SetUSB6501(key))
        {
        }
    }
}
