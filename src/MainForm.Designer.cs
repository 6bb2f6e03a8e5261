using System.Windows.Forms;

namespace VMShortcut
{
    partial class MainForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.chkFull = new System.Windows.Forms.CheckBox();
            this.cmdMake = new System.Windows.Forms.Button();
            this.lvList = new System.Windows.Forms.ListView();
            this.Display = new System.Windows.Forms.ColumnHeader();
            this.FileName = new System.Windows.Forms.ColumnHeader();
            this.cmdAbout = new System.Windows.Forms.Button();
            this.cmdHelp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkFull
            // 
            this.chkFull.AutoSize = true;
            this.chkFull.Location = new System.Drawing.Point(340, 300);
            this.chkFull.Name = "chkFull";
            this.chkFull.Size = new System.Drawing.Size(248, 16);
            this.chkFull.TabIndex = 2;
            this.chkFull.Text = "VMware Playerをフルスクリーン表示で起動する";
            this.chkFull.UseVisualStyleBackColor = true;
            // 
            // cmdMake
            // 
            this.cmdMake.Location = new System.Drawing.Point(600, 296);
            this.cmdMake.Name = "cmdMake";
            this.cmdMake.Size = new System.Drawing.Size(147, 23);
            this.cmdMake.TabIndex = 3;
            this.cmdMake.Text = "ショートカットを作成";
            this.cmdMake.UseVisualStyleBackColor = true;
            this.cmdMake.Click += new System.EventHandler(this.cmdMake_Click);
            // 
            // lvList
            // 
            this.lvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Display,
            this.FileName});
            this.lvList.FullRowSelect = true;
            this.lvList.Location = new System.Drawing.Point(12, 12);
            this.lvList.MultiSelect = false;
            this.lvList.Name = "lvList";
            this.lvList.Size = new System.Drawing.Size(736, 276);
            this.lvList.TabIndex = 4;
            this.lvList.UseCompatibleStateImageBehavior = false;
            this.lvList.View = System.Windows.Forms.View.Details;
            this.lvList.DoubleClick += new System.EventHandler(this.lvList_DoubleClick);
            // 
            // Display
            // 
            this.Display.Text = "仮想マシン";
            this.Display.Width = 200;
            // 
            // FileName
            // 
            this.FileName.Text = "ファイル名";
            this.FileName.Width = 520;
            // 
            // cmdAbout
            // 
            this.cmdAbout.Location = new System.Drawing.Point(12, 296);
            this.cmdAbout.Name = "cmdAbout";
            this.cmdAbout.Size = new System.Drawing.Size(116, 23);
            this.cmdAbout.TabIndex = 5;
            this.cmdAbout.Text = "バージョン情報";
            this.cmdAbout.UseVisualStyleBackColor = true;
            this.cmdAbout.Click += new System.EventHandler(this.cmdAbout_Click);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(136, 296);
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.Size = new System.Drawing.Size(116, 23);
            this.cmdHelp.TabIndex = 6;
            this.cmdHelp.Text = "使い方の説明";
            this.cmdHelp.UseVisualStyleBackColor = true;
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 336);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.cmdAbout);
            this.Controls.Add(this.lvList);
            this.Controls.Add(this.cmdMake);
            this.Controls.Add(this.chkFull);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VMware Player ゲストOS用ショートカット作成Tool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CheckBox chkFull;
        private Button cmdMake;
        private ListView lvList;
        private ColumnHeader Display;
        private ColumnHeader FileName;
        private Button cmdAbout;
        private Button cmdHelp;
    }
}
