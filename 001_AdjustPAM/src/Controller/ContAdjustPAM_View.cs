/*
 * Manages the PAM4 tab layout of the main form. The constructor snapshots the bounds of the form,
 * the tab control, six panels and two buttons. The view-mode combo switches between that full
 * layout and a half-width one derived from it, and selecting another main tab returns to full.
 * Each GUI changer combo moves the chosen Rx or Tx panel into its own fixed slot and raises it.
 * When both combos would show the same panel, the other side's parameter is set to the panel this
 * one showed before. Every layout change passes through restorePlacements, which records the
 * applied layout as current.
 */
using AdjustPAM.Model;
using AdjustPAM.View;
using Framework;
using ElleVan.View;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AdjustPAM.Controller
{
    public class ContAdjustPAM_View : ContBase
    {
        UserControlAdjustPAM m_UCtrlAdjustPAM;
        FormMain m_FormMain;

        /// <summary>
        /// Indices in the view-mode combo; the DisplaySize values equal them, so the handler's
        /// switch maps an index straight to a size.
        /// </summary>
        const int INDEX_SIZE_FULL = 0;
        const int INDEX_SIZE_HALF = 1;

        enum DisplaySize { Full = INDEX_SIZE_FULL, Half = INDEX_SIZE_HALF };
        /// <summary>
        /// Compared in setDisplaySize, so a second Half request does not halve a layout that is
        /// already halved.
        /// </summary>
        DisplaySize m_DisplaySize;


        /// <summary>
        /// Item indices used by both GUI changer combos; prevSelected scans exactly this range, 0
        /// to 4.
        /// </summary>
        const int INDEX_RX = 0;
        const int INDEX_TX1 = 1;
        const int INDEX_TX2 = 2;
        const int INDEX_TX3 = 3;
        const int INDEX_TX4 = 4;



        //----------------------------------------------------------------
        /// <summary> 表示サイズ設定情報費保存領域 </summary>
        class Placements
        {
            public Size
                ClientSize;
            public Rectangle
                TabPagePlace,
                TxGroupPlace, Tx2GroupPlace, Tx3GroupPlace, Tx4GroupPlace, RxGroupPlace, CommonGroupPlace,
                SyncButtonPlace, AdjustRfButtonPlace;

            /// <summary>
            /// MemberwiseClone gives a full copy here because Size and Rectangle are structs:
            /// changing a clone's fields leaves the source untouched.
            /// </summary>
            public Placements Clone() { return (Placements)MemberwiseClone(); }
        };
        /// <summary>
        /// m_OriginalPlacements is the constructor's snapshot and is never modified, since every
        /// change is made on a clone; m_CurrentPlacements is the last layout applied.
        /// </summary>
        Placements m_OriginalPlacements, m_CurrentPlacements;


        //----------------------------------------------------------------
        /// <summary> コンストラクタ </summary>
        /// <param name="key"> コントローラキー </param>
        //----------------------------------------------------------------
        public ContAdjustPAM_View(string key)
            : base(key, new ModelAdjustPAM_View(key))
        {
            // Both casts must succeed, because the lines that follow dereference the results
            // without checks.
            m_FormMain = Conts.GetMainView() as FormMain;
            m_UCtrlAdjustPAM = Conts.GetUserControl("UserControlAdjustPAM") as UserControlAdjustPAM;

			//Display setting//
            AssignControlToParamKey("PAM4ViewType", m_UCtrlAdjustPAM.comboBoxViewMode);
            m_UCtrlAdjustPAM.comboBoxViewMode.SelectedIndexChanged += new EventHandler(comboBoxViewMode_SelectedIndexChanged);

			//GUI change//
			AssignControlToParamKey("GUIChangerRight", m_UCtrlAdjustPAM.comboBoxGUIChangerRight);
			AssignControlToParamKey("GUIChangerLeft", m_UCtrlAdjustPAM.comboBoxGUIChangerLeft);

			m_UCtrlAdjustPAM.comboBoxGUIChangerRight.SelectedIndexChanged += new EventHandler(ComboBoxGUIChangerRight_SelectedIndexChanged);
			m_UCtrlAdjustPAM.comboBoxGUIChangerLeft.SelectedIndexChanged += new EventHandler(ComboBoxGUIChangerLeft_SelectedIndexChanged);


			m_DisplaySize = DisplaySize.Full;
            // Taken with m_DisplaySize set to Full, so doubleDisplaySize returns to this snapshot.
            // Current and original start as the same object, which is harmless because neither is
            // edited in place.
            m_OriginalPlacements = savePlacements();
            m_CurrentPlacements = m_OriginalPlacements;
            m_FormMain.tabControl1.SelectedIndexChanged += new EventHandler(mainTabSelectionChanged);
            m_FormMain.tabPageSequence.Text = "PAM4 Control";

        }//ContAdjustPAM_View()


        //----------------------------------------------------------------
        private void comboBoxViewMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 (no selection) or any other value leaves the size unchanged.
            switch (m_UCtrlAdjustPAM.comboBoxViewMode.SelectedIndex)
            {
            case INDEX_SIZE_FULL:
                setDisplaySize( DisplaySize.Full );
                break;

            case INDEX_SIZE_HALF:
                setDisplaySize( DisplaySize.Half );
                break;

            }////switch

        }//comboBoxViewMode_SelectedIndexChanged()


        //----------------------------------------------------------------
        /// <summary>
        /// 現在の各部の配置情報を作って返す
        /// </summary>
        //----------------------------------------------------------------
        private Placements savePlacements()
        {
            var rc = new Placements
            {
                ClientSize = m_FormMain.ClientSize,
                TabPagePlace = m_FormMain.tabControl1.Bounds,
                TxGroupPlace = m_UCtrlAdjustPAM.panelTx.Bounds,
                Tx2GroupPlace = m_UCtrlAdjustPAM.panelTx2.Bounds,
                Tx3GroupPlace = m_UCtrlAdjustPAM.panelTx3.Bounds,
                Tx4GroupPlace = m_UCtrlAdjustPAM.panelTx4.Bounds,
                RxGroupPlace = m_UCtrlAdjustPAM.panelRx.Bounds,
                CommonGroupPlace = m_UCtrlAdjustPAM.panelCommon.Bounds,
                SyncButtonPlace = m_FormMain.buttonSendSingleCommand.Bounds,
                AdjustRfButtonPlace = m_FormMain.buttonAdjustingSQA.Bounds
            };

            return rc;
            
        }//savePlacements()


        //----------------------------------------------------------------
        /// <summary> 各部の配置情報をまとめて再設定する </summary>
        //----------------------------------------------------------------
        private void restorePlacements( Placements p )
        {
            // Sets the two buttons, then the client size, then the tab control and panels. It then
            // records p as current, so the next halve, double or changer step starts from p.
            m_FormMain.buttonSendSingleCommand.Bounds = p.SyncButtonPlace;
            m_FormMain.buttonAdjustingSQA.Bounds = p.AdjustRfButtonPlace;
            m_FormMain.ClientSize = p.ClientSize;
 
            m_FormMain.tabControl1.Bounds = p.TabPagePlace;
            m_UCtrlAdjustPAM.panelTx.Bounds = p.TxGroupPlace;
            m_UCtrlAdjustPAM.panelTx2.Bounds = p.Tx2GroupPlace;
            m_UCtrlAdjustPAM.panelTx3.Bounds = p.Tx3GroupPlace;
            m_UCtrlAdjustPAM.panelTx4.Bounds = p.Tx4GroupPlace;
            m_UCtrlAdjustPAM.panelRx.Bounds = p.RxGroupPlace;
            m_UCtrlAdjustPAM.panelCommon.Bounds = p.CommonGroupPlace;

            m_CurrentPlacements = p;
            
        }//restorePlacements()
        

        //----------------------------------------------------------------
        /// <summary> Full Scale用の配置情報から１／２表示用の配置情報を作る </summary>
        ///----------------------------------------------------------------
        private Placements halveDisplaySize(Placements full)
        {
            // Works on a clone and leaves full untouched; doubleDisplaySize resets exactly the
            // five entries changed here.
            var half = full.Clone();
            // Integer division: a client width of 1201 becomes 600.
            half.ClientSize.Width /= 2;
            // With width 600 and a tab Left of 4, the tab becomes 596 wide and reaches the new
            // right edge; a common panel at Left 10 then becomes 586 wide.
            half.TabPagePlace.Width = half.ClientSize.Width - half.TabPagePlace.Left;
            half.CommonGroupPlace.Width = half.TabPagePlace.Width - half.CommonGroupPlace.Left;
            half.AdjustRfButtonPlace.Width -= 3;        //Windowsがアレンジした一行を切って見せることがあるので、
            // Right-aligns the button with a 4 pixel margin on the sync button's row: a width of
            // 103 trimmed to 100 gives X = 600 − 4 − 100 = 496.
            half.AdjustRfButtonPlace.Location = new Point(half.ClientSize.Width - 4 - half.AdjustRfButtonPlace.Width, half.SyncButtonPlace.Y);    //なおす
            half.AdjustRfButtonPlace.Height = half.SyncButtonPlace.Height;
            // Keeps the sync button's width and puts it 4 pixels left of the other button: a width
            // of 80 gives X = 496 − 4 − 80 = 412.
            half.SyncButtonPlace.Location = new Point(half.AdjustRfButtonPlace.Left - 4 - half.SyncButtonPlace.Width, half.SyncButtonPlace.Y);
            return half;

        }//halveDisplaySize()


        //----------------------------------------------------------------
        /// <summary> １／２表示用の配置情報から Full Scale用の配置情報を作る </summary>
        //----------------------------------------------------------------
        private Placements doubleDisplaySize(Placements half)
        {
            // Keeps panel positions from the current layout, including changer moves, and takes
            // only the five entries halveDisplaySize alters from the original.
            var full = half.Clone();
            full.ClientSize = m_OriginalPlacements.ClientSize;
            full.TabPagePlace = m_OriginalPlacements.TabPagePlace;
            full.CommonGroupPlace = m_OriginalPlacements.CommonGroupPlace;
            full.AdjustRfButtonPlace = m_OriginalPlacements.AdjustRfButtonPlace;
            full.SyncButtonPlace = m_OriginalPlacements.SyncButtonPlace;
            return full;

        }//doubleDisplaySize()


        //----------------------------------------------------------------
        /// <summary> 表示サイズを設定する </summary>
        /// <param name="size"> 表示サイズ指定 </param>
        //----------------------------------------------------------------
        private void setDisplaySize(DisplaySize size)
        {
            // A request for the size already shown does nothing, which keeps halving from being
            // applied twice in a row.
            if( size != m_DisplaySize )
            {        
                m_DisplaySize = size;

                switch( size )
                {
                case DisplaySize.Full:
                    restorePlacements( doubleDisplaySize( m_CurrentPlacements ) );
                    break;

                case DisplaySize.Half:
                    restorePlacements( halveDisplaySize( m_CurrentPlacements ) );
                    break;

                }////switch

            }////if 表示サイズ指定

        }//setDisplaySize()


        //----------------------------------------------------------------
        private void mainTabSelectionChanged(object sender, EventArgs e)
        {
            // Selecting any other main tab brings the layout back to full size.
            if( m_FormMain.tabControl1.SelectedTab != m_FormMain.tabPageSequence )
                restoreSize();

        }//mainTabSelectionChanged()


        //----------------------------------------------------------------
        /// <summary>
        /// 表示サイズをフルスケールに戻すのを、 UserControlAdjustPAM.comboBoxViewMode 絡みの処理に任す
        /// </summary>
        //----------------------------------------------------------------
        private void restoreSize()
        {
            // Changing the index raises SelectedIndexChanged, whose handler calls
            // setDisplaySize(Full), so the combo's shown mode and the layout stay in agreement.
            m_UCtrlAdjustPAM.comboBoxViewMode.SelectedIndex = INDEX_SIZE_FULL;

        }//restoreSize()


		//----------------------------------------------------------------
		/// <summary> 右GUIで選択されているGUIを左へ表示  </summary>
		private void ComboBoxGUIChangerRight_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Works on a clone of the current layout. Only the chosen panel's rectangle changes;
			// the panel already in that slot keeps its rectangle and ends up behind the chosen one
			// through z-order.
			var c = m_CurrentPlacements;
			var n = c.Clone();

			//Saving GUI selection infomation.
			var indexL = m_UCtrlAdjustPAM.comboBoxGUIChangerLeft.SelectedIndex;
			var indexR = m_UCtrlAdjustPAM.comboBoxGUIChangerRight.SelectedIndex;

			// The right changer's slot is always the rectangle panelRx had at construction;
			// selecting index 2, for example, moves panelTx2 there.
			switch( m_UCtrlAdjustPAM.comboBoxGUIChangerRight.SelectedIndex )
			{
			//Selecting the displayed GUI.
			case INDEX_RX:
				n.RxGroupPlace = m_OriginalPlacements.RxGroupPlace;
				break;
			case INDEX_TX1:
				n.TxGroupPlace = m_OriginalPlacements.RxGroupPlace;
				break;
			case INDEX_TX2:
				n.Tx2GroupPlace = m_OriginalPlacements.RxGroupPlace;
				break;
			case INDEX_TX3:
				n.Tx3GroupPlace = m_OriginalPlacements.RxGroupPlace;
				break;
			case INDEX_TX4:
				n.Tx4GroupPlace = m_OriginalPlacements.RxGroupPlace;
				break;
			}

			restorePlacements(n);

			// 別のコンボボックスに同じGUIを表示させない
			if( indexL == indexR )
				m_Model.GetParam("GUIChangerLeft").SetText( prevSelected("GUIChangerRight", m_UCtrlAdjustPAM.comboBoxGUIChangerRight) );


			// The panel is raised after the layout is applied, so it covers whatever panel was in
			// that slot.
			switch( m_UCtrlAdjustPAM.comboBoxGUIChangerRight.SelectedIndex )
			{
			case INDEX_RX:
				m_UCtrlAdjustPAM.panelRx.BringToFront();
				break;
			case INDEX_TX1:
				m_UCtrlAdjustPAM.panelTx.BringToFront();
				break;
			case INDEX_TX2:
				m_UCtrlAdjustPAM.panelTx2.BringToFront();
				break;
			case INDEX_TX3:
				m_UCtrlAdjustPAM.panelTx3.BringToFront();
				break;
			case INDEX_TX4:
				m_UCtrlAdjustPAM.panelTx4.BringToFront();
				break;
			}

			// SYNCなどのGUIを前に
			m_UCtrlAdjustPAM.panelRightGui.BringToFront();
			// panelLeftGui is raised last and therefore ends on top of everything else here.
			m_UCtrlAdjustPAM.panelLeftGui.BringToFront();
		}

		//----------------------------------------------------------------
		/// <summary> l左GUIで選択されているGUIを右へ表示  </summary>
		private void ComboBoxGUIChangerLeft_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Mirrors the right handler, but its slot is the rectangle panelTx had at
			// construction; selecting index 0 moves panelRx into that slot.
			var c = m_CurrentPlacements;
			var n = c.Clone();

			//Saving GUI selection infomation.
			var indexL = m_UCtrlAdjustPAM.comboBoxGUIChangerLeft.SelectedIndex;
			var indexR = m_UCtrlAdjustPAM.comboBoxGUIChangerRight.SelectedIndex;

			switch( m_UCtrlAdjustPAM.comboBoxGUIChangerLeft.SelectedIndex )
			{
			//Selecting the displayed GUI.
			case INDEX_RX:
				n.RxGroupPlace = m_OriginalPlacements.TxGroupPlace;
				break;
			case INDEX_TX1:
				n.TxGroupPlace = m_OriginalPlacements.TxGroupPlace;
				break;
			case INDEX_TX2:
				n.Tx2GroupPlace = m_OriginalPlacements.TxGroupPlace;
				break;
			case INDEX_TX3:
				n.Tx3GroupPlace = m_OriginalPlacements.TxGroupPlace;
				break;
			case INDEX_TX4:
				n.Tx4GroupPlace = m_OriginalPlacements.TxGroupPlace;
				break;
			}

			restorePlacements(n);

			// 別のコンボボックスに同じGUIを表示させない
			if( indexL == indexR )
				m_Model.GetParam("GUIChangerRight").SetText( prevSelected("GUIChangerLeft", m_UCtrlAdjustPAM.comboBoxGUIChangerLeft) );


			switch( m_UCtrlAdjustPAM.comboBoxGUIChangerLeft.SelectedIndex )
			{
			case INDEX_RX:
				m_UCtrlAdjustPAM.panelRx.BringToFront();
				break;
			case INDEX_TX1:
				m_UCtrlAdjustPAM.panelTx.BringToFront();
				break;
			case INDEX_TX2:
				m_UCtrlAdjustPAM.panelTx2.BringToFront();
				break;
			case INDEX_TX3:
				m_UCtrlAdjustPAM.panelTx3.BringToFront();
				break;
			case INDEX_TX4:
				m_UCtrlAdjustPAM.panelTx4.BringToFront();
				break;
			}

			// SYNCなどのGUIを前に
			m_UCtrlAdjustPAM.panelRightGui.BringToFront();
			m_UCtrlAdjustPAM.panelLeftGui.BringToFront();
		}

		//----------------------------------------------------------------
		/// <summary> The panel a changer showed before the change its combo box now shows: the
		/// model's value, or its previous one once the model has taken the change (a remote set,
		/// or the view's handler ran first), so the other side takes it.
		/// </summary>
		private string prevSelected( string key, ComboBox combo )
		{
			Framework.Param.ParamEnum param = m_Model.GetParamEnum( key );
			var item = combo.SelectedItem as Framework.Param.ParamEnum.ITEM;
			// If the combo's item differs from the parameter, the model has not taken the new
			// selection, so the parameter still holds the old one. Example: right moves from 2 to
			// 1 while the parameter still reads "2", so the result is "2".
			if( item == null || param.ToString() != item.ItemIndex.ToString() )
				return param.ToString();
			// Otherwise the model already holds the new value, and the first index reported as
			// previously selected is returned: with the parameter at "1" and IsPrevSelected(2)
			// true, the result is "2".
			for( int i = INDEX_RX; i <= INDEX_TX4; i++ )
				if( param.IsPrevSelected( i ) )
					return i.ToString();
			// If no index in range reports as previous, the current value is returned, so the
			// other combo takes the same panel.
			return param.ToString();
		}

    }//class ContAdjustPAM_View
}
