namespace Mitetia
{
    partial class PacketCompile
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PacketCompile));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemSave = new System.Windows.Forms.MenuItem();
            this.menuItemCancel = new System.Windows.Forms.MenuItem();
            this.labelnote = new System.Windows.Forms.Label();
            this.labelnumber = new System.Windows.Forms.Label();
            this.loadEvent = new System.Windows.Forms.CheckBox();
            this.txtp0 = new System.Windows.Forms.TextBox();
            this.radiop0 = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.note = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panelAppend = new System.Windows.Forms.Panel();
            this.datep0 = new System.Windows.Forms.DateTimePicker();
            this.panelButtonbar = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.btnCancel = new mirabyte.Mobile.TouchControls.TouchPictureButton();
            this.btnSave = new mirabyte.Mobile.TouchControls.TouchPictureButton();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panelAdv = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.checkp0 = new System.Windows.Forms.CheckBox();
            this.btnBarcodeNote = new mirabyte.Mobile.TouchControls.TouchPictureButton();
            this.panel9 = new System.Windows.Forms.Panel();
            this.number = new System.Windows.Forms.TextBox();
            this.btnBarcodeNumber = new mirabyte.Mobile.TouchControls.TouchPictureButton();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelButtonbar.SuspendLayout();
            this.panel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemSave);
            this.mainMenu1.MenuItems.Add(this.menuItemCancel);
            // 
            // menuItemSave
            // 
            this.menuItemSave.Text = "Save";
            this.menuItemSave.Click += new System.EventHandler(this.menuItemSave_Click);
            // 
            // menuItemCancel
            // 
            this.menuItemCancel.Text = "Cancel";
            this.menuItemCancel.Click += new System.EventHandler(this.menuItemCancel_Click);
            // 
            // labelnote
            // 
            this.labelnote.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelnote.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelnote.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelnote.Location = new System.Drawing.Point(0, 0);
            this.labelnote.Name = "labelnote";
            this.labelnote.Size = new System.Drawing.Size(240, 20);
            this.labelnote.Text = "note";
            // 
            // labelnumber
            // 
            this.labelnumber.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelnumber.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelnumber.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelnumber.Location = new System.Drawing.Point(0, 0);
            this.labelnumber.Name = "labelnumber";
            this.labelnumber.Size = new System.Drawing.Size(240, 40);
            this.labelnumber.Text = "number";
            // 
            // loadEvent
            // 
            this.loadEvent.Dock = System.Windows.Forms.DockStyle.Top;
            this.loadEvent.Location = new System.Drawing.Point(0, 0);
            this.loadEvent.Name = "loadEvent";
            this.loadEvent.Size = new System.Drawing.Size(240, 26);
            this.loadEvent.TabIndex = 5;
            this.loadEvent.Text = "loadEvent";
            // 
            // txtp0
            // 
            this.txtp0.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtp0.Location = new System.Drawing.Point(0, 0);
            this.txtp0.Name = "txtp0";
            this.txtp0.Size = new System.Drawing.Size(227, 21);
            this.txtp0.TabIndex = 6;
            this.txtp0.Visible = false;
            this.txtp0.GotFocus += new System.EventHandler(this.txtp0_GotFocus);
            this.txtp0.LostFocus += new System.EventHandler(this.txtp0_LostFocus);
            // 
            // radiop0
            // 
            this.radiop0.Dock = System.Windows.Forms.DockStyle.Top;
            this.radiop0.Location = new System.Drawing.Point(0, 22);
            this.radiop0.Name = "radiop0";
            this.radiop0.Size = new System.Drawing.Size(227, 22);
            this.radiop0.TabIndex = 8;
            this.radiop0.Visible = false;
            this.radiop0.SelectedValueChanged += new System.EventHandler(this.radiop0_SelectedValueChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.labelnote);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 42);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnBarcodeNote);
            this.panel4.Controls.Add(this.note);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 21);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(240, 21);
            // 
            // note
            // 
            this.note.Dock = System.Windows.Forms.DockStyle.Fill;
            this.note.Location = new System.Drawing.Point(0, 0);
            this.note.MaxLength = 50;
            this.note.Name = "note";
            this.note.Size = new System.Drawing.Size(202, 21);
            this.note.TabIndex = 1;
            this.note.GotFocus += new System.EventHandler(this.note_GotFocus);
            this.note.LostFocus += new System.EventHandler(this.note_LostFocus);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel9);
            this.panel2.Controls.Add(this.labelnumber);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 62);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.loadEvent);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 104);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(240, 26);
            // 
            // panelAppend
            // 
            this.panelAppend.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAppend.Location = new System.Drawing.Point(0, 130);
            this.panelAppend.Name = "panelAppend";
            this.panelAppend.Size = new System.Drawing.Size(240, 50);
            // 
            // datep0
            // 
            this.datep0.CustomFormat = global::Mitetia.Properties.Resources.label_dialog_ask;
            this.datep0.Dock = System.Windows.Forms.DockStyle.Top;
            this.datep0.Location = new System.Drawing.Point(0, 0);
            this.datep0.MaxDate = new System.DateTime(2020, 12, 31, 0, 0, 0, 0);
            this.datep0.MinDate = new System.DateTime(2010, 1, 1, 0, 0, 0, 0);
            this.datep0.Name = "datep0";
            this.datep0.Size = new System.Drawing.Size(227, 22);
            this.datep0.TabIndex = 12;
            this.datep0.Visible = false;
            // 
            // panelButtonbar
            // 
            this.panelButtonbar.Controls.Add(this.panel8);
            this.panelButtonbar.Controls.Add(this.btnCancel);
            this.panelButtonbar.Controls.Add(this.btnSave);
            this.panelButtonbar.Controls.Add(this.panel6);
            this.panelButtonbar.Controls.Add(this.panel5);
            this.panelButtonbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonbar.Location = new System.Drawing.Point(0, 180);
            this.panelButtonbar.Name = "panelButtonbar";
            this.panelButtonbar.Size = new System.Drawing.Size(240, 30);
            // 
            // panel8
            // 
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(115, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(10, 30);
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Icon = null;
            this.btnCancel.LicenseKey = "YOUR-LICENSE-KEY";
            this.btnCancel.Location = new System.Drawing.Point(125, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ShowBackgroundImage = true;
            this.btnCancel.ShowIcon = true;
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.SpaceBottom = 2;
            this.btnCancel.SpaceIcon = 2;
            this.btnCancel.SpaceLeft = 4;
            this.btnCancel.SpaceRight = 4;
            this.btnCancel.SpaceTop = 4;
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAlignmentH = System.Drawing.StringAlignment.Center;
            this.btnCancel.TextAlignmentV = System.Drawing.StringAlignment.Center;
            this.btnCancel.TransparentBackgroundImage = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSave.BackgroundImage")));
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnSave.Icon = null;
            this.btnSave.LicenseKey = "YOUR-LICENSE-KEY";
            this.btnSave.Location = new System.Drawing.Point(15, 0);
            this.btnSave.Name = "btnSave";
            this.btnSave.ShowBackgroundImage = true;
            this.btnSave.ShowIcon = true;
            this.btnSave.Size = new System.Drawing.Size(100, 30);
            this.btnSave.SpaceBottom = 2;
            this.btnSave.SpaceIcon = 2;
            this.btnSave.SpaceLeft = 4;
            this.btnSave.SpaceRight = 4;
            this.btnSave.SpaceTop = 4;
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.TextAlignmentH = System.Drawing.StringAlignment.Center;
            this.btnSave.TextAlignmentV = System.Drawing.StringAlignment.Center;
            this.btnSave.TransparentBackgroundImage = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panel6
            // 
            this.panel6.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel6.Location = new System.Drawing.Point(225, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(15, 30);
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(15, 30);
            // 
            // panelAdv
            // 
            this.panelAdv.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelAdv.Location = new System.Drawing.Point(0, 226);
            this.panelAdv.Name = "panelAdv";
            this.panelAdv.Size = new System.Drawing.Size(240, 42);
            // 
            // panel7
            // 
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 210);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(240, 10);
            // 
            // checkp0
            // 
            this.checkp0.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkp0.Location = new System.Drawing.Point(0, 0);
            this.checkp0.Name = "checkp0";
            this.checkp0.Size = new System.Drawing.Size(227, 26);
            this.checkp0.TabIndex = 13;
            this.checkp0.Visible = false;
            // 
            // btnBarcodeNote
            // 
            this.btnBarcodeNote.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBarcodeNote.BackgroundImage")));
            this.btnBarcodeNote.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnBarcodeNote.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnBarcodeNote.Icon = ((System.Drawing.Image)(resources.GetObject("btnBarcodeNote.Icon")));
            this.btnBarcodeNote.LicenseKey = "YOUR-LICENSE-KEY";
            this.btnBarcodeNote.Location = new System.Drawing.Point(208, 0);
            this.btnBarcodeNote.Name = "btnBarcodeNote";
            this.btnBarcodeNote.ShowBackgroundImage = false;
            this.btnBarcodeNote.ShowIcon = true;
            this.btnBarcodeNote.Size = new System.Drawing.Size(32, 21);
            this.btnBarcodeNote.SpaceBottom = 2;
            this.btnBarcodeNote.SpaceIcon = 2;
            this.btnBarcodeNote.SpaceLeft = 4;
            this.btnBarcodeNote.SpaceRight = 4;
            this.btnBarcodeNote.SpaceTop = 4;
            this.btnBarcodeNote.TabIndex = 3;
            this.btnBarcodeNote.TextAlignmentH = System.Drawing.StringAlignment.Center;
            this.btnBarcodeNote.TextAlignmentV = System.Drawing.StringAlignment.Center;
            this.btnBarcodeNote.TransparentBackgroundImage = true;
            this.btnBarcodeNote.Visible = false;
            this.btnBarcodeNote.Click += new System.EventHandler(this.btnBarcodeNote_Click);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.btnBarcodeNumber);
            this.panel9.Controls.Add(this.number);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel9.Location = new System.Drawing.Point(0, 41);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(240, 21);
            // 
            // number
            // 
            this.number.Dock = System.Windows.Forms.DockStyle.Fill;
            this.number.Location = new System.Drawing.Point(0, 0);
            this.number.MaxLength = 40;
            this.number.Name = "number";
            this.number.Size = new System.Drawing.Size(202, 21);
            this.number.TabIndex = 4;
            this.number.GotFocus += new System.EventHandler(this.number_GotFocus);
            this.number.LostFocus += new System.EventHandler(this.number_LostFocus);
            // 
            // btnBarcodeNumber
            // 
            this.btnBarcodeNumber.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBarcodeNumber.BackgroundImage")));
            this.btnBarcodeNumber.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnBarcodeNumber.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnBarcodeNumber.Icon = ((System.Drawing.Image)(resources.GetObject("btnBarcodeNumber.Icon")));
            this.btnBarcodeNumber.LicenseKey = "YOUR-LICENSE-KEY";
            this.btnBarcodeNumber.Location = new System.Drawing.Point(208, 0);
            this.btnBarcodeNumber.Name = "btnBarcodeNumber";
            this.btnBarcodeNumber.ShowBackgroundImage = false;
            this.btnBarcodeNumber.ShowIcon = true;
            this.btnBarcodeNumber.Size = new System.Drawing.Size(32, 21);
            this.btnBarcodeNumber.SpaceBottom = 2;
            this.btnBarcodeNumber.SpaceIcon = 2;
            this.btnBarcodeNumber.SpaceLeft = 4;
            this.btnBarcodeNumber.SpaceRight = 4;
            this.btnBarcodeNumber.SpaceTop = 4;
            this.btnBarcodeNumber.TabIndex = 5;
            this.btnBarcodeNumber.TextAlignmentH = System.Drawing.StringAlignment.Center;
            this.btnBarcodeNumber.TextAlignmentV = System.Drawing.StringAlignment.Center;
            this.btnBarcodeNumber.TransparentBackgroundImage = true;
            this.btnBarcodeNumber.Visible = false;
            this.btnBarcodeNumber.Click += new System.EventHandler(this.btnBarcodeNumber_Click);
            // 
            // PacketCompile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panelAdv);
            this.Controls.Add(this.panelButtonbar);
            this.Controls.Add(this.panelAppend);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Menu = this.mainMenu1;
            this.Name = "PacketCompile";
            this.Text = "PacketCompile";
            this.Load += new System.EventHandler(this.PacketCompile_Load);
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panelButtonbar.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label labelnote;
        private System.Windows.Forms.Label labelnumber;
        private System.Windows.Forms.MenuItem menuItemSave;
        private System.Windows.Forms.MenuItem menuItemCancel;
        private System.Windows.Forms.CheckBox loadEvent;
        private System.Windows.Forms.TextBox txtp0;
        private System.Windows.Forms.ComboBox radiop0;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panelAppend;
        private System.Windows.Forms.Panel panelButtonbar;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private mirabyte.Mobile.TouchControls.TouchPictureButton btnSave;
        private mirabyte.Mobile.TouchControls.TouchPictureButton btnCancel;
        private System.Windows.Forms.DateTimePicker datep0;
        private System.Windows.Forms.Panel panelAdv;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.CheckBox checkp0;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TextBox note;
        private mirabyte.Mobile.TouchControls.TouchPictureButton btnBarcodeNote;
        private System.Windows.Forms.Panel panel9;
        private mirabyte.Mobile.TouchControls.TouchPictureButton btnBarcodeNumber;
        private System.Windows.Forms.TextBox number;
    }
}
