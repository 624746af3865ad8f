using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BRAVIREN.DoctorsOffice.Data.Entities;
using BRAVIREN.PersianUtils.ImageUtils;
using Npgsql;

namespace Paraph.Tests
{
    /// <summary>
    /// Drives the forms as a user would: private controls by name, clicks, raised mouse events, and
    /// a timer that answers the modal dialogs a click opens.
    /// </summary>
    internal static class FormKit
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static NpgsqlConnection Open()
        {
            var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["DoctorsOffice"].ConnectionString);
            connection.Open();
            return connection;
        }

        public static object Scalar(string sql, long id)
        {
            using (var connection = Open())
            using (var command = new NpgsqlCommand(sql, connection))
            {
                command.Parameters.AddWithValue("id", id);
                return command.ExecuteScalar();
            }
        }

        public static byte[] Picture(Color color, int width = 200, int height = 150)
        {
            using (var bitmap = new Bitmap(width, height))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(color);
                return Imaging.ToByte(bitmap);
            }
        }

        /// <summary>A patient in the database with a white page for each picture given, read as the example reads it.</summary>
        public static Patient NewPatient(params byte[][] pictures)
        {
            using (var connection = Open())
            {
                long id;
                using (var command = new NpgsqlCommand("insert into patient (fullname) values ('آزمون') returning id", connection))
                    id = (long)command.ExecuteScalar();
                int number = 1;
                foreach (var picture in pictures)
                    FilePageDataProvider.Insert(new FilePage { PatientID = id, Page = number++, Picture = picture, Date = DateTime.Now, RegDate = DateTime.Now });
                return ParaphExample.Program.LoadPatient(connection, id, "آزمون");
            }
        }

        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        public static void Click(Form form, string button)
        {
            Get<ToolStripItem>(form, button).PerformClick();
        }

        public static List<PictureBox> Pages(Form form)
        {
            return Get<FlowLayoutPanel>(form, "viewer").Controls.OfType<PictureBox>().ToList();
        }

        public static void Raise(Control control, string name, EventArgs args)
        {
            typeof(Control).GetMethod("On" + name, Any).Invoke(control, new object[] { args });
        }

        public static void Mouse(Control control, string name, int x, int y)
        {
            Raise(control, name, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        public static void Drag(Control control, int x1, int y1, int x2, int y2)
        {
            Mouse(control, "MouseDown", x1, y1);
            Mouse(control, "MouseMove", (x1 + x2) / 2, (y1 + y2) / 2);
            Mouse(control, "MouseMove", x2, y2);
            Mouse(control, "MouseUp", x2, y2);
        }

        public static void ClickAt(Control control, int x, int y)
        {
            Mouse(control, "MouseDown", x, y);
            Mouse(control, "MouseUp", x, y);
        }

        /// <summary>Moves the slider of an int editor as the user would.</summary>
        public static void Slide(Control editor, int value)
        {
            var bar = editor.Controls.OfType<TrackBar>().Single();
            bar.Value = value;
            typeof(TrackBar).GetMethod("OnScroll", Any).Invoke(bar, new object[] { EventArgs.Empty });
        }

        public static BRAVIREN.ParaphManager.Canvas PageCanvas(PictureBox page)
        {
            return (BRAVIREN.ParaphManager.Canvas)page.Tag.GetType().GetProperty("PageConvas").GetValue(page.Tag);
        }

        /// <summary>The page's picture with its canvas's marks drawn in.</summary>
        public static Bitmap Rendered(PictureBox page, BRAVIREN.ParaphManager.Canvas canvas)
        {
            var image = (Bitmap)Imaging.ConvertImageToARGB(page.Image);
            canvas.DarwOnImage(image);
            return image;
        }

        /// <summary>
        /// Runs the action while a timer hands each form that opens on top of the given ones to the
        /// answer (which closes it); returns the captions of the forms answered.
        /// </summary>
        public static List<string> Answering(Action action, Action<Form> answer)
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            var captions = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().Except(before).ToList())
                    {
                        if (!form.Visible) continue;
                        captions.Add(form.Text);
                        answer(form);
                    }
                };
                timer.Start();
                action();
            }
            return captions;
        }

        /// <summary>Types the path into a file dialog and presses its Open or Save button.</summary>
        public static void ChooseFile(Form dialog, string path)
        {
            dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            dialog.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
        }

        public static List<string> Dismissing(Action action)
        {
            return Answering(action, form => form.Close());
        }
    }
}
