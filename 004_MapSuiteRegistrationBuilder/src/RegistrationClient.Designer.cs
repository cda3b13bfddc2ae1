using System;
using MapSuiteRegistrationBuilder.Properties;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace MapSuiteRegistrationBuilder
{
    internal partial class RegistrationClient
    {
        private IContainer components;

        private GroupBox gbRequestContainer;
        private Button btnGenerateKey;
        private TextBox textBox1;
        private GroupBox gbImportContainer;
        private TextBox textBox2;
        private Button btnImportInfomation;
        private Button btnClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistrationClient));
            this.gbRequestContainer = new System.Windows.Forms.GroupBox();
            this.btnGenerateKey = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.gbImportContainer = new System.Windows.Forms.GroupBox();
            this.btnImportInfomation = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.gbRequestContainer.SuspendLayout();
            this.gbImportContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbRequestContainer
            // 
            this.gbRequestContainer.Controls.Add(this.btnGenerateKey);
            this.gbRequestContainer.Controls.Add(this.textBox1);
            this.gbRequestContainer.Location = new System.Drawing.Point(4, 7);
            this.gbRequestContainer.Name = "gbRequestContainer";
            this.gbRequestContainer.Size = new System.Drawing.Size(226, 118);
            this.gbRequestContainer.TabIndex = 0;
            this.gbRequestContainer.TabStop = false;
            this.gbRequestContainer.Text = "Request License";
            // 
            // btnGenerateKey
            // 
            this.btnGenerateKey.Location = new System.Drawing.Point(64, 89);
            this.btnGenerateKey.Name = "btnGenerateKey";
            this.btnGenerateKey.Size = new System.Drawing.Size(141, 23);
            this.btnGenerateKey.TabIndex = 0;
            this.btnGenerateKey.Text = "Generate Request File";
            this.btnGenerateKey.UseVisualStyleBackColor = true;
            this.btnGenerateKey.Click += new System.EventHandler(this.btnGenerateKey_Click);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Control;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(11, 19);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(203, 61);
            this.textBox1.TabIndex = 6;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "To license Map Suite, you will need to create a license request file. After you c" +
    "reate it, please e-mail it to : support@vendor.example.";
            // 
            // gbImportContainer
            // 
            this.gbImportContainer.Controls.Add(this.btnImportInfomation);
            this.gbImportContainer.Controls.Add(this.textBox2);
            this.gbImportContainer.Location = new System.Drawing.Point(236, 7);
            this.gbImportContainer.Name = "gbImportContainer";
            this.gbImportContainer.Size = new System.Drawing.Size(226, 118);
            this.gbImportContainer.TabIndex = 1;
            this.gbImportContainer.TabStop = false;
            this.gbImportContainer.Text = "Import License";
            // 
            // btnImportInfomation
            // 
            this.btnImportInfomation.Location = new System.Drawing.Point(63, 89);
            this.btnImportInfomation.Name = "btnImportInfomation";
            this.btnImportInfomation.Size = new System.Drawing.Size(141, 23);
            this.btnImportInfomation.TabIndex = 1;
            this.btnImportInfomation.Text = "Import License File";
            this.btnImportInfomation.UseVisualStyleBackColor = true;
            this.btnImportInfomation.Click += new System.EventHandler(this.btnImportInfomation_Click);
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.SystemColors.Control;
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox2.Location = new System.Drawing.Point(11, 19);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(203, 61);
            this.textBox2.TabIndex = 7;
            this.textBox2.TabStop = false;
            this.textBox2.Text = "If you have received a license file from DalreNia please import it here to active" +
    " Map Suite.";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(387, 131);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // RegistrationClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(466, 161);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.gbImportContainer);
            this.Controls.Add(this.gbRequestContainer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegistrationClient";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Map Suite Registration Builder";
            this.Load += new System.EventHandler(this.RegistrationClient_Load);
            this.Shown += new System.EventHandler(this.RegistrationClient_Shown);
            this.gbRequestContainer.ResumeLayout(false);
            this.gbRequestContainer.PerformLayout();
            this.gbImportContainer.ResumeLayout(false);
            this.gbImportContainer.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
