namespace CS_A220_ADJ
{
    partial class frmComPort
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmComPort));
            this.btnCPOK = new System.Windows.Forms.Button();
            this.btnCPCancel = new System.Windows.Forms.Button();
            this.cbCPSelect = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // btnCPOK
            // 
            this.btnCPOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnCPOK.Location = new System.Drawing.Point(13, 132);
            this.btnCPOK.Name = "btnCPOK";
            this.btnCPOK.Size = new System.Drawing.Size(75, 34);
            this.btnCPOK.TabIndex = 0;
            this.btnCPOK.Text = "OK";
            this.btnCPOK.UseVisualStyleBackColor = true;
            // 
            // btnCPCancel
            // 
            this.btnCPCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCPCancel.Location = new System.Drawing.Point(103, 132);
            this.btnCPCancel.Name = "btnCPCancel";
            this.btnCPCancel.Size = new System.Drawing.Size(75, 34);
            this.btnCPCancel.TabIndex = 1;
            this.btnCPCancel.Text = "Cancel";
            this.btnCPCancel.UseVisualStyleBackColor = true;
            // 
            // cbCPSelect
            // 
            this.cbCPSelect.FormattingEnabled = true;
            this.cbCPSelect.Location = new System.Drawing.Point(13, 13);
            this.cbCPSelect.Name = "cbCPSelect";
            this.cbCPSelect.Size = new System.Drawing.Size(121, 24);
            this.cbCPSelect.TabIndex = 2;
            // 
            // frmComPort
            // 
            this.AcceptButton = this.btnCPOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCPCancel;
            this.ClientSize = new System.Drawing.Size(210, 177);
            this.Controls.Add(this.cbCPSelect);
            this.Controls.Add(this.btnCPCancel);
            this.Controls.Add(this.btnCPOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmComPort";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Com Port";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCPOK;
        private System.Windows.Forms.Button btnCPCancel;
        private System.Windows.Forms.ComboBox cbCPSelect;

    }
}
