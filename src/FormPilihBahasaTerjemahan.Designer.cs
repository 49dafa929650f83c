namespace Quran_Elvitro_In_PPT
{
    partial class FormPilihBahasaTerjemahan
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPilihBahasaTerjemahan));
            this.labelInfo = new System.Windows.Forms.Label();
            this.btnTutup = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelProgress = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.listViewBahasa = new System.Windows.Forms.ListView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.BtnHapusBahasa = new System.Windows.Forms.Button();
            this.listViewBahasaTerpasang = new System.Windows.Forms.ListView();
            this.panelLoading = new System.Windows.Forms.Panel();
            this.labelLoading = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panelLoading.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInfo.Location = new System.Drawing.Point(15, 345);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(266, 22);
            this.labelInfo.TabIndex = 2;
            this.labelInfo.Text = "Jumlah bahasa terjemahan baru";
            // 
            // btnTutup
            // 
            this.btnTutup.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTutup.Location = new System.Drawing.Point(546, 503);
            this.btnTutup.Name = "btnTutup";
            this.btnTutup.Size = new System.Drawing.Size(148, 49);
            this.btnTutup.TabIndex = 3;
            this.btnTutup.Text = "Tutup";
            this.btnTutup.UseVisualStyleBackColor = true;
            this.btnTutup.Click += new System.EventHandler(this.BtnTutup_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Enabled = false;
            this.btnDownload.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDownload.Location = new System.Drawing.Point(927, 353);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(205, 49);
            this.btnDownload.TabIndex = 4;
            this.btnDownload.Text = "Unduh";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.BtnDownload_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(19, 405);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(508, 20);
            this.progressBar.Step = 1;
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 5;
            this.progressBar.Visible = false;
            // 
            // labelProgress
            // 
            this.labelProgress.AutoSize = true;
            this.labelProgress.Location = new System.Drawing.Point(15, 382);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(125, 20);
            this.labelProgress.TabIndex = 6;
            this.labelProgress.Text = "status download";
            this.labelProgress.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(9, 32);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.ShowToolTips = true;
            this.tabControl1.Size = new System.Drawing.Size(1201, 461);
            this.tabControl1.TabIndex = 7;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnDownload);
            this.tabPage1.Controls.Add(this.progressBar);
            this.tabPage1.Controls.Add(this.labelProgress);
            this.tabPage1.Controls.Add(this.labelInfo);
            this.tabPage1.Controls.Add(this.listViewBahasa);
            this.tabPage1.Location = new System.Drawing.Point(4, 32);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1193, 425);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Terjemahan bahasa daerah yang tersedia di server";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // listViewBahasa
            // 
            this.listViewBahasa.CheckBoxes = true;
            this.listViewBahasa.HideSelection = false;
            this.listViewBahasa.Location = new System.Drawing.Point(6, 6);
            this.listViewBahasa.Name = "listViewBahasa";
            this.listViewBahasa.Size = new System.Drawing.Size(1191, 333);
            this.listViewBahasa.TabIndex = 2;
            this.listViewBahasa.UseCompatibleStateImageBehavior = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.BtnHapusBahasa);
            this.tabPage2.Controls.Add(this.listViewBahasaTerpasang);
            this.tabPage2.Location = new System.Drawing.Point(4, 32);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1193, 425);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Terjemahan bahasa daerah yang sudah terpasang";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(577, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(592, 60);
            this.label1.TabIndex = 2;
            this.label1.Text = "Terjemahan yang ada pada daftar adalah terjemahan selain bahasa Indonesia edisi tahun 2002 dan 2019. Terjemahan selain bahasa Indonesia dapat dihapus atau ditambah.";
            // 
            // BtnHapusBahasa
            // 
            this.BtnHapusBahasa.Enabled = false;
            this.BtnHapusBahasa.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnHapusBahasa.Location = new System.Drawing.Point(154, 348);
            this.BtnHapusBahasa.Name = "BtnHapusBahasa";
            this.BtnHapusBahasa.Size = new System.Drawing.Size(223, 50);
            this.BtnHapusBahasa.TabIndex = 1;
            this.BtnHapusBahasa.Text = "Hapus";
            this.BtnHapusBahasa.UseVisualStyleBackColor = true;
            this.BtnHapusBahasa.Click += new System.EventHandler(this.BtnHapusBahasa_Click);
            // 
            // listViewBahasaTerpasang
            // 
            this.listViewBahasaTerpasang.HideSelection = false;
            this.listViewBahasaTerpasang.Location = new System.Drawing.Point(14, 11);
            this.listViewBahasaTerpasang.Name = "listViewBahasaTerpasang";
            this.listViewBahasaTerpasang.Size = new System.Drawing.Size(545, 312);
            this.listViewBahasaTerpasang.TabIndex = 0;
            this.listViewBahasaTerpasang.UseCompatibleStateImageBehavior = false;
            // 
            // panelLoading
            // 
            this.panelLoading.Controls.Add(this.labelLoading);
            this.panelLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLoading.Location = new System.Drawing.Point(0, 0);
            this.panelLoading.Name = "panelLoading";
            this.panelLoading.Size = new System.Drawing.Size(1222, 568);
            this.panelLoading.TabIndex = 9;
            // 
            // labelLoading
            // 
            this.labelLoading.AutoSize = true;
            this.labelLoading.Location = new System.Drawing.Point(468, 234);
            this.labelLoading.Name = "labelLoading";
            this.labelLoading.Size = new System.Drawing.Size(72, 20);
            this.labelLoading.TabIndex = 8;
            this.labelLoading.Text = ".. loading";
            this.labelLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormPilihBahasaTerjemahan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1222, 568);
            this.Controls.Add(this.panelLoading);
            this.Controls.Add(this.btnTutup);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormPilihBahasaTerjemahan";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pilih Bahasa Terjemahan";
            this.Load += new System.EventHandler(this.FormPilihBahasaTerjemahan_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.panelLoading.ResumeLayout(false);
            this.panelLoading.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Button btnTutup;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelProgress;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ListView listViewBahasa;
        private System.Windows.Forms.Button BtnHapusBahasa;
        private System.Windows.Forms.ListView listViewBahasaTerpasang;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelLoading;
        private System.Windows.Forms.Label labelLoading;
    }
}
