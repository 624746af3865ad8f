/*
 * Drives the real paraph form through its toolbar buttons, sliders and page mouse events, using
 * FormKit helpers, and checks the result in the rendered pixels of a page, in the form's private
 * fields and in the database. xUnit builds a new instance for each test, so the constructor and
 * Dispose wrap every test. Each test starts with no pending page changes and no saved tool
 * settings, with the form shown and its first page entered as the current page. Pixel checks rely
 * on known default colours: light green for boxes, yellow for lines and light blue for circles.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BRAVIREN.DoctorsOffice.Data.Entities;
using BRAVIREN.ParaphManager;
using PaperlessParaph;
using Xunit;
using static Paraph.Tests.FormKit;

namespace Paraph.Tests
{
    public class ParaphFormTests : IDisposable
    {
        /// <summary>
        /// Two white pictures give two pages; the size checks elsewhere show each is 200 by 150
        /// pixels.
        /// </summary>
        private readonly Patient _patient = NewPatient(Picture(Color.White), Picture(Color.White));
        private readonly ParaphForm _form;
        private PictureBox _page;

        public ParaphFormTests()
        {
            // Drops page changes left pending by an earlier test, so saves here only write what
            // this test made.
            FilePageDataProvider.CancelChanges();
            // Deleting the settings file makes every tool start from its defaults; the settings
            // test depends on it being written again only on close.
            File.Delete(Automation.Configuration.ConfigManager.FilePath);
            _form = new ParaphForm();
            _form.Patient = _patient;
            // The form is shown and pumped so its page picture boxes exist before Pages reads
            // them.
            _form.Show();
            Application.DoEvents();
            _page = Pages(_form)[0];
            // Entering a page makes it current; until then the toolbar buttons have no page to act
            // on.
            Raise(_page, "MouseEnter", EventArgs.Empty);
        }

        public void Dispose()
        {
            // Closing may open message boxes, and Dismissing closes them so teardown does not
            // block.
            Dismissing(() => _form.Close());
            _form.Dispose();
        }

        private Canvas Canvas
        {
            // The canvas of the page the mouse last entered, read from the form's private field.
            get { return Get<Canvas>(_form, "_selectedCanvas"); }
        }

        /// <summary>
        /// Reads a pixel of the current page with its marks drawn on, in picture coordinates.
        /// </summary>
        private Color At(int x, int y)
        {
            return Rendered(_page, Canvas).GetPixel(x, y);
        }

        /// <summary>
        /// Picks a tool, optionally sets the transparency slider, then drags on the first page. The
        /// default of -1 leaves the slider where it is. Returns the new mark, which becomes the
        /// active object.
        /// </summary>
        private IParaphObject Draw(string tool, int x1, int y1, int x2, int y2, int transparency = -1)
        {
            Click(_form, tool);
            if (transparency >= 0)
                Slide(Get<Control>(_form, "transparencyProperty"), transparency);
            Drag(_page, x1, y1, x2, y2);
            return Canvas.ActiveParaphObject;
        }

        [Fact]
        public void ShowsEachPageWithCountAndTheCurrentPageUnderTheMouse()
        {
            // One page per picture, and the page count box shows the total.
            Assert.Equal(2, Pages(_form).Count);
            Assert.Equal("2", Get<DevComponents.DotNetBar.TextBoxItem>(_form, "pageCountEdit").Text);
            // Entering the second page switches the 1-based current page number and the selected
            // canvas to it.
            Raise(Pages(_form)[1], "MouseEnter", EventArgs.Empty);
            Assert.Equal("2", Get<DevComponents.DotNetBar.TextBoxItem>(_form, "currentPageEdit").Text);
            Assert.Same(PageCanvas(Pages(_form)[1]), Canvas);
        }

        [Fact]
        public void ShapeToolsDrawWithTheSampleStyle()
        {
            // Each shape tool must copy its sample's type, colour and line width into a new object
            // rather than drawing the sample itself.
            foreach (var tool in new[] { "lineToolStripButton", "boxToolStripButton", "circleToolStripButton" })
            {
                Click(_form, tool);
                Slide(Get<Control>(_form, "transparencyProperty"), 5);
                var sample = Get<IParaphObject>(_form, "sampleObject");
                Drag(_page, 20, 20, 120, 100);
                var made = Canvas.ActiveParaphObject;
                Assert.NotSame(sample, made);
                Assert.Equal(sample.GetType(), made.GetType());
                Assert.Equal(((IColorProperty)sample).Color.ToArgb(), ((IColorProperty)made).Color.ToArgb());
                // The asserts across these tests expect slider step n to give transparency 55 +
                // 40·n, so step 5 gives 255.
                Assert.Equal(255, ((ITransparencyProperty)made).Transparency);
                if (made is Line)
                    Assert.Equal(((Line)sample).LineWidth, ((Line)made).LineWidth);
            }
            // The circle is drawn last over the same area, so at full opacity its colour alone
            // shows at the centre (70, 60).
            Assert.Equal(Color.LightBlue.ToArgb(), At(70, 60).ToArgb());
        }

        [Fact]
        public void EditorsRestyleTheSampleAndTheNextShape()
        {
            Click(_form, "lineToolStripButton");
            Assert.True(Get<PictureBox>(_form, "samplePictureBox").Visible);
            // The line tool shows three property editors.
            Assert.Equal(3, Get<GroupBox>(_form, "propertiesGroupBox").Controls.Count);
            Slide(Get<Control>(_form, "lineWidthProperty"), 4);
            Slide(Get<Control>(_form, "transparencyProperty"), 2);
            // Width step 4 gives 40, and transparency step 2 gives 55 + 2·40 = 135.
            Assert.Equal(40, Get<Line>(_form, "sampleLine").LineWidth);
            Assert.Equal(135, Get<Line>(_form, "sampleLine").Transparency);
            Drag(_page, 10, 50, 150, 50);
            var line = (Line)Canvas.ActiveParaphObject;
            Assert.Equal(40, line.LineWidth);
            Assert.Equal(135, line.Transparency);
        }

        [Fact]
        public void SignCollectsStrokesUntilTheSecondClick()
        {
            Click(_form, "signToolStripButton");
            // Two drags make two strokes of one signature, which stays open until the sign button
            // is clicked again.
            Drag(_page, 10, 10, 50, 40);
            Drag(_page, 60, 10, 90, 40);
            Click(_form, "signToolStripButton");
            Assert.True(Get<PictureBox>(_form, "editPictureBox").Visible);
            // The button text returns to its idle caption once the signature is finished.
            Assert.Equal("پاراف", Get<ToolStripItem>(_form, "signToolStripButton").Text);
            // Clicking empty space clears the selection, which proves the signature is no longer
            // being edited.
            ClickAt(_page, 150, 120);
            Assert.Null(Canvas.ActiveParaphObject);
            // (30, 25) and (75, 25) are the midpoints of the two strokes.
            Assert.NotEqual(Color.White.ToArgb(), At(30, 25).ToArgb());
            Assert.NotEqual(Color.White.ToArgb(), At(75, 25).ToArgb());
        }

        [Fact]
        public void TextIsPlacedWithAClickAndTakesTheFontEditorText()
        {
            Click(_form, "insertTextButton");
            ClickAt(_page, 20, 20);
            var text = (TypedText)Canvas.ActiveParaphObject;
            // Placing text adds the font editor to the properties box.
            Assert.Contains(Get<Control>(_form, "fontProperty"), Get<GroupBox>(_form, "propertiesGroupBox").Controls.Cast<Control>());
            var textBox = Get<Control>(_form, "fontProperty").Controls.OfType<TextBox>().Single();
            textBox.Text = "سلام";
            // Typing in the editor changes the placed text at once.
            Assert.Equal("سلام", text.Text);
            Click(_form, "insertTextButton");
            ClickAt(_page, 20, 80);
            textBox.Text = "دو";
            Click(_form, "arrowToolStripButton");
            // Selecting the first text again must load its own text into the editor, not the text
            // typed for the second one.
            ClickAt(_page, 22, 25);
            Assert.Equal("سلام", textBox.Text);
            var fontButton = Get<Control>(_form, "fontProperty").Controls.OfType<Button>().Single();
            // Accepting the font dialog must leave the text unchanged.
            Answering(fontButton.PerformClick, dialog => dialog.AcceptButton.PerformClick());
            Assert.Equal("سلام", text.Text);
        }

        [Fact]
        public void ImageIsPlacedWithAClickAtItsOwnSize()
        {
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, Picture(Color.Red, 30, 20));
            // The file stays open for reading while the form loads it, so the form's read has to
            // allow another reader.
            using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                Answering(() => Click(_form, "insertImageButton"), form => ChooseFile(form, file));
            ClickAt(_page, 40, 30);
            var image = (ImageBox)Canvas.ActiveParaphObject;
            Assert.False(image.IsResizable);
            // The 30 by 20 image clicked at (40, 30) covers x 40–69 and y 30–49, so (69, 49) is
            // its last red pixel and (71, 51) lies outside.
            Assert.Equal(Color.Red.ToArgb(), At(69, 49).ToArgb());
            Assert.Equal(Color.White.ToArgb(), At(71, 51).ToArgb());
        }

        [Fact]
        public void ButtonsBeforeAnyPageIsEnteredDoNothing()
        {
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, Picture(Color.Red, 30, 20));
            // A patient with no pages and one with a single page, on a form never shown, so no
            // page is ever entered; the test passes if no button throws.
            foreach (var patient in new[] { NewPatient(), NewPatient(Picture(Color.White)) })
                using (var form = new ParaphForm { Patient = patient })
                {
                    foreach (var button in new[] { "arrowToolStripButton", "lineToolStripButton", "boxToolStripButton",
                        "circleToolStripButton", "signToolStripButton", "insertTextButton", "frontToolStripButton",
                        "frontAllToolStripButton", "backToolStripButton", "backAllToolStripButton", "MakeGrayScaleButton", "saveButton" })
                        Click(form, button);
                    Answering(() => Click(form, "insertImageButton"), dialog => ChooseFile(dialog, file));
                    ((Button)Get<ToolStripControlHost>(form, "rotateRightButton").Control).PerformClick();
                }
        }

        [Fact]
        public void ClickSelectsMovesAndDeletesAMark()
        {
            var box = Draw("boxToolStripButton", 10, 10, 60, 60, 5);
            Click(_form, "arrowToolStripButton");
            // Switching to the arrow tool clears the selection and disables delete.
            Assert.Null(Canvas.ActiveParaphObject);
            Assert.False(Get<ToolStripItem>(_form, "deleteToolStripButton").Enabled);
            ClickAt(_page, 30, 30);
            Assert.Same(box, Canvas.ActiveParaphObject);
            Assert.True(Get<ToolStripItem>(_form, "deleteToolStripButton").Enabled);
            // The editor shows the selected mark's slider step, 5, which gave it 255.
            Assert.Equal(5, Get<TransparencyProperty>(_form, "transparencyProperty").Transparency);
            Slide(Get<Control>(_form, "transparencyProperty"), 0);
            // Step 0 gives 55 + 0·40 = 55.
            Assert.Equal(55, ((Box)box).Transparency);
            // Dragging from inside the box moves it by (100, 50), from x 10–60 to 110–160 and y
            // 10–60 to 60–110, so (30, 30) is cleared and (130, 80) is covered.
            Drag(_page, 30, 30, 130, 80);
            Assert.Equal(Color.White.ToArgb(), At(30, 30).ToArgb());
            Assert.NotEqual(Color.White.ToArgb(), At(130, 80).ToArgb());
            Click(_form, "deleteToolStripButton");
            Assert.Null(Canvas.ActiveParaphObject);
            Assert.False(Get<ToolStripItem>(_form, "deleteToolStripButton").Enabled);
            Assert.Equal(Color.White.ToArgb(), At(130, 80).ToArgb());
        }

        [Fact]
        public void OrderButtonsMoveTheSelectedMarkInTheDrawingOrder()
        {
            Draw("boxToolStripButton", 10, 10, 100, 100, 5);
            // The line is drawn after the box and crosses it at y 50, so it starts on top.
            Draw("lineToolStripButton", 0, 50, 190, 50, 5);
            int box = Color.LightGreen.ToArgb(), line = Color.Yellow.ToArgb();
            Click(_form, "arrowToolStripButton");
            // (30, 20) lies inside the box but off the line, so this selects the box.
            ClickAt(_page, 30, 20);
            Assert.Equal(line, At(30, 50).ToArgb());
            // With only two marks, each single step and each move to the very front or back swaps
            // which one shows at (30, 50).
            Click(_form, "frontToolStripButton");
            Assert.Equal(box, At(30, 50).ToArgb());
            Click(_form, "backToolStripButton");
            Assert.Equal(line, At(30, 50).ToArgb());
            Click(_form, "frontAllToolStripButton");
            Assert.Equal(box, At(30, 50).ToArgb());
            Click(_form, "backAllToolStripButton");
            Assert.Equal(line, At(30, 50).ToArgb());
        }

        [Fact]
        public void SaveWritesEachPageMarksAndTheyShowOnTheNextOpen()
        {
            Draw("boxToolStripButton", 10, 10, 60, 60, 5);
            Click(_form, "SaveParaphButton");
            Assert.True(Get<PictureBox>(_form, "donePictureBox").Visible);
            using (var connection = Open())
            using (var again = new ParaphForm { Patient = ParaphExample.Program.LoadPatient(connection, _patient.ID, "آزمون") })
            {
                var page = Pages(again)[0];
                Assert.Equal(Color.LightGreen.ToArgb(), Rendered(page, PageCanvas(page)).GetPixel(30, 30).ToArgb());
            }
        }

        [Fact]
        public void FailedSaveIsReportedAndItsChangeDropped()
        {
            // An invalid patient id on the page makes the save fail.
            _patient.FilePages[0].PatientID = -1;
            var shown = Dismissing(() => Click(_form, "SaveParaphButton"));
            // The failure shows exactly one message box with the error text.
            Assert.Equal(new[] { "خطا!" }, shown);
            _patient.FilePages[0].PatientID = _patient.ID;
            Draw("boxToolStripButton", 10, 10, 60, 60, 5);
            // After the id is restored the next save shows no message, so the failed change did
            // not remain pending.
            Assert.Empty(Dismissing(() => Click(_form, "SaveParaphButton")));
        }

        [Fact]
        public void UnreadablePageIsReportedAndTheOthersStillShow()
        {
            // Three bytes that are not an image make the first page unreadable.
            var patient = NewPatient(new byte[] { 1, 2, 3 }, Picture(Color.White));
            using (var form = new ParaphForm())
            {
                var shown = Dismissing(() => form.Patient = patient);
                Assert.Single(shown);
                Assert.Single(Pages(form));
                // Only the readable page is shown, but the count still gives the number of stored
                // pages.
                Assert.Equal("2", Get<DevComponents.DotNetBar.TextBoxItem>(form, "pageCountEdit").Text);
            }
        }

        [Fact]
        public void ToolSettingsAreSavedOnCloseAndLoadedOnTheNextOpen()
        {
            Click(_form, "boxToolStripButton");
            // Step 1 gives 55 + 1·40 = 95.
            Slide(Get<Control>(_form, "transparencyProperty"), 1);
            Dismissing(() => _form.Close());
            using (var again = new ParaphForm())
                Assert.Equal(95, Get<Box>(again, "sampleBox").Transparency);
            // The visit form keeps its own tool settings, so the value saved by this form must not
            // reach it.
            using (var again = new VisitParaphForm())
                Assert.NotEqual(95, Get<Box>(again, "sampleBox").Transparency);
        }

        [Fact]
        public void GrayscaleTurnsOnlyTheCurrentPageGray()
        {
            var patient = NewPatient(Picture(Color.Red), Picture(Color.Red));
            // Replacing the patient rebuilds the pages with two red pictures.
            _form.Patient = patient;
            Raise(Pages(_form)[1], "MouseEnter", EventArgs.Empty);
            Click(_form, "MakeGrayScaleButton");
            var gray = ((Bitmap)Pages(_form)[1].Image).GetPixel(5, 5);
            // A gray pixel has equal red, green and blue.
            Assert.True(gray.R == gray.G && gray.G == gray.B);
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)Pages(_form)[0].Image).GetPixel(5, 5).ToArgb());
        }

        [Fact]
        public void ExportWritesTheCurrentPageWithItsMarksAsJpeg()
        {
            // The box covers the left half of the 200-pixel-wide page.
            Draw("boxToolStripButton", 0, 0, 100, 149, 5);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".jpg");
            Answering(() => Click(_form, "saveButton"), form => ChooseFile(form, file));
            using (var saved = new Bitmap(file))
            {
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg.Guid, saved.RawFormat.Guid);
                // JPEG is lossy, so the check uses thresholds: light green has green 238, under
                // 240, while white stays above.
                Assert.True(saved.GetPixel(50, 75).G < 240 && saved.GetPixel(150, 75).G > 240);
            }
        }

        [Fact]
        public void PrintLaysOutOneA4PagePerShownPageWithItsMarks()
        {
            // The box fills the whole 200 by 150 first page, so the centre of its printed page is
            // green.
            Draw("boxToolStripButton", 0, 0, 199, 149, 5);
            Dismissing(() => Click(_form, "PrintButton"));
            var report = Get<Stimulsoft.Report.StiReport>(_form, "stiReport1");
            Assert.Equal(2, report.RenderedPages.Count);
            var first = report.RenderedPages[0];
            // Height over width must match A4 at 29.7 by 21.
            Assert.Equal(first.Width * 29.7 / 21, first.Height, 0);
            Assert.Equal(Color.LightGreen.ToArgb(), first.GetPixel(first.Width / 2, first.Height / 2).ToArgb());
            Assert.Equal(Color.White.ToArgb(), report.RenderedPages[1].GetPixel(first.Width / 2, first.Height / 2).ToArgb());
        }

        [Fact]
        public void ZoomedPageTakesMarksAtThePictureCoordinatesUnderThePointer()
        {
            // At 50 percent zoom the 200 by 150 picture is shown at 100 by 75.
            Get<DevComponents.DotNetBar.SliderItem>(_form, "zoomSlider").Value = 50;
            Assert.Equal(new Size(100, 75), _page.Size);
            // Mouse points are doubled into picture coordinates, so the box covers 20–60 and (50,
            // 50) is inside while (70, 70) is not.
            Draw("boxToolStripButton", 10, 10, 30, 30, 5);
            Assert.Equal(Color.LightGreen.ToArgb(), At(50, 50).ToArgb());
            Assert.Equal(Color.White.ToArgb(), At(70, 70).ToArgb());
        }

        [Fact]
        public void RotateTurnsThePageWithItsMarksAndSaveKeepsBoth()
        {
            Draw("boxToolStripButton", 10, 10, 40, 40, 5);
            ((Button)Get<ToolStripControlHost>(_form, "rotateRightButton").Control).PerformClick();
            // Only the current page turns; the second page keeps its shape.
            Assert.Equal(new Size(150, 200), _page.Image.Size);
            Assert.Equal(new Size(200, 150), Pages(_form)[1].Image.Size);
            // Turning right maps (x, y) to (149 − y, x), so the box at 10–40 moves to x 109–139
            // and y 10–40.
            Assert.Equal(Color.LightGreen.ToArgb(), At(125, 25).ToArgb());
            Assert.Equal(Color.White.ToArgb(), At(25, 25).ToArgb());
            Click(_form, "SaveParaphButton");
            using (var connection = Open())
            using (var again = new ParaphForm { Patient = ParaphExample.Program.LoadPatient(connection, _patient.ID, "آزمون") })
            {
                var page = Pages(again)[0];
                Assert.Equal(new Size(150, 200), page.Image.Size);
                Assert.Equal(Color.LightGreen.ToArgb(), Rendered(page, PageCanvas(page)).GetPixel(125, 25).ToArgb());
            }
        }

        [Fact]
        public void ScannedImagesBecomeNewNumberedPages()
        {
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, Picture(Color.Blue));
            Answering(() => Click(_form, "scanButton"), form =>
            {
                var scan = (Arya.Scan.Forms.ScanForm)form;
                scan.Images.Add(new Arya.Scan.Codes.ImageCreator { FileName = file });
                scan.DialogResult = DialogResult.OK;
            });
            Assert.Equal(3, Pages(_form).Count);
            // The scanned image is stored as page 3 of this patient.
            Assert.Equal(3L, Convert.ToInt64(Scalar("select max(page) from file_page where patient_id = @id", _patient.ID)));
            Assert.Equal("3", Get<DevComponents.DotNetBar.TextBoxItem>(_form, "pageCountEdit").Text);
        }
    }
}
