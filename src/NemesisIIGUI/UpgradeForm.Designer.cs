namespace NemesisIIGUI
{
    partial class UpgradeForm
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpgradeForm));
            this.btnClose = new System.Windows.Forms.Button();
            this.lblUpgradePath = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnChange = new System.Windows.Forms.Button();
            this.btnUpgrade = new System.Windows.Forms.Button();
            this.UpgradeFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.progUpgrade = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.cmbComm = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnGetAppVersion = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(504, 62);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(68, 28);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblUpgradePath
            // 
            this.lblUpgradePath.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblUpgradePath.Location = new System.Drawing.Point(76, 31);
            this.lblUpgradePath.Name = "lblUpgradePath";
            this.lblUpgradePath.Size = new System.Drawing.Size(496, 19);
            this.lblUpgradePath.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "File Name";
            // 
            // btnChange
            // 
            this.btnChange.Location = new System.Drawing.Point(15, 62);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(68, 28);
            this.btnChange.TabIndex = 13;
            this.btnChange.Text = "Change";
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // btnUpgrade
            // 
            this.btnUpgrade.Location = new System.Drawing.Point(89, 62);
            this.btnUpgrade.Name = "btnUpgrade";
            this.btnUpgrade.Size = new System.Drawing.Size(68, 28);
            this.btnUpgrade.TabIndex = 14;
            this.btnUpgrade.Text = "Upgrade";
            this.btnUpgrade.UseVisualStyleBackColor = true;
            this.btnUpgrade.Click += new System.EventHandler(this.btnUpgrade_Click);
            // 
            // UpgradeFileDialog
            // 
            this.UpgradeFileDialog.FileName = "openFileDialog1";
            // 
            // progUpgrade
            // 
            this.progUpgrade.Location = new System.Drawing.Point(76, 31);
            this.progUpgrade.Name = "progUpgrade";
            this.progUpgrade.Size = new System.Drawing.Size(496, 19);
            this.progUpgrade.TabIndex = 15;
            this.progUpgrade.Visible = false;
            // 
            // lblStatus
            // 
            this.lblStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStatus.Location = new System.Drawing.Point(171, 68);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(327, 19);
            this.lblStatus.TabIndex = 16;
            // 
            // cmbComm
            // 
            this.cmbComm.FormattingEnabled = true;
            this.cmbComm.Location = new System.Drawing.Point(76, 6);
            this.cmbComm.Name = "cmbComm";
            this.cmbComm.Size = new System.Drawing.Size(94, 21);
            this.cmbComm.TabIndex = 15;
            this.cmbComm.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Debug Port";
            this.label2.Visible = false;
            // 
            // btnGetAppVersion
            // 
            this.btnGetAppVersion.Location = new System.Drawing.Point(462, 1);
            this.btnGetAppVersion.Name = "btnGetAppVersion";
            this.btnGetAppVersion.Size = new System.Drawing.Size(110, 28);
            this.btnGetAppVersion.TabIndex = 18;
            this.btnGetAppVersion.Text = "Get App Version";
            this.btnGetAppVersion.UseVisualStyleBackColor = true;
            this.btnGetAppVersion.Click += new System.EventHandler(this.btnGetAppVersion_Click);
            // 
            // UpgradeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(590, 106);
            this.Controls.Add(this.btnGetAppVersion);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbComm);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.progUpgrade);
            this.Controls.Add(this.btnUpgrade);
            this.Controls.Add(this.btnChange);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblUpgradePath);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpgradeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nemesis II Upgrade";
            this.Load += new System.EventHandler(this.UpgradeForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UpgradeForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblUpgradePath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnChange;
        private System.Windows.Forms.Button btnUpgrade;
        private System.Windows.Forms.OpenFileDialog UpgradeFileDialog;
        private System.Windows.Forms.ProgressBar progUpgrade;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ComboBox cmbComm;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnGetAppVersion;
    }
}
