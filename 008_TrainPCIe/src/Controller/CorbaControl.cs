/*
 * Builds, in DoSetup, a parameter manager from a USC provider made for one module type and keeps
 * it in edManager. The constructor only caches the BER dialog form, which it looks up by name.
 */
using Framework;
using Framework.Param;
using Framework.SqaAccess;

using TrainPCIe.Model;

namespace TrainPCIe.Controller
{
    class CorbaControl : SqaContBase
    {
        public CorbaControl(string key) : base(key)
        {
            this.userControl = (TrainPCIe.View.Form_TrainPCIeBERDialog)Framework.Conts.GetView("Form_TrainPCIeBERDialog");
        }

        public override void DoSetup()
        {
            // The module type is fixed here, so every call to DoSetup builds the manager for the
            // same module.
            ParamBase.ModType ModTypeEd = ParamBase.ModType.MX190000A;
            IUSCProvider cusc = new ModuleUscProvider(ModTypeEd);
            this.edManager = this.NewManager(cusc);
        }

        ParameterManager edManager { get; set; }

        private TrainPCIe.View.Form_TrainPCIeBERDialog userControl { get; set; }
    }
}
