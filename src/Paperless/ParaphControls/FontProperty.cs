/*
 * A small right-to-left editor for a typed text: a button that opens a font dialog and shows the
 * font's name and point size, with a text box below it. Each edit is raised with the new value
 * first and the old one second. Show loads a selected text's values without raising a font change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BRAVIREN.ParaphManager;

namespace Paperless.ParaphControls
{
    /// <summary>
    /// Editor of a typed text: a font chooser and the text itself. Each change is raised with the
    /// new and the old value.
    /// </summary>
    public class FontProperty : UserControl
    {
        public new event PropertyValueChanged FontChanged;
        public event PropertyValueChanged TypedTextChanged;

        private readonly Button _fontButton = new Button();
        private readonly TextBox _textBox = new TextBox();
        /// <summary>
        /// This start font is shown until Show or the dialog replaces it; Show stores the caller's
        /// Font object itself.
        /// </summary>
        private Font _typedFont = new Font("tahoma", 10f, FontStyle.Regular);
        private string _typedText = string.Empty;

        public FontProperty()
        {
            Size = new Size(220, 44);
            RightToLeft = RightToLeft.Yes;
            _fontButton.SetBounds(0, 0, 220, 20);
            _fontButton.Click += fontButton_Click;
            _textBox.SetBounds(0, 22, 220, 20);
            _textBox.TextChanged += textBox_TextChanged;
            Controls.Add(_fontButton);
            Controls.Add(_textBox);
            showFont();
        }

        /// <summary>
        /// Shows a selected text's font and text; only a changed text is raised.
        /// </summary>
        public void Show(Font font, string text)
        {
            _typedFont = font;
            showFont();
            // Setting Text raises TextChanged only when the text differs. Loading a text equal to
            // the box's text raises no TypedTextChanged, while a different one does, with the
            // previous text as the old value.
            _textBox.Text = text;
        }

        private void showFont()
        {
            _fontButton.Text = "قلم: " + _typedFont.Name + " " + _typedFont.SizeInPoints;
        }

        private void fontButton_Click(object sender, EventArgs e)
        {
            using (FontDialog dialog = new FontDialog { Font = _typedFont })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                // The old font is kept so listeners get both values; a cancelled dialog changes
                // and raises nothing.
                Font old = _typedFont;
                _typedFont = dialog.Font;
                showFont();
                if (FontChanged != null)
                    FontChanged(_typedFont, old);
            }
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            string old = _typedText;
            _typedText = _textBox.Text;
            if (TypedTextChanged != null)
                TypedTextChanged(_typedText, old);
        }
    }
}
