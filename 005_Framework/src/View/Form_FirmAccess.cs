/*
 * Lets a user pick one module, then read or write a firmware register by 16-bit ID or an FPGA port
 * by address and MSB/LSB bit range. Checking a radio button stores a ModuleUscProvider for that
 * module type in m_USCProvider and shows its connect key. Each Read or Write click then gets the
 * current USC from getUsc and builds a new accessor from the numeric boxes. Until a module is
 * chosen the USC is USC.Empty, so reads give 0 and writes send nothing.
 */
using System;
using System.Windows.Forms;
using Framework.Param;
using Framework.SqaAccess;
using Framework.ModuleElements;


namespace Framework.View
{
	public class Form_FirmAccess : Form
	{
		/// <summary>
		/// Null until the first module radio button is checked, then replaced with a new provider
		/// on each later selection and never cleared.
		/// </summary>
		private IUSCProvider			m_USCProvider;
		private System.ComponentModel.IContainer components;
		private Label label1;
		private Label label2;
		private Label label3;
		private NumericUpDown numericUpDownRegId;
		private NumericUpDown numericUpDownRegValue;
		private Button buttonWriteReg;
		private Button buttonReadReg;
		private Button buttonReadPort;
		private Button buttonWritePort;
		private NumericUpDown numericUpDownPortValue;
		private NumericUpDown numericUpDownPortAddress;
		private Label label4;
		private Label label5;
		private Label label6;
		private RadioButton radioButtonModuleJitter;
		private TextBox textBoxJitterName;
		private TextBox textBoxPpgName;
		private RadioButton radioButtonModulePPG;
		private TextBox textBoxEdName;
		private RadioButton radioButtonModuleED;
		private TextBox textBoxNoiseName;
		private RadioButton radioButtonModuleNoise;
		private TextBox textBoxSyntheName;
		private RadioButton radioButtonModuleSynthe;
		private Label label7;
		private NumericUpDown numericUpDownMsb;
		private NumericUpDown numericUpDownLsb;
		private Label label8;
		private Label label9;


		public Form_FirmAccess()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Falls back to USC.Empty when no module has been chosen, which Read and Write treat as a
		/// request to do nothing.
		/// </summary>
		private USC getUsc()
		{
			if (m_USCProvider == null)
			{
				return USC.Empty;
			}
			
			return m_USCProvider.Value;
		}


		#region Select Module

		private void radioButtonModuleJitter_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged also fires on the button being unchecked, so this guard lets only the
			// newly selected module replace the provider.
			if (radioButtonModuleJitter.Checked)
			{
				m_USCProvider	= new ModuleUscProvider(ParamBase.ModType.JITTER);
				ConnectKey key	= Models.ModuleManager.GetConnectKey(ParamBase.ModType.JITTER);
				
				textBoxJitterName.Text	= key.ToString();
			}
		}


		private void radioButtonModulePPG_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonModulePPG.Checked)
			{
				m_USCProvider	= new ModuleUscProvider(ParamBase.ModType.PPG);
				ConnectKey key	= Models.ModuleManager.GetConnectKey(ParamBase.ModType.PPG);
				
				textBoxPpgName.Text	= key.ToString();
			}
		}


		private void radioButtonModuleED_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonModuleED.Checked)
			{
				m_USCProvider	= new ModuleUscProvider(ParamBase.ModType.ED);
				ConnectKey key	= Models.ModuleManager.GetConnectKey(ParamBase.ModType.ED);
				
				textBoxEdName.Text	= key.ToString();
			}
		}


		private void radioButtonModuleNoise_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonModuleNoise.Checked)
			{
				m_USCProvider	= new ModuleUscProvider(ParamBase.ModType.NOISE);
				ConnectKey key	= Models.ModuleManager.GetConnectKey(ParamBase.ModType.NOISE);
				
				textBoxNoiseName.Text	= key.ToString();
			}
		}


		private void radioButtonModuleSynthe_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonModuleSynthe.Checked)
			{
				m_USCProvider	= new ModuleUscProvider(ParamBase.ModType.SYNTHE);
				ConnectKey key	= Models.ModuleManager.GetConnectKey(ParamBase.ModType.SYNTHE);
				
				textBoxSyntheName.Text	= key.ToString();
			}
		}
		#endregion

		#region X-Port Firmware(SREG/VREG) Access

		/// <summary>
		/// Returns 0 without querying when no module is chosen, so a Read click then resets the
		/// value box to 0.
		/// </summary>
		private decimal Read(DirectModuleAccess accessor, USC usc)
		{
			decimal	value	= 0;

			if (usc != USC.Empty)
			{
				value	= Convert.ToDecimal(accessor.Query(usc));
			}
			
			return value;
		}


		private void Write(DirectModuleAccess accessor, USC usc, decimal value)
		{
			if (usc != USC.Empty)
			{
				// The value goes out as decimal text whatever the hex display shows: a box showing
				// 1F sends "31".
				accessor.Send(usc, value.ToString());
			}
		}


		/// <summary>
		/// The accessor takes a 16-bit ID, so the box goes up to FFFF only.
		/// </summary>
		private DirectModuleAccess getXItemAccessor()
		{
			return new DirectModuleAccess_XItem(Convert.ToUInt16(numericUpDownRegId.Value));
		}


		private void buttonReadReg_Click(object sender, EventArgs e)
		{
			// The box has Hexadecimal set, so the value read back is shown in hex.
			numericUpDownRegValue.Value	= Read(getXItemAccessor(), getUsc());
		}


		private void buttonWriteReg_Click(object sender, EventArgs e)
		{
			// Sends whatever the value box holds, even if it was never read first.
			Write(getXItemAccessor(), getUsc(), numericUpDownRegValue.Value);
		}
		
		#endregion

		#region FPGA Port Access

		private DirectModuleAccess getFpgaAccessor()
		{
			// The address box allows the full 32-bit unsigned range, and MSB and LSB are limited
			// to 0-31 (MSB starts at 31, LSB at 0), so these conversions stay in range.
			uint	address	= Convert.ToUInt32(numericUpDownPortAddress.Value);
			byte	msb		= Convert.ToByte(numericUpDownMsb.Value);
			byte	lsb		= Convert.ToByte(numericUpDownLsb.Value);

			return new DirectModuleAccess_FpgaPort(address, msb, lsb);
		}


		private void buttonReadPort_Click(object sender, EventArgs e)
		{
			numericUpDownPortValue.Value	= Read(getFpgaAccessor(), getUsc());
		}


		private void buttonWritePort_Click(object sender, EventArgs e)
		{
			Write(getFpgaAccessor(), getUsc(), numericUpDownPortValue.Value);
		}

		#endregion
		#region Windows フォーム デザイナで生成されたコード
	
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// コンポーネント デザイナ サポートに必要なメソッドです。
		/// 　このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.numericUpDownRegId = new System.Windows.Forms.NumericUpDown();
      this.numericUpDownRegValue = new System.Windows.Forms.NumericUpDown();
      this.buttonWriteReg = new System.Windows.Forms.Button();
      this.buttonReadReg = new System.Windows.Forms.Button();
      this.buttonReadPort = new System.Windows.Forms.Button();
      this.buttonWritePort = new System.Windows.Forms.Button();
      this.numericUpDownPortValue = new System.Windows.Forms.NumericUpDown();
      this.numericUpDownPortAddress = new System.Windows.Forms.NumericUpDown();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.radioButtonModuleJitter = new System.Windows.Forms.RadioButton();
      this.textBoxJitterName = new System.Windows.Forms.TextBox();
      this.textBoxPpgName = new System.Windows.Forms.TextBox();
      this.radioButtonModulePPG = new System.Windows.Forms.RadioButton();
      this.textBoxEdName = new System.Windows.Forms.TextBox();
      this.radioButtonModuleED = new System.Windows.Forms.RadioButton();
      this.textBoxNoiseName = new System.Windows.Forms.TextBox();
      this.radioButtonModuleNoise = new System.Windows.Forms.RadioButton();
      this.textBoxSyntheName = new System.Windows.Forms.TextBox();
      this.radioButtonModuleSynthe = new System.Windows.Forms.RadioButton();
      this.label7 = new System.Windows.Forms.Label();
      this.numericUpDownMsb = new System.Windows.Forms.NumericUpDown();
      this.numericUpDownLsb = new System.Windows.Forms.NumericUpDown();
      this.label8 = new System.Windows.Forms.Label();
      this.label9 = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRegId)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRegValue)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPortValue)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPortAddress)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMsb)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLsb)).BeginInit();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(10, 184);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(246, 23);
      this.label1.TabIndex = 11;
      this.label1.Text = "SREG/VREG Access";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(10, 207);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(82, 23);
      this.label2.TabIndex = 12;
      this.label2.Text = "ID (Hex)";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(10, 230);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(84, 23);
      this.label3.TabIndex = 14;
      this.label3.Text = "Value (Hex)";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // numericUpDownRegId
      // 
      this.numericUpDownRegId.Hexadecimal = true;
      this.numericUpDownRegId.Location = new System.Drawing.Point(98, 211);
      this.numericUpDownRegId.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
      this.numericUpDownRegId.Name = "numericUpDownRegId";
      this.numericUpDownRegId.Size = new System.Drawing.Size(120, 19);
      this.numericUpDownRegId.TabIndex = 13;
      // 
      // numericUpDownRegValue
      // 
      this.numericUpDownRegValue.Hexadecimal = true;
      this.numericUpDownRegValue.Location = new System.Drawing.Point(98, 232);
      this.numericUpDownRegValue.Maximum = new decimal(new int[] {
            -1,
            0,
            0,
            0});
      this.numericUpDownRegValue.Name = "numericUpDownRegValue";
      this.numericUpDownRegValue.Size = new System.Drawing.Size(120, 19);
      this.numericUpDownRegValue.TabIndex = 15;
      // 
      // buttonWriteReg
      // 
      this.buttonWriteReg.Location = new System.Drawing.Point(224, 230);
      this.buttonWriteReg.Name = "buttonWriteReg";
      this.buttonWriteReg.Size = new System.Drawing.Size(75, 23);
      this.buttonWriteReg.TabIndex = 16;
      this.buttonWriteReg.Text = "Write";
      this.buttonWriteReg.UseVisualStyleBackColor = true;
      this.buttonWriteReg.Click += new System.EventHandler(this.buttonWriteReg_Click);
      // 
      // buttonReadReg
      // 
      this.buttonReadReg.Location = new System.Drawing.Point(301, 230);
      this.buttonReadReg.Name = "buttonReadReg";
      this.buttonReadReg.Size = new System.Drawing.Size(75, 23);
      this.buttonReadReg.TabIndex = 17;
      this.buttonReadReg.Text = "Read";
      this.buttonReadReg.UseVisualStyleBackColor = true;
      this.buttonReadReg.Click += new System.EventHandler(this.buttonReadReg_Click);
      // 
      // buttonReadPort
      // 
      this.buttonReadPort.Location = new System.Drawing.Point(301, 378);
      this.buttonReadPort.Name = "buttonReadPort";
      this.buttonReadPort.Size = new System.Drawing.Size(75, 23);
      this.buttonReadPort.TabIndex = 28;
      this.buttonReadPort.Text = "Read";
      this.buttonReadPort.UseVisualStyleBackColor = true;
      this.buttonReadPort.Click += new System.EventHandler(this.buttonReadPort_Click);
      // 
      // buttonWritePort
      // 
      this.buttonWritePort.Location = new System.Drawing.Point(224, 378);
      this.buttonWritePort.Name = "buttonWritePort";
      this.buttonWritePort.Size = new System.Drawing.Size(75, 23);
      this.buttonWritePort.TabIndex = 27;
      this.buttonWritePort.Text = "Write";
      this.buttonWritePort.UseVisualStyleBackColor = true;
      this.buttonWritePort.Click += new System.EventHandler(this.buttonWritePort_Click);
      // 
      // numericUpDownPortValue
      // 
      this.numericUpDownPortValue.Hexadecimal = true;
      this.numericUpDownPortValue.Location = new System.Drawing.Point(98, 380);
      this.numericUpDownPortValue.Maximum = new decimal(new int[] {
            -1,
            0,
            0,
            0});
      this.numericUpDownPortValue.Name = "numericUpDownPortValue";
      this.numericUpDownPortValue.Size = new System.Drawing.Size(120, 19);
      this.numericUpDownPortValue.TabIndex = 26;
      // 
      // numericUpDownPortAddress
      // 
      this.numericUpDownPortAddress.Hexadecimal = true;
      this.numericUpDownPortAddress.Location = new System.Drawing.Point(98, 306);
      this.numericUpDownPortAddress.Maximum = new decimal(new int[] {
            -1,
            0,
            0,
            0});
      this.numericUpDownPortAddress.Name = "numericUpDownPortAddress";
      this.numericUpDownPortAddress.Size = new System.Drawing.Size(120, 19);
      this.numericUpDownPortAddress.TabIndex = 20;
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(10, 378);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(84, 23);
      this.label4.TabIndex = 25;
      this.label4.Text = "Value (Hex)";
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point(10, 304);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(84, 23);
      this.label5.TabIndex = 19;
      this.label5.Text = "Address (Hex)";
      this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label6
      // 
      this.label6.Location = new System.Drawing.Point(10, 281);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(246, 23);
      this.label6.TabIndex = 18;
      this.label6.Text = "FPGA Port Access （PPG/ED Only)";
      this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // radioButtonModuleJitter
      // 
      this.radioButtonModuleJitter.Location = new System.Drawing.Point(12, 35);
      this.radioButtonModuleJitter.Name = "radioButtonModuleJitter";
      this.radioButtonModuleJitter.Size = new System.Drawing.Size(80, 20);
      this.radioButtonModuleJitter.TabIndex = 1;
      this.radioButtonModuleJitter.TabStop = true;
      this.radioButtonModuleJitter.Text = "Jitter";
      this.radioButtonModuleJitter.UseVisualStyleBackColor = true;
      this.radioButtonModuleJitter.CheckedChanged += new System.EventHandler(this.radioButtonModuleJitter_CheckedChanged);
      // 
      // textBoxJitterName
      // 
      this.textBoxJitterName.Location = new System.Drawing.Point(98, 36);
      this.textBoxJitterName.Name = "textBoxJitterName";
      this.textBoxJitterName.ReadOnly = true;
      this.textBoxJitterName.Size = new System.Drawing.Size(237, 19);
      this.textBoxJitterName.TabIndex = 2;
      this.textBoxJitterName.Text = "None";
      // 
      // textBoxPpgName
      // 
      this.textBoxPpgName.Location = new System.Drawing.Point(98, 62);
      this.textBoxPpgName.Name = "textBoxPpgName";
      this.textBoxPpgName.ReadOnly = true;
      this.textBoxPpgName.Size = new System.Drawing.Size(237, 19);
      this.textBoxPpgName.TabIndex = 4;
      this.textBoxPpgName.Text = "None";
      // 
      // radioButtonModulePPG
      // 
      this.radioButtonModulePPG.Location = new System.Drawing.Point(12, 61);
      this.radioButtonModulePPG.Name = "radioButtonModulePPG";
      this.radioButtonModulePPG.Size = new System.Drawing.Size(80, 20);
      this.radioButtonModulePPG.TabIndex = 3;
      this.radioButtonModulePPG.TabStop = true;
      this.radioButtonModulePPG.Text = "PPG";
      this.radioButtonModulePPG.UseVisualStyleBackColor = true;
      this.radioButtonModulePPG.CheckedChanged += new System.EventHandler(this.radioButtonModulePPG_CheckedChanged);
      // 
      // textBoxEdName
      // 
      this.textBoxEdName.Location = new System.Drawing.Point(98, 88);
      this.textBoxEdName.Name = "textBoxEdName";
      this.textBoxEdName.ReadOnly = true;
      this.textBoxEdName.Size = new System.Drawing.Size(237, 19);
      this.textBoxEdName.TabIndex = 6;
      this.textBoxEdName.Text = "None";
      // 
      // radioButtonModuleED
      // 
      this.radioButtonModuleED.Location = new System.Drawing.Point(12, 87);
      this.radioButtonModuleED.Name = "radioButtonModuleED";
      this.radioButtonModuleED.Size = new System.Drawing.Size(80, 20);
      this.radioButtonModuleED.TabIndex = 5;
      this.radioButtonModuleED.TabStop = true;
      this.radioButtonModuleED.Text = "ED";
      this.radioButtonModuleED.UseVisualStyleBackColor = true;
      this.radioButtonModuleED.CheckedChanged += new System.EventHandler(this.radioButtonModuleED_CheckedChanged);
      // 
      // textBoxNoiseName
      // 
      this.textBoxNoiseName.Location = new System.Drawing.Point(98, 114);
      this.textBoxNoiseName.Name = "textBoxNoiseName";
      this.textBoxNoiseName.ReadOnly = true;
      this.textBoxNoiseName.Size = new System.Drawing.Size(237, 19);
      this.textBoxNoiseName.TabIndex = 8;
      this.textBoxNoiseName.Text = "None";
      // 
      // radioButtonModuleNoise
      // 
      this.radioButtonModuleNoise.Location = new System.Drawing.Point(12, 113);
      this.radioButtonModuleNoise.Name = "radioButtonModuleNoise";
      this.radioButtonModuleNoise.Size = new System.Drawing.Size(80, 20);
      this.radioButtonModuleNoise.TabIndex = 7;
      this.radioButtonModuleNoise.TabStop = true;
      this.radioButtonModuleNoise.Text = "Noise";
      this.radioButtonModuleNoise.UseVisualStyleBackColor = true;
      this.radioButtonModuleNoise.CheckedChanged += new System.EventHandler(this.radioButtonModuleNoise_CheckedChanged);
      // 
      // textBoxSyntheName
      // 
      this.textBoxSyntheName.Location = new System.Drawing.Point(98, 140);
      this.textBoxSyntheName.Name = "textBoxSyntheName";
      this.textBoxSyntheName.ReadOnly = true;
      this.textBoxSyntheName.Size = new System.Drawing.Size(237, 19);
      this.textBoxSyntheName.TabIndex = 10;
      this.textBoxSyntheName.Text = "None";
      // 
      // radioButtonModuleSynthe
      // 
      this.radioButtonModuleSynthe.Location = new System.Drawing.Point(12, 139);
      this.radioButtonModuleSynthe.Name = "radioButtonModuleSynthe";
      this.radioButtonModuleSynthe.Size = new System.Drawing.Size(80, 20);
      this.radioButtonModuleSynthe.TabIndex = 9;
      this.radioButtonModuleSynthe.TabStop = true;
      this.radioButtonModuleSynthe.Text = "Synthe";
      this.radioButtonModuleSynthe.UseVisualStyleBackColor = true;
      this.radioButtonModuleSynthe.CheckedChanged += new System.EventHandler(this.radioButtonModuleSynthe_CheckedChanged);
      // 
      // label7
      // 
      this.label7.Location = new System.Drawing.Point(12, 9);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(246, 23);
      this.label7.TabIndex = 0;
      this.label7.Text = "Select Module :";
      this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // numericUpDownMsb
      // 
      this.numericUpDownMsb.Location = new System.Drawing.Point(98, 330);
      this.numericUpDownMsb.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
      this.numericUpDownMsb.Name = "numericUpDownMsb";
      this.numericUpDownMsb.Size = new System.Drawing.Size(75, 19);
      this.numericUpDownMsb.TabIndex = 22;
      this.numericUpDownMsb.Value = new decimal(new int[] {
            31,
            0,
            0,
            0});
      // 
      // numericUpDownLsb
      // 
      this.numericUpDownLsb.Location = new System.Drawing.Point(98, 353);
      this.numericUpDownLsb.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
      this.numericUpDownLsb.Name = "numericUpDownLsb";
      this.numericUpDownLsb.Size = new System.Drawing.Size(75, 19);
      this.numericUpDownLsb.TabIndex = 24;
      // 
      // label8
      // 
      this.label8.Location = new System.Drawing.Point(51, 328);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(41, 23);
      this.label8.TabIndex = 21;
      this.label8.Text = "MSB";
      this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label9
      // 
      this.label9.Location = new System.Drawing.Point(51, 351);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(41, 23);
      this.label9.TabIndex = 23;
      this.label9.Text = "LSB";
      this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // Form_FirmAccess
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(446, 430);
      this.Controls.Add(this.label9);
      this.Controls.Add(this.label8);
      this.Controls.Add(this.numericUpDownLsb);
      this.Controls.Add(this.numericUpDownMsb);
      this.Controls.Add(this.label7);
      this.Controls.Add(this.textBoxSyntheName);
      this.Controls.Add(this.radioButtonModuleSynthe);
      this.Controls.Add(this.textBoxNoiseName);
      this.Controls.Add(this.radioButtonModuleNoise);
      this.Controls.Add(this.textBoxEdName);
      this.Controls.Add(this.radioButtonModuleED);
      this.Controls.Add(this.textBoxPpgName);
      this.Controls.Add(this.radioButtonModulePPG);
      this.Controls.Add(this.textBoxJitterName);
      this.Controls.Add(this.radioButtonModuleJitter);
      this.Controls.Add(this.buttonReadPort);
      this.Controls.Add(this.buttonWritePort);
      this.Controls.Add(this.numericUpDownPortValue);
      this.Controls.Add(this.numericUpDownPortAddress);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.buttonReadReg);
      this.Controls.Add(this.buttonWriteReg);
      this.Controls.Add(this.numericUpDownRegValue);
      this.Controls.Add(this.numericUpDownRegId);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Form_FirmAccess";
      this.ShowIcon = false;
      this.Text = "Firmware/FPGA Access";
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRegId)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRegValue)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPortValue)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPortAddress)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMsb)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLsb)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

		}
		#endregion

		#endregion
	}
}
