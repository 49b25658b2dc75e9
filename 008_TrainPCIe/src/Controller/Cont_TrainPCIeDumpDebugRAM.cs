/*
 * Connects the debug RAM dump form to its model. Trigger type, display module and dump text are
 * bound to parameter keys, and button, mouse and visibility events call the model's Start, Update
 * and Stop. Dump text that arrives in the bound text box is copied into the rich text box, where
 * the first line starting at "0080:" is highlighted. Each handler looks the form up by name
 * instead of keeping it in a field.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Framework;
using Framework.SqaAccess;
using TrainPCIe.Model;
using TrainPCIe.View;

namespace TrainPCIe.Controller
{
    //------------------------------------------------------------------------
	internal class Cont_TrainPCIeDumpDebugRAM 
		: ContBase
    {
        //------------------------------------------------------------------------
		public Cont_TrainPCIeDumpDebugRAM(string key)
			: base(key, new Model_TrainPCIeDumpDebugRAM(key))
        {
			Form_TrainPCIeDumpDebugRAM form = (Form_TrainPCIeDumpDebugRAM)Conts.GetView("Form_TrainPCIeDumpDebugRAM");
			AssignControlToParamKey(TrainPCIeParameter.DebugRAM.TriggerType.Name, form.comboBoxTrigger);
			AssignControlToParamKey(TrainPCIeParameter.DebugRAM.DisplayModule.Name, form.comboBoxModule);
			AssignControlToParamKey(TrainPCIeParameter.DebugRAM.DumpString.Name, form.textBox);
			form.textBox.TextChanged += new System.EventHandler(textBox_TextChanged);
			form.buttonStartStop.Click += new System.EventHandler(buttonStartStop_Click);
			form.buttonUpdate.Click += new System.EventHandler(buttonUpdate_Click);
			form.richTextBox.MouseUp += new MouseEventHandler(richTextBox_MouseUp);
			form.VisibleChanged += new System.EventHandler(form_VisibleChanged);
        }
		private Model_TrainPCIeDumpDebugRAM GetModel()
		{
			return (Model_TrainPCIeDumpDebugRAM)m_Model;
		}
		private void textBox_TextChanged(object sender, EventArgs e)
		{
			Form_TrainPCIeDumpDebugRAM form = (Form_TrainPCIeDumpDebugRAM)Conts.GetView("Form_TrainPCIeDumpDebugRAM");
			form.richTextBox.Text = form.textBox.Text;
			// Because '.' stops at a newline, the match runs from the first "0080:" to the end of
			// that line; finding it also puts the start/stop button back in its idle colors.
			Regex rx = new Regex(@"0080:.*");
			Match m = rx.Match(form.richTextBox.Text);
			if (m.Success)
			{
				form.richTextBox.Select(m.Index, m.Length);
				form.richTextBox.SelectionBackColor = System.Drawing.Color.Green;
				form.richTextBox.SelectionColor = System.Drawing.Color.White;
				// Clears the selection so the highlight stays but no text is left selected.
				form.richTextBox.Select(0, 0);
				form.buttonStartStop.BackColor = System.Drawing.SystemColors.ControlLight;
				form.buttonStartStop.ForeColor = System.Drawing.SystemColors.ControlText;
			}
		}
		private void buttonStartStop_Click(object sender, EventArgs e)
		{
			GetModel().Start();
		}
		private void buttonUpdate_Click(object sender, EventArgs e)
		{
			GetModel().Update();
		}
		private void richTextBox_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				Form_TrainPCIeDumpDebugRAM form = (Form_TrainPCIeDumpDebugRAM)Conts.GetView("Form_TrainPCIeDumpDebugRAM");
				// A right click copies the selected text; with nothing selected the clipboard is
				// left alone.
				if (form.richTextBox.SelectedText.Length > 0) Clipboard.SetText(form.richTextBox.SelectedText);
			}
		}
		private void form_VisibleChanged(object sender, EventArgs e)
		{
			Form_TrainPCIeDumpDebugRAM form = (Form_TrainPCIeDumpDebugRAM)Conts.GetView("Form_TrainPCIeDumpDebugRAM");
			// Hiding the form stops the model; showing it does not restart it.
			if (!form.Visible) GetModel().Stop();
		}
		protected override void UpdateViewCustom(string key, string text)
		{
			base.UpdateViewCustom(key, text);
			//------------------------------------------------------------------------
			if (key == TrainPCIeParameter.DebugRAM.CaptureValid.Name)
			{
				Form_TrainPCIeDumpDebugRAM form = (Form_TrainPCIeDumpDebugRAM)Conts.GetView("Form_TrainPCIeDumpDebugRAM");
				// A CaptureValid of "0" shows the button in idle colors; any other text shows it
				// green on white.
				if (text == "0")
				{
					form.buttonStartStop.BackColor = System.Drawing.SystemColors.ControlLight;
					form.buttonStartStop.ForeColor = System.Drawing.SystemColors.ControlText;
				}
				else
				{
					form.buttonStartStop.BackColor = System.Drawing.Color.Green;
					form.buttonStartStop.ForeColor = System.Drawing.Color.White;
				}
			}
		}
    }
}
