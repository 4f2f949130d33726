namespace PNControls
{
    partial class PNMarksContainer
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.ttpFooter = new System.Windows.Forms.ToolTip(this.components);
            this.cmdMail = new PNControls.PNToolStripButton(this.components);
            this.cmdPin = new PNControls.PNToolStripButton(this.components);
            this.cmdPassword = new PNControls.PNToolStripButton(this.components);
            this.cmdComplete = new PNControls.PNToolStripButton(this.components);
            this.cmdPriority = new PNControls.PNToolStripButton(this.components);
            this.cmdProtected = new PNControls.PNToolStripButton(this.components);
            this.cmdChanged = new PNControls.PNToolStripButton(this.components);
            this.cmdSchedule = new PNControls.PNToolStripButton(this.components);
            this.cmdEncrypted = new PNControls.PNToolStripButton(this.components);
            this.SuspendLayout();
            // 
            // cmdMail
            // 
            this.cmdMail.ButtonType = PNControls.PNToolStripButtonType.Mail;
            this.cmdMail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdMail.Location = new System.Drawing.Point(84, 0);
            this.cmdMail.Name = "cmdMail";
            this.cmdMail.Order = 7;
            this.cmdMail.Size = new System.Drawing.Size(12, 12);
            this.cmdMail.TabIndex = 21;
            this.cmdMail.TabStop = false;
            this.cmdMail.Tag = "7";
            this.cmdMail.Text = "pnToolStripButton20";
            this.cmdMail.TransparentColor = System.Drawing.Color.Fuchsia;
            this.cmdMail.Visible = false;
            this.cmdMail.Click += new System.EventHandler(this.footerButton_Click);
            // 
            // cmdPin
            // 
            this.cmdPin.ButtonType = PNControls.PNToolStripButtonType.Pin;
            this.cmdPin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdPin.Location = new System.Drawing.Point(72, 0);
            this.cmdPin.Name = "cmdPin";
            this.cmdPin.Order = 6;
            this.cmdPin.Size = new System.Drawing.Size(12, 12);
            this.cmdPin.TabIndex = 20;
            this.cmdPin.TabStop = false;
            this.cmdPin.Tag = "6";
            this.cmdPin.Text = "pnToolStripButton19";
            this.cmdPin.TransparentColor = System.Drawing.Color.Fuchsia;
            this.cmdPin.Visible = false;
            this.cmdPin.Click += new System.EventHandler(this.footerButton_Click);
            // 
            // cmdPassword
            // 
            this.cmdPassword.ButtonType = PNControls.PNToolStripButtonType.Password;
            this.cmdPassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdPassword.Location = new System.Drawing.Point(60, 0);
            this.cmdPassword.Name = "cmdPassword";
            this.cmdPassword.Order = 5;
            this.cmdPassword.Size = new System.Drawing.Size(12, 12);
            this.cmdPassword.TabIndex = 19;
            this.cmdPassword.TabStop = false;
            this.cmdPassword.Tag = "5";
            this.cmdPassword.Text = "pnToolStripButton18";
            this.cmdPassword.TransparentColor = System.Drawing.Color.Fuchsia;
            this.cmdPassword.Visible = false;
            this.cmdPassword.Click += new System.EventHandler(this.footerButton_Click);
            // 
            // cmdComplete
            // 
            this.cmdComplete.ButtonType = PNControls.PNToolStripButtonType.Complete;
            this.cmdComplete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdComplete.Location = new System.Drawing.Point(48, 0);
            this.cmdComplete.Name = "cmdComplete";
            this.cmdComplete.Order = 4;
            this.cmdComplete.Size = new System.Drawing.Size(12, 12);
            this.cmdComplete.TabIndex = 18;
            this.cmdComplete.TabStop = false;
            this.cmdComplete.Tag = "4";
            this.cmdComplete.Text = "pnToolStripButton17";
            this.cmdComplete.TransparentColor = System.Drawing.Color.Fuchsia;
            this.cmdComplete.Visible = false;
            this.cmdComplete.Click += new System.EventHandler(this.footerButton_Click);
            // 
            // cmdPriority
            // 
            this.cmdPriority.ButtonType = PNControls.PNToolStripButtonType.Priority;
            this.cmdPriority.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdPriority.Location = new System.Drawing.Point(36, 0);
            this.cmdPriority.Name = "cmdPriority";
            this.cmdPriority.Order = 3;
            this.cmdPriority.Size = new System.Drawing.Size(12, 12);
            this.cmdPriority.TabIndex = 17;
            this.cmdPriority.TabStop = false;
            this.cmdPriority.Tag = "3";
            this.cmdPriority.Text = "pnToolStripButton16";
            this.cmdPriority.TransparentColor = System.Drawing.Color.Fuchsia;
            this.cmdPriority.Visible = false;
            this.cmdPriority.Click += new System.EventHandler(this.footerButton_Click);
            // 
            // cmdProtected
            // 
            this.cmdProtected.ButtonType = PNControls.PNToolStripButtonType.Protection;
            this.cmdProtected.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdProtected.Location = new System.Drawing.Point(24, 0);
            this.cmdProtected.Name = "cmdProtected";
            this.cmdProtected.Order = 2;
            this.cmdProtected.Size = new System.Drawing.Size(12, 12);
            this.cmdProtected.TabIndex = 16;
            this.cmdProtected.TabStop = false;
            this.cmdProtected.Tag = "2";
            this.cmdProtected.Text = "pnToolStripButton15";
            this.cmdProtected.TransparentColor = System.Drawing.Color.Fuchsia;
            this.cmdProtected.Visible = false;
            this.cmdProtected.Click += new System.EventHandler(this.footerButton_Click);
            // 
            // cmdChanged
            // 
            this.cmdChanged.ButtonType = PNControls.PNToolStripButtonType.Change;
            this.cmdChanged.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdChanged.Location = new System.Drawing.Point(12, 0);
            this.cmdChanged.Name = "cmdChanged";
            this.cmdChanged.Order = 1;
            this.cmdChanged.Size = new System.Drawing.Size(12, 12);
            this.cmdChanged.TabIndex = 15;
            this.cmdChanged.TabStop = false;
            this.cmdChanged.Tag = "1";
            this.cmdChanged.Text = "pnToolStripButton14";
            this.cmdChanged.TransparentColor = System.Drawing.Color.Fuchsia;
            this.cmdChanged.Visible = false;
            this.cmdChanged.Click += new System.EventHandler(this.footerButton_Click);
            // 
            // cmdSchedule
            // 
            this.cmdSchedule.ButtonType = PNControls.PNToolStripButtonType.Schedule;
            this.cmdSchedule.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdSchedule.Location = new System.Drawing.Point(0, 0);
            this.cmdSchedule.Name = "cmdSchedule";
            this.cmdSchedule.Order = 0;
            this.cmdSchedule.Size = new System.Drawing.Size(12, 12);
            this.cmdSchedule.TabIndex = 14;
            this.cmdSchedule.TabStop = false;
            this.cmdSchedule.Tag = "0";
            this.cmdSchedule.Text = "pnToolStripButton13";
            this.cmdSchedule.TransparentColor = System.Drawing.Color.Fuchsia;
            this.cmdSchedule.Visible = false;
            this.cmdSchedule.Click += new System.EventHandler(this.footerButton_Click);
            // 
            // cmdEncrypted
            // 
            this.cmdEncrypted.ButtonType = PNControls.PNToolStripButtonType.Encrypted;
            this.cmdEncrypted.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdEncrypted.Location = new System.Drawing.Point(96, 0);
            this.cmdEncrypted.Name = "cmdEncrypted";
            this.cmdEncrypted.Order = 8;
            this.cmdEncrypted.Size = new System.Drawing.Size(12, 12);
            this.cmdEncrypted.TabIndex = 22;
            this.cmdEncrypted.TabStop = false;
            this.cmdEncrypted.Tag = "8";
            this.cmdEncrypted.Text = "pnToolStripButton20";
            this.cmdEncrypted.TransparentColor = System.Drawing.Color.Fuchsia;
            this.cmdEncrypted.Visible = false;
            this.cmdEncrypted.Click += new System.EventHandler(this.footerButton_Click);
            // 
            // PNMarksContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdEncrypted);
            this.Controls.Add(this.cmdMail);
            this.Controls.Add(this.cmdPin);
            this.Controls.Add(this.cmdPassword);
            this.Controls.Add(this.cmdComplete);
            this.Controls.Add(this.cmdPriority);
            this.Controls.Add(this.cmdProtected);
            this.Controls.Add(this.cmdChanged);
            this.Controls.Add(this.cmdSchedule);
            this.Name = "PNMarksContainer";
            this.Size = new System.Drawing.Size(137, 18);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ToolTip ttpFooter;
        private PNToolStripButton cmdSchedule;
        private PNToolStripButton cmdChanged;
        private PNToolStripButton cmdProtected;
        private PNToolStripButton cmdPriority;
        private PNToolStripButton cmdComplete;
        private PNToolStripButton cmdPassword;
        private PNToolStripButton cmdPin;
        private PNToolStripButton cmdMail;
        private PNToolStripButton cmdEncrypted;
    }
}
