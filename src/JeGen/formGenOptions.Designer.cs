namespace JeGen
{
    partial class formGenOptions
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

        private void InitializeComponent()
        {
            this.munkaallomanyLabel = new System.Windows.Forms.Label();
            this.munkaallomanyTextBox = new System.Windows.Forms.TextBox();
            this.datumLabel = new System.Windows.Forms.Label();
            this.datumTextBox = new System.Windows.Forms.TextBox();
            this.munkaszamLabel = new System.Windows.Forms.Label();
            this.munkaszamTextBox = new System.Windows.Forms.TextBox();
            this.megnevezesLabel = new System.Windows.Forms.Label();
            this.megnevezesTextBox = new System.Windows.Forms.TextBox();
            this.felmeroNeveLabel = new System.Windows.Forms.Label();
            this.felmeroNeveTextBox = new System.Windows.Forms.TextBox();
            this.vitelLabel = new System.Windows.Forms.Label();
            this.vitelTextBox = new System.Windows.Forms.TextBox();
            this.createButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // munkaallomanyLabel
            // 
            this.munkaallomanyLabel.AutoSize = true;
            this.munkaallomanyLabel.Location = new System.Drawing.Point(12, 15);
            this.munkaallomanyLabel.Name = "munkaallomanyLabel";
            this.munkaallomanyLabel.TabIndex = 0;
            this.munkaallomanyLabel.Text = "Munkaállomány:";
            // 
            // munkaallomanyTextBox
            // 
            this.munkaallomanyTextBox.Location = new System.Drawing.Point(130, 12);
            this.munkaallomanyTextBox.Name = "munkaallomanyTextBox";
            this.munkaallomanyTextBox.Size = new System.Drawing.Size(260, 20);
            this.munkaallomanyTextBox.TabIndex = 1;
            // 
            // datumLabel
            // 
            this.datumLabel.AutoSize = true;
            this.datumLabel.Location = new System.Drawing.Point(12, 43);
            this.datumLabel.Name = "datumLabel";
            this.datumLabel.TabIndex = 2;
            this.datumLabel.Text = "Dátum:";
            // 
            // datumTextBox
            // 
            this.datumTextBox.Location = new System.Drawing.Point(130, 40);
            this.datumTextBox.Name = "datumTextBox";
            this.datumTextBox.Size = new System.Drawing.Size(260, 20);
            this.datumTextBox.TabIndex = 3;
            // 
            // munkaszamLabel
            // 
            this.munkaszamLabel.AutoSize = true;
            this.munkaszamLabel.Location = new System.Drawing.Point(12, 71);
            this.munkaszamLabel.Name = "munkaszamLabel";
            this.munkaszamLabel.TabIndex = 4;
            this.munkaszamLabel.Text = "Munkaszám:";
            // 
            // munkaszamTextBox
            // 
            this.munkaszamTextBox.Location = new System.Drawing.Point(130, 68);
            this.munkaszamTextBox.Name = "munkaszamTextBox";
            this.munkaszamTextBox.Size = new System.Drawing.Size(260, 20);
            this.munkaszamTextBox.TabIndex = 5;
            // 
            // megnevezesLabel
            // 
            this.megnevezesLabel.AutoSize = true;
            this.megnevezesLabel.Location = new System.Drawing.Point(12, 99);
            this.megnevezesLabel.Name = "megnevezesLabel";
            this.megnevezesLabel.TabIndex = 6;
            this.megnevezesLabel.Text = "Megnevezés:";
            // 
            // megnevezesTextBox
            // 
            this.megnevezesTextBox.Location = new System.Drawing.Point(130, 96);
            this.megnevezesTextBox.Name = "megnevezesTextBox";
            this.megnevezesTextBox.Size = new System.Drawing.Size(260, 20);
            this.megnevezesTextBox.TabIndex = 7;
            // 
            // felmeroNeveLabel
            // 
            this.felmeroNeveLabel.AutoSize = true;
            this.felmeroNeveLabel.Location = new System.Drawing.Point(12, 127);
            this.felmeroNeveLabel.Name = "felmeroNeveLabel";
            this.felmeroNeveLabel.TabIndex = 8;
            this.felmeroNeveLabel.Text = "Felmérő:";
            // 
            // felmeroNeveTextBox
            // 
            this.felmeroNeveTextBox.Location = new System.Drawing.Point(130, 124);
            this.felmeroNeveTextBox.Name = "felmeroNeveTextBox";
            this.felmeroNeveTextBox.Size = new System.Drawing.Size(260, 20);
            this.felmeroNeveTextBox.TabIndex = 9;
            // 
            // vitelLabel
            // 
            this.vitelLabel.AutoSize = true;
            this.vitelLabel.Location = new System.Drawing.Point(12, 155);
            this.vitelLabel.Name = "vitelLabel";
            this.vitelLabel.TabIndex = 10;
            this.vitelLabel.Text = "VITEL licensz szám:";
            // 
            // vitelTextBox
            // 
            this.vitelTextBox.Location = new System.Drawing.Point(130, 152);
            this.vitelTextBox.Name = "vitelTextBox";
            this.vitelTextBox.Size = new System.Drawing.Size(260, 20);
            this.vitelTextBox.TabIndex = 11;
            // 
            // createButton
            // 
            this.createButton.Location = new System.Drawing.Point(170, 188);
            this.createButton.Name = "createButton";
            this.createButton.Size = new System.Drawing.Size(139, 23);
            this.createButton.TabIndex = 12;
            this.createButton.Text = "Jegyzőkönyv készítés";
            this.createButton.UseVisualStyleBackColor = true;
            this.createButton.Click += new System.EventHandler(this.createButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(315, 188);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 13;
            this.cancelButton.Text = "Mégsem";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // formGenOptions
            // 
            this.AcceptButton = this.createButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(404, 223);
            this.Controls.Add(this.munkaallomanyLabel);
            this.Controls.Add(this.munkaallomanyTextBox);
            this.Controls.Add(this.datumLabel);
            this.Controls.Add(this.datumTextBox);
            this.Controls.Add(this.munkaszamLabel);
            this.Controls.Add(this.munkaszamTextBox);
            this.Controls.Add(this.megnevezesLabel);
            this.Controls.Add(this.megnevezesTextBox);
            this.Controls.Add(this.felmeroNeveLabel);
            this.Controls.Add(this.felmeroNeveTextBox);
            this.Controls.Add(this.vitelLabel);
            this.Controls.Add(this.vitelTextBox);
            this.Controls.Add(this.createButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formGenOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Jegyzőkönyv adatai";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label munkaallomanyLabel;
        private System.Windows.Forms.TextBox munkaallomanyTextBox;
        private System.Windows.Forms.Label datumLabel;
        private System.Windows.Forms.TextBox datumTextBox;
        private System.Windows.Forms.Label munkaszamLabel;
        private System.Windows.Forms.TextBox munkaszamTextBox;
        private System.Windows.Forms.Label megnevezesLabel;
        private System.Windows.Forms.TextBox megnevezesTextBox;
        private System.Windows.Forms.Label felmeroNeveLabel;
        private System.Windows.Forms.TextBox felmeroNeveTextBox;
        private System.Windows.Forms.Label vitelLabel;
        private System.Windows.Forms.TextBox vitelTextBox;
        private System.Windows.Forms.Button createButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
