/*
 * Checks that marks on a visit page, a box and an inserted picture, are saved into that page's
 * database row and drawn again when a new visit form loads it. The test inserts its own row, edits
 * it in one form, then reloads it in a second form and reads pixels.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BRAVIREN.ParaphManager;
using Npgsql;
using PaperlessParaph;
using Xunit;
using static Paraph.Tests.FormKit;

namespace Paraph.Tests
{
    public class VisitParaphFormTests
    {
        [Fact]
        public void VisitPageMarksAreSavedIntoItsRowAndShownOnTheNextOpen()
        {
            // Removes saved tool settings so the box tool starts with its defaults.
            File.Delete(Automation.Configuration.ConfigManager.FilePath);
            long id;
            using (var connection = Open())
            using (var command = new NpgsqlCommand("insert into visit_page (background) values (@picture) returning id", connection))
            {
                command.Parameters.AddWithValue("picture", Picture(Color.White));
                // The id of the new row is used to load the page twice.
                id = (long)command.ExecuteScalar();
            }
            using (var connection = Open())
            using (var form = new VisitParaphForm { Page = ParaphExample.Program.LoadVisitPage(connection, id, null) })
            {
                form.Show();
                Click(form, "boxToolStripButton");
                Slide(Get<Control>(form, "transparencyProperty"), 5);
                Drag(Pages(form)[0], 10, 10, 60, 60);
                string file = Path.GetTempFileName();
                File.WriteAllBytes(file, Picture(Color.Red, 30, 20));
                // The file is held open for reading while the form loads it, so the form's read
                // must allow a second reader.
                using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                    Answering(() => Click(form, "insertImageButton"), dialog => ChooseFile(dialog, file));
                // The 30 by 20 picture placed at (150, 110) stays clear of (90, 90), which is
                // checked as white after reloading.
                ClickAt(Pages(form)[0], 150, 110);
                Assert.IsType<ImageBox>(Get<Canvas>(form, "_selectedCanvas").ActiveParaphObject);
                Click(form, "SaveParaphButton");
                Assert.True(Get<PictureBox>(form, "donePictureBox").Visible);
                // Closing may show message boxes, which Dismissing closes.
                Dismissing(() => form.Close());
            }
            using (var connection = Open())
            using (var again = new VisitParaphForm { Page = ParaphExample.Program.LoadVisitPage(connection, id, null) })
            {
                var page = Pages(again)[0];
                // (30, 30) is inside the saved box drawn from 10 to 60.
                Assert.Equal(Color.LightGreen.ToArgb(), Rendered(page, Get<Canvas>(again, "_selectedCanvas")).GetPixel(30, 30).ToArgb());
                Assert.Equal(Color.White.ToArgb(), Rendered(page, Get<Canvas>(again, "_selectedCanvas")).GetPixel(90, 90).ToArgb());
            }
        }
    }
}
