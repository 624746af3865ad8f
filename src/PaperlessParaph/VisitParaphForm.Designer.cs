namespace PaperlessParaph
{
    partial class VisitParaphForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VisitParaphForm));
            this.propertiesPanel = new System.Windows.Forms.Panel();
            this.donePictureBox = new System.Windows.Forms.PictureBox();
            this.editPictureBox = new System.Windows.Forms.PictureBox();
            this.layoutToolStrip = new System.Windows.Forms.ToolStrip();
            this.frontToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.frontAllToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.backToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.backAllToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.propertiesGroupBox = new System.Windows.Forms.GroupBox();
            this.paraphToolStrip = new System.Windows.Forms.ToolStrip();
            this.arrowToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.lineToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.boxToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.circleToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.insertImageButton = new System.Windows.Forms.ToolStripButton();
            this.insertTextButton = new System.Windows.Forms.ToolStripButton();
            this.insertSimpleSignButton = new System.Windows.Forms.ToolStripButton();
            this.signToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.SaveParaphButton = new System.Windows.Forms.ToolStripButton();
            this.samplePictureBox = new System.Windows.Forms.PictureBox();
            this.FormPrintPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.FormPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.FormPageSetupDialog = new System.Windows.Forms.PageSetupDialog();
            this.FormPrintDialog = new System.Windows.Forms.PrintDialog();
            this.FormErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.PictureOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.FormSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.stiReport1 = new Stimulsoft.Report.StiReport();
            this.viewer = new System.Windows.Forms.FlowLayoutPanel();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.actionToolStrip = new System.Windows.Forms.ToolStrip();
            this.MakeGrayScaleButton = new System.Windows.Forms.ToolStripButton();
            this.PreviewButton = new System.Windows.Forms.ToolStripButton();
            this.PrintButton = new System.Windows.Forms.ToolStripButton();
            this.saveButton = new System.Windows.Forms.ToolStripButton();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.propertiesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.donePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editPictureBox)).BeginInit();
            this.layoutToolStrip.SuspendLayout();
            this.paraphToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.samplePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FormErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.actionToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // propertiesPanel
            // 
            this.propertiesPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.propertiesPanel.Controls.Add(this.donePictureBox);
            this.propertiesPanel.Controls.Add(this.editPictureBox);
            this.propertiesPanel.Controls.Add(this.layoutToolStrip);
            this.propertiesPanel.Controls.Add(this.propertiesGroupBox);
            this.propertiesPanel.Controls.Add(this.paraphToolStrip);
            this.propertiesPanel.Controls.Add(this.samplePictureBox);
            this.propertiesPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.propertiesPanel.Location = new System.Drawing.Point(577, 0);
            this.propertiesPanel.Name = "propertiesPanel";
            this.propertiesPanel.Size = new System.Drawing.Size(279, 450);
            this.propertiesPanel.TabIndex = 0;
            // 
            // donePictureBox
            // 
            this.donePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("donePictureBox.Image")));
            this.donePictureBox.Location = new System.Drawing.Point(13, 333);
            this.donePictureBox.Name = "donePictureBox";
            this.donePictureBox.Size = new System.Drawing.Size(48, 48);
            this.donePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.donePictureBox.TabIndex = 29;
            this.donePictureBox.TabStop = false;
            this.donePictureBox.Visible = false;
            // 
            // editPictureBox
            // 
            this.editPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("editPictureBox.Image")));
            this.editPictureBox.Location = new System.Drawing.Point(13, 333);
            this.editPictureBox.Name = "editPictureBox";
            this.editPictureBox.Size = new System.Drawing.Size(48, 48);
            this.editPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.editPictureBox.TabIndex = 0;
            this.editPictureBox.TabStop = false;
            this.editPictureBox.Visible = false;
            // 
            // layoutToolStrip
            // 
            this.layoutToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.frontToolStripButton,
            this.frontAllToolStripButton,
            this.backToolStripButton,
            this.backAllToolStripButton});
            this.layoutToolStrip.Location = new System.Drawing.Point(0, 25);
            this.layoutToolStrip.Name = "layoutToolStrip";
            this.layoutToolStrip.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.layoutToolStrip.Size = new System.Drawing.Size(279, 25);
            this.layoutToolStrip.TabIndex = 3;
            // 
            // frontToolStripButton
            // 
            this.frontToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.frontToolStripButton.Image = global::BRAVIREN.DoctorsOffice.Paraph.Properties.Resources.BringFront;
            this.frontToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.frontToolStripButton.Name = "frontToolStripButton";
            this.frontToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.frontToolStripButton.Text = "بالا";
            this.frontToolStripButton.Click += new System.EventHandler(this.frontToolStripButton_Click);
            // 
            // frontAllToolStripButton
            // 
            this.frontAllToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.frontAllToolStripButton.Image = global::BRAVIREN.DoctorsOffice.Paraph.Properties.Resources.BringFrontAll;
            this.frontAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.frontAllToolStripButton.Name = "frontAllToolStripButton";
            this.frontAllToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.frontAllToolStripButton.Text = "بالاترین";
            this.frontAllToolStripButton.Click += new System.EventHandler(this.frontAllToolStripButton_Click);
            // 
            // backToolStripButton
            // 
            this.backToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.backToolStripButton.Image = global::BRAVIREN.DoctorsOffice.Paraph.Properties.Resources.SendBack;
            this.backToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.backToolStripButton.Name = "backToolStripButton";
            this.backToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.backToolStripButton.Text = "پایین";
            this.backToolStripButton.Click += new System.EventHandler(this.backToolStripButton_Click);
            // 
            // backAllToolStripButton
            // 
            this.backAllToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.backAllToolStripButton.Image = global::BRAVIREN.DoctorsOffice.Paraph.Properties.Resources.SentBackAll;
            this.backAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.backAllToolStripButton.Name = "backAllToolStripButton";
            this.backAllToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.backAllToolStripButton.Text = "پایین ترین";
            this.backAllToolStripButton.Click += new System.EventHandler(this.backAllToolStripButton_Click);
            // 
            // propertiesGroupBox
            // 
            this.propertiesGroupBox.Location = new System.Drawing.Point(13, 58);
            this.propertiesGroupBox.Name = "propertiesGroupBox";
            this.propertiesGroupBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.propertiesGroupBox.Size = new System.Drawing.Size(240, 186);
            this.propertiesGroupBox.TabIndex = 2;
            this.propertiesGroupBox.TabStop = false;
            this.propertiesGroupBox.Text = "[ تنظیمات ]";
            // 
            // paraphToolStrip
            // 
            this.paraphToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.arrowToolStripButton,
            this.toolStripSeparator2,
            this.lineToolStripButton,
            this.boxToolStripButton,
            this.circleToolStripButton,
            this.insertImageButton,
            this.insertTextButton,
            this.insertSimpleSignButton,
            this.signToolStripButton,
            this.toolStripSeparator1,
            this.deleteToolStripButton,
            this.SaveParaphButton});
            this.paraphToolStrip.Location = new System.Drawing.Point(0, 0);
            this.paraphToolStrip.Name = "paraphToolStrip";
            this.paraphToolStrip.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.paraphToolStrip.Size = new System.Drawing.Size(279, 25);
            this.paraphToolStrip.TabIndex = 0;
            // 
            // arrowToolStripButton
            // 
            this.arrowToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.arrowToolStripButton.Image = global::BRAVIREN.DoctorsOffice.Paraph.Properties.Resources.arrow;
            this.arrowToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.arrowToolStripButton.Name = "arrowToolStripButton";
            this.arrowToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.arrowToolStripButton.Click += new System.EventHandler(this.arrowToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // lineToolStripButton
            // 
            this.lineToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lineToolStripButton.Image = global::BRAVIREN.DoctorsOffice.Paraph.Properties.Resources.Line;
            this.lineToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lineToolStripButton.Name = "lineToolStripButton";
            this.lineToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.lineToolStripButton.ToolTipText = "ابزار خط";
            this.lineToolStripButton.Click += new System.EventHandler(this.lineToolStripButton_Click);
            // 
            // boxToolStripButton
            // 
            this.boxToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.boxToolStripButton.Image = global::BRAVIREN.DoctorsOffice.Paraph.Properties.Resources.Box;
            this.boxToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.boxToolStripButton.Name = "boxToolStripButton";
            this.boxToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.boxToolStripButton.ToolTipText = "ابزار مستطیل";
            this.boxToolStripButton.Click += new System.EventHandler(this.boxToolStripButton_Click);
            // 
            // circleToolStripButton
            // 
            this.circleToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.circleToolStripButton.Image = global::BRAVIREN.DoctorsOffice.Paraph.Properties.Resources.Circle;
            this.circleToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.circleToolStripButton.Name = "circleToolStripButton";
            this.circleToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.circleToolStripButton.ToolTipText = "ابزار دایره";
            this.circleToolStripButton.Click += new System.EventHandler(this.circleToolStripButton_Click);
            // 
            // insertImageButton
            // 
            this.insertImageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.insertImageButton.Image = ((System.Drawing.Image)(resources.GetObject("insertImageButton.Image")));
            this.insertImageButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.insertImageButton.Name = "insertImageButton";
            this.insertImageButton.Size = new System.Drawing.Size(23, 22);
            this.insertImageButton.Text = "درج تصویر";
            this.insertImageButton.Click += new System.EventHandler(this.insertImageButton_Click);
            // 
            // insertTextButton
            // 
            this.insertTextButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.insertTextButton.Image = ((System.Drawing.Image)(resources.GetObject("insertTextButton.Image")));
            this.insertTextButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.insertTextButton.Name = "insertTextButton";
            this.insertTextButton.Size = new System.Drawing.Size(23, 22);
            this.insertTextButton.Text = "درج متن";
            this.insertTextButton.Click += new System.EventHandler(this.insertTextButton_Click);
            // 
            // insertSimpleSignButton
            // 
            this.insertSimpleSignButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.insertSimpleSignButton.Image = ((System.Drawing.Image)(resources.GetObject("insertSimpleSignButton.Image")));
            this.insertSimpleSignButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.insertSimpleSignButton.Name = "insertSimpleSignButton";
            this.insertSimpleSignButton.Size = new System.Drawing.Size(23, 22);
            this.insertSimpleSignButton.Text = "نمومه امضا";
            this.insertSimpleSignButton.Click += new System.EventHandler(this.insertSimpleSignButton_Click);
            // 
            // signToolStripButton
            // 
            this.signToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.signToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("signToolStripButton.Image")));
            this.signToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.signToolStripButton.Name = "signToolStripButton";
            this.signToolStripButton.Size = new System.Drawing.Size(37, 22);
            this.signToolStripButton.Text = "پاراف";
            this.signToolStripButton.Click += new System.EventHandler(this.signToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // deleteToolStripButton
            // 
            this.deleteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.deleteToolStripButton.Image = global::BRAVIREN.DoctorsOffice.Paraph.Properties.Resources.Delete;
            this.deleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteToolStripButton.Name = "deleteToolStripButton";
            this.deleteToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.deleteToolStripButton.ToolTipText = "حذف";
            this.deleteToolStripButton.Click += new System.EventHandler(this.deleteToolStripButton_Click);
            // 
            // SaveParaphButton
            // 
            this.SaveParaphButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveParaphButton.Image = global::BRAVIREN.DoctorsOffice.Paraph.Properties.Resources._2__4_;
            this.SaveParaphButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveParaphButton.Name = "SaveParaphButton";
            this.SaveParaphButton.Size = new System.Drawing.Size(23, 22);
            this.SaveParaphButton.Text = "ثبت پاراف";
            this.SaveParaphButton.Click += new System.EventHandler(this.SaveParaphButton_Click);
            // 
            // samplePictureBox
            // 
            this.samplePictureBox.BackColor = System.Drawing.Color.White;
            this.samplePictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.samplePictureBox.Image = global::BRAVIREN.DoctorsOffice.Paraph.Properties.Resources.sample;
            this.samplePictureBox.Location = new System.Drawing.Point(13, 250);
            this.samplePictureBox.Name = "samplePictureBox";
            this.samplePictureBox.Size = new System.Drawing.Size(240, 131);
            this.samplePictureBox.TabIndex = 70;
            this.samplePictureBox.TabStop = false;
            this.samplePictureBox.Visible = false;
            this.samplePictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.samplePictureBox_Paint);
            // 
            // FormPrintPreviewDialog
            // 
            this.FormPrintPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.FormPrintPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.FormPrintPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
            this.FormPrintPreviewDialog.Document = this.FormPrintDocument;
            this.FormPrintPreviewDialog.Enabled = true;
            this.FormPrintPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("FormPrintPreviewDialog.Icon")));
            this.FormPrintPreviewDialog.Name = "FormPrintPreviewDialog";
            this.FormPrintPreviewDialog.Visible = false;
            // 
            // FormPrintDocument
            // 
            this.FormPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.FormPrintDocument_PrintPage);
            // 
            // FormPageSetupDialog
            // 
            this.FormPageSetupDialog.Document = this.FormPrintDocument;
            // 
            // FormPrintDialog
            // 
            this.FormPrintDialog.AllowSelection = true;
            this.FormPrintDialog.AllowSomePages = true;
            this.FormPrintDialog.Document = this.FormPrintDocument;
            this.FormPrintDialog.UseEXDialog = true;
            // 
            // FormErrorProvider
            // 
            this.FormErrorProvider.ContainerControl = this;
            this.FormErrorProvider.RightToLeft = true;
            // 
            // PictureOpenFileDialog
            // 
            this.PictureOpenFileDialog.DefaultExt = "jpg";
            this.PictureOpenFileDialog.Filter = "JPG Files|*.jpg|JPEG FILES|*.jpeg";
            this.PictureOpenFileDialog.InitialDirectory = ".\\";
            this.PictureOpenFileDialog.RestoreDirectory = true;
            this.PictureOpenFileDialog.Title = "انتخاب تصوير";
            // 
            // FormSaveFileDialog
            // 
            this.FormSaveFileDialog.Filter = "Bitmap Files|*.bmp|Jpeg Files|*.jpg;*.jpeg|PNG Files|*.png|WMF File|*.wmf|TIFF Files|*.tif;*.tiff|GIF Files|*.gif|EMF Files|*.emf";
            // 
            // bar1
            // 
            this.bar1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar1.FadeEffect = true;
            this.bar1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.bar1.Location = new System.Drawing.Point(0, 450);
            this.bar1.Name = "bar1";
            this.bar1.RoundCorners = false;
            this.bar1.Size = new System.Drawing.Size(856, 25);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.bar1.TabIndex = 68;
            this.bar1.TabStop = false;
            // 
            // stiReport1
            // 
            this.stiReport1.EngineVersion = Stimulsoft.Report.Engine.StiEngineVersion.EngineV2;
            this.stiReport1.ReferencedAssemblies = new string[] {
        "System.Dll",
        "System.Drawing.Dll",
        "System.Windows.Forms.Dll",
        "System.Data.Dll",
        "System.Xml.Dll",
        "Stimulsoft.Controls.Dll",
        "Stimulsoft.Base.Dll",
        "Stimulsoft.Report.Dll"};
            this.stiReport1.ReportAlias = "گزارش";
            this.stiReport1.ReportGuid = "3dff9d0caffe4dcfaffe1fb67485d3d6";
            this.stiReport1.ReportName = "گزارش";
            this.stiReport1.ReportSource = resources.GetString("stiReport1.ReportSource");
            this.stiReport1.ReportUnit = Stimulsoft.Report.StiReportUnitType.Centimeters;
            this.stiReport1.ScriptLanguage = Stimulsoft.Report.StiReportLanguageType.CSharp;
            this.stiReport1.UseProgressInThread = false;
            // 
            // viewer
            // 
            this.viewer.AutoScroll = true;
            this.viewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewer.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.viewer.Location = new System.Drawing.Point(0, 25);
            this.viewer.Margin = new System.Windows.Forms.Padding(10);
            this.viewer.Name = "viewer";
            this.viewer.Size = new System.Drawing.Size(577, 425);
            this.viewer.TabIndex = 4;
            this.viewer.WrapContents = false;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // actionToolStrip
            // 
            this.actionToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MakeGrayScaleButton,
            this.toolStripSeparator5,
            this.PreviewButton,
            this.PrintButton,
            this.toolStripSeparator7,
            this.saveButton,
            this.toolStripSeparator8});
            this.actionToolStrip.Location = new System.Drawing.Point(0, 0);
            this.actionToolStrip.Name = "actionToolStrip";
            this.actionToolStrip.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.actionToolStrip.Size = new System.Drawing.Size(577, 25);
            this.actionToolStrip.TabIndex = 66;
            // 
            // MakeGrayScaleButton
            // 
            this.MakeGrayScaleButton.Image = ((System.Drawing.Image)(resources.GetObject("MakeGrayScaleButton.Image")));
            this.MakeGrayScaleButton.ImageTransparentColor = System.Drawing.Color.White;
            this.MakeGrayScaleButton.Name = "MakeGrayScaleButton";
            this.MakeGrayScaleButton.Size = new System.Drawing.Size(88, 22);
            this.MakeGrayScaleButton.Text = "سیاه و سفید";
            this.MakeGrayScaleButton.Click += new System.EventHandler(this.MakeGrayScaleButton_Click);
            // 
            // PreviewButton
            // 
            this.PreviewButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PreviewButton.Image = ((System.Drawing.Image)(resources.GetObject("PreviewButton.Image")));
            this.PreviewButton.ImageTransparentColor = System.Drawing.Color.White;
            this.PreviewButton.Name = "PreviewButton";
            this.PreviewButton.Size = new System.Drawing.Size(23, 22);
            this.PreviewButton.Text = "پیش نمایش";
            this.PreviewButton.Visible = false;
            this.PreviewButton.Click += new System.EventHandler(this.PreviewButton_Click);
            // 
            // PrintButton
            // 
            this.PrintButton.Image = global::BRAVIREN.DoctorsOffice.Paraph.Properties.Resources.print;
            this.PrintButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PrintButton.Name = "PrintButton";
            this.PrintButton.Size = new System.Drawing.Size(48, 22);
            this.PrintButton.Text = "چاپ";
            this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Image = ((System.Drawing.Image)(resources.GetObject("saveButton.Image")));
            this.saveButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(54, 22);
            this.saveButton.Text = "ذخیره";
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.VisualStudio2010Blue;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(255, 163, 26));
            // 
            // VisitParaphForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(856, 475);
            this.Controls.Add(this.viewer);
            this.Controls.Add(this.actionToolStrip);
            this.Controls.Add(this.propertiesPanel);
            this.Controls.Add(this.bar1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.Name = "VisitParaphForm";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "ویزیت";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VisitParaphForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.VisitParaphForm_FormClosed);
            this.Load += new System.EventHandler(this.VisitParaphForm_Load);
            this.propertiesPanel.ResumeLayout(false);
            this.propertiesPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.donePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editPictureBox)).EndInit();
            this.layoutToolStrip.ResumeLayout(false);
            this.layoutToolStrip.PerformLayout();
            this.paraphToolStrip.ResumeLayout(false);
            this.paraphToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.samplePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FormErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.actionToolStrip.ResumeLayout(false);
            this.actionToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel propertiesPanel;
        private System.Windows.Forms.ToolStrip paraphToolStrip;
        private System.Windows.Forms.ToolStripButton arrowToolStripButton;
        private System.Windows.Forms.ToolStripButton lineToolStripButton;
        private System.Windows.Forms.ToolStripButton boxToolStripButton;
        private System.Windows.Forms.ToolStripButton circleToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton signToolStripButton;
        private System.Windows.Forms.GroupBox propertiesGroupBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStrip layoutToolStrip;
        private System.Windows.Forms.ToolStripButton frontToolStripButton;
        private System.Windows.Forms.ToolStripButton frontAllToolStripButton;
        private System.Windows.Forms.ToolStripButton backToolStripButton;
        private System.Windows.Forms.ToolStripButton backAllToolStripButton;
        private System.Windows.Forms.ToolStripButton deleteToolStripButton;
        private System.Windows.Forms.ToolStripButton SaveParaphButton;
        private System.Windows.Forms.PrintPreviewDialog FormPrintPreviewDialog;
        private System.Windows.Forms.PageSetupDialog FormPageSetupDialog;
        private System.Windows.Forms.PrintDialog FormPrintDialog;
        private System.Drawing.Printing.PrintDocument FormPrintDocument;
        private System.Windows.Forms.ErrorProvider FormErrorProvider;
        private System.Windows.Forms.OpenFileDialog PictureOpenFileDialog;
        private System.Windows.Forms.SaveFileDialog FormSaveFileDialog;
        private System.Windows.Forms.PictureBox donePictureBox;
        private System.Windows.Forms.PictureBox editPictureBox;
        private System.Windows.Forms.ToolStripButton insertSimpleSignButton;
        private System.Windows.Forms.ToolStripButton insertImageButton;
        private System.Windows.Forms.ToolStripButton insertTextButton;
        private DevComponents.DotNetBar.Bar bar1;
        private Stimulsoft.Report.StiReport stiReport1;
        private System.Windows.Forms.FlowLayoutPanel viewer;
        private System.Windows.Forms.ToolStrip actionToolStrip;
        private System.Windows.Forms.ToolStripButton MakeGrayScaleButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton PrintButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton saveButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private System.Windows.Forms.PictureBox samplePictureBox;
        private System.Windows.Forms.ToolStripButton PreviewButton;
    }
}
