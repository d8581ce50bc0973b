namespace VCardFromCSV
{
    partial class ConvertForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConvertForm));
            this.label1 = new System.Windows.Forms.Label();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnConvertNow = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.rdVersion3 = new System.Windows.Forms.RadioButton();
            this.rdVersion2 = new System.Windows.Forms.RadioButton();
            this.grpVCF = new System.Windows.Forms.GroupBox();
            this.rdMultiple = new System.Windows.Forms.RadioButton();
            this.rdSingle = new System.Windows.Forms.RadioButton();
            this.lblMessage = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpVCF.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select Output Location";
            // 
            // txtOutput
            // 
            this.txtOutput.Location = new System.Drawing.Point(134, 12);
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.Size = new System.Drawing.Size(543, 20);
            this.txtOutput.TabIndex = 1;
            // 
            // progressBar1
            // 
            this.progressBar1.BackColor = System.Drawing.Color.Teal;
            this.progressBar1.Location = new System.Drawing.Point(29, 233);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(648, 11);
            this.progressBar1.TabIndex = 2;
            // 
            // btnConvertNow
            // 
            this.btnConvertNow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConvertNow.Image = ((System.Drawing.Image)(resources.GetObject("btnConvertNow.Image")));
            this.btnConvertNow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConvertNow.Location = new System.Drawing.Point(270, 9);
            this.btnConvertNow.Name = "btnConvertNow";
            this.btnConvertNow.Size = new System.Drawing.Size(162, 32);
            this.btnConvertNow.TabIndex = 3;
            this.btnConvertNow.Text = "Convert Now";
            this.btnConvertNow.UseVisualStyleBackColor = true;
            this.btnConvertNow.Click += new System.EventHandler(this.btnConvertNow_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowse.Image")));
            this.btnBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBrowse.Location = new System.Drawing.Point(540, 38);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(137, 26);
            this.btnBrowse.TabIndex = 5;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // rdVersion3
            // 
            this.rdVersion3.AutoSize = true;
            this.rdVersion3.Checked = true;
            this.rdVersion3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdVersion3.ForeColor = System.Drawing.Color.Black;
            this.rdVersion3.Location = new System.Drawing.Point(189, 148);
            this.rdVersion3.Name = "rdVersion3";
            this.rdVersion3.Size = new System.Drawing.Size(126, 17);
            this.rdVersion3.TabIndex = 10019;
            this.rdVersion3.TabStop = true;
            this.rdVersion3.Text = "vCard Version 3.0";
            this.rdVersion3.UseVisualStyleBackColor = true;
            this.rdVersion3.Click += new System.EventHandler(this.rdVersion3_Click);
            // 
            // rdVersion2
            // 
            this.rdVersion2.AutoSize = true;
            this.rdVersion2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdVersion2.ForeColor = System.Drawing.Color.Black;
            this.rdVersion2.Location = new System.Drawing.Point(397, 148);
            this.rdVersion2.Name = "rdVersion2";
            this.rdVersion2.Size = new System.Drawing.Size(126, 17);
            this.rdVersion2.TabIndex = 10018;
            this.rdVersion2.Text = "vCard Version 2.1";
            this.rdVersion2.UseVisualStyleBackColor = true;
            // 
            // grpVCF
            // 
            this.grpVCF.Controls.Add(this.rdMultiple);
            this.grpVCF.Controls.Add(this.rdSingle);
            this.grpVCF.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.grpVCF.Location = new System.Drawing.Point(17, 74);
            this.grpVCF.Name = "grpVCF";
            this.grpVCF.Size = new System.Drawing.Size(660, 53);
            this.grpVCF.TabIndex = 10020;
            this.grpVCF.TabStop = false;
            this.grpVCF.Text = "VCF Type";
            // 
            // rdMultiple
            // 
            this.rdMultiple.AutoSize = true;
            this.rdMultiple.Checked = true;
            this.rdMultiple.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdMultiple.ForeColor = System.Drawing.Color.Black;
            this.rdMultiple.Location = new System.Drawing.Point(75, 16);
            this.rdMultiple.Name = "rdMultiple";
            this.rdMultiple.Size = new System.Drawing.Size(195, 19);
            this.rdMultiple.TabIndex = 1;
            this.rdMultiple.TabStop = true;
            this.rdMultiple.Text = "Multiple VCard Files (*.vcf)";
            this.rdMultiple.UseVisualStyleBackColor = true;
            // 
            // rdSingle
            // 
            this.rdSingle.AutoSize = true;
            this.rdSingle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdSingle.ForeColor = System.Drawing.Color.Black;
            this.rdSingle.Location = new System.Drawing.Point(314, 16);
            this.rdSingle.Name = "rdSingle";
            this.rdSingle.Size = new System.Drawing.Size(327, 19);
            this.rdSingle.TabIndex = 0;
            this.rdSingle.Text = "Single vCard File Containing All Contacts (*.vcf)";
            this.rdSingle.UseVisualStyleBackColor = true;
            this.rdSingle.Click += new System.EventHandler(this.rdSingle_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.SystemColors.Control;
            this.lblMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblMessage.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new System.Drawing.Point(29, 186);
            this.lblMessage.Multiline = true;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(648, 35);
            this.lblMessage.TabIndex = 10021;
            this.lblMessage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.btnConvertNow);
            this.panel1.Location = new System.Drawing.Point(-12, 274);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(704, 50);
            this.panel1.TabIndex = 10022;
            // 
            // ConvertForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.ClientSize = new System.Drawing.Size(689, 322);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.grpVCF);
            this.Controls.Add(this.rdVersion3);
            this.Controls.Add(this.rdVersion2);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.txtOutput);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ConvertForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Convert Form";
            this.Load += new System.EventHandler(this.ConvertForm_Load);
            this.grpVCF.ResumeLayout(false);
            this.grpVCF.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtOutput;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btnConvertNow;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.RadioButton rdVersion3;
        private System.Windows.Forms.RadioButton rdVersion2;
        private System.Windows.Forms.GroupBox grpVCF;
        private System.Windows.Forms.RadioButton rdMultiple;
        private System.Windows.Forms.RadioButton rdSingle;
        private System.Windows.Forms.TextBox lblMessage;
        private System.Windows.Forms.Panel panel1;
    }
}
