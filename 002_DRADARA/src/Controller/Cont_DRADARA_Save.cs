using System;
using System.Windows.Forms;
using Framework;
using DRADARA.View;
using DRADARA.Model;

namespace DRADARA.Controller
{
    /// <summary>
    /// Controller for saved settings, stored under its key with a new Model_DRADARA_Save.
    /// </summary>
    class Cont_DRADARA_Save : ContBase
    {
        public Cont_DRADARA_Save(String key)
            : base(key, new Model_DRADARA_Save(key))
        {
        }
    }
}
