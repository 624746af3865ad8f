/*
 * Shows a patient's file pages in a WPF control, with each page as a WinForms PictureBox inside a
 * WindowsFormsHost and wrapped by a ParaphManager.Canvas that draws annotation objects over the
 * page image. LoadPatient and AddPage feed pages to ShowPage, which builds the box and canvas,
 * loads any stored paraph bytes and appends the host to the viewer. A single canvas field is
 * shared by the tool and z-order methods. ShowPage points it at each new page, and MouseEnter
 * moves it to the hovered page. The tools hand a sample object to that canvas's creation mode and
 * read its properties back into scaled current values, while the dependency properties copy each
 * change into static fields.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using Color = System.Drawing.Color;
using MessageBox = BRAVIREN.Messaging.Codes.Messenger;
using BRAVIREN.DoctorsOffice.Data.Entities;


namespace BRAVIREN.DoctorsOffice.Paraph.Controls
{
    /// <summary>
    /// Interaction logic for PatientParaphView.xaml
    /// </summary>
    public partial class PatientParaphView : UserControl
    {
        #region Objects Defenition

        /// <summary>
        /// The canvas that the tool and z-order methods act on. It stays null until the first page
        /// is shown, so those methods return early before then.
        /// </summary>
        ParaphManager.Canvas canvas;

        //Patient parent of this parahp
        Patient _Patient = null;
        /// <summary>
        /// Holds the decoded image of the most recently shown page only, because each ShowPage call
        /// overwrites it.
        /// </summary>
        System.Drawing.Image loadedImage;

        
        #region Objects

        private enum ActiveObjectType
        {
            None, Line, Box, Circle, Sign
        }

        ActiveObjectType objectType = ActiveObjectType.None;
        /// <summary>
        /// The template object handed to the canvas's creation mode by LineTool, BoxTool, CycleTool
        /// and SignTool. loadPropertiesValues falls back to it when nothing is selected on the
        /// canvas.
        /// </summary>
        ParaphManager.IParaphObject sampleObject = null;
        ParaphManager.Line sampleLine = null;
        ParaphManager.Box sampleBox = null;
        ParaphManager.Circle sampleCircle = null;
        ParaphManager.Sign sampleSign = null;

        ParaphManager.IParaphObject ActiveObject
        {
            get { return canvas.ActiveParaphObject; }
            // Setting this property only deactivates the current object; any non-null value throws
            // InvalidOperationException, so callers write "ActiveObject = null" to mean "deselect
            // whatever is active on the canvas", if a page is shown.
            set { if (value != null) throw (new InvalidOperationException()); if (canvas != null) canvas.DeactivateActiveParaphObject(); }
        }

        #endregion


        #region Properties

        /// <summary>
        /// loadPropertiesValues fills these from the selected or sample object. The color is copied
        /// as is, but the line width and the transparency (declared further down) are stored as
        /// scaled steps.
        /// </summary>
        Color currentColor = Color.Black;
        int currentLineWidth = 0;
        /// <summary>
        /// True while the Sign toggle is on. FreeTool, the other tools (ImageTool only once a file
        /// is chosen) and a move to another page's canvas set it back to false.
        /// </summary>
        bool isInMultiPartObjectCreationMode = false;

        /// <summary>
        /// The registered defaults are tahoma at 12.0 in black, with brush size and transparency
        /// both 25. Each change callback copies the new value into a static field below.
        /// </summary>
        public static readonly DependencyProperty ObjectFontProperty
           = DependencyProperty.Register("ObjectFont",
                                       typeof(System.Windows.Media.FontFamily),
                                       typeof(PatientParaphView),
                                       new FrameworkPropertyMetadata(new System.Windows.Media.FontFamily("tahoma"), OnFontPropertyChanged));

        public static readonly DependencyProperty ObjectFontSizeProperty
            = DependencyProperty.Register("ObjectFontSize",
                                        typeof(double),
                                        typeof(PatientParaphView),
                                        new FrameworkPropertyMetadata(12.0, OnFontSizePropertyChanged));

        public static readonly DependencyProperty ObjectFontColorProperty
            = DependencyProperty.Register("ObjectFontColor",
                                        typeof(System.Drawing.Color),
                                        typeof(PatientParaphView),
                                        new FrameworkPropertyMetadata(Color.Black, OnFontColorPropertyChanged));

         public static readonly DependencyProperty ObjectBrushSizeProperty
            = DependencyProperty.Register("ObjectBrushSize",
                                        typeof(int),
                                        typeof(PatientParaphView),
                                        new FrameworkPropertyMetadata(25, OnBrushSizePropertyChanged));

        public static readonly DependencyProperty ObjectTransparencyProperty
          = DependencyProperty.Register("ObjectTransparency",
                                      typeof(int),
                                      typeof(PatientParaphView),
                                      new FrameworkPropertyMetadata(25, OnTransparencyPropertyChanged));


        /// <summary>
        /// These static fields hold the last value set on any instance; the properties' getters
        /// do not read them.
        /// </summary>
        static System.Windows.Media.FontFamily _objectFontFamily;
        /// <summary>
        /// Change callbacks run only when an instance's effective value changes. So these fields
        /// keep their type defaults (null, 0, Color.Empty) until some instance sets a value
        /// different from the registered default.
        /// </summary>
        static double _objectFontSize;
        static Color _objectFontColor;
        static int _objectBrushSize;
        static int _objectTransparency;

        /// <summary>
        /// The page under the pointer, set by MouseEnter. It stays null until the pointer first
        /// enters a page, unless a caller sets it.
        /// </summary>
        public FilePage ActivePage { get; set; }
        
        #endregion

        /// <summary>
        /// The transparency step, derived in loadPropertiesValues as (Transparency - 55) / 40 with
        /// integer division.
        /// </summary>
        int currentTransparency = 0;

        #endregion

        #region Initialize and UserControl
        /// <summary>
        /// Through initSampleSign, construction also sets currentColor to black and
        /// currentLineWidth to 2 before any page exists.
        /// </summary>
        public PatientParaphView()
        {
            InitializeComponent();
            initSampleObjects();
        }

        /// <summary>
        /// A null patient returns before LoadPages and leaves any pages already in the viewer.
        /// AddPage needs a patient loaded first, because it adds to _Patient.FilePages.
        /// </summary>
        public void LoadPatient(Patient patient)
        {
            _Patient = patient;
            if (_Patient == null) return;
            
            LoadPages();
        }

        private void LoadPages()
        {
            // Clearing first keeps a reload from stacking a second copy of each page. Pages are
            // then shown in the collection's order.
            viewer.Children.Clear();
            foreach (FilePage p in _Patient.FilePages)
            {
                 ShowPage(p);
            }
        }

        /// <summary>
        /// The page joins the patient's collection before ShowPage runs, so it stays there even if
        /// ShowPage fails to display it and reports an error.
        /// </summary>
        public void AddPage(FilePage page)
        {
            _Patient.FilePages.Add(page);
            ShowPage(page);
        }

        /// <summary>
        /// Decodes the stored picture, wraps it in a PictureBox and canvas, loads any saved paraph,
        /// then hosts the box in a WindowsFormsHost appended to the viewer. Any exception in these
        /// steps shows an error message, and nothing is added to the viewer.
        /// </summary>
        private void ShowPage(FilePage page)
        {
            try
            {
                System.Drawing.Image img = BRAVIREN.PersianUtils.ImageUtils.Imaging.FromByteArray(page.Picture);
                loadedImage = img;
                var pb = new System.Windows.Forms.PictureBox();
                pb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                // The PictureBox name is built from the page ID, and the page with its canvas goes
                // in Tag so that MouseEnter can recover which page is under the pointer.
                pb.Name = "pb" + page.ID;
                pb.Image = img;

                // Each shown page replaces this field with its own canvas until the pointer enters
                // a page, which makes that page's canvas the one the tool and z-order methods use.
                canvas = new ParaphManager.Canvas(pb);
                pb.Tag = new Windows.FilePageContent(page, canvas);
                // The handler subscribed here refreshes activeBox, the hovered box, rather than
                // this page's own box.
                canvas.ActiveParaphObjectChanged += new ParaphManager.ActiveParaphObjectChangedDelegate(canvas_ActiveParaphObjectChanged);
                pb.MouseEnter += paraphPictureBox_MouseEnter;
                // A local copy is captured so that each box keeps painting its own canvas after
                // the shared field moves to another page.
                ParaphManager.Canvas pageCanvas = canvas;
                pb.Paint += (paintSender, paintArgs) => pageCanvas.Draw(paintArgs.Graphics);

                if (page.Paraph != null)
                {
                    // The stored paraph bytes go into a Paraph built from the page's ID, user ID,
                    // date and description, which is then added to this page's canvas.
                    ParaphManager.Paraph p = new ParaphManager.Paraph((int) page.ID, (int) page.UserID, page.Date, page.Description);
                    p.SetBytes(page.Paraph);
                    canvas.AddParaph(p);
                    canvas.SetActiveParaphData(page.Paraph);
                }

                // Refreshing runs the Paint handler at once, so the loaded objects appear over the
                // image.
                pb.Refresh();

                var container = new System.Windows.Forms.Integration.WindowsFormsHost();
                // Each host gets a margin of 10 on every side and is centered. Hosts are appended
                // in the order pages are shown.
                container.Margin = new Thickness(10);
                container.VerticalAlignment = VerticalAlignment.Center;
                container.HorizontalAlignment = HorizontalAlignment.Center;
                container.Child = pb;

                viewer.Children.Add(container);
            }
            catch
            {
                MessageBox.Show("خطا!", "سیستم قادر به نمایش صفحه نمی باشد!!!", BRAVIREN.Messaging.Codes.MessengerTypes.Error, BRAVIREN.Messaging.Codes.MessengerButtons.OK);
            }
        }

        void paraphPictureBox_MouseEnter(object sender, EventArgs e)
        {
            // The hovered PictureBox becomes the active box, its page becomes ActivePage and its
            // canvas the tools' canvas. Only PictureBoxes created in ShowPage subscribe to this
            // handler, so Tag always holds a FilePageContent. Drawing on the page being left is
            // stopped, as in ParaphForm.
            activeBox = sender as System.Windows.Forms.PictureBox;
            var content = (Windows.FilePageContent)activeBox.Tag;
            // Re-entering the same page keeps its creation mode and sample. Only a change of page
            // ends creation on the old canvas and resets the Sign toggle.
            if (canvas != content.PageConvas)
            {
                isInMultiPartObjectCreationMode = false;
                sampleObject = null;
                if (canvas != null) canvas.EndCreationMode();
                canvas = content.PageConvas;
            }
            ActivePage = content.Page;
        }

        void canvas_ActiveParaphObjectChanged(ParaphManager.IParaphObject newActiveParaphObject)
        {
            // Clearing the sample makes loadPropertiesValues read the newly active object. If none
            // is active, obj is null and the current values stay as they were.
            sampleObject = null;

            loadProperties();
            loadPropertiesValues();
            // activeBox is null until the pointer first enters a page, so no refresh happens
            // before then.
            if (activeBox != null) activeBox.Refresh();
        }
        #endregion

        #region Methods

        private void loadProperties()
        {
        }

        /// <summary>
        /// Reads ActiveObject, whose getter dereferences canvas, so it is called only once a canvas
        /// exists: from the tools after their null check, and from a canvas's own change event. An
        /// active object takes precedence over the sample.
        /// </summary>
        private void loadPropertiesValues()
        {
            ParaphManager.IParaphObject obj = sampleObject;
            if (ActiveObject != null) obj = ActiveObject;
            if (obj == null) return;

            if (obj is ParaphManager.ITransparencyProperty)
                currentTransparency = (((ParaphManager.ITransparencyProperty)obj).Transparency - 55) / 40;
            if (obj is ParaphManager.ILineWidthProperty)
            {
                // A Sign keeps its raw width (the sample's 2), while a Line is mapped as (width -
                // 20) / 5, so the Line tool's 25 gives 1. Other objects that carry a width leave
                // currentLineWidth unchanged.
                if (obj is ParaphManager.Sign)
                    currentLineWidth = ((ParaphManager.ILineWidthProperty)obj).LineWidth;
                else if (obj is ParaphManager.Line)
                    currentLineWidth = (((ParaphManager.ILineWidthProperty)obj).LineWidth - 20) / 5;
            }
            if (obj is ParaphManager.IColorProperty)
                currentColor = ((ParaphManager.IColorProperty)obj).Color;
        }

        #endregion
        
        private void initSampleObjects()
        {
            // The box and circle samples share the bounds 30,15 to 180,100 and a transparency of
            // 150.
            sampleBox = new ParaphManager.Box();
            sampleBox.SetStartPoint(30, 15);
            sampleBox.SetEndPoint(180, 100);
            sampleBox.Color = System.Drawing.Color.LightGreen;
            sampleBox.Transparency = 150;

            sampleCircle = new ParaphManager.Circle();
            sampleCircle.SetStartPoint(30, 15);
            sampleCircle.SetEndPoint(180, 100);
            sampleCircle.Color = System.Drawing.Color.LightBlue;
            sampleCircle.Transparency = 150;

            // This line sample gets no color, and LineTool replaces it with a new green line on
            // each call.
            sampleLine = new ParaphManager.Line();
            sampleLine.SetStartPoint(30, 55);
            sampleLine.SetEndPoint(180, 55);
            sampleLine.Transparency = 150;
            sampleLine.LineWidth = 25;

            sampleSign = new ParaphManager.Sign();
            initSampleSign();
        }

        /// <summary>
        /// As a side effect, this resets currentColor to black and currentLineWidth to 2 before
        /// copying them to the sign.
        /// </summary>
        private void initSampleSign()
        {
            currentColor = Color.Black;
            sampleSign.Color = currentColor;
            currentLineWidth = 2;
            sampleSign.LineWidth = currentLineWidth;
            
            // Deleting all parts first means repeated calls rebuild one stroke of 11 points
            // instead of adding to it.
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
        /// Works without a page, because the ActiveObject setter skips the canvas when it is null.
        /// Unlike the second SignTool call, it does not call EndCreationMode on the canvas.
        /// </summary>
        public void FreeTool()
        {
            isInMultiPartObjectCreationMode = false;
            sampleObject = null;
            ActiveObject = null;

            loadProperties();
            objectType = ActiveObjectType.None;
        }

        public void LineTool()
        {
            if (canvas == null) return;
            isInMultiPartObjectCreationMode = false;
            ActiveObject = null;
            
            // Builds a new Line on every call: green, transparency 255 and width 25, which
            // loadPropertiesValues then reads as steps 5 and 1.
            sampleLine = new ParaphManager.Line();
            sampleLine.Color = Color.Green;
            sampleLine.SetStartPoint(30, 55);
            sampleLine.SetEndPoint(180, 55);
            sampleLine.Transparency = 255;            
            sampleLine.LineWidth = 25;
            sampleObject = sampleLine;

            loadProperties();
            loadPropertiesValues();

            canvas.SetObjectCreationMode(sampleObject);
        }

        public void BoxTool()
        {
            if (canvas == null) return;
            isInMultiPartObjectCreationMode = false;
            ActiveObject = null;
            // BoxTool and CycleTool pass the same sample instance built in initSampleObjects on
            // every call.
            sampleObject = sampleBox;

            loadProperties();
            loadPropertiesValues();

            canvas.SetObjectCreationMode(sampleObject);
        }

        public void CycleTool()
        {
            if (canvas == null) return;
            isInMultiPartObjectCreationMode = false;
            ActiveObject = null;
            sampleObject = sampleCircle;

            loadProperties();
            loadPropertiesValues();

            canvas.SetObjectCreationMode(sampleObject);
        }

        public void ImageTool()
        {
            if (canvas == null) return;
           // Cancelling the dialog leaves creation mode, the selection and the Sign toggle
           // untouched.
           var dialog = new Microsoft.Win32.OpenFileDialog();            
            var result = dialog.ShowDialog();
            if (result == true)
            {
                string filename = dialog.FileName;

                byte[] bytes;
                // FileShare.ReadWrite lets the file open even while another process has it open
                // for writing. The whole file is read into memory and closed before the image
                // object is built from a MemoryStream.
                using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    fs.Seek(0, SeekOrigin.Begin);
                    bytes = new byte[fs.Length];
                    fs.Read(bytes, 0, (int)fs.Length);
                }

                MemoryStream ms = new System.IO.MemoryStream(bytes);

                isInMultiPartObjectCreationMode = false;
                ActiveObject = null;
                var img = new BRAVIREN.ParaphManager.ImageBox(ms);
                // Resizing is turned off before creation mode starts, for this image object only.
                img.IsResizable = false;
                canvas.SetObjectCreationMode(img);
            }
        }

        public void TextTool()
        {
            if (canvas == null) return;
            isInMultiPartObjectCreationMode = false;
            ActiveObject = null;
            // Leaves sampleObject and the current values as they were, and hands the canvas a
            // TypedText with its default settings.
            ParaphManager.TypedText t = new ParaphManager.TypedText();

            canvas.SetObjectCreationMode(t);
        }

        public void SignTool()
        {
            // The sign button works as a toggle: the first call enters multi-part creation mode,
            // and the next call ends creation on the canvas and clears the sample. Another tool or
            // page starts the toggle again.
            if (canvas == null) return;
            isInMultiPartObjectCreationMode = !isInMultiPartObjectCreationMode;

            if (isInMultiPartObjectCreationMode)
            {
                ActiveObject = null;
                sampleObject = sampleSign;

                loadProperties();
                loadPropertiesValues();

                canvas.SetObjectCreationMode(sampleObject);
            }
            else { sampleObject = null; canvas.EndCreationMode(); }
            
        }

        /// <summary>
        /// Each z-order method acts on the active object of the shared canvas and does nothing
        /// before any page is shown.
        /// </summary>
        public void BringActiveObjectToFront()
        {
            if (canvas == null) return;
            canvas.BringActiveParaphObjectToFront();
        }

        public void BringActiveObjectToTop()
        {
            if (canvas == null) return;
            canvas.BringActiveParaphObjectToFrontAll();
        }

        public void SendActiveObjectToBack()
        {
            if (canvas == null) return;
            canvas.SendActiveParaphObjectToBack();
        }

        public void SendActiveObjectToBottom()
        {
            if (canvas == null) return;
            canvas.SendActiveParaphObjectToBackAll();
        }

        /// <summary>
        /// The box the pointer last entered. In the code shown, only MouseEnter sets it.
        /// </summary>
        System.Windows.Forms.PictureBox activeBox = null;


        #region Properties Handling

        /// <summary>
        /// The getters read this instance's values, with the registered defaults until set.
        /// </summary>
        public System.Windows.Media.FontFamily ObjectFont
        {
            get { return (System.Windows.Media.FontFamily)GetValue(ObjectFontProperty); }
            set
            {
                SetValue(ObjectFontProperty, value);
            }
        }


        public double ObjectFontSize
        {
            get { return (double)GetValue(ObjectFontSizeProperty); }
            set { SetValue(ObjectFontSizeProperty, value); }
        }

        public Color ObjectFontColor
        {
            get { return (Color)GetValue(ObjectFontColorProperty); }
            set { SetValue(ObjectFontColorProperty, value); }
        }

        public int ObjectBrushSize
        {
            get { return (int)GetValue(ObjectBrushSizeProperty); }
            set { SetValue(ObjectBrushSizeProperty, value); }
        }

        public int ObjectTransparency
        {
            get { return (int)GetValue(ObjectTransparencyProperty); }
            set { SetValue(ObjectTransparencyProperty, value); }
        }

        #endregion

        #region Callbacks

        /// <summary>
        /// The callbacks are static and ignore d, so the static fields reflect whichever instance
        /// changed last.
        /// </summary>
        private static void OnFontPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            _objectFontFamily = (System.Windows.Media.FontFamily)e.NewValue;
        }


        private static void OnFontSizePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            _objectFontSize = (double)e.NewValue;
        }

        private static void OnFontColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            _objectFontColor = (Color)e.NewValue;
        }

        private static void OnBrushSizePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            _objectBrushSize = (int)e.NewValue;
        }

        private static void OnTransparencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            _objectTransparency = (int)e.NewValue;
        }

        #endregion
    }
}
