namespace PNControls
{
    partial class PNIPAddess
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.fld0 = new System.Windows.Forms.TextBox();
            this.dot0 = new System.Windows.Forms.Label();
            this.fld1 = new System.Windows.Forms.TextBox();
            this.dot1 = new System.Windows.Forms.Label();
            this.fld2 = new System.Windows.Forms.TextBox();
            this.dot2 = new System.Windows.Forms.Label();
            this.fld3 = new System.Windows.Forms.TextBox();
            this.txtBase = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // fld0
            // 
            this.fld0.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.fld0.BackColor = System.Drawing.SystemColors.Window;
            this.fld0.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fld0.Location = new System.Drawing.Point(16, 4);
            this.fld0.Margin = new System.Windows.Forms.Padding(0);
            this.fld0.MaxLength = 3;
            this.fld0.Name = "fld0";
            this.fld0.Size = new System.Drawing.Size(21, 13);
            this.fld0.TabIndex = 0;
            this.fld0.Tag = "0";
            this.fld0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.fld0.TextChanged += new System.EventHandler(this.fld_TextChanged);
            this.fld0.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fld_KeyDown);
            this.fld0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fld_KeyPress);
            // 
            // dot0
            // 
            this.dot0.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.dot0.BackColor = System.Drawing.Color.Transparent;
            this.dot0.Location = new System.Drawing.Point(37, 4);
            this.dot0.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.dot0.Name = "dot0";
            this.dot0.Size = new System.Drawing.Size(8, 11);
            this.dot0.TabIndex = 1;
            this.dot0.Text = ".";
            // 
            // fld1
            // 
            this.fld1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.fld1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fld1.Location = new System.Drawing.Point(44, 4);
            this.fld1.Margin = new System.Windows.Forms.Padding(0);
            this.fld1.MaxLength = 3;
            this.fld1.Name = "fld1";
            this.fld1.Size = new System.Drawing.Size(21, 13);
            this.fld1.TabIndex = 2;
            this.fld1.Tag = "1";
            this.fld1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.fld1.TextChanged += new System.EventHandler(this.fld_TextChanged);
            this.fld1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fld_KeyDown);
            this.fld1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fld_KeyPress);
            // 
            // dot1
            // 
            this.dot1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.dot1.BackColor = System.Drawing.Color.Transparent;
            this.dot1.Location = new System.Drawing.Point(66, 4);
            this.dot1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.dot1.Name = "dot1";
            this.dot1.Size = new System.Drawing.Size(8, 11);
            this.dot1.TabIndex = 3;
            this.dot1.Text = ".";
            // 
            // fld2
            // 
            this.fld2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.fld2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fld2.Location = new System.Drawing.Point(73, 4);
            this.fld2.Margin = new System.Windows.Forms.Padding(0);
            this.fld2.MaxLength = 3;
            this.fld2.Name = "fld2";
            this.fld2.Size = new System.Drawing.Size(21, 13);
            this.fld2.TabIndex = 4;
            this.fld2.Tag = "2";
            this.fld2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.fld2.TextChanged += new System.EventHandler(this.fld_TextChanged);
            this.fld2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fld_KeyDown);
            this.fld2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fld_KeyPress);
            // 
            // dot2
            // 
            this.dot2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.dot2.BackColor = System.Drawing.Color.Transparent;
            this.dot2.Location = new System.Drawing.Point(94, 4);
            this.dot2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.dot2.Name = "dot2";
            this.dot2.Size = new System.Drawing.Size(8, 11);
            this.dot2.TabIndex = 5;
            this.dot2.Text = ".";
            // 
            // fld3
            // 
            this.fld3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.fld3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fld3.Location = new System.Drawing.Point(102, 4);
            this.fld3.Margin = new System.Windows.Forms.Padding(0);
            this.fld3.MaxLength = 3;
            this.fld3.Name = "fld3";
            this.fld3.Size = new System.Drawing.Size(21, 13);
            this.fld3.TabIndex = 6;
            this.fld3.Tag = "3";
            this.fld3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.fld3.TextChanged += new System.EventHandler(this.fld_TextChanged);
            this.fld3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fld_KeyDown);
            this.fld3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fld_KeyPress);
            // 
            // txtBase
            // 
            this.txtBase.BackColor = System.Drawing.SystemColors.Window;
            this.txtBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtBase.Location = new System.Drawing.Point(0, 0);
            this.txtBase.Multiline = true;
            this.txtBase.Name = "txtBase";
            this.txtBase.Size = new System.Drawing.Size(140, 20);
            this.txtBase.TabIndex = 7;
            // 
            // PNIPAddess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.fld3);
            this.Controls.Add(this.dot2);
            this.Controls.Add(this.fld2);
            this.Controls.Add(this.dot1);
            this.Controls.Add(this.fld1);
            this.Controls.Add(this.dot0);
            this.Controls.Add(this.fld0);
            this.Controls.Add(this.txtBase);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "PNIPAddessControl";
            this.Size = new System.Drawing.Size(140, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox fld0;
        private System.Windows.Forms.Label dot0;
        private System.Windows.Forms.TextBox fld1;
        private System.Windows.Forms.Label dot1;
        private System.Windows.Forms.TextBox fld2;
        private System.Windows.Forms.Label dot2;
        private System.Windows.Forms.TextBox fld3;
        private System.Windows.Forms.TextBox txtBase;
    }
}
