/*
 * Lets the user annotate one scanned visit page with lines, boxes, circles, freehand paraph
 * strokes, images and text, then stores the annotations on the page, prints them or exports them.
 * Setting Page rebuilds the viewer with a single PictureBox wrapped by a Canvas, and nearly every
 * handler works through that canvas (_selectedCanvas), so a page must be shown before the tool
 * buttons are used. Tool buttons hand a preconfigured sample object to the canvas as the template
 * for new objects. The property editors read and write whichever object is current, a canvas
 * selection taking precedence over the sample. Per-tool styles are read from configuration once in
 * the constructor and written back when the form closes, after closing has already saved the
 * paraph data to the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using BRAVIREN.PersianUtils.ImageUtils;
using Automation.Configuration;
using BRAVIREN.ParaphManager;
using Paperless.ParaphControls;

using BRAVIREN.Exceptions.Providers;
using BRAVIREN.Messaging.Codes;
using BRAVIREN.DoctorsOffice.Data.Entities;

namespace PaperlessParaph
{
    public partial class VisitParaphForm : Form
    {
        /// <summary>
        /// Order matters here: the designer controls must exist first, loadSetting must fill the
        /// ControlElement fields before initSampleObjects reads them (and then clears them), and
        /// the editor events are hooked last, each storing its value in a current* field and
        /// pushing it to the current object.
        /// </summary>
        public VisitParaphForm()
        {
            InitializeComponent();
            loadSetting();
            initSampleObjects();
            colorProperty.ValueChanged += new PropertyValueChanged(colorProperty_ValueChanged);
            lineWidthProperty.ValueChanged += new PropertyValueChanged(lineWidthProperty_ValueChanged);
            transparencyProperty.ValueChanged += new PropertyValueChanged(transparencyProperty_ValueChanged);
            fontProperty.TypedTextChanged += new PropertyValueChanged(fontProperty_TypedTextChanged);
            fontProperty.FontChanged += new PropertyValueChanged(fontProperty_FontChanged);

            WindowState = System.Windows.Forms.FormWindowState.Maximized;

        }

        /// <summary>
        /// Stores the picked font, then savePropertiesValues applies it, together with the current
        /// text, to the selected TypedText or to the sample.
        /// </summary>
        void fontProperty_FontChanged(object newValue, object oldValue)
        {
            currentFont = (Font)newValue;
            savePropertiesValues();
        }

        /// <summary>
        /// Follows the same path as a font change: the typed text is kept in currentText, then
        /// savePropertiesValues writes both the font and the text to the current TypedText.
        /// </summary>
        void fontProperty_TypedTextChanged(object newValue, object oldValue)
        {
            currentText = newValue.ToString();
            savePropertiesValues();
        }

        const int w = 673;
        const int h = 150;

        int PenSize = 1;
        Color PenColor = Color.Black;
        /// <summary>
        /// Starts as an empty VisitPage; the Page setter replaces it and rebuilds the viewer.
        /// </summary>
        VisitPage _visitPage = new VisitPage();

        public int SentID = 0;

        bool StartDrawing = false;
        int X = -1, Y = -1;
        int IX = 0, IY = 0;
        bool HasUserSign = false;

        int W = w, H = h;

        public bool CanInsert = true;
        public bool CanEdit = true;
        public bool CanParaph = true;
        public bool CanArchive = true;
        public bool CanRefrence = true;

        bool InsertMode = true;

        /// <summary>
        /// Chooses which group of stored settings applySetting copies into the property editors;
        /// the arrow tool resets it to None, which applySetting has no case for.
        /// </summary>
        enum ActiveObjectType
        {
            None,
            Line,
            Box,
            Circle,
            Sign
        }
        private ActiveObjectType objectType = ActiveObjectType.None;

        #region Settings
        /// <summary>
        /// Configuration entries for each tool, keyed under the form name "VisitParaphForm". Each
        /// may be null, and every reader checks for null before parsing. initSampleObjects and
        /// SaveSetting both set them back to null after use.
        /// </summary>
        ControlElement lineColor = null;
        ControlElement lineWidth = null;
        ControlElement lineTrasparency = null;
        ControlElement boxColor = null;
        ControlElement boxTransparency = null;
        ControlElement circleColor = null;
        ControlElement circleTrasparency = null;
        ControlElement signColor = null;
        ControlElement signWidth = null;
        ControlElement signTransparensy = null;
        #endregion
        bool showPasswordDialog = true;

        /// <summary>
        /// Set to the background image of the page being shown.
        /// </summary>
        Image loadedImage = null;
        /// <summary>
        /// Template for the tool currently chosen. It is null while the selection tool is active
        /// and once an object is selected on the canvas.
        /// </summary>
        IParaphObject sampleObject = null;
        Line sampleLine = null;
        Box sampleBox = null;
        Circle sampleCircle = null;
        Sign sampleSign = null;
        /// <summary>
        /// The four editor controls are created once and reused for every object; loadProperties
        /// re-adds to the group box only those that the current object supports.
        /// </summary>
        ColorProperty colorProperty = new ColorProperty();
        LineWidthProperty lineWidthProperty = new LineWidthProperty();
        TransparencyProperty transparencyProperty = new TransparencyProperty();
        FontProperty fontProperty = new FontProperty();

        /// <summary>
        /// Editor-scale values shared by loadPropertiesValues and savePropertiesValues. After
        /// loadPropertiesValues has run, transparency and Line width hold small step indices, not
        /// the raw values stored on the objects; the conversions are in those two methods.
        /// </summary>
        Color currentColor = Color.Black;
        int currentTransparency = 150;
        int currentLineWidth = 1;
        Font currentFont = new Font("tahoma", 10f, FontStyle.Regular);
        string currentText = String.Empty;

        /// <summary>
        /// True between the first and the second click of the paraph button, while a Sign is being
        /// created; Save resets it.
        /// </summary>
        bool isInMultiPartObjectCreationMode = false;

        /// <summary>
        /// The picture box and Canvas of the single page shown; each ShowPage call replaces both.
        /// </summary>
        private PictureBox _pictureBox;
        private Canvas _selectedCanvas = null; 

        /// <summary>
        /// Builds the display for _visitPage: a PictureBox showing its background image, a Canvas
        /// over it that reports selection changes, and any saved paraph data loaded onto that
        /// canvas. Failures are shown in a message box; if one happens before the picture box is
        /// added, the viewer stays empty.
        /// </summary>
        private void ShowPage()
        {
            try
            {
                if (_visitPage == null) return;

                // The name is derived from the page ID, so ID 42 gives "pb42".
                PictureBox pb = new PictureBox() { Name = "pb" + _visitPage.ID };

                pb.MouseEnter += new EventHandler(paraphPictureBox_MouseEnter);
                pb.MouseDown += new MouseEventHandler(paraphPictureBox_MouseDown);
                pb.Paint += new PaintEventHandler(paraphPictureBox_Paint);

                // AutoSize gives the box the image's pixel size, so the viewer's scroll area
                // follows the size of the scan.
                pb.SizeMode = PictureBoxSizeMode.AutoSize;
                pb.Image = BRAVIREN.PersianUtils.ImageUtils.Imaging.FromByteArray(_visitPage.Background);
                loadedImage = pb.Image;

                Canvas c = new Canvas(pb);
                c.ActiveParaphObjectChanged += new ActiveParaphObjectChangedDelegate(canvas_ActiveParaphObjectChanged);

                // Both fields must be set before the first paint, because the paint handler draws
                // through them.
                _selectedCanvas = c;
                _pictureBox = pb;

                // A page with no stored paraph starts with an empty canvas.
                if (_visitPage.Paraph != null)
                {
                    c.SetActiveParaphData(_visitPage.Paraph);
                }

                viewer.Controls.Add(pb);
                pb.Refresh();
            }
            catch (Exception ex)
            {
                Messenger.Show("خطا!", "سیستم قادر به نمایش صفحه نمی باشد!!!\n" + ExceptionRapper.RapException(ex), MessengerTypes.Error, MessengerButtons.OK);
                return;
            }
        }

        private void paraphPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
        }

        void paraphPictureBox_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each repaint draws the canvas objects on top of the scanned image; when there is no
        /// image, nothing is overlaid.
        /// </summary>
        void paraphPictureBox_Paint(object sender, PaintEventArgs e)
        {
            if (_pictureBox.Image != null)
            {
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                _selectedCanvas.Draw(e.Graphics);
            }
        }

        /// <summary>
        /// Assigning a page discards the current display and rebuilds it; assigning null leaves the
        /// viewer empty.
        /// </summary>
        public VisitPage Page
        {
            get { return _visitPage; }
            set
            {
                _visitPage = value;
                InitPages();
            }
        }

        void InitPages()
        {
            viewer.Controls.Clear();
            if (_visitPage == null) return;
            ShowPage();
        }

        /// <summary>
        /// Reads the canvas selection, or null when no page is shown. The setter accepts only null,
        /// which deselects; any other value throws InvalidOperationException. Setting null calls
        /// into _selectedCanvas, so a page must be shown first.
        /// </summary>
        IParaphObject ActiveObject
        {
            get { return (_selectedCanvas == null) ? null : _selectedCanvas.ActiveParaphObject; }
            set
            {
                if (value != null) throw new InvalidOperationException();
                else _selectedCanvas.DeactivateActiveParaphObject();
            }
        }

        /// <summary>
        /// Reads the ten per-tool style entries for this form. An entry read as null makes
        /// initSampleObjects fall back to its built-in default.
        /// </summary>
        private void loadSetting()
        {
            lineColor = ConfigManager.LoadControlElement("LineColor", "VisitParaphForm");
            lineTrasparency = ConfigManager.LoadControlElement("LineTransparency", "VisitParaphForm");
            lineWidth = ConfigManager.LoadControlElement("LineWidth", "VisitParaphForm");

            boxColor = ConfigManager.LoadControlElement("BoxColor", "VisitParaphForm");
            boxTransparency = ConfigManager.LoadControlElement("BoxTransparency", "VisitParaphForm");

            circleColor = ConfigManager.LoadControlElement("CircleColor", "VisitParaphForm");
            circleTrasparency = ConfigManager.LoadControlElement("CircleTransparency", "VisitParaphForm");

            signColor = ConfigManager.LoadControlElement("SignColor", "VisitParaphForm");
            signTransparensy = ConfigManager.LoadControlElement("SignTransparency", "VisitParaphForm");
            signWidth = ConfigManager.LoadControlElement("SignWidth", "VisitParaphForm");
        }

        /// <summary>
        /// Runs when the canvas selection changes. The sample is dropped so that the editors show
        /// and edit the newly selected object, and Delete is enabled only while something is
        /// selected.
        /// </summary>
        void canvas_ActiveParaphObjectChanged(IParaphObject newActiveParaphObject)
        {
            sampleObject = null;
            loadProperties();
            loadPropertiesValues();
            deleteToolStripButton.Enabled = (newActiveParaphObject != null);
        }

        /// <summary>
        /// Builds the four template objects shown in the preview box, using stored settings where
        /// present and fixed defaults otherwise. Colors are stored as the integer from
        /// Color.ToArgb, so a stored value of -16777216 parses back through Color.FromArgb to
        /// opaque black. Once used, all ten setting fields are set back to null.
        /// </summary>
        private void initSampleObjects()
        {
            sampleBox = new Box();
            sampleBox.SetStartPoint(30, 15);
            sampleBox.SetEndPoint(180, 100);
            if (boxColor == null)
                sampleBox.Color = Color.LightGreen;
            else
                sampleBox.Color = Color.FromArgb(int.Parse(boxColor.ElementValue));
            if (boxTransparency == null)
                sampleBox.Transparency = 150;
            else
                sampleBox.Transparency = int.Parse(boxTransparency.ElementValue);


            sampleCircle = new Circle();
            sampleCircle.SetStartPoint(30, 15);
            sampleCircle.SetEndPoint(180, 100);
            if (circleColor == null)
                sampleCircle.Color = Color.LightBlue;
            else
                sampleCircle.Color = Color.FromArgb(int.Parse(circleColor.ElementValue));
            if (circleTrasparency == null)
                sampleCircle.Transparency = 150;
            else
                sampleCircle.Transparency = int.Parse(circleTrasparency.ElementValue);

            sampleLine = new Line();
            sampleLine.SetStartPoint(30, 55);
            sampleLine.SetEndPoint(180, 55);
            if (lineColor == null)
                sampleLine.Color = Color.Yellow;
            else
                sampleLine.Color = Color.FromArgb(int.Parse(lineColor.ElementValue));
            if (lineTrasparency == null)
                sampleLine.Transparency = 150;
            else
                sampleLine.Transparency = int.Parse(lineTrasparency.ElementValue);
            if (lineWidth == null)
                sampleLine.LineWidth = 25;
            else
                sampleLine.LineWidth = int.Parse(lineWidth.ElementValue);

            // The sign takes its color and width from initSampleSign, which also reads signColor
            // and signWidth, so this call must come before those fields are cleared below.
            sampleSign = new Sign();
            initSampleSign();
            if (signTransparensy != null)
                sampleSign.Transparency = int.Parse(signTransparensy.ElementValue);

            // After this clearing, initSampleSign and applySetting no longer see the loaded
            // values, and the current* fields alone drive the sample sign.
            lineColor = null;
            lineTrasparency = null;
            lineWidth = null;
            boxColor = null;
            boxTransparency = null;
            circleColor = null;
            circleTrasparency = null;
            signColor = null;
            signTransparensy = null;
            signWidth = null;
        }

        /// <summary>
        /// Rebuilds the sample Sign as one stroke of eleven fixed points in preview coordinates,
        /// using currentColor and currentLineWidth after any still-loaded stored settings have
        /// overwritten them. DeleteAllParts runs first so that repeated calls do not pile up
        /// strokes. savePropertiesValues calls this after each edit so the preview shows the new
        /// color and width.
        /// </summary>
        private void initSampleSign()
        {
            if (signColor != null)
                currentColor = Color.FromArgb(int.Parse(signColor.ElementValue));
            sampleSign.Color = currentColor;
            if (signWidth != null)
                currentLineWidth = int.Parse(signWidth.ElementValue);
            sampleSign.LineWidth = currentLineWidth;
            sampleSign.DeleteAllParts();
            sampleSign.AddPart();
            sampleSign.AddPoint(20, 40);
            sampleSign.AddPoint(25, 42);
            sampleSign.AddPoint(28, 53);
            sampleSign.AddPoint(37, 68);
            sampleSign.AddPoint(59, 40);
            sampleSign.AddPoint(64, 33);
            sampleSign.AddPoint(80, 35);
            sampleSign.AddPoint(110, 69);
            sampleSign.AddPoint(136, 75);
            sampleSign.AddPoint(156, 65);
            sampleSign.AddPoint(170, 48);
        }

        /// <summary>
        /// Fills the settings group box with one editor for each property interface the current
        /// object implements (the selection, if any, otherwise the sample). The editors are stacked
        /// 48 pixels apart from top 20, so an object with color, transparency and width gets
        /// editors at 20, 68 and 116. The preview box is shown only while a sample is current.
        /// </summary>
        private void loadProperties()
        {
            propertiesGroupBox.Controls.Clear();
            IParaphObject commonObject = sampleObject;
            if (ActiveObject != null)
                commonObject = ActiveObject;
            if (commonObject != null)
            {
                int index = 0;
                if (commonObject is IColorProperty)
                {
                    colorProperty.Left = 10;
                    colorProperty.Top = 20 + index * 48;
                    propertiesGroupBox.Controls.Add(colorProperty);
                    index++;
                }
                if (commonObject is ITransparencyProperty)
                {
                    transparencyProperty.Left = 10;
                    transparencyProperty.Top = 20 + index * 48;
                    propertiesGroupBox.Controls.Add(transparencyProperty);
                    index++;
                }
                if (commonObject is ILineWidthProperty)
                {
                    lineWidthProperty.Left = 10;
                    lineWidthProperty.Top = 20 + index * 48;
                    propertiesGroupBox.Controls.Add(lineWidthProperty);
                    index++;
                }
                if (commonObject is IFontProperty)
                {
                    fontProperty.Left = 10;
                    fontProperty.Top = 20 + index * 48;
                    propertiesGroupBox.Controls.Add(fontProperty);
                    index++;
                }
            }
            samplePictureBox.Visible = (sampleObject != null);
            samplePictureBox.Invalidate();
        }

        /// <summary>
        /// Switches to selection mode: no template, nothing selected, the editors removed and the
        /// preview hidden.
        /// </summary>
        private void arrowToolStripButton_Click(object sender, EventArgs e)
        {
            sampleObject = null;
            ActiveObject = null;
            loadProperties();
            objectType = ActiveObjectType.None;
        }

        /// <summary>
        /// Deselects first so that loadProperties and loadPropertiesValues pick the sample rather
        /// than a leftover selection, then passes the sample line to the canvas as the template for
        /// new lines.
        /// </summary>
        private void lineToolStripButton_Click(object sender, EventArgs e)
        {
            ActiveObject = null;
            sampleObject = sampleLine;
            loadProperties();
            loadPropertiesValues();
            _selectedCanvas.SetObjectCreationMode(sampleObject);
        }

        /// <summary>
        /// Copies the stored settings for the tool named by objectType into the editor controls and
        /// skips entries that are null.
        /// </summary>
        void applySetting()
        {
            switch (objectType)
            {
                case ActiveObjectType.Box:
                    if (boxTransparency != null)
                        transparencyProperty.Transparency = int.Parse(boxTransparency.ElementValue);
                    if (boxColor != null)
                        colorProperty.Color = Color.FromArgb(int.Parse(boxColor.ElementValue));
                    break;
                case ActiveObjectType.Circle:
                    if (circleTrasparency != null)
                        transparencyProperty.Transparency = int.Parse(circleTrasparency.ElementValue);
                    if (circleColor != null)
                        colorProperty.Color = Color.FromArgb(int.Parse(circleColor.ElementValue));
                    break;
                case ActiveObjectType.Line:
                    if (lineTrasparency != null)
                        transparencyProperty.Transparency = int.Parse(lineTrasparency.ElementValue);
                    if (lineColor != null)
                        colorProperty.Color = Color.FromArgb(int.Parse(lineColor.ElementValue));
                    if (lineWidth != null)
                        lineWidthProperty.LineWidth = int.Parse(lineWidth.ElementValue);
                    break;
                case ActiveObjectType.Sign:
                    if (signTransparensy != null)
                        transparencyProperty.Transparency = int.Parse(signTransparensy.ElementValue);
                    if (signColor != null)
                        colorProperty.Color = Color.FromArgb(int.Parse(signColor.ElementValue));
                    if (signWidth != null)
                        lineWidthProperty.LineWidth = int.Parse(signWidth.ElementValue);
                    break;
            }
        }

        /// <summary>
        /// Same flow as the line tool, with the sample box as the template.
        /// </summary>
        private void boxToolStripButton_Click(object sender, EventArgs e)
        {
            ActiveObject = null;
            sampleObject = sampleBox;
            loadProperties();
            loadPropertiesValues();
            _selectedCanvas.SetObjectCreationMode(sampleObject);
        }

        /// <summary>
        /// Same flow as the line tool, with the sample circle as the template.
        /// </summary>
        private void circleToolStripButton_Click(object sender, EventArgs e)
        {
            ActiveObject = null;
            sampleObject = sampleCircle;
            loadProperties();
            loadPropertiesValues();
            _selectedCanvas.SetObjectCreationMode(sampleObject);
        }

        /// <summary>
        /// Toggles paraph drawing. The first click relabels the button and starts creating a Sign
        /// from the sample. The second click ends creation, restores the label and shows the edit
        /// marker in place of the done marker; Save swaps the two markers back.
        /// </summary>
        private void signToolStripButton_Click(object sender, EventArgs e)
        {
            isInMultiPartObjectCreationMode = !isInMultiPartObjectCreationMode;
            if (isInMultiPartObjectCreationMode)
            {
                signToolStripButton.Text = "تایید پاراف";

                ActiveObject = null;
                sampleObject = sampleSign;
                loadProperties();
                loadPropertiesValues();
                _selectedCanvas.SetObjectCreationMode(sampleObject);
            }
            else
            {
                editPictureBox.Visible = true;
                donePictureBox.Visible = false;

                // Both markers sit at the same position, so the visible one is also brought to the
                // front.
                editPictureBox.BringToFront();

                signToolStripButton.Text = "پاراف";
                
                sampleObject = null;
                _selectedCanvas.EndCreationMode();
            }
        }

        /// <summary>
        /// Draws only the current template, so the preview is empty once a canvas object is
        /// selected.
        /// </summary>
        private void samplePictureBox_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            if (sampleObject != null)
                sampleObject.Draw(e.Graphics);
        }

        /// <summary>
        /// Each editor stores its value in the matching current* field and pushes it straight to
        /// the current object.
        /// </summary>
        void transparencyProperty_ValueChanged(object newValue, object oldValue)
        {
            currentTransparency = (int)newValue;
            savePropertiesValues();
        }

        void lineWidthProperty_ValueChanged(object newValue, object oldValue)
        {
            currentLineWidth = (int)newValue;
            savePropertiesValues();
        }

        void colorProperty_ValueChanged(object newValue, object oldValue)
        {
            currentColor = (Color)newValue;
            savePropertiesValues();
        }

        /// <summary>
        /// Loads the current object's values into the editors, converting raw values to editor
        /// steps with integer division. Transparency becomes (T - 55) / 40, so both 150 and 135
        /// give 2; a Line width becomes (W - 20) / 5, so 25 gives 1. Sign widths are shown
        /// unconverted, and other objects with a width leave currentLineWidth unchanged. A
        /// TypedText also loads its font and text into the font editor.
        /// </summary>
        void loadPropertiesValues()
        {
            IParaphObject commonObject = sampleObject;
            if (ActiveObject != null)
                commonObject = ActiveObject;
            if (commonObject != null)
            {
                if (commonObject is ITransparencyProperty)
                    currentTransparency = (((ITransparencyProperty)commonObject).Transparency - 55) / 40;
                if (commonObject is ILineWidthProperty)
                {
                    if (commonObject is Sign)
                        currentLineWidth = ((ILineWidthProperty)commonObject).LineWidth;
                    else if (commonObject is Line)
                        currentLineWidth = (((ILineWidthProperty)commonObject).LineWidth - 20) / 5;
                }
                if (commonObject is IColorProperty)
                    currentColor = ((IColorProperty)commonObject).Color;
                if (commonObject is TypedText)
                {
                    currentFont = ((TypedText)commonObject).Font;
                    currentText = ((TypedText)commonObject).Text;
                    fontProperty.Show(currentFont, currentText);
                }

                // All three editors are set from the current* fields, even when the object lacks
                // one of these properties.
                transparencyProperty.Transparency = currentTransparency;
                lineWidthProperty.LineWidth = currentLineWidth;
                colorProperty.Color = currentColor;
            }
        }

        /// <summary>
        /// Inverse of loadPropertiesValues. Transparency becomes 55 + t * 40 (step 2 gives 135, so
        /// a raw 150 written back becomes 135), a Line width becomes 20 + w * 5 (step 1 gives 25),
        /// and a Sign width is written unconverted. A selected object is then redrawn through the
        /// canvas; a sample instead refreshes the preview, and the sample Sign is rebuilt first.
        /// </summary>
        void savePropertiesValues()
        {
            IParaphObject commonObject = sampleObject;
            if (ActiveObject != null)
                commonObject = ActiveObject;
            if (commonObject != null)
            {
                if (commonObject is ITransparencyProperty)
                    ((ITransparencyProperty)commonObject).Transparency = 55 + currentTransparency * 40;
                if (commonObject is ILineWidthProperty)
                {
                    if (commonObject is Sign)
                        ((ILineWidthProperty)commonObject).LineWidth = currentLineWidth;
                    else if (commonObject is Line)
                        ((ILineWidthProperty)commonObject).LineWidth = 20 + currentLineWidth * 5;
                }
                if (commonObject is IColorProperty)
                    ((IColorProperty)commonObject).Color = currentColor;
                if (commonObject is TypedText)
                {
                    ((TypedText)commonObject).Font = currentFont;
                    ((TypedText)commonObject).Text = currentText;
                }
                if (ActiveObject != null)
                {
                    _selectedCanvas.UpdateActiveParaphObject();
                }
                else
                {
                    if (sampleObject is Sign)
                        initSampleSign();
                    samplePictureBox.Invalidate();
                }
            }
        }

        /// <summary>
        /// Delete and the four layering buttons below act on the canvas selection, and each of them
        /// needs a page to be shown.
        /// </summary>
        private void deleteToolStripButton_Click(object sender, EventArgs e)
        {
            _selectedCanvas.DeleteActiveParaphObject();
        }

        private void frontToolStripButton_Click(object sender, EventArgs e)
        {
            _selectedCanvas.BringActiveParaphObjectToFront();
        }

        private void frontAllToolStripButton_Click(object sender, EventArgs e)
        {
            _selectedCanvas.BringActiveParaphObjectToFrontAll();
        }

        private void backToolStripButton_Click(object sender, EventArgs e)
        {
            _selectedCanvas.SendActiveParaphObjectToBack();
        }

        private void backAllToolStripButton_Click(object sender, EventArgs e)
        {
            _selectedCanvas.SendActiveParaphObjectToBackAll();
        }

        private void LoadParaphListFromDatabase()
        {
        }

        /// <summary>
        /// Enables the drawing toolbar when the form loads.
        /// </summary>
        private void VisitParaphForm_Load(object sender, EventArgs e)
        {
            paraphToolStrip.Enabled = true;
        }

        /// <summary>
        /// Runs after FormClosing has saved the paraph, so the tool styles are persisted last.
        /// </summary>
        private void VisitParaphForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveSetting();
        }

        /// <summary>
        /// Writes the current styles of the four sample objects back to configuration under the
        /// same names that loadSetting reads. All fields are cleared first, so every entry is
        /// rebuilt as a new ControlElement with Enabled "true", this form's name and its key.
        /// Values are the raw object values (a transparency such as 135, a color as its ToArgb
        /// integer), which is the format initSampleObjects parses. Box and circle have no width
        /// entry.
        /// </summary>
        private void SaveSetting()
        {
            lineColor = null;
            lineTrasparency = null;
            lineWidth = null;
            boxColor = null;
            boxTransparency = null;
            circleColor = null;
            circleTrasparency = null;
            signColor = null;
            signTransparensy = null;
            signWidth = null;

            if (lineTrasparency == null)
            {
                lineTrasparency = new ControlElement();
                lineTrasparency.Enabled = "true";
                lineTrasparency.FormName = "VisitParaphForm";
                lineTrasparency.Name = "LineTransparency";
            }
            lineTrasparency.ElementValue = sampleLine.Transparency.ToString();
            if (boxTransparency == null)
            {
                boxTransparency = new ControlElement();
                boxTransparency.Enabled = "true";
                boxTransparency.FormName = "VisitParaphForm";
                boxTransparency.Name = "BoxTransparency";
            }
            boxTransparency.ElementValue = sampleBox.Transparency.ToString();
            if (circleTrasparency == null)
            {
                circleTrasparency = new ControlElement();
                circleTrasparency.Enabled = "true";
                circleTrasparency.FormName = "VisitParaphForm";
                circleTrasparency.Name = "CircleTransparency";
            }
            circleTrasparency.ElementValue = sampleCircle.Transparency.ToString();
            if (signTransparensy == null)
            {
                signTransparensy = new ControlElement();
                signTransparensy.Enabled = "true";
                signTransparensy.FormName = "VisitParaphForm";
                signTransparensy.Name = "SignTransparency";
            }
            signTransparensy.ElementValue = sampleSign.Transparency.ToString();

            if (lineColor == null)
            {
                lineColor = new ControlElement();
                lineColor.Enabled = "true";
                lineColor.FormName = "VisitParaphForm";
                lineColor.Name = "LineColor";
            }
            lineColor.ElementValue = sampleLine.Color.ToArgb().ToString();
            if (boxColor == null)
            {
                boxColor = new ControlElement();
                boxColor.Enabled = "true";
                boxColor.FormName = "VisitParaphForm";
                boxColor.Name = "BoxColor";
            }
            boxColor.ElementValue = sampleBox.Color.ToArgb().ToString();
            if (circleColor == null)
            {
                circleColor = new ControlElement();
                circleColor.Enabled = "true";
                circleColor.FormName = "VisitParaphForm";
                circleColor.Name = "CircleColor";
            }
            circleColor.ElementValue = sampleCircle.Color.ToArgb().ToString();
            if (signColor == null)
            {
                signColor = new ControlElement();
                signColor.Enabled = "true";
                signColor.FormName = "VisitParaphForm";
                signColor.Name = "SignColor";
            }
            signColor.ElementValue = sampleSign.Color.ToArgb().ToString();

            if (signWidth == null)
            {
                signWidth = new ControlElement();
                signWidth.Enabled = "true";
                signWidth.FormName = "VisitParaphForm";
                signWidth.Name = "SignWidth";
            }
            signWidth.ElementValue = sampleSign.LineWidth.ToString();

            if (lineWidth == null)
            {
                lineWidth = new ControlElement();
                lineWidth.Enabled = "true";
                lineWidth.FormName = "VisitParaphForm";
                lineWidth.Name = "LineWidth";
            }
            lineWidth.ElementValue = sampleLine.LineWidth.ToString();


            // Each entry is saved in its own try with errors ignored, so a failed write does not
            // stop the remaining ones or interrupt closing.
            try
            {
                if (lineColor != null)
                    ConfigManager.SaveControlElement(lineColor);
            }
            catch { }
            try
            {
                if (lineTrasparency != null)
                    ConfigManager.SaveControlElement(lineTrasparency);
            }
            catch { }
            try
            {
                if (lineWidth != null)
                    ConfigManager.SaveControlElement(lineWidth);
            }
            catch { }
            try
            {
                if (boxColor != null)
                    ConfigManager.SaveControlElement(boxColor);
            }
            catch { }
            try
            {
                if (boxTransparency != null)
                    ConfigManager.SaveControlElement(boxTransparency);
            }
            catch { }
            try
            {
                if (circleColor != null)
                    ConfigManager.SaveControlElement(circleColor);
            }
            catch { }
            try
            {
                if (circleTrasparency != null)
                    ConfigManager.SaveControlElement(circleTrasparency);
            }
            catch { }
            try
            {
                if (signColor != null)
                    ConfigManager.SaveControlElement(signColor);
            }
            catch { }
            try
            {
                if (signTransparensy != null)
                    ConfigManager.SaveControlElement(signTransparensy);
            }
            catch { }
            try
            {
                if (signWidth != null)
                    ConfigManager.SaveControlElement(signWidth);
            }
            catch { }

        }

        private void SaveParaphButton_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Ends any creation in progress, then stores the serialised canvas objects as the page's
        /// Paraph bytes and writes the page through VisitPageDataProvider. It is called both from
        /// the save button and on every form close.
        /// </summary>
        private void Save()
        {
            // Resetting the paraph toggle here means that the next click of the paraph button
            // starts a new Sign instead of ending one.
            isInMultiPartObjectCreationMode = false;
            signToolStripButton.Text = "پاراف";
            sampleObject = null;
            if(_selectedCanvas != null)
            _selectedCanvas.EndCreationMode();

            try
            {

                // Stored on the page; ShowPage passes these bytes to SetActiveParaphData when the
                // page is shown again.
                byte[] paraphBin = _selectedCanvas.GetActiveParaphData();

                _visitPage.Paraph = paraphBin;

                VisitPageDataProvider.Update(_visitPage);
            }
            catch (Exception ex)
            {
                Messenger.Show("خطا!", ExceptionRapper.RapException(ex), MessengerTypes.Error, MessengerButtons.OK);
                // After the error is shown, pending data changes are cancelled, and the done
                // marker below is not shown.
                FilePageDataProvider.CancelChanges();
                return;
            }

            // Reached only after a successful update: the done marker replaces the edit marker.
            donePictureBox.Visible = true;
            editPictureBox.Visible = false;
            donePictureBox.BringToFront();


        }

        /// <summary>
        /// Prints the annotated page. The canvas draws its objects onto an ARGB version of the
        /// image. The result is scaled down, keeping its aspect ratio, only when it exceeds the
        /// margin bounds, and is never scaled up. For a 2000×1000 image within 650×900 margins, the
        /// ratio is min(0.325, 0.9) = 0.325, which gives 650×325.
        /// </summary>
        private void FormPrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Image img = _pictureBox.Image;

            img = BRAVIREN.PersianUtils.ImageUtils.Imaging.ConvertImageToARGB(img);

            _selectedCanvas.DarwOnImage(img);

            int img_width, img_height;
            img_width = img.Width;
            img_height = img.Height;

            if ((img_width > e.MarginBounds.Width) ||
                (img_height > e.MarginBounds.Height))
            {
                float ratio = Math.Min(
                  e.MarginBounds.Width / (float)img_width,
                  e.MarginBounds.Height / (float)img_height);
                img_width = (int)(ratio * img_width);
                img_height = (int)(ratio * img_height);
            }

            e.Graphics.DrawImage(img, e.MarginBounds.Left,
                    e.MarginBounds.Top, img_width, img_height);
            img.Dispose();
        }

        /// <summary>
        /// Replaces the displayed image with a grayscale version. The cast requires the image to be
        /// a Bitmap, and DoEvents processes pending messages so the picture box can repaint before
        /// the handler returns.
        /// </summary>
        private void MakeGrayScaleButton_Click(object sender, EventArgs e)
        {
            Bitmap img = BRAVIREN.PersianUtils.ImageUtils.Imaging.MakeGrayscale((Bitmap)_pictureBox.Image);
            _pictureBox.Image = img;
            Application.DoEvents();
        }

        /// <summary>
        /// Page setup and preview both use FormPrintDocument, whose PrintPage handler above
        /// produces the output; an invalid printer is reported in a message box instead of being
        /// thrown.
        /// </summary>
        private void PageSetupButton_Click(object sender, EventArgs e)
        {
            try
            {
                FormPageSetupDialog.Document = FormPrintDocument;
                FormPageSetupDialog.ShowDialog();
            }
            catch (System.Drawing.Printing.InvalidPrinterException)
            {
                Messenger.Show("خطا!", "خطا در تشخیص ابزار چاپ", MessengerTypes.Error, MessengerButtons.OK);
            }
        }

        private void PreviewButton_Click(object sender, EventArgs e)
        {
            try
            {
                FormPrintPreviewDialog.Document = FormPrintDocument;
                FormPrintPreviewDialog.ShowDialog();
            }
            catch (System.Drawing.Printing.InvalidPrinterException)
            {
                Messenger.Show("خطا!", "خطا در تشخیص ابزار چاپ", MessengerTypes.Error, MessengerButtons.OK);

            }
        }

        /// <summary>
        /// Builds a one-page Stimulsoft report holding the annotated page image and opens it in the
        /// report viewer. Pages and rendered state are cleared first so that repeated prints do not
        /// accumulate pages.
        /// </summary>
        private void PrintButton_Click(object sender, EventArgs e)
        {
            if (_visitPage == null) return;
            stiReport1.Pages.Clear();
            stiReport1.ResetRenderedState();

            // The hh format gives the 12-hour hour, so a click at 14:05:09 names the report
            // Rep020509.
            stiReport1.ReportName = "Rep" + DateTime.Now.ToString("hhmmss");
            stiReport1.ReportAlias = _visitPage.Description;

            Stimulsoft.Report.Components.StiPage page = new Stimulsoft.Report.Components.StiPage();
            page.Name = "Page1";
            // A4 portrait in centimetres, which is the report unit set in the designer, with no
            // margins.
            page.PageHeight = 29.7;
            page.PageWidth = 21;
            page.Border = new Stimulsoft.Base.Drawing.StiBorder(Stimulsoft.Base.Drawing.StiBorderSides.None, Color.Black, 2, Stimulsoft.Base.Drawing.StiPenStyle.Solid, false, 4, new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Black));
            page.Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Transparent);
            page.ExcelSheetValue = null;
            page.Interaction = null;
            page.Margins = new Stimulsoft.Report.Components.StiMargins(0, 0, 0, 0);

            Image img = _pictureBox.Image;

            img = BRAVIREN.PersianUtils.ImageUtils.Imaging.ConvertImageToARGB(img);

            _selectedCanvas.DarwOnImage(img);

            Stimulsoft.Report.Components.StiImage image1 = new Stimulsoft.Report.Components.StiImage();
            // Fill docking replaces this 19 × 27.7 rectangle, and with Stretch set the image
            // covers the whole page.
            image1.ClientRectangle = new Stimulsoft.Base.Drawing.RectangleD(0D, 0D, 19D, 27.7D);
            image1.DockStyle = Stimulsoft.Report.Components.StiDockStyle.Fill;
            // The image reaches the report as its bytes encoded in Base64, which the report
            // library converts back into an image.
            image1.Image = Stimulsoft.Base.Drawing.StiImageConverter.StringToImage(Convert.ToBase64String(Imaging.ToByte(img)));
            img.Dispose();
            image1.Name = "Image1";
            image1.Stretch = true;
            image1.Border = new Stimulsoft.Base.Drawing.StiBorder(Stimulsoft.Base.Drawing.StiBorderSides.None, Color.Black, 1, Stimulsoft.Base.Drawing.StiPenStyle.Solid, false, 4, new Stimulsoft.Base.Drawing.StiSolidBrush(Color.Black));
            image1.Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Transparent);
            image1.Page = page;
            image1.Parent = page;
            page.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {image1});
            stiReport1.Pages.AddRange(new Stimulsoft.Report.Components.StiPage[] {page});

            stiReport1.Render(true);
            stiReport1.ShowWithWpfRibbonGUI(true);
        }


        private void PictureButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            
        }

        private void SaveScanedImages()
        {
            
        }

        private void NewPageButton_Click(object sender, EventArgs e)
        {
        }

        private void EditPageButton_Click(object sender, EventArgs e)
        {
            
        }

        private void RegPageButton_Click(object sender, EventArgs e)
        {
        }

        private void MakePDFButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Exports the annotated page as a JPEG. The canvas draws its objects onto an ARGB version
        /// of the image, which is saved and then disposed by the using block. Nothing happens
        /// without an image. The narrowed JPEG filter stays on the shared dialog afterwards.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            if (_pictureBox.Image != null)
            {
                FormSaveFileDialog.Filter = "Jpeg Image|*.jpg;*.jpeg";
                if (FormSaveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    using (Image img = BRAVIREN.PersianUtils.ImageUtils.Imaging.ConvertImageToARGB(_pictureBox.Image))
                    {
                        _selectedCanvas.DarwOnImage(img);
                        img.Save(FormSaveFileDialog.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                }
            }
        }

        private void insertSimpleSignButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lets the user pick an image file and starts placing it on the canvas as an ImageBox that
        /// cannot be resized.
        /// </summary>
        private void insertImageButton_Click(object sender, EventArgs e)
        {

            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = dialog.FileName;
                // The whole file is copied into memory, reading only, and the ImageBox gets a
                // MemoryStream over that copy, so the file is closed before the object is placed.
                byte[] binaryData;
                // FileShare.ReadWrite allows the file to be opened even while another process has
                // it open for writing.
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    fs.Seek(0, SeekOrigin.Begin);
                    binaryData = new byte[fs.Length];
                    // The whole length is read in a single call; the length is cast to int, so the
                    // file size must fit in an int.
                    fs.Read(binaryData, 0, (int)fs.Length);
                }
                System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(binaryData);

                ActiveObject = null;

                ImageBox obj = new ImageBox(memoryStream);
                obj.IsResizable = false;
                _selectedCanvas.SetObjectCreationMode(obj);
            }
        }

        /// <summary>
        /// Starts placing a new TypedText; once it is selected, its font and text are edited
        /// through the font editor.
        /// </summary>
        private void insertTextButton_Click(object sender, EventArgs e)
        {
            ActiveObject = null;
            TypedText obj = new TypedText();
            _selectedCanvas.SetObjectCreationMode(obj);
        }

        private void zoomSlider_ValueChanged(object sender, EventArgs e)
        {
            updateZoom();
        }

        private void updateZoom()
        {
        }

        private void rotateLeftButton_Click(object sender, EventArgs e)
        {
        }

        private void rotateRightButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves the paraph on every close. A failed save shows its error but does not cancel
        /// closing, and FormClosed then persists the tool settings.
        /// </summary>
        private void VisitParaphForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Save();
        }
    }
}
