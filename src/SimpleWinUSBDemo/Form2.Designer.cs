using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SimpleWinUSBDemo
{
    public class Form2 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox22;
        public System.Windows.Forms.ListBox DSListBoxSettingsDevices;
        private System.Windows.Forms.Button DSConnect_btn;
        private System.ComponentModel.Container components;

        public Form2()
        {
            InitializeComponent();
        }

        private void DisposeComponents()
        {
            {
             if (components != null) {
                components.Dispose();
                }
              
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form2));
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.DSListBoxSettingsDevices = new System.Windows.Forms.ListBox();
            this.DSConnect_btn = new System.Windows.Forms.Button();
            this.groupBox22.SuspendLayout();
            this.SuspendLayout();

            this.groupBox22.Controls.Add(this.DSListBoxSettingsDevices);         
            this.groupBox22.Location = new System.Drawing.Point(12, 12);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(296, 472);
            this.groupBox22.TabIndex = 131;
            this.groupBox22.TabStop = false;
            this.groupBox22.Text = "Available Devices";          
         
            this.DSListBoxSettingsDevices.FormattingEnabled = true;         
            this.DSListBoxSettingsDevices.Location = new System.Drawing.Point(6, 19);
            this.DSListBoxSettingsDevices.Name = "DSListBoxSettingsDevices";
            this.DSListBoxSettingsDevices.Size = new System.Drawing.Size(284, 446);
            this.DSListBoxSettingsDevices.TabIndex = 66;
            
            this.DSConnect_btn.Location = new System.Drawing.Point(98, 498);
            this.DSConnect_btn.Name = "DSConnect_btn";
            this.DSConnect_btn.Size = new System.Drawing.Size(132, 38);
            this.DSConnect_btn.TabIndex = 132;
            this.DSConnect_btn.Text = "Connect";
            this.DSConnect_btn.UseVisualStyleBackColor = true;
            this.DSConnect_btn.Click += new System.EventHandler(this.DSConnect_btn_Click);            

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 548);
            this.Controls.Add(this.DSConnect_btn);
            this.Controls.Add(this.groupBox22);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form2";
            this.Text = "Device Selection";
            this.Load += new System.EventHandler(this.Form2_Load);
            this.groupBox22.ResumeLayout(false);
            this.ResumeLayout(false);
          
        }

        private void DSConnect_btn_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Form2_Load(object sender, EventArgs e)
        {
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }
}
