namespace CS_A220_ADJ
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnComPort = new System.Windows.Forms.Button();
            this.btnAdjMode = new System.Windows.Forms.Button();
            this.btnNorMode = new System.Windows.Forms.Button();
            this.btnReadAll = new System.Windows.Forms.Button();
            this.btnWriteAll = new System.Windows.Forms.Button();
            this.btnReadAD = new System.Windows.Forms.Button();
            this.btnReadDA = new System.Windows.Forms.Button();
            this.btnLoadIcf = new System.Windows.Forms.Button();
            this.btnSaveIcf = new System.Windows.Forms.Button();
            this.dgvFactory = new System.Windows.Forms.DataGridView();
            this.dgvFactoryName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvFactoryValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvFactoryMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvFactoryMax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvSoftware = new System.Windows.Forms.DataGridView();
            this.dgvSoftwareName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvSoftwareValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvSoftwareMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvSoftwareMax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvIO = new System.Windows.Forms.DataGridView();
            this.dgvIOName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvIOValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbChannel = new System.Windows.Forms.ComboBox();
            this.btnSetFreq = new System.Windows.Forms.Button();
            this.tbFactory = new System.Windows.Forms.TextBox();
            this.btnSetFactory = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSoftware)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIO)).BeginInit();
            this.SuspendLayout();
            // 
            // btnComPort
            // 
            this.btnComPort.Location = new System.Drawing.Point(13, 13);
            this.btnComPort.Name = "btnComPort";
            this.btnComPort.Size = new System.Drawing.Size(110, 34);
            this.btnComPort.TabIndex = 0;
            this.btnComPort.Text = "Com Port";
            this.btnComPort.UseVisualStyleBackColor = true;
            this.btnComPort.Click += new System.EventHandler(this.btnComPort_Click);
            // 
            // btnAdjMode
            // 
            this.btnAdjMode.Location = new System.Drawing.Point(13, 53);
            this.btnAdjMode.Name = "btnAdjMode";
            this.btnAdjMode.Size = new System.Drawing.Size(110, 34);
            this.btnAdjMode.TabIndex = 1;
            this.btnAdjMode.Text = "ADJ Mode";
            this.btnAdjMode.UseVisualStyleBackColor = true;
            this.btnAdjMode.Click += new System.EventHandler(this.btnAdjMode_Click);
            // 
            // btnNorMode
            // 
            this.btnNorMode.Location = new System.Drawing.Point(13, 93);
            this.btnNorMode.Name = "btnNorMode";
            this.btnNorMode.Size = new System.Drawing.Size(110, 34);
            this.btnNorMode.TabIndex = 2;
            this.btnNorMode.Text = "Normal Mode";
            this.btnNorMode.UseVisualStyleBackColor = true;
            this.btnNorMode.Click += new System.EventHandler(this.btnNorMode_Click);
            // 
            // btnReadAll
            // 
            this.btnReadAll.Location = new System.Drawing.Point(13, 133);
            this.btnReadAll.Name = "btnReadAll";
            this.btnReadAll.Size = new System.Drawing.Size(110, 34);
            this.btnReadAll.TabIndex = 3;
            this.btnReadAll.Text = "Read All";
            this.btnReadAll.UseVisualStyleBackColor = true;
            this.btnReadAll.Click += new System.EventHandler(this.btnReadAll_Click);
            // 
            // btnWriteAll
            // 
            this.btnWriteAll.Location = new System.Drawing.Point(13, 173);
            this.btnWriteAll.Name = "btnWriteAll";
            this.btnWriteAll.Size = new System.Drawing.Size(110, 34);
            this.btnWriteAll.TabIndex = 4;
            this.btnWriteAll.Text = "Write All";
            this.btnWriteAll.UseVisualStyleBackColor = true;
            this.btnWriteAll.Click += new System.EventHandler(this.btnWriteAll_Click);
            // 
            // btnReadAD
            // 
            this.btnReadAD.Location = new System.Drawing.Point(13, 213);
            this.btnReadAD.Name = "btnReadAD";
            this.btnReadAD.Size = new System.Drawing.Size(110, 34);
            this.btnReadAD.TabIndex = 5;
            this.btnReadAD.Text = "Read A/D";
            this.btnReadAD.UseVisualStyleBackColor = true;
            this.btnReadAD.Click += new System.EventHandler(this.btnReadAD_Click);
            // 
            // btnReadDA
            // 
            this.btnReadDA.Location = new System.Drawing.Point(13, 253);
            this.btnReadDA.Name = "btnReadDA";
            this.btnReadDA.Size = new System.Drawing.Size(110, 34);
            this.btnReadDA.TabIndex = 6;
            this.btnReadDA.Text = "Read D/A";
            this.btnReadDA.UseVisualStyleBackColor = true;
            this.btnReadDA.Click += new System.EventHandler(this.btnReadDA_Click);
            // 
            // btnLoadIcf
            // 
            this.btnLoadIcf.Location = new System.Drawing.Point(13, 293);
            this.btnLoadIcf.Name = "btnLoadIcf";
            this.btnLoadIcf.Size = new System.Drawing.Size(110, 34);
            this.btnLoadIcf.TabIndex = 7;
            this.btnLoadIcf.Text = "Load ICF";
            this.btnLoadIcf.UseVisualStyleBackColor = true;
            this.btnLoadIcf.Click += new System.EventHandler(this.btnLoadIcf_Click);
            // 
            // btnSaveIcf
            // 
            this.btnSaveIcf.Location = new System.Drawing.Point(13, 333);
            this.btnSaveIcf.Name = "btnSaveIcf";
            this.btnSaveIcf.Size = new System.Drawing.Size(110, 34);
            this.btnSaveIcf.TabIndex = 8;
            this.btnSaveIcf.Text = "Save ICF";
            this.btnSaveIcf.UseVisualStyleBackColor = true;
            this.btnSaveIcf.Click += new System.EventHandler(this.btnSaveIcf_Click);
            // 
            // dgvFactory
            // 
            this.dgvFactory.AllowUserToAddRows = false;
            this.dgvFactory.AllowUserToDeleteRows = false;
            this.dgvFactory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvFactoryName,
            this.dgvFactoryValue,
            this.dgvFactoryMin,
            this.dgvFactoryMax});
            this.dgvFactory.Location = new System.Drawing.Point(140, 8);
            this.dgvFactory.Name = "dgvFactory";
            this.dgvFactory.RowHeadersVisible = false;
            this.dgvFactory.Size = new System.Drawing.Size(355, 400);
            this.dgvFactory.TabIndex = 9;
            this.dgvFactory.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFactory_CellEndEdit);
            // 
            // dgvFactoryName
            // 
            this.dgvFactoryName.HeaderText = "Name";
            this.dgvFactoryName.Name = "dgvFactoryName";
            this.dgvFactoryName.ReadOnly = true;
            this.dgvFactoryName.Width = 150;
            // 
            // dgvFactoryValue
            // 
            this.dgvFactoryValue.HeaderText = "Value";
            this.dgvFactoryValue.Name = "dgvFactoryValue";
            this.dgvFactoryValue.Width = 55;
            // 
            // dgvFactoryMin
            // 
            this.dgvFactoryMin.HeaderText = "Min";
            this.dgvFactoryMin.Name = "dgvFactoryMin";
            this.dgvFactoryMin.ReadOnly = true;
            this.dgvFactoryMin.Width = 45;
            // 
            // dgvFactoryMax
            // 
            this.dgvFactoryMax.HeaderText = "Max";
            this.dgvFactoryMax.Name = "dgvFactoryMax";
            this.dgvFactoryMax.ReadOnly = true;
            this.dgvFactoryMax.Width = 45;
            // 
            // dgvSoftware
            // 
            this.dgvSoftware.AllowUserToAddRows = false;
            this.dgvSoftware.AllowUserToDeleteRows = false;
            this.dgvSoftware.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvSoftwareName,
            this.dgvSoftwareValue,
            this.dgvSoftwareMin,
            this.dgvSoftwareMax});
            this.dgvSoftware.Location = new System.Drawing.Point(505, 8);
            this.dgvSoftware.Name = "dgvSoftware";
            this.dgvSoftware.RowHeadersVisible = false;
            this.dgvSoftware.Size = new System.Drawing.Size(425, 400);
            this.dgvSoftware.TabIndex = 10;
            this.dgvSoftware.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSoftware_CellEndEdit);
            // 
            // dgvSoftwareName
            // 
            this.dgvSoftwareName.HeaderText = "Name";
            this.dgvSoftwareName.Name = "dgvSoftwareName";
            this.dgvSoftwareName.ReadOnly = true;
            this.dgvSoftwareName.Width = 220;
            // 
            // dgvSoftwareValue
            // 
            this.dgvSoftwareValue.HeaderText = "Value";
            this.dgvSoftwareValue.Name = "dgvSoftwareValue";
            this.dgvSoftwareValue.Width = 55;
            // 
            // dgvSoftwareMin
            // 
            this.dgvSoftwareMin.HeaderText = "Min";
            this.dgvSoftwareMin.Name = "dgvSoftwareMin";
            this.dgvSoftwareMin.ReadOnly = true;
            this.dgvSoftwareMin.Width = 45;
            // 
            // dgvSoftwareMax
            // 
            this.dgvSoftwareMax.HeaderText = "Max";
            this.dgvSoftwareMax.Name = "dgvSoftwareMax";
            this.dgvSoftwareMax.ReadOnly = true;
            this.dgvSoftwareMax.Width = 45;
            // 
            // dgvIO
            // 
            this.dgvIO.AllowUserToAddRows = false;
            this.dgvIO.AllowUserToDeleteRows = false;
            this.dgvIO.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvIOName,
            this.dgvIOValue});
            this.dgvIO.Location = new System.Drawing.Point(940, 8);
            this.dgvIO.Name = "dgvIO";
            this.dgvIO.RowHeadersVisible = false;
            this.dgvIO.Size = new System.Drawing.Size(205, 400);
            this.dgvIO.TabIndex = 11;
            // 
            // dgvIOName
            // 
            this.dgvIOName.HeaderText = "Name";
            this.dgvIOName.Name = "dgvIOName";
            this.dgvIOName.ReadOnly = true;
            this.dgvIOName.Width = 110;
            // 
            // dgvIOValue
            // 
            this.dgvIOValue.HeaderText = "Value";
            this.dgvIOValue.Name = "dgvIOValue";
            this.dgvIOValue.ReadOnly = true;
            this.dgvIOValue.Width = 55;
            // 
            // cbChannel
            // 
            this.cbChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbChannel.FormattingEnabled = true;
            this.cbChannel.Location = new System.Drawing.Point(140, 422);
            this.cbChannel.Name = "cbChannel";
            this.cbChannel.Size = new System.Drawing.Size(121, 24);
            this.cbChannel.TabIndex = 12;
            this.cbChannel.SelectedIndexChanged += new System.EventHandler(this.cbChannel_SelectedIndexChanged);
            // 
            // btnSetFreq
            // 
            this.btnSetFreq.Location = new System.Drawing.Point(270, 417);
            this.btnSetFreq.Name = "btnSetFreq";
            this.btnSetFreq.Size = new System.Drawing.Size(90, 34);
            this.btnSetFreq.TabIndex = 13;
            this.btnSetFreq.Text = "Set Freq";
            this.btnSetFreq.UseVisualStyleBackColor = true;
            this.btnSetFreq.Click += new System.EventHandler(this.btnSetFreq_Click);
            // 
            // tbFactory
            // 
            this.tbFactory.Location = new System.Drawing.Point(505, 422);
            this.tbFactory.MaxLength = 8;
            this.tbFactory.Name = "tbFactory";
            this.tbFactory.Size = new System.Drawing.Size(121, 22);
            this.tbFactory.TabIndex = 14;
            // 
            // btnSetFactory
            // 
            this.btnSetFactory.Location = new System.Drawing.Point(635, 417);
            this.btnSetFactory.Name = "btnSetFactory";
            this.btnSetFactory.Size = new System.Drawing.Size(110, 34);
            this.btnSetFactory.TabIndex = 15;
            this.btnSetFactory.Text = "Set Factory";
            this.btnSetFactory.UseVisualStyleBackColor = true;
            this.btnSetFactory.Click += new System.EventHandler(this.btnSetFactory_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(13, 470);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            this.lblStatus.TabIndex = 16;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1160, 500);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnSetFactory);
            this.Controls.Add(this.tbFactory);
            this.Controls.Add(this.btnSetFreq);
            this.Controls.Add(this.cbChannel);
            this.Controls.Add(this.dgvIO);
            this.Controls.Add(this.dgvSoftware);
            this.Controls.Add(this.dgvFactory);
            this.Controls.Add(this.btnSaveIcf);
            this.Controls.Add(this.btnLoadIcf);
            this.Controls.Add(this.btnReadDA);
            this.Controls.Add(this.btnReadAD);
            this.Controls.Add(this.btnWriteAll);
            this.Controls.Add(this.btnReadAll);
            this.Controls.Add(this.btnNorMode);
            this.Controls.Add(this.btnAdjMode);
            this.Controls.Add(this.btnComPort);
            this.Name = "frmMain";
            this.Text = "Adjustment";
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSoftware)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIO)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnComPort;
        private System.Windows.Forms.Button btnAdjMode;
        private System.Windows.Forms.Button btnNorMode;
        private System.Windows.Forms.Button btnReadAll;
        private System.Windows.Forms.Button btnWriteAll;
        private System.Windows.Forms.Button btnReadAD;
        private System.Windows.Forms.Button btnReadDA;
        private System.Windows.Forms.Button btnLoadIcf;
        private System.Windows.Forms.Button btnSaveIcf;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvFactoryName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvFactoryValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvFactoryMin;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvFactoryMax;
        private System.Windows.Forms.DataGridView dgvFactory;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvSoftwareName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvSoftwareValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvSoftwareMin;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvSoftwareMax;
        private System.Windows.Forms.DataGridView dgvSoftware;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvIOName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvIOValue;
        private System.Windows.Forms.DataGridView dgvIO;
        private System.Windows.Forms.ComboBox cbChannel;
        private System.Windows.Forms.Button btnSetFreq;
        private System.Windows.Forms.TextBox tbFactory;
        private System.Windows.Forms.Button btnSetFactory;
        private System.Windows.Forms.Label lblStatus;
    }
}
