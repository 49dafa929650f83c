namespace Quran_Elvitro_In_PPT
{
    partial class SearchTaskPane
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton RbTextAyat;
        private System.Windows.Forms.RadioButton RbTextTerjemah;
        private System.Windows.Forms.ComboBox comboBoxTerjemah;
        private System.Windows.Forms.TextBox TbKeyWord;
        private System.Windows.Forms.Button BtSearch;
        private System.Windows.Forms.Button BtKeyboardArabic;
        private System.Windows.Forms.Label labelResult;
        private System.Windows.Forms.ListBox ListBoxFoundSurah;
        private System.Windows.Forms.RichTextBox richTextBoxResult;
        private System.Windows.Forms.Label LabelAyatTerjemah;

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            RbTextAyat = new System.Windows.Forms.RadioButton();
            RbTextTerjemah = new System.Windows.Forms.RadioButton();
            comboBoxTerjemah = new System.Windows.Forms.ComboBox();
            TbKeyWord = new System.Windows.Forms.TextBox();
            BtSearch = new System.Windows.Forms.Button();
            labelResult = new System.Windows.Forms.Label();
            ListBoxFoundSurah = new System.Windows.Forms.ListBox();
            BtKeyboardArabic = new System.Windows.Forms.Button();
            richTextBoxResult = new System.Windows.Forms.RichTextBox();
            LabelAyatTerjemah = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // RbTextAyat
            // 
            RbTextAyat.AutoSize = true;
            RbTextAyat.Checked = true;
            RbTextAyat.Font = new System.Drawing.Font("LPMQ Isep Misbah", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            RbTextAyat.Location = new System.Drawing.Point(14, 5);
            RbTextAyat.Name = "RbTextAyat";
            RbTextAyat.Size = new System.Drawing.Size(127, 45);
            RbTextAyat.TabIndex = 0;
            RbTextAyat.TabStop = true;
            RbTextAyat.Text = "القران الكريم";
            RbTextAyat.UseVisualStyleBackColor = true;
            RbTextAyat.CheckedChanged += RbTextAyat_CheckedChanged;
            RbTextAyat.MouseClick += RbTextAyat_MouseClick;
            // 
            // RbTextTerjemah
            // 
            RbTextTerjemah.AutoSize = true;
            RbTextTerjemah.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            RbTextTerjemah.ForeColor = System.Drawing.SystemColors.Window;
            RbTextTerjemah.Location = new System.Drawing.Point(166, 17);
            RbTextTerjemah.Name = "RbTextTerjemah";
            RbTextTerjemah.Size = new System.Drawing.Size(131, 26);
            RbTextTerjemah.TabIndex = 1;
            RbTextTerjemah.Text = "Terjemahan";
            RbTextTerjemah.UseVisualStyleBackColor = true;
            RbTextTerjemah.CheckedChanged += RbTextTerjemah_CheckedChanged;
            RbTextTerjemah.MouseClick += RbTextTerjemah_MouseClick;
            // 
            // comboBoxTerjemah
            // 
            comboBoxTerjemah.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            comboBoxTerjemah.BackColor = System.Drawing.SystemColors.ControlLight;
            comboBoxTerjemah.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            comboBoxTerjemah.FormattingEnabled = true;
            comboBoxTerjemah.Location = new System.Drawing.Point(14, 73);
            comboBoxTerjemah.Name = "comboBoxTerjemah";
            comboBoxTerjemah.Size = new System.Drawing.Size(298, 30);
            comboBoxTerjemah.TabIndex = 0;
            comboBoxTerjemah.SelectedIndexChanged += comboBoxTerjemah_SelectedIndexChanged;
            // 
            // TbKeyWord
            // 
            TbKeyWord.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            TbKeyWord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            TbKeyWord.Cursor = System.Windows.Forms.Cursors.Default;
            TbKeyWord.Font = new System.Drawing.Font("LPMQ Isep Misbah", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            TbKeyWord.Location = new System.Drawing.Point(14, 130);
            TbKeyWord.Name = "TbKeyWord";
            TbKeyWord.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            TbKeyWord.Size = new System.Drawing.Size(298, 62);
            TbKeyWord.TabIndex = 3;
            // 
            // BtSearch
            // 
            BtSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            BtSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            BtSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            BtSearch.Location = new System.Drawing.Point(183, 205);
            BtSearch.Name = "BtSearch";
            BtSearch.Size = new System.Drawing.Size(129, 50);
            BtSearch.TabIndex = 4;
            BtSearch.Text = "Cari";
            BtSearch.UseVisualStyleBackColor = true;
            BtSearch.Click += BtSearch_Click;
            // 
            // labelResult
            // 
            labelResult.AutoSize = true;
            labelResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelResult.Location = new System.Drawing.Point(14, 285);
            labelResult.Name = "labelResult";
            labelResult.Size = new System.Drawing.Size(0, 22);
            labelResult.TabIndex = 6;
            // 
            // ListBoxFoundSurah
            // 
            ListBoxFoundSurah.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ListBoxFoundSurah.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ListBoxFoundSurah.FormattingEnabled = true;
            ListBoxFoundSurah.ItemHeight = 22;
            ListBoxFoundSurah.Location = new System.Drawing.Point(15, 319);
            ListBoxFoundSurah.Name = "ListBoxFoundSurah";
            ListBoxFoundSurah.Size = new System.Drawing.Size(298, 224);
            ListBoxFoundSurah.TabIndex = 7;
            ListBoxFoundSurah.SelectedIndexChanged += ListBoxFoundSurah_SelectedIndexChanged;
            // 
            // BtKeyboardArabic
            // 
            BtKeyboardArabic.BackgroundImage = Quran_Elvitro_In_PPT.Properties.Resources.keyboard;
            BtKeyboardArabic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            BtKeyboardArabic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            BtKeyboardArabic.Location = new System.Drawing.Point(16, 204);
            BtKeyboardArabic.Name = "BtKeyboardArabic";
            BtKeyboardArabic.Size = new System.Drawing.Size(129, 48);
            BtKeyboardArabic.TabIndex = 5;
            BtKeyboardArabic.UseVisualStyleBackColor = true;
            BtKeyboardArabic.Click += BtKeyboardArabic_Click;
            // 
            // richTextBoxResult
            // 
            richTextBoxResult.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            richTextBoxResult.BackColor = System.Drawing.SystemColors.Window;
            richTextBoxResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            richTextBoxResult.Location = new System.Drawing.Point(16, 577);
            richTextBoxResult.Name = "richTextBoxResult";
            richTextBoxResult.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            richTextBoxResult.Size = new System.Drawing.Size(298, 274);
            richTextBoxResult.TabIndex = 9;
            richTextBoxResult.Text = "";
            // 
            // LabelAyatTerjemah
            // 
            LabelAyatTerjemah.AutoSize = true;
            LabelAyatTerjemah.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            LabelAyatTerjemah.Location = new System.Drawing.Point(14, 551);
            LabelAyatTerjemah.Name = "LabelAyatTerjemah";
            LabelAyatTerjemah.Size = new System.Drawing.Size(89, 22);
            LabelAyatTerjemah.TabIndex = 10;
            LabelAyatTerjemah.Text = "Teks ayat";
            LabelAyatTerjemah.Visible = false;
            // 
            // SearchTaskPane
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Desktop;
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Controls.Add(LabelAyatTerjemah);
            Controls.Add(richTextBoxResult);
            Controls.Add(ListBoxFoundSurah);
            Controls.Add(labelResult);
            Controls.Add(BtKeyboardArabic);
            Controls.Add(BtSearch);
            Controls.Add(TbKeyWord);
            Controls.Add(comboBoxTerjemah);
            Controls.Add(RbTextTerjemah);
            Controls.Add(RbTextAyat);
            ForeColor = System.Drawing.SystemColors.Window;
            Name = "SearchTaskPane";
            Padding = new System.Windows.Forms.Padding(2);
            Size = new System.Drawing.Size(330, 862);
            Load += SearchTaskPane_Load_1;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
