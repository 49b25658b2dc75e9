/*
 * Holds view-only settings with no unit sync: a PAM4 display type with the items Full and Half,
 * and two selectors for the right and left GUI panes, each listing RX and TX1 to TX4.
 */
using Framework;
using Framework.Param;
using Framework.Transaction;
using ElleVan.Model;
using System;

namespace AdjustPAM.Model
{
    class ModelAdjustPAM_View : ModelBase
    {
        public ModelAdjustPAM_View(String key)
            : base(true, SyncType.No, key)
        {
			ParamEnum pam4ViewType = new ParamEnum ("PAM4ViewType", 0);
			pam4ViewType.AddItem ("Full");
			pam4ViewType.AddItem ("Half");
			pam4ViewType.SetIgnoreDecode (true);
			Add (pam4ViewType);

			ParamEnum changerParam = new ParamEnum ("GUIChangerRight", 0);
			changerParam.AddItem("RX");
			changerParam.AddItem("TX1");
			changerParam.AddItem("TX2");
			changerParam.AddItem("TX3");
			changerParam.AddItem("TX4");
			// All five items start hidden, and nothing in this model makes any of them visible
			// again.
			changerParam.SetItemVisible (0, false);
			changerParam.SetItemVisible (1, false);
			changerParam.SetItemVisible (2, false);
			changerParam.SetItemVisible (3, false);
			changerParam.SetItemVisible (4, false);
			Add(changerParam);

            // Matches the right selector except for its second constructor argument, which is 1
            // instead of 0.
            ParamEnum changerLeftParam = new ParamEnum("GUIChangerLeft", 1);
            changerLeftParam.AddItem("RX");
            changerLeftParam.AddItem("TX1");
            changerLeftParam.AddItem("TX2");
            changerLeftParam.AddItem("TX3");
            changerLeftParam.AddItem("TX4");
            changerLeftParam.SetItemVisible(0, false);
            changerLeftParam.SetItemVisible(1, false);
            changerLeftParam.SetItemVisible(2, false);
            changerLeftParam.SetItemVisible(3, false);
            changerLeftParam.SetItemVisible(4, false);
            Add(changerLeftParam);
        }
    }
}
