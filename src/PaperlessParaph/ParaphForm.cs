/*
 * Edits and prints the scanned pages of one patient's file, with drawn marks on top of each page.
 * Setting Patient fills a scrolling panel with one picture box per page. Each box is tagged with
 * its page and a Canvas that holds the page's marks. Entering a box with the mouse makes its
 * canvas the selected one that the toolbars act on. Tool buttons put the selected canvas into
 * creation mode with a sample object, whose style the side editors change through shared current
 * values. Save writes each canvas's mark data into its page through FilePageDataProvider, and
 * closing the form saves the marks first, then the samples' styles to configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Automation.Configuration;
using BRAVIREN.DoctorsOffice.Data.Entities;
using BRAVIREN.DoctorsOffice.Paraph;
using BRAVIREN.DoctorsOffice.Paraph.Windows;
using BRAVIREN.Exceptions.Providers;
using BRAVIREN.Messaging.Codes;
using BRAVIREN.ParaphManager;
using BRAVIREN.PersianUtils.ImageUtils;
using Stimulsoft.Base.Drawing;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;

namespace PaperlessParaph
{
    /// <summary>
    /// Most state lives in fields: the selected canvas and page, the sample object used for new
    /// marks, and the current editor values, which flow both ways between the editors and the
    /// objects.
    /// </summary>
    public class ParaphForm : Form
    {
        #region Ctor
        public ParaphForm()
        {
            InitializeComponent();
            // Stored settings are read before the samples are built, because initSampleObjects
            // takes its colours, transparencies and widths from the elements loaded here and then
            // clears them.
            loadSetting();
            initSampleObjects();
            // Each editor's change event copies its new value into a current field and then calls
            // savePropertiesValues, which pushes all current values into the active object or the
            // sample.
            colorProperty.ValueChanged += colorProperty_ValueChanged;
            lineWidthProperty.ValueChanged += lineWidthProperty_ValueChanged;
            transparencyProperty.ValueChanged += transparencyProperty_ValueChanged;
            fontProperty.TypedTextChanged += fontProperty_TypedTextChanged;
            fontProperty.FontChanged += fontProperty_FontChanged;
            WindowState = FormWindowState.Maximized;
        }
        #endregion
        #region Actions

        /// <summary>
        /// The font editor reports the chosen font and the typed text separately; each change is
        /// applied at once to the active object or sample, which only takes them if it is a
        /// TypedText.
        /// </summary>
        void fontProperty_FontChanged(object newValue, object oldValue)
        {
            currentFont = (Font)newValue;
            savePropertiesValues();
        }

        void fontProperty_TypedTextChanged(object newValue, object oldValue)
        {
            currentText = newValue.ToString();
            savePropertiesValues();
        }


        /// <summary>
        /// Looks up ten stored elements of this form by key. A missing entry leaves its field null,
        /// which initSampleObjects reads as a cue to keep its built-in default.
        /// </summary>
        private void loadSetting()
        {
            lineColor = ConfigManager.LoadControlElement("LineColor", "ParaphForm");
            lineTrasparency = ConfigManager.LoadControlElement("LineTransparency", "ParaphForm");
            lineWidth = ConfigManager.LoadControlElement("LineWidth", "ParaphForm");
            boxColor = ConfigManager.LoadControlElement("BoxColor", "ParaphForm");
            boxTransparency = ConfigManager.LoadControlElement("BoxTransparency", "ParaphForm");
            circleColor = ConfigManager.LoadControlElement("CircleColor", "ParaphForm");
            circleTrasparency = ConfigManager.LoadControlElement("CircleTransparency", "ParaphForm");
            signColor = ConfigManager.LoadControlElement("SignColor", "ParaphForm");
            signTransparensy = ConfigManager.LoadControlElement("SignTransparency", "ParaphForm");
            signWidth = ConfigManager.LoadControlElement("SignWidth", "ParaphForm");
        }


        #region UI Actions

        /// <summary>
        /// Raised by every page canvas when its selection changes. The sample is dropped first so
        /// the editors are rebuilt for the newly selected object, or emptied when the selection is
        /// cleared, and deletion is enabled only while something is selected.
        /// </summary>
        private void canvas_ActiveParaphObjectChanged(IParaphObject newActiveParaphObject)
        {
            sampleObject = null;
            loadProperties();
            loadPropertiesValues();
            deleteToolStripButton.Enabled = newActiveParaphObject != null;

        }

        /// <summary>
        /// Builds the four preview samples once, drawn at fixed points inside the preview box. Each
        /// style falls back to a built-in value when no element was stored, and a stored value that
        /// isn't an integer makes int.Parse throw out of the constructor. Colours come back through
        /// Color.FromArgb from the integer that SaveSetting wrote with ToArgb, so they round-trip
        /// exactly.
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
            sampleSign = new Sign();
            // initSampleSign also takes the stored sign colour and width and writes them into
            // currentColor and currentLineWidth, so they become the starting editor values for
            // every object.
            initSampleSign();
            if (signTransparensy != null)
                sampleSign.Transparency = int.Parse(signTransparensy.ElementValue);
            // All elements are cleared once used, so later code that tests them, such as
            // SaveSetting, starts from null.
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
        /// Rebuilds the sign sample's fixed stroke from scratch: all parts are removed before one
        /// part with eleven points is added, so repeated calls, as savePropertiesValues makes on
        /// every sign edit, never stack strokes. Colour and width come from the shared current
        /// values, and stored settings take over only while those elements are still loaded.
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
        /// Rebuilds the editor column for the active object, or for the sample when nothing is
        /// active. Editors are added in a fixed order (colour, transparency, line width, font),
        /// each 48 pixels below the last, starting at 20. For an object with colour and line width
        /// but no transparency, the colour editor sits at 20 and the width editor at 68.
        /// </summary>
        private void loadProperties()
        {
            // Clearing only detaches the shared editor controls; they are reused on the next call,
            // not recreated.
            propertiesGroupBox.Controls.Clear();
            IParaphObject _obj = sampleObject;
            if (ActiveObject != null)
                _obj = ActiveObject;
            if (_obj != null)
            {
                int _childrenCount = 0;
                if (_obj is IColorProperty)
                {
                    colorProperty.Left = 10;
                    colorProperty.Top = 20 + _childrenCount * 48;
                    propertiesGroupBox.Controls.Add(colorProperty);
                    _childrenCount++;
                }
                if (_obj is ITransparencyProperty)
                {
                    transparencyProperty.Left = 10;
                    transparencyProperty.Top = 20 + _childrenCount * 48;
                    propertiesGroupBox.Controls.Add(transparencyProperty);
                    _childrenCount++;
                }
                if (_obj is ILineWidthProperty)
                {
                    lineWidthProperty.Left = 10;
                    lineWidthProperty.Top = 20 + _childrenCount * 48;
                    propertiesGroupBox.Controls.Add(lineWidthProperty);
                    _childrenCount++;
                }
                if (_obj is IFontProperty)
                {
                    fontProperty.Left = 10;
                    fontProperty.Top = 20 + _childrenCount * 48;
                    propertiesGroupBox.Controls.Add(fontProperty);
                    _childrenCount++;
                }
            }

            // The preview is shown only while a sample is set, so it hides while a placed mark is
            // being edited.
            samplePictureBox.Visible = (sampleObject != null);
            samplePictureBox.Invalidate();
        }


        /// <summary>
        /// Returns to plain selection, with no sample, nothing active and an empty editor column.
        /// </summary>
        private void arrowToolStripButton_Click(object sender, EventArgs e)
        {
            sampleObject = null;
            ActiveObject = null;
            loadProperties();
            objectType = ActiveObjectType.None;
        }
        private void lineToolStripButton_Click(object sender, EventArgs e)
        {
            // The current selection is dropped first so that loadProperties and
            // loadPropertiesValues act on the line sample. Nothing happens until a page has been
            // entered with the mouse, because _selectedCanvas is used.
            if (_selectedCanvas == null) return;
            ActiveObject = null;
            sampleObject = sampleLine;
            loadProperties();
            loadPropertiesValues();
            _selectedCanvas.SetObjectCreationMode(sampleObject);
        }
        private void applySetting()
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

        private void boxToolStripButton_Click(object sender, EventArgs e)
        {
            // Same order as the line tool: drop the selection, make the box sample current, fill
            // the editors, then arm the canvas with the sample.
            if (_selectedCanvas == null) return;
            ActiveObject = null;
            sampleObject = sampleBox;
            loadProperties();
            loadPropertiesValues();
            _selectedCanvas.SetObjectCreationMode(sampleObject);
        }
        private void circleToolStripButton_Click(object sender, EventArgs e)
        {
            // As with the box tool, but the canvas is armed with the circle sample.
            if (_selectedCanvas == null) return;
            ActiveObject = null;
            sampleObject = sampleCircle;
            loadProperties();
            loadPropertiesValues();
            _selectedCanvas.SetObjectCreationMode(sampleObject);
        }

        /// <summary>
        /// Acts as a two-state toggle for the multi-part sign. The first click arms the canvas with
        /// the sign sample and changes the caption. The second ends creation on the canvas, clears
        /// the sample and shows the edit marker in place of the done marker, which Save shows again
        /// once all pages are stored.
        /// </summary>
        private void signToolStripButton_Click(object sender, EventArgs e)
        {
            if (_selectedCanvas == null) return;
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
                editPictureBox.BringToFront();
                signToolStripButton.Text = "پاراف";
                sampleObject = null;
                _selectedCanvas.EndCreationMode();
            }
        }


        /// <summary>
        /// Draws only the sample object over the preview picture, smoothed; when the sample is null
        /// the box shows just its background image.
        /// </summary>
        private void samplePictureBox_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            if (sampleObject != null)
                sampleObject.Draw(e.Graphics);
        }







        /// <summary>
        /// Values arrive in the editor's scale and are converted when savePropertiesValues writes
        /// them into the object.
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
        /// Copies the target object's style into the current fields and then into the editors.
        /// Transparency and line width are kept on objects in a wider scale and reduced here. A
        /// transparency of 135 gives (135 - 55) / 40 = 2, and 150 also gives 2 through integer
        /// division. A line width of 25 gives (25 - 20) / 5 = 1. A Sign keeps its width unscaled,
        /// and any other object with a width leaves currentLineWidth unchanged.
        /// </summary>
        private void loadPropertiesValues()
        {
            IParaphObject _obj = sampleObject;
            if (ActiveObject != null)
                _obj = ActiveObject;
            if (_obj != null)
            {
                if (_obj is ITransparencyProperty)
                    currentTransparency = (((ITransparencyProperty)_obj).Transparency - 55) / 40;
                if (_obj is ILineWidthProperty)
                    if (_obj is Sign)
                        currentLineWidth = ((ILineWidthProperty)_obj).LineWidth;
                    else if (_obj is Line)
                        currentLineWidth = (((ILineWidthProperty)_obj).LineWidth - 20) / 5;
                if (_obj is IColorProperty)
                    currentColor = ((IColorProperty)_obj).Color;
                if (_obj is TypedText)
                {
                    currentFont = ((TypedText)_obj).Font;
                    currentText = ((TypedText)_obj).Text;
                    // Only text objects fill the font editor; other objects leave currentFont and
                    // currentText as they were.
                    fontProperty.Show(currentFont, currentText);
                }
                // All three editors get values even when they are not in the column, so hidden
                // editors carry the last values along.
                transparencyProperty.Transparency = currentTransparency;
                lineWidthProperty.LineWidth = currentLineWidth;
                colorProperty.Color = currentColor;
            }
        }

        /// <summary>
        /// Inverse of loadPropertiesValues, applied to the active object or, when there is none,
        /// the sample. Editor transparency 2 becomes 55 + 2 * 40 = 135, and editor width 1 becomes
        /// 20 + 1 * 5 = 25, while a Sign takes its width as it is. Only the properties the object's
        /// interfaces expose are written.
        /// </summary>
        private void savePropertiesValues()
        {
            IParaphObject _obj = sampleObject;
            if (ActiveObject != null)
                _obj = ActiveObject;
            if (_obj != null)
            {
                if (_obj is ITransparencyProperty)
                    ((ITransparencyProperty)_obj).Transparency = 55 + currentTransparency * 40;
                if (_obj is ILineWidthProperty)
                {
                    if (_obj is Sign)
                        ((ILineWidthProperty)_obj).LineWidth = currentLineWidth;
                    else if (_obj is Line)
                        ((ILineWidthProperty)_obj).LineWidth = 20 + currentLineWidth * 5;
                }
                if (_obj is IColorProperty)
                    ((IColorProperty)_obj).Color = currentColor;

                if (_obj is TypedText)
                {
                    ((TypedText)_obj).Font = currentFont;
                    ((TypedText)_obj).Text = currentText;
                }

                // An active object lives on the selected canvas, which the ActiveObject getter
                // requires to be set, so that canvas is asked to refresh it. A sample only needs
                // the preview repainted, with the sign's stroke rebuilt first.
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
        #region ToolstripActions

        /// <summary>
        /// Expects a page to have been entered, since the selected canvas is used as is;
        /// canvas_ActiveParaphObjectChanged enables this button only when a mark is selected.
        /// </summary>
        private void deleteToolStripButton_Click(object sender, EventArgs e)
        {
            _selectedCanvas.DeleteActiveParaphObject();
        }

        /// <summary>
        /// The four layer buttons change the drawing order of the selected canvas's active mark and
        /// do nothing before a page has been entered.
        /// </summary>
        private void frontToolStripButton_Click(object sender, EventArgs e)
        {
            if (_selectedCanvas == null) return;
            _selectedCanvas.BringActiveParaphObjectToFront();
        }

        private void frontAllToolStripButton_Click(object sender, EventArgs e)
        {
            if (_selectedCanvas == null) return;
            _selectedCanvas.BringActiveParaphObjectToFrontAll();
        }

        private void backToolStripButton_Click(object sender, EventArgs e)
        {
            if (_selectedCanvas == null) return;
            _selectedCanvas.SendActiveParaphObjectToBack();
        }

        private void backAllToolStripButton_Click(object sender, EventArgs e)
        {
            if (_selectedCanvas == null) return;
            _selectedCanvas.SendActiveParaphObjectToBackAll();
        }

        private void LoadParaphListFromDatabase()
        {

        }

        #endregion

        #endregion
        private void ParaphForm_Load(object sender, EventArgs e)
        {
            paraphToolStrip.Enabled = true;
        }
        /// <summary>
        /// Runs after FormClosing, so the marks have already gone through Save when the sample
        /// styles are written to configuration here.
        /// </summary>
        private void ParaphForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            
            SaveSetting();
        }
       

        /// <summary>
        /// Writes the four samples' styles back under the keys that loadSetting reads. Every
        /// element field is cleared first, so each one is rebuilt with this form's name, its key
        /// and the current sample value. Colours are stored as ToArgb integers, and transparencies
        /// and widths as plain integers. Each write has its own try with an empty catch, so a
        /// failed write is dropped and the remaining writes still run.
        /// </summary>
        void SaveSetting()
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
                lineTrasparency.FormName = "ParaphForm";
                lineTrasparency.Name = "LineTransparency";
            }
            lineTrasparency.ElementValue = sampleLine.Transparency.ToString();

            if (boxTransparency == null)
            {
                boxTransparency = new ControlElement();
                boxTransparency.Enabled = "true";
                boxTransparency.FormName = "ParaphForm";
                boxTransparency.Name = "BoxTransparency";
            }
            boxTransparency.ElementValue = sampleBox.Transparency.ToString();

            if (circleTrasparency == null)
            {
                circleTrasparency = new ControlElement();
                circleTrasparency.Enabled = "true";
                circleTrasparency.FormName = "ParaphForm";
                circleTrasparency.Name = "CircleTransparency";
            }
            circleTrasparency.ElementValue = sampleCircle.Transparency.ToString();

            if (signTransparensy == null)
            {
                signTransparensy = new ControlElement();
                signTransparensy.Enabled = "true";
                signTransparensy.FormName = "ParaphForm";
                signTransparensy.Name = "SignTransparency";
            }
            signTransparensy.ElementValue = sampleSign.Transparency.ToString();

            if (lineColor == null)
            {
                lineColor = new ControlElement();
                lineColor.Enabled = "true";
                lineColor.FormName = "ParaphForm";
                lineColor.Name = "LineColor";
            }
            lineColor.ElementValue = sampleLine.Color.ToArgb().ToString();

            if (boxColor == null)
            {
                boxColor = new ControlElement();
                boxColor.Enabled = "true";
                boxColor.FormName = "ParaphForm";
                boxColor.Name = "BoxColor";
            }
            boxColor.ElementValue = sampleBox.Color.ToArgb().ToString();

            if (circleColor == null)
            {
                circleColor = new ControlElement();
                circleColor.Enabled = "true";
                circleColor.FormName = "ParaphForm";
                circleColor.Name = "CircleColor";
            }
            circleColor.ElementValue = sampleCircle.Color.ToArgb().ToString();

            if (signColor == null)
            {
                signColor = new ControlElement();
                signColor.Enabled = "true";
                signColor.FormName = "ParaphForm";
                signColor.Name = "SignColor";
            }
            signColor.ElementValue = sampleSign.Color.ToArgb().ToString();

            if (signWidth == null)
            {
                signWidth = new ControlElement();
                signWidth.Enabled = "true";
                signWidth.FormName = "ParaphForm";
                signWidth.Name = "SignWidth";
            }
            signWidth.ElementValue = sampleSign.LineWidth.ToString();

            if (lineWidth == null)
            {
                lineWidth = new ControlElement();
                lineWidth.Enabled = "true";
                lineWidth.FormName = "ParaphForm";
                lineWidth.Name = "LineWidth";
            }
            lineWidth.ElementValue = sampleLine.LineWidth.ToString();


            try
            {
                if (lineColor != null)
                    ConfigManager.SaveControlElement(lineColor); 
            }
            catch
            {
            }
            try
            {
                if (lineTrasparency != null)
                    ConfigManager.SaveControlElement(lineTrasparency);
            }
            catch
            {
            }
            try
            {
                if (lineWidth != null)
                    ConfigManager.SaveControlElement(lineWidth);
            }
            catch
            {
            }
            try
            {
                if (boxColor != null)
                    ConfigManager.SaveControlElement(boxColor); 
            }
            catch
            {
            }
            try
            {
                if (boxTransparency != null)
                    ConfigManager.SaveControlElement(boxTransparency);
            }
            catch
            {
            }
            try
            {
                if (circleColor != null)
                    ConfigManager.SaveControlElement(circleColor);
            }
            catch
            {
            }
            try
            {
                if (circleTrasparency != null)
                    ConfigManager.SaveControlElement(circleTrasparency);
            }
            catch
            {
            }
            try
            {
                if (signColor != null)
                    ConfigManager.SaveControlElement(signColor);
            }
            catch
            {
            }
            try
            {
                if (signTransparensy != null)
                    ConfigManager.SaveControlElement(signTransparensy);
            }
            catch
            {
            }
            try
            {
                if (signWidth != null)
                    ConfigManager.SaveControlElement(signWidth);
            }
            catch
            {
            }
        }

        private void SaveParaphButton_Click(object sender, EventArgs e)
        {
            Save();
        }
        /// <summary>
        /// Ends any creation in progress and resets the sign toggle, then writes every page's marks
        /// back. Pages are found through the viewer's picture boxes and the FilePageContent in
        /// their Tag, so only pages currently shown are saved.
        /// </summary>
        private void Save()
        {
            isInMultiPartObjectCreationMode = false;
            signToolStripButton.Text = "پاراف";
            sampleObject = null;
            if (_selectedCanvas != null)
                _selectedCanvas.EndCreationMode();
            bool saved = true;
            // Controls that are not picture boxes, or that have no page content in their Tag, are
            // skipped.
            for (int i = 0; i < viewer.Controls.Count; i++)
            {
                PictureBox pageViewer = viewer.Controls[i] as PictureBox;
                if (pageViewer == null) continue;
                FilePageContent content = pageViewer.Tag as FilePageContent;
                if (content != null)
                {
                    try
                    {
                        // Only the Paraph bytes are set here; a turned page's Picture was set
                        // when it was turned.
                        var bytes = content.PageConvas.GetActiveParaphData();
                        content.Page.Paraph = bytes;
                        FilePageDataProvider.Update(content.Page);
                    }
                    catch (Exception error)
                    {
                        // A failed page shows the error and discards the provider's pending
                        // changes, and the loop goes on to the next page. The done marker is
                        // then not shown.
                        Messenger.Show("خطا!", ExceptionRapper.RapException(error),
                            MessengerTypes.Exclamation, MessengerButtons.OK);
                        FilePageDataProvider.CancelChanges();
                        saved = false;
                    }

                }
            }
            // One failed page is enough to keep the done marker hidden, though the pages that
            // succeeded stay updated.
            if (!saved) return;
            donePictureBox.Visible = true;
            editPictureBox.Visible = false;
            donePictureBox.BringToFront();
        }
        /// <summary>
        /// Prints only the current page, the one last entered with the mouse, with its marks drawn
        /// onto the converted image. A larger image is shrunk to fit the margins and keeps its
        /// proportions, while a smaller one prints at its own size. An image of 2000 by 1000 inside
        /// margins of 800 by 1000 gives a ratio of min(0.4, 1) = 0.4 and prints at 800 by 400.
        /// </summary>
        private void FormPrintDocument_PrintPage(System.Object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Image image = _pictureBox.Image;
            image = Imaging.ConvertImageToARGB(image);
            _selectedCanvas.DarwOnImage(image);
            int width = image.Width;
            int height = image.Height;
            if (width > e.MarginBounds.Width | height > e.MarginBounds.Height)
            {
                float ratio = Math.Min(e.MarginBounds.Width / (float)width, e.MarginBounds.Height / (float)height);
                width = (int)(ratio * width);
                height = (int)(ratio * height);
            }
            e.Graphics.DrawImage(image, e.MarginBounds.Left, e.MarginBounds.Top, width, height);
            image.Dispose();
        }
        /// <summary>
        /// Replaces only the displayed image of the current page with a grayscale version; the
        /// page's stored Picture isn't changed here. DoEvents lets the pending repaint run at once.
        /// </summary>
        private void MakeGrayScaleButton_Click(object sender, EventArgs e)
        {
            if (_pictureBox == null) return;
            var image = (Bitmap)_pictureBox.Image;
            var imageToShow = Imaging.MakeGrayscale(image);
            _pictureBox.Image = imageToShow;
            System.Windows.Forms.Application.DoEvents();
        }
        private void PageSetupButton_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                FormPageSetupDialog.Document = FormPrintDocument;
                FormPageSetupDialog.ShowDialog();
            }
            catch (System.Drawing.Printing.InvalidPrinterException)
            {
                Messenger.Show("خطا!", "خطا در تشخیص ابزار چاپ", MessengerTypes.Exclamation, MessengerButtons.OK);
            }
        }
        private void PreviewButton_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                FormPrintPreviewDialog.Document = FormPrintDocument;
                FormPrintPreviewDialog.ShowDialog();
            }
            catch (System.Drawing.Printing.InvalidPrinterException)
            {
                Messenger.Show("خطا!", "خطا در تشخیص ابزار چاپ", MessengerTypes.Exclamation, MessengerButtons.OK);
            }
        }
        /// <summary>
        /// Builds a fresh report with one page per shown file page and opens it in the report
        /// viewer. Pages are cleared and the rendered state reset first, so earlier prints leave
        /// nothing behind. The report name gets the current time in 12-hour hhmmss form, and the
        /// alias gets the patient's full name.
        /// </summary>
        private void PrintButton_Click(System.Object sender, System.EventArgs e)
        {
            if (_patient == null) return;
            stiReport1.Pages.Clear();
            stiReport1.ResetRenderedState();
            stiReport1.ReportName = "Rep" + DateTime.Now.ToString("hhmmss");
            stiReport1.ReportAlias = _patient.Fullname;
            List<FilePage> files = _patient.FilePages;
            // Needs the patient's page list, though the pages themselves are read from the
            // viewer's picture boxes.
            if (files == null) return;
            for (int i = 0; i < viewer.Controls.Count; i++)
            {
                PictureBox pageViewer = viewer.Controls[i] as PictureBox;
                if (pageViewer == null) continue;
                FilePageContent content = pageViewer.Tag as FilePageContent;
                if (content == null) continue;
                StiPage newPage = new StiPage();
                // Names follow the viewer index, so a skipped control leaves a gap in the
                // numbering.
                newPage.Name = "Page" + (i + 1);
                // The report works in centimetres, so each page is 21 by 29.7 with no margins.
                newPage.PageHeight = 29.7;
                newPage.PageWidth = 21;
                newPage.Border = new StiBorder(StiBorderSides.None, Color.Black, 2, StiPenStyle.Solid, false, 4,
                    new StiSolidBrush(Color.Black));
                newPage.Brush = new StiSolidBrush(Color.Transparent);
                newPage.ExcelSheetValue = null;
                newPage.Interaction = null;
                newPage.Margins = new StiMargins(0, 0, 0, 0);

                // Each page's marks are drawn onto the converted image, which is then encoded to
                // bytes and Base64 for the report's image converter, and disposed.
                Image image = pageViewer.Image;
                image = Imaging.ConvertImageToARGB(image);
                content.PageConvas.DarwOnImage(image);

                StiImage imageComponent = new StiImage();
                // The Fill dock overrides the 19 by 27.7 rectangle, and Stretch scales the picture
                // to the whole page.
                imageComponent.ClientRectangle = new RectangleD(0, 0, 19, 27.7);
                imageComponent.DockStyle = StiDockStyle.Fill;
                imageComponent.Image = StiImageConverter.StringToImage(Convert.ToBase64String(Imaging.ToByte(image)));
                image.Dispose();
                imageComponent.Name = "Image" + (i + 1);
                imageComponent.Stretch = true;
                imageComponent.Border = new StiBorder(StiBorderSides.None, Color.Black, 1, StiPenStyle.Solid, false, 4,
                    new StiSolidBrush(Color.Black));
                imageComponent.Brush = new StiSolidBrush(Color.Transparent);
                imageComponent.Page = newPage;
                imageComponent.Parent = newPage;
                newPage.Components.AddRange(new StiComponent[] { imageComponent });
                stiReport1.Pages.AddRange(new StiPage[] { newPage });
            }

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
        /// Saves the current page with its marks as a JPEG file. The dialog's filter is narrowed to
        /// JPEG before it is shown, and the using block disposes the converted image after it is
        /// written.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            if (_pictureBox != null && _pictureBox.Image != null)
            {
                FormSaveFileDialog.Filter = "Jpeg Image|*.jpg;*.jpeg";
                if (FormSaveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    using (Image image = Imaging.ConvertImageToARGB(_pictureBox.Image))
                    {
                        _selectedCanvas.DarwOnImage(image);
                        image.Save(FormSaveFileDialog.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                }
            }
        }
        private void insertSimpleSignButton_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Reads the chosen file fully into memory, for reading only, and closes it before the
        /// ImageBox is made, so the file is not held open. The inserted picture is placed at a
        /// fixed size.
        /// </summary>
        private void insertImageButton_Click(object sender, EventArgs e)
        {
            if (_selectedCanvas == null) return;
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string path;
                MemoryStream mStream;
                FileStream stream;
                path = dialog.FileName;
                byte[] photoBuffer;
                using (stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    photoBuffer = new byte[stream.Length];
                    stream.Read(photoBuffer, 0, (int)stream.Length);
                }
                mStream = new MemoryStream(photoBuffer);
                ActiveObject = null;
                var imageBox = new ImageBox(mStream);
                imageBox.IsResizable = false;
                _selectedCanvas.SetObjectCreationMode(imageBox);

            }
        }
        /// <summary>
        /// Drops the current selection and arms the selected canvas with a new text object.
        /// </summary>
        private void insertTextButton_Click(object sender, EventArgs e)
        {
            if (_selectedCanvas == null) return;
            ActiveObject = null;
            TypedText text = new TypedText();
            _selectedCanvas.SetObjectCreationMode(text);
        }
        private void zoomSlider_ValueChanged(object sender, EventArgs e)
        {
            updateZoom();
        }
        /// <summary>
        /// Shows every page at the slider's percent of its picture's size. The canvas maps the mouse
        /// between the stretched box and the picture, so marks keep their picture coordinates.
        /// </summary>
        private void updateZoom()
        {
            foreach (PictureBox pageViewer in viewer.Controls.OfType<PictureBox>())
            {
                // StretchImage replaces the AutoSize set by ShowPage, so the box can differ from
                // its picture's size.
                pageViewer.SizeMode = PictureBoxSizeMode.StretchImage;
                // Multiplying before dividing keeps integer precision: an 800 by 1200 picture at
                // 150 becomes 1200 by 1800, and the slider's maximum of 200 doubles it.
                pageViewer.Size = new Size(pageViewer.Image.Width * zoomSlider.Value / 100,
                    pageViewer.Image.Height * zoomSlider.Value / 100);
            }
        }
        /// <summary>
        /// Turns the current page with its marks. The turned picture becomes the page's Picture,
        /// so Save keeps picture and marks together.
        /// </summary>
        private void rotateLeftButton_Click(object sender, EventArgs e)
        {
            Rotate(false);
        }
        private void rotateRightButton_Click(object sender, EventArgs e)
        {
            Rotate(true);
        }
        /// <summary>
        /// The canvas turns the picture in place, and the page's Picture is replaced by the encoded
        /// result. _page and _pictureBox are set together with the selected canvas on mouse enter,
        /// so all three belong to the same page. The zoom is reapplied because a turn swaps width
        /// and height.
        /// </summary>
        private void Rotate(bool right)
        {
            if (_selectedCanvas == null) return;
            _selectedCanvas.Rotate(right);
            _page.Picture = Imaging.ToByte(_pictureBox.Image);
            updateZoom();
        }
        /// <summary>
        /// Creates a page record through the page dialog, stamped with the current time. On
        /// confirmation it is linked to the patient and numbered one past the current count, so a
        /// patient with 3 pages gets page 4. If the insert fails, the provider's pending changes
        /// are cancelled and the page is not shown.
        /// </summary>
        private void addPageButton_Click(object sender, EventArgs e)
        {
            FilePageWindow window = new FilePageWindow(
                new FilePage { Date = DateTime.Now, RegDate = DateTime.Now });
            // Only a true result counts as confirmation.
            if (window.ShowDialog() == true)
            {
                window.EditingPage.PatientID = _patient.ID;
                window.EditingPage.Page = _patient.FilePages.Count + 1;
                try
                {
                    FilePageDataProvider.Insert(window.EditingPage);
                }
                catch (Exception error)
                {
                    Messenger.Show("خطا!", ExceptionRapper.RapException(error), MessengerTypes.Exclamation,
                        MessengerButtons.OK);
                    FilePageDataProvider.CancelChanges();
                    return;
                }
                AddPage(window.EditingPage);
            }
        }
        /// <summary>
        /// Scanning and storing are split: DoScan returns null when the scan dialog is not
        /// accepted, and SaveScanedImages then does nothing.
        /// </summary>
        private void scanButton_Click(object sender, EventArgs e)
        {
            List<Arya.Scan.Codes.ImageCreator> images = DoScan();
            SaveScanedImages(images);
        }
        /// <summary>
        /// Adds each scanned image as a new page read from its file. The number is taken from the
        /// page count before each insert, and AddPage grows that count, so with 3 pages two images
        /// become pages 4 and 5. A failed insert cancels pending changes and skips that image
        /// without growing the count, so the next image takes the same number.
        /// </summary>
        private void SaveScanedImages(List<Arya.Scan.Codes.ImageCreator> images)
        {
            if (images == null) return;
            foreach (var image in images)
            {
                FilePage filePage = new FilePage() { Date = DateTime.Now, RegDate = DateTime.Now };
                filePage.PatientID = _patient.ID;
                filePage.Page = _patient.FilePages.Count + 1;
                filePage.Picture = Imaging.ToByte(image.FileName);
                try
                {
                    FilePageDataProvider.Insert(filePage);
                }
                catch (Exception error)
                {
                    Messenger.Show("خطا!", ExceptionRapper.RapException(error), MessengerTypes.Exclamation,
                        MessengerButtons.OK);
                    FilePageDataProvider.CancelChanges();
                    continue;
                }
                AddPage(filePage);
            }
        }
        /// <summary>
        /// The scan form is shown modally and maximised, and its Images are returned only on OK.
        /// </summary>
        private List<Arya.Scan.Codes.ImageCreator> DoScan()
        {
            Arya.Scan.Forms.ScanForm scanForm = new Arya.Scan.Forms.ScanForm();
            scanForm.WindowState = FormWindowState.Maximized;
            scanForm.BringToFront();
            if (scanForm.ShowDialog() == DialogResult.OK)
                return scanForm.Images;
            else return null;
        }
        /// <summary>
        /// The page joins the patient's list before it is shown, so the page count that ShowPage
        /// writes already includes it.
        /// </summary>
        private void AddPage(FilePage filePage)
        {
            _patient.FilePages.Add(filePage);
            ShowPage(filePage);
        }
        /// <summary>
        /// Opens the attachment window for the current patient, modally.
        /// </summary>
        private void showAttachmentButton_Click(object sender, EventArgs e)
        {
            if (_patient == null) return;
            FileAttachmentsWindow window = new FileAttachmentsWindow(_patient);
            window.ShowDialog();
        }
        /// <summary>
        /// Closing always saves the marks first; a failed page shows its error but doesn't stop the
        /// form from closing.
        /// </summary>
        private void ParaphForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Save();
        }
        #endregion
        #region Fields
        private const int w = 673;
        private const int h = 150;
        /// <summary>
        /// Page last entered with the mouse, set together with _selectedCanvas and _pictureBox.
        /// </summary>
        private FilePage _page;
        private int PenSize = 1;
        private Color PenColor = Color.Black;
        /// <summary>
        /// Starts as a new Patient rather than null; the Patient setter replaces it and may set
        /// null, which InitPages treats as no pages.
        /// </summary>
        private Patient _patient = new Patient();
        public int SentID = 0;
        private PictureBox _pictureBox;

        private bool StartDrawing = false;
        private int X = -1;
        private int Y = -1;
        private int IX = 0;
        private int IY = 0;
        private bool HasUserSign = false;
        private int W = w;
        private int H = h;

        public bool CanInsert = true;
        public bool CanEdit = true;
        public bool CanParaph = true;
        public bool CanArchive = true;
        public bool CanRefrence = true;
        private bool InsertMode = true;
        #endregion
        #region ShowPage
        /// <summary>
        /// Adds one page to the viewer: a picture box sized to its image, a Canvas bound to it, and
        /// a FilePageContent in its Tag that ties page and canvas together for the mouse, paint,
        /// save and print code. Stored marks are loaded into the canvas when the page has them. A
        /// failure while building shows a message, and the page count is refreshed in every case,
        /// even for a null page.
        /// </summary>
        private void ShowPage(FilePage page)
        {
            try
            {
                if (page == null) return;
                var pb = new PictureBox { Name = "pb" + page.ID };
                pb.MouseEnter += paraphPictureBox_MouseEnter;
                pb.MouseDown += paraphPictureBox_MouseDown;
                pb.Paint += paraphPictureBox_Paint;
                pb.SizeMode = PictureBoxSizeMode.AutoSize;
                pb.Image = BRAVIREN.PersianUtils.ImageUtils.Imaging.FromByteArray(page.Picture);
                loadedImage = pb.Image;
                Canvas convas = new Canvas(pb);
                convas.ActiveParaphObjectChanged += canvas_ActiveParaphObjectChanged;
                pb.Tag = new FilePageContent(page, convas);
                if (page.Paraph != null)
                {
                    convas.SetActiveParaphData(page.Paraph);
                }

                viewer.Controls.Add(pb);

                pb.Refresh();
            }
            catch (Exception exception)
            {
                Messenger.Show("خطا!", "سیستم قادر به نمایش صفحه نمی باشد!!!\n" + ExceptionRapper.RapException(exception),
                    MessengerTypes.Exclamation, MessengerButtons.OK);
            }

            pageCountEdit.Text = _patient.FilePages.Count.ToString();
        }

        private void paraphPictureBox_MouseDown(object sender, MouseEventArgs e)
        {

        }
        /// <summary>
        /// Makes the entered page current. Moving to another page while a canvas is selected first
        /// ends that canvas's creation and resets the sign toggle, so no unfinished mark is left
        /// armed on the old page; re-entering the same page keeps it armed.
        /// </summary>
        private void paraphPictureBox_MouseEnter(object sender, EventArgs e)
        {
            var pictureBox = sender as PictureBox;
            if (pictureBox == null) return;
            var content = pictureBox.Tag as FilePageContent;
            if (content == null) return;
            _pictureBox = pictureBox;


            // _page is never null here when _selectedCanvas is set, as both are assigned together
            // below.
            if (_selectedCanvas != null && _page.ID != content.Page.ID)
            {
                isInMultiPartObjectCreationMode = false;
                signToolStripButton.Text = "پاراف";
                sampleObject = null;
                _selectedCanvas.EndCreationMode();
            }
            _selectedCanvas = content.PageConvas;
            _page = content.Page;
            currentPageEdit.Text = _page.Page.ToString();
        }
        /// <summary>
        /// Draws the page's marks on top of the image that the picture box has already painted, and
        /// only when there is an image.
        /// </summary>
        private void paraphPictureBox_Paint(object sender, PaintEventArgs e)
        {
            var pictureBox = sender as PictureBox;
            if (pictureBox == null) return;
            var content = pictureBox.Tag as FilePageContent;
            if (content == null) return;
            if (pictureBox.Image != null)
            {
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                content.PageConvas.Draw(e.Graphics);
            }
        }
        #endregion
        #region InitPages

        /// <summary>
        /// Assigning a patient rebuilds the whole viewer from its page list.
        /// </summary>
        public Patient Patient
        {
            get { return _patient; }
            set
            {
                _patient = value;
                InitPages();
            }
        }

        /// <summary>
        /// Removes all page boxes before showing the new patient's pages in list order; a null
        /// patient leaves the viewer empty.
        /// </summary>
        void InitPages()
        {
            viewer.Controls.Clear();
            if (_patient == null) return;
            foreach (FilePage page in _patient.FilePages)
            {
                ShowPage(page);
            }
        }
        #endregion

        #region Canvas
        /// <summary>
        /// The active object always belongs to the selected canvas; with no page entered it reads
        /// as null.
        /// </summary>
        private IParaphObject ActiveObject
        {
            get
            {
                return _selectedCanvas == null ? null : _selectedCanvas.ActiveParaphObject;
            }
            set
            {
                // Only null may be assigned, which deactivates the selected object on the selected
                // canvas, if a page has been entered.
                if (value != null) throw new InvalidOperationException();
                if (_selectedCanvas != null)
                    _selectedCanvas.DeactivateActiveParaphObject();
            }
        }

        /// <summary>
        /// Kinds of mark that applySetting chooses between when it fills the editors.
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
        /// <summary>
        /// Configuration elements, one per stored style value. loadSetting fills them,
        /// initSampleObjects reads and clears them, and SaveSetting rebuilds them.
        /// </summary>
        private ControlElement lineColor = null;
        private ControlElement lineWidth = null;
        private ControlElement lineTrasparency = null;
        private ControlElement boxColor = null;
        private ControlElement boxTransparency = null;
        private ControlElement circleColor = null;
        private ControlElement circleTrasparency = null;
        private ControlElement signColor = null;
        private ControlElement signWidth = null;
        private ControlElement signTransparensy = null;
        private bool showPasswordDialog = true;



        private Image loadedImage = null;
        /// <summary>
        /// Prototype handed to the canvas for new marks and drawn in the preview; null while a
        /// placed mark is edited or nothing is being created.
        /// </summary>
        private IParaphObject sampleObject = null;
        /// <summary>
        /// The four samples live as long as the form, and their styles are what SaveSetting stores
        /// on close.
        /// </summary>
        private Line sampleLine = null;
        private Box sampleBox = null;
        private Circle sampleCircle = null;
        private Sign sampleSign = null;

        /// <summary>
        /// Single editor instances that loadProperties moves in and out of propertiesGroupBox.
        /// </summary>
        private ColorProperty colorProperty = new ColorProperty();
        private LineWidthProperty lineWidthProperty = new LineWidthProperty();
        private TransparencyProperty transparencyProperty = new TransparencyProperty();
        private Paperless.ParaphControls.FontProperty fontProperty = new Paperless.ParaphControls.FontProperty();

        /// <summary>
        /// Current editor values, shared by the editors and by loadPropertiesValues and
        /// savePropertiesValues. Transparency and line width are in the editors' scale, not the
        /// objects'.
        /// </summary>
        private Color currentColor = Color.Black;
        private int currentTransparency = 150;
        private int currentLineWidth = 1;
        private Font currentFont = new Font("tahoma", 10f, FontStyle.Regular);
        private string currentText = string.Empty;

        /// <summary>
        /// True between the first and second click of the sign button; Save and switching pages set
        /// it back to false.
        /// </summary>
        private bool isInMultiPartObjectCreationMode = false;
        #endregion
        /// <summary>
        /// Canvas of the page last entered with the mouse; null until then, and most tools return
        /// early while it is null.
        /// </summary>
        private Canvas _selectedCanvas = null;

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// When disposing is true, disposes the container's components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires their events. The viewer is added to the
        /// form first, so the docked status bar, properties panel and action toolbar are laid out
        /// before it fills the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParaphForm));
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
            this.rotateRightButton = new DevComponents.DotNetBar.ButtonItem();
            this.rotateLeftButton = new DevComponents.DotNetBar.ButtonItem();
            this.zoomSlider = new DevComponents.DotNetBar.SliderItem();
            this.pageCountLabel = new DevComponents.DotNetBar.LabelItem();
            this.pageCountEdit = new DevComponents.DotNetBar.TextBoxItem();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.currentPageEdit = new DevComponents.DotNetBar.TextBoxItem();
            this.stiReport1 = new Stimulsoft.Report.StiReport();
            this.viewer = new System.Windows.Forms.FlowLayoutPanel();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.actionToolStrip = new System.Windows.Forms.ToolStrip();
            this.addPageButton = new System.Windows.Forms.ToolStripButton();
            this.MakePDFButton = new System.Windows.Forms.ToolStripButton();
            this.MakeGrayScaleButton = new System.Windows.Forms.ToolStripButton();
            this.PageSetupButton = new System.Windows.Forms.ToolStripButton();
            this.PreviewButton = new System.Windows.Forms.ToolStripButton();
            this.PrintButton = new System.Windows.Forms.ToolStripButton();
            this.saveButton = new System.Windows.Forms.ToolStripButton();
            this.showAttachmentButton = new System.Windows.Forms.ToolStripButton();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.scanButton = new System.Windows.Forms.ToolStripButton();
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
            this.frontToolStripButton.Image = BRAVIREN.DoctorsOffice.Paraph.Properties.Resources.BringFront;
            this.frontToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.frontToolStripButton.Name = "frontToolStripButton";
            this.frontToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.frontToolStripButton.Text = "بالا";
            this.frontToolStripButton.Click += new System.EventHandler(this.frontToolStripButton_Click);
            // 
            // frontAllToolStripButton
            // 
            this.frontAllToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.frontAllToolStripButton.Image = BRAVIREN.DoctorsOffice.Paraph.Properties.Resources.BringFrontAll;
            this.frontAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.frontAllToolStripButton.Name = "frontAllToolStripButton";
            this.frontAllToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.frontAllToolStripButton.Text = "بالاترین";
            this.frontAllToolStripButton.Click += new System.EventHandler(this.frontAllToolStripButton_Click);
            // 
            // backToolStripButton
            // 
            this.backToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.backToolStripButton.Image = BRAVIREN.DoctorsOffice.Paraph.Properties.Resources.SendBack;
            this.backToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.backToolStripButton.Name = "backToolStripButton";
            this.backToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.backToolStripButton.Text = "پایین";
            this.backToolStripButton.Click += new System.EventHandler(this.backToolStripButton_Click);
            // 
            // backAllToolStripButton
            // 
            this.backAllToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.backAllToolStripButton.Image = BRAVIREN.DoctorsOffice.Paraph.Properties.Resources.SentBackAll;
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
            this.arrowToolStripButton.Image = BRAVIREN.DoctorsOffice.Paraph.Properties.Resources.arrow;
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
            this.lineToolStripButton.Image = BRAVIREN.DoctorsOffice.Paraph.Properties.Resources.Line;
            this.lineToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lineToolStripButton.Name = "lineToolStripButton";
            this.lineToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.lineToolStripButton.ToolTipText = "ابزار خط";
            this.lineToolStripButton.Click += new System.EventHandler(this.lineToolStripButton_Click);
            // 
            // boxToolStripButton
            // 
            this.boxToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.boxToolStripButton.Image = BRAVIREN.DoctorsOffice.Paraph.Properties.Resources.Box;
            this.boxToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.boxToolStripButton.Name = "boxToolStripButton";
            this.boxToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.boxToolStripButton.ToolTipText = "ابزار مستطیل";
            this.boxToolStripButton.Click += new System.EventHandler(this.boxToolStripButton_Click);
            // 
            // circleToolStripButton
            // 
            this.circleToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.circleToolStripButton.Image = BRAVIREN.DoctorsOffice.Paraph.Properties.Resources.Circle;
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
            this.deleteToolStripButton.Image = BRAVIREN.DoctorsOffice.Paraph.Properties.Resources.Delete;
            this.deleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteToolStripButton.Name = "deleteToolStripButton";
            this.deleteToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.deleteToolStripButton.ToolTipText = "حذف";
            this.deleteToolStripButton.Click += new System.EventHandler(this.deleteToolStripButton_Click);
            // 
            // SaveParaphButton
            // 
            this.SaveParaphButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveParaphButton.Image = BRAVIREN.DoctorsOffice.Paraph.Properties.Resources._2__4_;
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
            this.samplePictureBox.Image = BRAVIREN.DoctorsOffice.Paraph.Properties.Resources.sample;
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
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.rotateRightButton,
            this.rotateLeftButton,
            this.zoomSlider,
            this.pageCountLabel,
            this.pageCountEdit,
            this.labelItem1,
            this.labelItem2,
            this.currentPageEdit});
            this.bar1.Location = new System.Drawing.Point(0, 450);
            this.bar1.Name = "bar1";
            this.bar1.RoundCorners = false;
            this.bar1.Size = new System.Drawing.Size(856, 25);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.bar1.TabIndex = 68;
            this.bar1.TabStop = false;
            // 
            // rotateRightButton
            // 
            this.rotateRightButton.Image = ((System.Drawing.Image)(resources.GetObject("rotateRightButton.Image")));
            this.rotateRightButton.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.rotateRightButton.Name = "rotateRightButton";
            this.rotateRightButton.Text = "گردش به راست";
            this.rotateRightButton.Tooltip = "گردش به راست";
            this.rotateRightButton.Click += new System.EventHandler(this.rotateRightButton_Click);
            // 
            // rotateLeftButton
            // 
            this.rotateLeftButton.Image = ((System.Drawing.Image)(resources.GetObject("rotateLeftButton.Image")));
            this.rotateLeftButton.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.rotateLeftButton.Name = "rotateLeftButton";
            this.rotateLeftButton.Text = "گردش به چپ";
            this.rotateLeftButton.Tooltip = "گردش به چپ";
            this.rotateLeftButton.Click += new System.EventHandler(this.rotateLeftButton_Click);
            // 
            // zoomSlider
            // 
            this.zoomSlider.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.zoomSlider.LabelWidth = 50;
            this.zoomSlider.Maximum = 200;
            this.zoomSlider.Name = "zoomSlider";
            this.zoomSlider.Step = 25;
            this.zoomSlider.Text = "بزرگنمایی";
            this.zoomSlider.Value = 100;
            this.zoomSlider.ValueChanged += new System.EventHandler(this.zoomSlider_ValueChanged);
            // 
            // pageCountLabel
            // 
            this.pageCountLabel.Name = "pageCountLabel";
            this.pageCountLabel.Text = "تعداد صفحات:";
            // 
            // pageCountEdit
            // 
            this.pageCountEdit.Enabled = false;
            this.pageCountEdit.Name = "pageCountEdit";
            this.pageCountEdit.Text = "0";
            // 
            // labelItem1
            // 
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "|";
            // 
            // labelItem2
            // 
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.Text = "صفحه جاری:";
            // 
            // currentPageEdit
            // 
            this.currentPageEdit.Enabled = false;
            this.currentPageEdit.Name = "currentPageEdit";
            // 
            // stiReport1
            // 
            this.stiReport1.CookieContainer = null;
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
            this.scanButton,
            this.addPageButton,
            this.MakePDFButton,
            this.MakeGrayScaleButton,
            this.toolStripSeparator5,
            this.PageSetupButton,
            this.PreviewButton,
            this.PrintButton,
            this.toolStripSeparator7,
            this.saveButton,
            this.toolStripSeparator8,
            this.showAttachmentButton});
            this.actionToolStrip.Location = new System.Drawing.Point(0, 0);
            this.actionToolStrip.Name = "actionToolStrip";
            this.actionToolStrip.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.actionToolStrip.Size = new System.Drawing.Size(577, 25);
            this.actionToolStrip.TabIndex = 66;
            // 
            // addPageButton
            // 
            this.addPageButton.Image = ((System.Drawing.Image)(resources.GetObject("addPageButton.Image")));
            this.addPageButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addPageButton.Name = "addPageButton";
            this.addPageButton.Size = new System.Drawing.Size(94, 22);
            this.addPageButton.Text = "افزودن صفحه";
            this.addPageButton.Click += new System.EventHandler(this.addPageButton_Click);
            // 
            // MakePDFButton
            // 
            this.MakePDFButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MakePDFButton.Image = ((System.Drawing.Image)(resources.GetObject("MakePDFButton.Image")));
            this.MakePDFButton.ImageTransparentColor = System.Drawing.Color.White;
            this.MakePDFButton.Name = "MakePDFButton";
            this.MakePDFButton.Size = new System.Drawing.Size(23, 22);
            this.MakePDFButton.Text = "تبدیل به  PDF";
            this.MakePDFButton.Visible = false;
            this.MakePDFButton.Click += new System.EventHandler(this.MakePDFButton_Click);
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
            // PageSetupButton
            // 
            this.PageSetupButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PageSetupButton.Image = ((System.Drawing.Image)(resources.GetObject("PageSetupButton.Image")));
            this.PageSetupButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PageSetupButton.Name = "PageSetupButton";
            this.PageSetupButton.Size = new System.Drawing.Size(23, 22);
            this.PageSetupButton.Text = "تنظیمات";
            this.PageSetupButton.Visible = false;
            this.PageSetupButton.Click += new System.EventHandler(this.PageSetupButton_Click);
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
            this.PrintButton.Image = BRAVIREN.DoctorsOffice.Paraph.Properties.Resources.print;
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
            // showAttachmentButton
            // 
            this.showAttachmentButton.Image = ((System.Drawing.Image)(resources.GetObject("showAttachmentButton.Image")));
            this.showAttachmentButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.showAttachmentButton.Name = "showAttachmentButton";
            this.showAttachmentButton.Size = new System.Drawing.Size(76, 22);
            this.showAttachmentButton.Text = "پیوست ها";
            this.showAttachmentButton.Click += new System.EventHandler(this.showAttachmentButton_Click);
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(163)))), ((int)(((byte)(26))))));
            // 
            // scanButton
            // 
            this.scanButton.Image = BRAVIREN.DoctorsOffice.Paraph.Properties.Resources._1__13__2;
            this.scanButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.scanButton.Name = "scanButton";
            this.scanButton.Size = new System.Drawing.Size(54, 22);
            this.scanButton.Text = "اسکن";
            this.scanButton.Click += new System.EventHandler(this.scanButton_Click);
            // 
            // ParaphForm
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
            this.Name = "ParaphForm";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "پرونده بیمار";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ParaphForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ParaphForm_FormClosed);
            this.Load += new System.EventHandler(this.ParaphForm_Load);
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

        private System.Windows.Forms.Panel propertiesPanel;
        private System.Windows.Forms.ToolStrip paraphToolStrip;
        private System.Windows.Forms.ToolStripButton arrowToolStripButton;
        private System.Windows.Forms.ToolStripButton lineToolStripButton;
        private System.Windows.Forms.ToolStripButton boxToolStripButton;
        private System.Windows.Forms.ToolStripButton circleToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Its caption switches between two texts as the sign toggle changes.
        /// </summary>
        private System.Windows.Forms.ToolStripButton signToolStripButton;
        /// <summary>
        /// Emptied and refilled by loadProperties with the editors that fit the current object.
        /// </summary>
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
        /// <summary>
        /// The done and edit markers share one spot in the properties panel; Save and the sign
        /// button switch which one is visible and in front.
        /// </summary>
        private System.Windows.Forms.PictureBox donePictureBox;
        private System.Windows.Forms.PictureBox editPictureBox;
        private System.Windows.Forms.ToolStripButton insertSimpleSignButton;
        private System.Windows.Forms.ToolStripButton insertImageButton;
        private System.Windows.Forms.ToolStripButton insertTextButton;
        private DevComponents.DotNetBar.Bar bar1;
        /// <summary>
        /// Zoom percent for updateZoom, up to 200 in steps of 25, starting at 100.
        /// </summary>
        private DevComponents.DotNetBar.SliderItem zoomSlider;
        private DevComponents.DotNetBar.ButtonItem rotateRightButton;
        private DevComponents.DotNetBar.ButtonItem rotateLeftButton;
        /// <summary>
        /// Report rebuilt from scratch on each print.
        /// </summary>
        private Stimulsoft.Report.StiReport stiReport1;
        /// <summary>
        /// Top-down, non-wrapping, scrolling panel that holds one picture box per page; Save,
        /// printing and zoom walk its controls.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel viewer;
        private System.Windows.Forms.ToolStrip actionToolStrip;
        private System.Windows.Forms.ToolStripButton addPageButton;
        private System.Windows.Forms.ToolStripButton MakePDFButton;
        private System.Windows.Forms.ToolStripButton MakeGrayScaleButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton PageSetupButton;
        private System.Windows.Forms.ToolStripButton PreviewButton;
        private System.Windows.Forms.ToolStripButton PrintButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton saveButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton showAttachmentButton;
        private DevComponents.DotNetBar.LabelItem pageCountLabel;
        /// <summary>
        /// Shows the patient's page count, refreshed by ShowPage; disabled for input.
        /// </summary>
        private DevComponents.DotNetBar.TextBoxItem pageCountEdit;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.LabelItem labelItem2;
        /// <summary>
        /// Number of the page last entered with the mouse.
        /// </summary>
        private DevComponents.DotNetBar.TextBoxItem currentPageEdit;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        /// <summary>
        /// Preview of the sample object, hidden unless a sample is set.
        /// </summary>
        private System.Windows.Forms.PictureBox samplePictureBox;
        private System.Windows.Forms.ToolStripButton scanButton;

        #endregion
    }
}
