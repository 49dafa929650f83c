/*
 * Builds an on-screen Arabic letter keyboard in the constructor: a right-to-left flow of letter
 * buttons, an input box and a column of command buttons. Letter keys and the space key go through
 * InsertChar, which inserts at the caret and moves the caret past the inserted text. The delete
 * key goes through DeleteChar, which removes the character before the caret, and the clear key
 * empties the box. The send key copies the typed text into TargetTextBox when a caller has set it,
 * and then closes the form.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Quran_Elvitro_In_PPT
{
    public class FormKeyboard : Form
    {
        private readonly TextBox txtInput;
        private readonly FlowLayoutPanel panelLetters;
        private readonly Button btnSpace;
        private readonly Button btnDelete;
        private readonly Button btnClear;
        private readonly Button btnSend;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Box that receives the typed text when the send key is pressed; it may stay null, and
        /// then the text is dropped on close.
        /// </summary>
        public TextBox TargetTextBox { get; set; }

        public FormKeyboard()
        {
            Size = new Size(878, 440);
            Text = "Keyboard Huruf Arab";
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;

            // Daftar huruf Arab
            var letters = new string[]
            {
                "ا","ب","ت","ث","ج","ح","خ","د","ذ","ر","ز","س","ش","ص","ض","ط","ظ","ع","غ","ف","ق","ك","ل","م","ن","ه","لا","و","ء","ي","ى","ة","أ","ؤ","ئ"
            };

            panelLetters = new FlowLayoutPanel
            {
                Dock = DockStyle.Top,
                AutoSize = true,
                FlowDirection = FlowDirection.RightToLeft
            };
            // Letter buttons flow right to left, so the first letter in the array sits at the
            // right edge, as Arabic is read.
            Controls.Add(panelLetters);

            // Tambahkan tombol huruf
            foreach (var ch in letters)
            {
                var btn = new Button
                {
                    Text = ch,
                    Font = new Font("Calibri", 15, FontStyle.Bold),
                    AutoSize = true
                };
                // Each iteration of the foreach gets a fresh ch, so each button inserts its own
                // letter. The two-character key لا inserts both characters at once.
                btn.Click += (s, e) => InsertChar(ch);

                panelLetters.Controls.Add(btn);
            }

            // A 6-pixel spacer that separates the letter panel from the input box once both are
            // docked to the top.
            Panel panelSpasi = new Panel { Height = 6, Dock = DockStyle.Top };
            

            txtInput = new TextBox
            {
                RightToLeft = RightToLeft.Yes,
                Dock = DockStyle.Top,
                Height = 40,
                BackColor = Color.AliceBlue,
                Font = new Font("LPMQ Isep Misbah", 16)
            };
            // Top-docked controls stack from the last one added, so the spacer goes in before the
            // input box to land between it and the letters.
            Controls.Add(panelSpasi);
            Controls.Add(txtInput);

            FlowLayoutPanel panelSpesialKeys = new FlowLayoutPanel
            {
                Dock = DockStyle.Right,
                AutoSize = true,
                Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold)
            };
            Controls.Add(panelSpesialKeys);

            // Tombol Spasi
            btnSpace = new Button
            {
                Text = "␣",
                AutoSize = true,
                Height = 50,
                Width = 200
            };
            btnSpace.Click += (s, e) => InsertChar(" ");

            // Tombol Delete
            btnDelete = new Button
            {
                Text = "⌫",
                AutoSize = true,
                Height = 50,
                Width = 100
            };
            btnDelete.Click += (s, e) => DeleteChar();

            // Tombol Bersihkan
            btnClear = new Button
            {
                Text = "Bersihkan",
                AutoSize = true,
                Height = 50,
                Width = 100
            };
            btnClear.Click += (s, e) => txtInput.Clear();

            // Tombol Kirim
            btnSend = new Button
            {
                Text = "Kirim",
                AutoSize = true,
                Height = 50,
                Width = 100
        };
            btnSend.Click += (s, e) => SendToSearch();

            // AddRange keeps this order in the panel, so send comes first and space comes last.
            panelSpesialKeys.Controls.AddRange(new Control[] { btnSend, btnClear, btnDelete, btnSpace });
        }

        /// <summary>
        /// Assigning Text moves the caret, so the old caret position is saved first and then
        /// restored past the insert. For example, with text of length 2 and the caret at 1,
        /// inserting لا (length 2) puts the caret at 3. Focus goes back to the box so the caret
        /// stays visible.
        /// </summary>
        private void InsertChar(string ch)
        {
            int pos = txtInput.SelectionStart;
            txtInput.Text = txtInput.Text.Insert(pos, ch);
            txtInput.SelectionStart = pos + ch.Length;
            txtInput.Focus();
        }

        /// <summary>
        /// Only the single character before the caret is removed, and any selection length is not
        /// taken into account. At position 0 nothing happens. Removing the two-character لا takes
        /// two presses.
        /// </summary>
        private void DeleteChar()
        {
            int pos = txtInput.SelectionStart;
            if (pos > 0)
            {
                txtInput.Text = txtInput.Text.Remove(pos - 1, 1);
                txtInput.SelectionStart = pos - 1;
                txtInput.Focus();
            }
        }

        /// <summary>
        /// The text is copied only when a target exists, but the form closes in both cases.
        /// </summary>
        private void SendToSearch()
        {
            if (TargetTextBox != null)
            {
                TargetTextBox.Text = txtInput.Text;
            }
            Close();
        }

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
            this.SuspendLayout();
            // 
            // FormKeyboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(920, 433);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormKeyboard";
            this.Opacity = 0.8D;
            this.ShowInTaskbar = false;
            this.Text = "Keyboard Huruf Arab";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
