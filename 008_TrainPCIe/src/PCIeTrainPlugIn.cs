/*
 * Sets up the PCIe link-training plug-in with its host framework and takes it down again.
 * CreatePlugIn builds the main screen and registers dialogs, controllers, SCPI command packs and
 * measurement state objects under string keys, which other code uses to look them up. It then
 * hooks the host's start, enable and disable events to the callbacks at the end of the class.
 * FinishPlugin stops and unlinks the "Meas_TrainPCIe" measurement and erases the delegates. The
 * callbacks forward events to Meas and Models, always under the "TrainPCIe" names.
 */
using System.Windows.Forms;
using Framework;
using ElleVan;
using Framework.SqaAccess;
using TrainPCIe.Controller;
using TrainPCIe.MatrixSearch.Controller;
using TrainPCIe.SCPI;
using TrainPCIe.Measure;
using TrainPCIe.View;
using TrainPCIe.Model;
using TrainPCIe.MatrixSearch.SCPI;

namespace TrainPCIe
{
	/// <summary>
	/// User PlugIn Class
	/// </summary>
	public class PCIeTrainPlugIn : PlugInInterface
	{
        /// <summary>
        /// Registration order matters in places: views come before MainView is read, and the
        /// equipment-setup controller comes before its model is fetched.
        /// </summary>
        public void CreatePlugIn()
        {
			// This one instance goes to both CYLATROPlugIn.Create and the user control registry, so
			// both refer to the same screen.
			UserControlTrainPCIe view_UserControlReceiver = new UserControlTrainPCIe();
			// The plug-in is created with a display title, the General required type and the main
			// control; the last argument is passed as null.
			CYLATROPlugIn.Create("MX183000A - PCIe Link Training",
							 CYLATROPlugIn.RequiredType.General,
							 view_UserControlReceiver,
							 null);
			Conts.SetUserControl("UserControlTrainPCIe", view_UserControlReceiver);

			// Dialogs are created once here and stored by name, so each name maps to a single
			// shared form instance.
			Conts.SetView("Form_TrainPCIeLog", new Form_TrainPCIeLog());
			Conts.SetView("Form_TrainPCIeTimeout", new Form_TrainPCIeTimeout());
			Conts.SetView("Form_TrainPCIeOption", new Form_TrainPCIeOption());
			Conts.SetView("Form_TrainPCIeCoefficientMatrix", new Form_TrainPCIeCoefficientMatrix());
			Conts.SetView("Form_TrainPCIeSavedCursor", new Form_TrainPCIeSavedCursor());

			Conts.SetView("Form_MatrixSearch", new TrainPCIe.MatrixSearch.View.Form_MatrixSearch());
			Conts.SetView("Form_Prompt", new TrainPCIe.MatrixSearch.View.Form_Prompt());
			Conts.SetView("Form_TrainPCIeDumpDebugRAM", new Form_TrainPCIeDumpDebugRAM());
			Form_TrainPCIeBERDialog formTrainPCIeBERDialog = new Form_TrainPCIeBERDialog();
			formTrainPCIeBERDialog.SetToNarrowView();
			formTrainPCIeBERDialog.SetToWideView();
			// Centering on the parent applies wherever this shared dialog instance is shown.
			formTrainPCIeBERDialog.StartPosition = FormStartPosition.CenterParent;
			Conts.SetView("Form_TrainPCIeBERDialog", formTrainPCIeBERDialog);
			Form_TrainPCIeBERDebugDialog form_TrainPCIeBERDebugDialog = new Form_TrainPCIeBERDebugDialog();
			Conts.SetView("Form_TrainPCIeBERDebugDialog", form_TrainPCIeBERDebugDialog);

			// Only these three views get an explicit persistence setting; every other view keeps
			// the framework default.
			Conts.SetViewPersistence("Form_MatrixSearch", Conts.ViewPersistence.Persistent);
			Conts.SetViewPersistence("Form_Prompt", Conts.ViewPersistence.AlwaysKeep);
			Conts.SetViewPersistence("Form_TrainPCIeBERDialog", Conts.ViewPersistence.Persistent);

			// Each controller's key string must match the key its view, model or SCPI code uses to
			// find it; a misspelled key would register a second, unrelated entry.
			Conts.SetCont(new Cont_TrainPCIeConfig("TrainPCIeConfig"));
			Conts.SetCont(new Cont_TrainPCIe("TrainPCIe"));
			Conts.SetCont(new Cont_TrainPCIeLog("TrainPCIeLog"));
			Conts.SetCont(new Cont_TrainPCIeDumpDebugRAM("TrainPCIeDumpDebugRAM"));
			Conts.SetCont(new Cont_TrainPCIeTimeout("TrainPCIeTimeout"));
			Conts.SetCont(new Cont_TrainPCIeSettingLinkGen3("TrainPCIeSettingLinkGen3"));
			Conts.SetCont(new Cont_TrainPCIeSettingLinkGen4("TrainPCIeSettingLinkGen4"));
			Conts.SetCont(new Cont_TrainPCIeSettingLinkGen5("TrainPCIeSettingLinkGen5"));
			Conts.SetCont(new Cont_TrainPCIeResultLinkCommon("TrainPCIeResultLinkCommon"));
			Conts.SetCont(new Cont_TrainPCIeResultLinkCommonRoot("TrainPCIeResultLinkCommonRoot"));
			Conts.SetCont(new Cont_TrainPCIeResultLinkGen1_2("TrainPCIeResultLinkGen1_2"));
			Conts.SetCont(new Cont_TrainPCIeResultLinkGen3_4("TrainPCIeResultLinkGen3_4"));
			Conts.SetCont(new Cont_TrainPCIeResultLinkGen3("TrainPCIeResultLinkGen3"));
			Conts.SetCont(new Cont_TrainPCIeResultLinkGen3End("TrainPCIeResultLinkGen3End"));
            Conts.SetCont(new Cont_TrainPCIeResultLinkGen3Root("TrainPCIeResultLinkGen3Root"));
			Conts.SetCont(new Cont_TrainPCIeResultLinkGen4("TrainPCIeResultLinkGen4"));
			Conts.SetCont(new Cont_TrainPCIeResultLinkGen4End("TrainPCIeResultLinkGen4End"));
            Conts.SetCont(new Cont_TrainPCIeResultLinkGen4Root("TrainPCIeResultLinkGen4Root"));
			Conts.SetCont(new Cont_TrainPCIeResultLinkSkpGen3_4("TrainPCIeResultLinkSkpGen3_4"));
			Conts.SetCont(new Cont_TrainPCIeResultLinkGen5("TrainPCIeResultLinkGen5"));
			Conts.SetCont(new Cont_TrainPCIeResultLinkGen5End("TrainPCIeResultLinkGen5End"));
            Conts.SetCont(new Cont_TrainPCIeResultLinkGen5Root("TrainPCIeResultLinkGen5Root"));
			Conts.SetCont(new Cont_TrainPCIeResultLinkSkpGen4("TrainPCIeResultLinkSkpGen4"));
			Conts.SetCont(new Cont_TrainPCIeResultLinkSkpGen5("TrainPCIeResultLinkSkpGen5"));
			Conts.SetCont(new Cont_TrainPCIeResultLinkSkpGen5Mts("TrainPCIeResultLinkSkpGen5Mts"));
			Conts.SetCont(new Cont_TrainPCIeResultBerMeas("TrainPCIeBerMeas"));
			Conts.SetCont(new Cont_MatrixSearchParameters(MatrixSearch.ModelId.MatrixSearchParameters));
			Conts.SetCont(new Cont_MatrixSearchResults(MatrixSearch.ModelId.MatrixSearchResults));
			Conts.SetCont(new Cont_TrainPCIePPGCursorOutput("TrainPCIePPGCursorOutput"));
			Conts.SetCont(new Cont_TrainPCIeSavedCursor("TrainPCIeSavedCursor"));
			Conts.SetCont(new Cont_TrainPCIeMainAppCommand("TrainPCIeMainAppCommand"));

			// "TrainPCIeBerMeas" is used twice: once for the BER result controller above and once
			// for this Corba control, so both are reachable under the same name.
			MP1900AConts.AddCont(new CorbaControl("TrainPCIeBerMeas"));
			MP1900AConts.AddCont(new Cont_MainAppParameter("MainAppParameter"));
            // Read only after every view above is registered, so MP1900AConts gets the main view
            // this plug-in has set up.
            MP1900AConts.MainView = Conts.GetMainView();

			// The next line fetches the model by this same key and casts it directly, so this
			// registration must stay before it.
			Conts.SetCont(new Cont_TrainPCIe_EquipmentSetup("TrainPCIe_EquipmentSetup"));
			((Model_TrainPCIe_EquipmentSetup)Models.GetModel("TrainPCIe_EquipmentSetup")).SetupUseableModule();

			// The two packs are named "TrainPCIe" and "MatrixSearch", which are the names used to
			// find them later.
			Models.AddScpiPack(new ScpiPackTrainPCIe("TrainPCIe"));
			Models.AddScpiPack(new ScpiPackMatrixSearch("MatrixSearch"));
			
			//	測定
			Meas.SetLinkState(Meas.LState.IDLE);
			// The link state is set to IDLE first, then one object is added for each link-start
			// state: idle, measure and set.
			Meas.Add( new Measure.LinkStart.StateIdle() );
			Meas.Add( new Measure.LinkStart.StateMeasure() );
			Meas.Add( new Measure.LinkStart.StateSet() );
	
			// BER measurement has only idle and measure states, with no set state.
			Meas.SetBerMeasState(Meas.BState.IDLE);
			Meas.Add( new Measure.BerMeas.StateIdle() );
			Meas.Add( new Measure.BerMeas.StateMeasure() );

			// The same two ResetCBB state classes are reused for three measurement names, giving
			// each name its own idle/measure pair.
			Meas.Add( new Measure.ResetCBB.StateIdle("Meas_ResetCBB") );
			Meas.Add( new Measure.ResetCBB.StateMeasure("Meas_ResetCBB") );
			Meas.Add( new Measure.ResetCBB.StateIdle("Meas_PowerOFFCBB") );
			Meas.Add( new Measure.ResetCBB.StateMeasure("Meas_PowerOFFCBB") );
			Meas.Add( new Measure.ResetCBB.StateIdle("Meas_SendTrigger") );
			Meas.Add( new Measure.ResetCBB.StateMeasure("Meas_SendTrigger") );

			Meas.Add( new MatrixSearch.Measure.StateIdle() );
			Meas.Add( new MatrixSearch.Measure.StateSet() );
			Meas.Add( new MatrixSearch.Measure.StateMeasure() );


			//	User Event Callback Setting
			CYLATROPlugIn.SetCustomMeasureDelegate(new CYLATROPlugIn.CustomMeasureDelegate(StartSequence));				// スタートスイッチ押下で呼ばれるイベント
			CYLATROPlugIn.SetEnableEventDelegate(new CYLATROPlugIn.EnableEventDelegate(RecallEnable));					// エラスティック画面オープン時に呼ばれるイベント
			CYLATROPlugIn.SetDisableEventDelegate(new CYLATROPlugIn.EnableEventDelegate(StoreEnableParamsAndSetDisable));		// エラスティック画面クローズ時に呼ばれるイベント

			//	What should be done when clocking source change/clear when this program not active.
			CYLATROPlugIn.ClearCylatroTableDependentModelKey = "TrainPCIe";
			// When the clock source is cleared, the host acts on "OperationBitratePpg" of the
			// TrainPCIe model. When the bitrate changes, it acts on "PpgOutputBitrateSel".
			CYLATROPlugIn.ClearCylatroTableDependentParamKey = "OperationBitratePpg";
			CYLATROPlugIn.ChangeBitrateDependentModelKey = "TrainPCIe";
			CYLATROPlugIn.ChangeBitrateDependentParamKey = "PpgOutputBitrateSel";

			//	Remove Last ElleVan command.
			ScpiPackBase scpiPackElleVan = Models.GetScpiPack("ElleVan");
			// After this call, ":INP:CLOC:SEL" is no longer served by the ElleVan pack.
			scpiPackElleVan.RemoveCommand(":INP:CLOC:SEL");

			Models.DirectModuleAccessEnabled = true;
        }

        /// <summary>
		/// Called after each PlugIn Instance closes
		/// </summary> 
        public void FinishPlugin()
        {
			// Stop, flush, unlink and flush again run in sequence, so queued work finishes before
			// the measurement is detached and any work from the unlink is drained.
			try
			{
				// A RemoteElementException is caught and ignored, so EraseDelegate below still
				// runs and the next CreatePlugIn can register its delegates again.
				Meas.Stop();
				Meas.FlushTask();
				Meas.Unlink("Meas_TrainPCIe");
				Meas.FlushTask();
			}
			catch ( Remotes.RemoteElementException )
			{
			}

            // Call EraseDelegate before having it put in again
			CYLATROPlugIn.EraseDelegate();
        }

		#region "ElleVan Event Callback"
		/// <summary>
		/// The statebase argument is not used; every start press raises the same "Meas_TrainPCIe"
		/// event that FinishPlugin unlinks.
		/// </summary>
		public void StartSequence(StateBase statebase)
		{
			Meas.CustomEvent("Meas_TrainPCIe");
		}

		/// <summary>
		/// Restores the parameters saved by StoreEnableParamsAndSetDisable under the same
		/// "TrainPCIe" key.
		/// </summary>
		public void RecallEnable()
		{
			Models.RecallEnableParams("TrainPCIe");			
		}

		/// <summary>
		/// Storing comes before disabling, so the saved values are the ones in effect before the
		/// disable.
		/// </summary>
		public void StoreEnableParamsAndSetDisable()
		{
			Models.StoreEnableParams("TrainPCIe");
			Models.SetDisableParams("TrainPCIe");
		}
		#endregion
	}
}
