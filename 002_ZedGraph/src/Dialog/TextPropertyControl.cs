/*
 * Edits a piece of text and its font: family, size, bold, italic, underline and colour. Assigning
 * FontSpec copies a spec's values into the controls. UpdateFont later writes the control values
 * into whatever spec it is given. The family is not read from the picker when UpdateFont runs. It
 * is taken from the picker's ValueChanged event into _family, so a spec keeps its family unless
 * the picker has reported one. TextObjectText passes straight through to the text box and is not
 * part of the spec.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZedGraph.Dialog
{
    /// <summary>
    /// Text editor: the text and its font (family, size, style, colour). Assign FontSpec to load
    /// the controls, then call UpdateFont to write them back.
    /// </summary>
    public class TextPropertyControl : UserControl
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private TextBox tbText;
        private FontPicker fontPicker1;
        private NumericUpDown numSize;
        private CheckBox chkBold;
        private CheckBox chkItalic;
        private CheckBox chkUnderline;
        private ColorPicker colorPicker1;
        private FontSpec _fontSpec;
        /// <summary>
        /// Stays null until the font picker raises ValueChanged. While it is null, UpdateFont
        /// leaves the spec's family as it is.
        /// </summary>
        private string _family;

        public TextPropertyControl()
        {
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            tbText = new TextBox();
            fontPicker1 = new FontPicker();
            numSize = new NumericUpDown();
            chkBold = new CheckBox();
            chkItalic = new CheckBox();
            chkUnderline = new CheckBox();
            colorPicker1 = new ColorPicker();
            // Taken as the picker reports it: the picker then moves the name to the top, and under
            // Mono its selected index stays, pointing at a neighbouring family.
            fontPicker1.ValueChanged += (s, e) => _family = fontPicker1.Text;
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(3, 9);
            label1.Text = "文本";
            tbText.Location = new Point(50, 6);
            tbText.Size = new Size(180, 21);
            label2.AutoSize = true;
            label2.Location = new Point(3, 37);
            label2.Text = "字体";
            fontPicker1.Location = new Point(50, 33);
            fontPicker1.Size = new Size(180, 21);
            label3.AutoSize = true;
            label3.Location = new Point(3, 64);
            label3.Text = "字号";
            // One decimal place, range 1 to 200, default 12. The FontSpec setter clamps incoming
            // sizes into this range.
            numSize.DecimalPlaces = 1;
            numSize.Minimum = 1;
            numSize.Maximum = 200;
            numSize.Value = 12;
            numSize.Location = new Point(50, 60);
            numSize.Size = new Size(80, 21);
            chkBold.AutoSize = true;
            chkBold.Location = new Point(50, 88);
            chkBold.Text = "粗体";
            chkItalic.AutoSize = true;
            chkItalic.Location = new Point(110, 88);
            chkItalic.Text = "斜体";
            chkUnderline.AutoSize = true;
            chkUnderline.Location = new Point(170, 88);
            chkUnderline.Text = "下划线";
            label4.AutoSize = true;
            label4.Location = new Point(3, 116);
            label4.Text = "颜色";
            colorPicker1.Location = new Point(50, 112);
            colorPicker1.Size = new Size(180, 21);
            Controls.AddRange(new Control[] { label1, tbText, label2, fontPicker1, label3, numSize,
                chkBold, chkItalic, chkUnderline, label4, colorPicker1 });
            Name = "TextPropertyControl";
            Size = new Size(238, 140);
            ResumeLayout(false);
            PerformLayout();
        }

        public FontSpec FontSpec
        {
            get { return _fontSpec; }
            set
            {
                // This is a reference comparison. Assigning the same spec again does not reload
                // the controls, so edits made in them survive. Assigning null only clears the
                // field and leaves the controls showing the previous values.
                if (_fontSpec != value)
                {
                    _fontSpec = value;
                    if (_fontSpec != null)
                    {
                        // A family missing from the picker's list is added first so that
                        // SelectedItem can select it.
                        if (!fontPicker1.Items.Contains(value.Family))
                            fontPicker1.Items.Add(value.Family);
                        fontPicker1.SelectedItem = value.Family;
                        // Clamps the size into the up-down's range before assigning it. For
                        // example, 250 becomes 200 and 0.5 becomes 1.
                        numSize.Value = Math.Max(numSize.Minimum, Math.Min(numSize.Maximum, (decimal)value.Size));
                        chkBold.Checked = value.IsBold;
                        chkItalic.Checked = value.IsItalic;
                        chkUnderline.Checked = value.IsUnderline;
                        colorPicker1.Color = value.FontColor;
                    }
                }
            }
        }

        public string TextObjectText
        {
            // UpdateFont does not read this, so the caller must copy the text to its text object
            // separately.
            get { return tbText.Text; }
            set { tbText.Text = value; }
        }

        /// <summary>
        /// Writes into the given spec, which need not be the one assigned through FontSpec. A null
        /// spec is ignored.
        /// </summary>
        public void UpdateFont(FontSpec fontSpec)
        {
            if (fontSpec != null)
            {
                if (_family != null)
                    fontSpec.Family = _family;
                // The value is between 1 and 200 with at most one decimal, for example 12.5.
                fontSpec.Size = (float)numSize.Value;
                fontSpec.IsBold = chkBold.Checked;
                fontSpec.IsItalic = chkItalic.Checked;
                fontSpec.IsUnderline = chkUnderline.Checked;
                fontSpec.FontColor = colorPicker1.Color;
            }
        }
    }
}
