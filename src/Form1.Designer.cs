namespace GooTranslate2
{
    partial class Form1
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.touchCheckBox1 = new mirabyte.Mobile.TouchControls2.TouchCheckBox();
            this.touchPictureButton5 = new mirabyte.Mobile.TouchControls2.TouchPictureButton();
            this.touchPictureButton4 = new mirabyte.Mobile.TouchControls2.TouchPictureButton();
            this.label1 = new System.Windows.Forms.Label();
            this.touchPictureButton3 = new mirabyte.Mobile.TouchControls2.TouchPictureButton();
            this.touchPictureButton2 = new mirabyte.Mobile.TouchControls2.TouchPictureButton();
            this.touchPictureButton1 = new mirabyte.Mobile.TouchControls2.TouchPictureButton();
            this.touchTextBox1 = new mirabyte.Mobile.TouchControls2.TouchTextBox();
            this.touchListBox1 = new mirabyte.Mobile.TouchControls2.TouchListBox();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Exit";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Close Keyboard";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.touchCheckBox1);
            this.panel1.Controls.Add(this.touchPictureButton5);
            this.panel1.Controls.Add(this.touchPictureButton4);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.touchPictureButton3);
            this.panel1.Controls.Add(this.touchPictureButton2);
            this.panel1.Controls.Add(this.touchPictureButton1);
            this.panel1.Controls.Add(this.touchTextBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(480, 240);
            // 
            // touchCheckBox1
            // 
            this.touchCheckBox1.Checked = false;
            this.touchCheckBox1.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular);
            this.touchCheckBox1.ForeColor = System.Drawing.Color.Black;
            this.touchCheckBox1.ImageChecked = null;
            this.touchCheckBox1.ImageUnchecked = null;
            this.touchCheckBox1.Location = new System.Drawing.Point(46, 71);
            this.touchCheckBox1.Name = "touchCheckBox1";
            this.touchCheckBox1.Size = new System.Drawing.Size(406, 32);
            this.touchCheckBox1.SpaceLeft = 4;
            this.touchCheckBox1.TabIndex = 9;
            this.touchCheckBox1.Text = "Enable Instant Translation (alpha)";
            this.touchCheckBox1.Click += new System.EventHandler(this.touchCheckBox1_Click);
            // 
            // touchPictureButton5
            // 
            this.touchPictureButton5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("touchPictureButton5.BackgroundImage")));
            this.touchPictureButton5.Icon = null;
            this.touchPictureButton5.Location = new System.Drawing.Point(420, 120);
            this.touchPictureButton5.Name = "touchPictureButton5";
            this.touchPictureButton5.ShowBackgroundImage = true;
            this.touchPictureButton5.ShowIcon = true;
            this.touchPictureButton5.Size = new System.Drawing.Size(36, 36);
            this.touchPictureButton5.SpaceBottom = 4;
            this.touchPictureButton5.SpaceIcon = 2;
            this.touchPictureButton5.SpaceLeft = 4;
            this.touchPictureButton5.SpaceRight = 4;
            this.touchPictureButton5.SpaceTop = 4;
            this.touchPictureButton5.TabIndex = 7;
            this.touchPictureButton5.TextAlignmentH = System.Drawing.StringAlignment.Center;
            this.touchPictureButton5.TextAlignmentV = System.Drawing.StringAlignment.Center;
            this.touchPictureButton5.TransparentBackgroundImage = true;
            this.touchPictureButton5.Visible = false;
            // 
            // touchPictureButton4
            // 
            this.touchPictureButton4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("touchPictureButton4.BackgroundImage")));
            this.touchPictureButton4.Icon = null;
            this.touchPictureButton4.Location = new System.Drawing.Point(23, 120);
            this.touchPictureButton4.Name = "touchPictureButton4";
            this.touchPictureButton4.ShowBackgroundImage = true;
            this.touchPictureButton4.ShowIcon = true;
            this.touchPictureButton4.Size = new System.Drawing.Size(48, 48);
            this.touchPictureButton4.SpaceBottom = 4;
            this.touchPictureButton4.SpaceIcon = 2;
            this.touchPictureButton4.SpaceLeft = 4;
            this.touchPictureButton4.SpaceRight = 4;
            this.touchPictureButton4.SpaceTop = 4;
            this.touchPictureButton4.TabIndex = 6;
            this.touchPictureButton4.TextAlignmentH = System.Drawing.StringAlignment.Center;
            this.touchPictureButton4.TextAlignmentV = System.Drawing.StringAlignment.Center;
            this.touchPictureButton4.TransparentBackgroundImage = true;
            this.touchPictureButton4.Click += new System.EventHandler(this.touchPictureButton4_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(229, 127);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 27);
            this.label1.Text = ">";
            // 
            // touchPictureButton3
            // 
            this.touchPictureButton3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("touchPictureButton3.BackgroundImage")));
            this.touchPictureButton3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.touchPictureButton3.Icon = null;
            this.touchPictureButton3.Location = new System.Drawing.Point(258, 115);
            this.touchPictureButton3.Name = "touchPictureButton3";
            this.touchPictureButton3.ShowBackgroundImage = true;
            this.touchPictureButton3.ShowIcon = true;
            this.touchPictureButton3.Size = new System.Drawing.Size(147, 56);
            this.touchPictureButton3.SpaceBottom = 4;
            this.touchPictureButton3.SpaceIcon = 2;
            this.touchPictureButton3.SpaceLeft = 4;
            this.touchPictureButton3.SpaceRight = 4;
            this.touchPictureButton3.SpaceTop = 4;
            this.touchPictureButton3.TabIndex = 4;
            this.touchPictureButton3.Text = "Spanish";
            this.touchPictureButton3.TextAlignmentH = System.Drawing.StringAlignment.Center;
            this.touchPictureButton3.TextAlignmentV = System.Drawing.StringAlignment.Center;
            this.touchPictureButton3.TransparentBackgroundImage = true;
            this.touchPictureButton3.Click += new System.EventHandler(this.touchPictureButton3_Click);
            // 
            // touchPictureButton2
            // 
            this.touchPictureButton2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("touchPictureButton2.BackgroundImage")));
            this.touchPictureButton2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.touchPictureButton2.Icon = null;
            this.touchPictureButton2.Location = new System.Drawing.Point(77, 115);
            this.touchPictureButton2.Name = "touchPictureButton2";
            this.touchPictureButton2.ShowBackgroundImage = true;
            this.touchPictureButton2.ShowIcon = true;
            this.touchPictureButton2.Size = new System.Drawing.Size(147, 56);
            this.touchPictureButton2.SpaceBottom = 4;
            this.touchPictureButton2.SpaceIcon = 2;
            this.touchPictureButton2.SpaceLeft = 4;
            this.touchPictureButton2.SpaceRight = 4;
            this.touchPictureButton2.SpaceTop = 4;
            this.touchPictureButton2.TabIndex = 3;
            this.touchPictureButton2.Text = "English";
            this.touchPictureButton2.TextAlignmentH = System.Drawing.StringAlignment.Center;
            this.touchPictureButton2.TextAlignmentV = System.Drawing.StringAlignment.Center;
            this.touchPictureButton2.TransparentBackgroundImage = true;
            this.touchPictureButton2.Click += new System.EventHandler(this.touchPictureButton2_Click);
            // 
            // touchPictureButton1
            // 
            this.touchPictureButton1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("touchPictureButton1.BackgroundImage")));
            this.touchPictureButton1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.touchPictureButton1.Icon = null;
            this.touchPictureButton1.Location = new System.Drawing.Point(6, 177);
            this.touchPictureButton1.Name = "touchPictureButton1";
            this.touchPictureButton1.ShowBackgroundImage = true;
            this.touchPictureButton1.ShowIcon = true;
            this.touchPictureButton1.Size = new System.Drawing.Size(470, 56);
            this.touchPictureButton1.SpaceBottom = 4;
            this.touchPictureButton1.SpaceIcon = 2;
            this.touchPictureButton1.SpaceLeft = 4;
            this.touchPictureButton1.SpaceRight = 4;
            this.touchPictureButton1.SpaceTop = 4;
            this.touchPictureButton1.TabIndex = 2;
            this.touchPictureButton1.Text = "Translate";
            this.touchPictureButton1.TextAlignmentH = System.Drawing.StringAlignment.Center;
            this.touchPictureButton1.TextAlignmentV = System.Drawing.StringAlignment.Center;
            this.touchPictureButton1.TransparentBackgroundImage = true;
            this.touchPictureButton1.Click += new System.EventHandler(this.touchPictureButton1_Click);
            this.touchPictureButton1.LostFocus += new System.EventHandler(this.touchPictureButton1_LostFocus);
            // 
            // touchTextBox1
            // 
            this.touchTextBox1.AcceptReturn = false;
            this.touchTextBox1.AcceptTab = false;
            this.touchTextBox1.AutoBackColor = true;
            this.touchTextBox1.BackColor = System.Drawing.SystemColors.Window;
            this.touchTextBox1.ExtraButton1 = null;
            this.touchTextBox1.ExtraButton1Down = null;
            this.touchTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            this.touchTextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.touchTextBox1.HideSelection = true;
            this.touchTextBox1.Location = new System.Drawing.Point(29, 17);
            this.touchTextBox1.Multiline = false;
            this.touchTextBox1.Name = "touchTextBox1";
            this.touchTextBox1.PasswordChar = '\0';
            this.touchTextBox1.ReadOnly = false;
            this.touchTextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.touchTextBox1.Size = new System.Drawing.Size(423, 30);
            this.touchTextBox1.SkinBitmap = ((System.Drawing.Image)(resources.GetObject("touchTextBox1.SkinBitmap")));
            this.touchTextBox1.TabIndex = 0;
            this.touchTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.touchTextBox1.TextBoxBorderStyle = mirabyte.Mobile.TouchControls2.TextBoxBorderStyle.Sunken;
            this.touchTextBox1.TextBoxText = "";
            this.touchTextBox1.WordWrap = true;
            this.touchTextBox1.Click += new System.EventHandler(this.touchTextBox1_Click);
            this.touchTextBox1.TextBoxTextChanged += new System.EventHandler(this.touchTextBox1_TextBoxTextChanged);
            this.touchTextBox1.GotFocus += new System.EventHandler(this.touchTextBox1_GotFocus);
            // 
            // touchListBox1
            // 
            this.touchListBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.touchListBox1.CacheDistance = 1000;
            this.touchListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.touchListBox1.Location = new System.Drawing.Point(0, 240);
            this.touchListBox1.Name = "touchListBox1";
            this.touchListBox1.ScrollBarColor = System.Drawing.Color.Gray;
            this.touchListBox1.SelectedIndex = -1;
            this.touchListBox1.SelectionTimerInterval = 200;
            this.touchListBox1.Size = new System.Drawing.Size(480, 296);
            this.touchListBox1.TabIndex = 1;
            this.touchListBox1.UseCache = true;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(480, 536);
            this.Controls.Add(this.touchListBox1);
            this.Controls.Add(this.panel1);
            this.Location = new System.Drawing.Point(0, 52);
            this.Menu = this.mainMenu1;
            this.Name = "Form1";
            this.Text = "Anuvadak";
            this.Load += new System.EventHandler(Form1_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Panel panel1;
        private mirabyte.Mobile.TouchControls2.TouchTextBox touchTextBox1;
        private mirabyte.Mobile.TouchControls2.TouchPictureButton touchPictureButton1;
        private System.Windows.Forms.Label label1;
        private mirabyte.Mobile.TouchControls2.TouchPictureButton touchPictureButton3;
        private mirabyte.Mobile.TouchControls2.TouchPictureButton touchPictureButton2;
        private mirabyte.Mobile.TouchControls2.TouchPictureButton touchPictureButton4;
        private mirabyte.Mobile.TouchControls2.TouchListBox touchListBox1;
        private mirabyte.Mobile.TouchControls2.TouchPictureButton touchPictureButton5;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem1;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private mirabyte.Mobile.TouchControls2.TouchCheckBox touchCheckBox1;
    }
}
