// Stand-in for Arya.Scan (the scanner and its dialog), which can't be had here: only the members the forms
// call. The user chooses image files as the scanned pages; OK returns them.
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Arya.Scan.Codes;

namespace Arya.Scan.Codes
{
    public class ImageCreator
    {
        public string FileName { get; set; }
    }
}

namespace Arya.Scan.Forms
{
    public class ScanForm : Form
    {
        private readonly ListBox _list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public ScanForm()
        {
            Text = "اسکن";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            Size = new System.Drawing.Size(500, 400);
            StartPosition = FormStartPosition.CenterParent;
            var scan = new Button { Text = "انتخاب تصاویر...", AutoSize = true };
            var ok = new Button { Text = "تایید", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "انصراف", DialogResult = DialogResult.Cancel };
            scan.Click += (sender, e) => ChooseImages();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, Padding = new Padding(4) };
            buttons.Controls.AddRange(new Control[] { scan, ok, cancel });
            Controls.Add(_list);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        // The scanned pages, in the order they were chosen.
        public List<ImageCreator> Images { get; } = new List<ImageCreator>();

        private void ChooseImages()
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Title = "انتخاب تصاویر اسکن شده";
                dialog.Multiselect = true;
                dialog.Filter = "تصاویر|*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.tif;*.tiff";
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                foreach (string file in dialog.FileNames)
                {
                    Images.Add(new ImageCreator { FileName = file });
                    _list.Items.Add(Path.GetFileName(file));
                }
            }
        }
    }
}
