namespace Velrelin {
    partial class Int15_CE {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent() {
            this.RefreshInfo = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ID = new System.Windows.Forms.Label();
            this.TSensor = new System.Windows.Forms.Label();
            this.TCPU = new System.Windows.Forms.Label();
            this.SerNum = new System.Windows.Forms.Label();
            this.ProdDate = new System.Windows.Forms.Label();
            this.Info2 = new System.Windows.Forms.Label();
            this.WDReset = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // RefreshInfo
            // 
            this.RefreshInfo.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.RefreshInfo.Location = new System.Drawing.Point(32, 17);
            this.RefreshInfo.Name = "RefreshInfo";
            this.RefreshInfo.Size = new System.Drawing.Size(80, 22);
            this.RefreshInfo.TabIndex = 17;
            this.RefreshInfo.Text = "Refresh";
            this.RefreshInfo.Click += new System.EventHandler(this.Refresh_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Black;
            this.pictureBox1.Location = new System.Drawing.Point(-1, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(322, 254);
            // 
            // ID
            // 
            this.ID.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(128)))));
            this.ID.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.ID.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.ID.Location = new System.Drawing.Point(32, 45);
            this.ID.Name = "ID";
            this.ID.Size = new System.Drawing.Size(255, 17);
            this.ID.Text = "ID:";
            // 
            // TSensor
            // 
            this.TSensor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(128)))));
            this.TSensor.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.TSensor.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.TSensor.Location = new System.Drawing.Point(32, 68);
            this.TSensor.Name = "TSensor";
            this.TSensor.Size = new System.Drawing.Size(255, 17);
            this.TSensor.Text = "T°C Sensor";
            // 
            // TCPU
            // 
            this.TCPU.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(128)))));
            this.TCPU.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.TCPU.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.TCPU.Location = new System.Drawing.Point(32, 87);
            this.TCPU.Name = "TCPU";
            this.TCPU.Size = new System.Drawing.Size(255, 17);
            this.TCPU.Text = "T°C CPU";
            // 
            // SerNum
            // 
            this.SerNum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(128)))));
            this.SerNum.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.SerNum.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.SerNum.Location = new System.Drawing.Point(32, 110);
            this.SerNum.Name = "SerNum";
            this.SerNum.Size = new System.Drawing.Size(255, 17);
            this.SerNum.Text = "Serial Number:";
            // 
            // ProdDate
            // 
            this.ProdDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(128)))));
            this.ProdDate.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.ProdDate.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.ProdDate.Location = new System.Drawing.Point(32, 130);
            this.ProdDate.Name = "ProdDate";
            this.ProdDate.Size = new System.Drawing.Size(255, 17);
            this.ProdDate.Text = "Production Date:";
            // 
            // Info2
            // 
            this.Info2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(128)))));
            this.Info2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.Info2.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Info2.Location = new System.Drawing.Point(32, 150);
            this.Info2.Name = "Info2";
            this.Info2.Size = new System.Drawing.Size(255, 70);
            this.Info2.Text = "Board Type    :\r\nCPU Type       :\r\nBoard Version:\r\nBIOS version  :";
            // 
            // WDReset
            // 
            this.WDReset.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.WDReset.Location = new System.Drawing.Point(202, 16);
            this.WDReset.Name = "WDReset";
            this.WDReset.Size = new System.Drawing.Size(84, 22);
            this.WDReset.TabIndex = 21;
            this.WDReset.Text = "WD Reset";
            this.WDReset.Click += new System.EventHandler(this.WDReset_Click);
            // 
            // Int15_CE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(321, 254);
            this.Controls.Add(this.WDReset);
            this.Controls.Add(this.Info2);
            this.Controls.Add(this.ProdDate);
            this.Controls.Add(this.SerNum);
            this.Controls.Add(this.TCPU);
            this.Controls.Add(this.RefreshInfo);
            this.Controls.Add(this.TSensor);
            this.Controls.Add(this.ID);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(300, 200);
            this.MaximizeBox = false;
            this.Name = "Int15_CE";
            this.Text = "Int15 CE";
            this.Closed += new System.EventHandler(this.Velrelin_Closed);
            this.Load += new System.EventHandler(this.Velrelin_Load);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.PictureBox pictureBox1;

        int TemperatureSensor;
        int TemperatureCPU;
        private System.Windows.Forms.Label ID;
        private System.Windows.Forms.Label TSensor;
        private System.Windows.Forms.Label TCPU;
        private System.Windows.Forms.Label SerNum;
        private System.Windows.Forms.Label ProdDate;
        private System.Windows.Forms.Label Info2;
        private System.Windows.Forms.Button RefreshInfo;
        private System.Windows.Forms.Button WDReset;
    }
}
