/*
 * Reads a mode and an ID from the command line and opens one PostgreSQL connection from the
 * DoctorsOffice connection string. It then loads the patient or visit page with that ID and runs
 * the matching form on it until the form closes. LoadPatient and LoadVisitPage first insert a row
 * only if the ID is free, then read it back, so they never overwrite existing rows. Command and
 * Execute bind the ID as @id and an optional second value as @value.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using BRAVIREN.DoctorsOffice.Data.Entities;
using Npgsql;
using PaperlessParaph;

namespace ParaphExample
{
    /// <summary>
    /// The doctors' office program's part: reads a patient's file or a visit page from the database
    /// and opens the paraph form on it.
    ///   ParaphExample file ID [NAME]     (the patient is made with NAME when there is none)
    ///   ParaphExample visit ID [IMAGE]   (the visit page is made with IMAGE as its background)
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Windows Forms needs its UI thread in a single-threaded apartment, and the forms run on
        /// this thread.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            long id;
            // The length test comes first, so args[1] is never read when fewer than two arguments
            // are given. A non-numeric ID or an unknown mode also fails here.
            if (args.Length < 2 || !long.TryParse(args[1], out id) || (args[0] != "file" && args[0] != "visit"))
            {
                Console.Error.WriteLine("usage: ParaphExample file ID [NAME] | visit ID [IMAGE]");
                // Exit code 2 marks a usage error; 0 is returned only after the form has closed.
                return 2;
            }
            // Must run before any control is created for visual styles to apply.
            Application.EnableVisualStyles();
            // Application.Run blocks inside this using block, so the connection stays open for the
            // form's whole life and is disposed only when the form closes.
            using (NpgsqlConnection connection = new NpgsqlConnection(
                ConfigurationManager.ConnectionStrings["DoctorsOffice"].ConnectionString))
            {
                connection.Open();
                Form form;
                // A missing NAME gives an empty name. A missing IMAGE gives null, which makes
                // LoadVisitPage skip its insert.
                if (args[0] == "file")
                    form = new ParaphForm { Patient = LoadPatient(connection, id, args.Length > 2 ? args[2] : "") };
                else
                    form = new VisitParaphForm { Page = LoadVisitPage(connection, id, args.Length > 2 ? args[2] : null) };
                Application.Run(form);
            }
            return 0;
        }

        public static Patient LoadPatient(NpgsqlConnection connection, long id, string name)
        {
            // On conflict the insert does nothing, so an existing patient keeps its stored name
            // and NAME only matters for a new ID.
            Execute(connection, "insert into patient (id, fullname) values (@id, @value) on conflict (id) do nothing",
                id, name);
            Patient patient = new Patient { ID = id };
            using (NpgsqlCommand command = Command(connection, "select fullname from patient where id = @id", id, null))
                patient.Fullname = (string)command.ExecuteScalar();
            // Pages come sorted by page number, with ties broken by ID.
            using (NpgsqlCommand command = Command(connection, "select id, page, picture, paraph, date, reg_date, "
                + "user_id, description from file_page where patient_id = @id order by page, id", id, null))
            using (NpgsqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Columns 2, 3 and 7 may be NULL and then become null; the other columns are
                    // read without a NULL check.
                    patient.FilePages.Add(new FilePage
                    {
                        ID = reader.GetInt64(0),
                        PatientID = id,
                        Page = reader.GetInt32(1),
                        Picture = reader.IsDBNull(2) ? null : (byte[])reader[2],
                        Paraph = reader.IsDBNull(3) ? null : (byte[])reader[3],
                        Date = reader.GetDateTime(4),
                        RegDate = reader.GetDateTime(5),
                        UserID = reader.GetInt64(6),
                        Description = reader.IsDBNull(7) ? null : reader.GetString(7)
                    });
                }
            }
            return patient;
        }

        public static VisitPage LoadVisitPage(NpgsqlConnection connection, long id, string image)
        {
            // The image file is read whenever a path is given. If the visit page already exists,
            // nothing is written.
            if (image != null)
                Execute(connection, "insert into visit_page (id, background, description) values (@id, @value, '') "
                    + "on conflict (id) do nothing", id, File.ReadAllBytes(image));
            using (NpgsqlCommand command = Command(connection,
                "select background, paraph, description from visit_page where id = @id", id, null))
            using (NpgsqlDataReader reader = command.ExecuteReader())
            {
                // Without IMAGE a missing page cannot be made, so the call fails instead of
                // returning an empty page.
                if (!reader.Read())
                    throw new ArgumentException("No visit page " + id + ": give an image to make it.");
                return new VisitPage
                {
                    ID = id,
                    Background = reader.IsDBNull(0) ? null : (byte[])reader[0],
                    Paraph = reader.IsDBNull(1) ? null : (byte[])reader[1],
                    Description = reader.IsDBNull(2) ? null : reader.GetString(2)
                };
            }
        }

        private static NpgsqlCommand Command(NpgsqlConnection connection, string sql, long id, object value)
        {
            NpgsqlCommand command = new NpgsqlCommand(sql, connection);
            command.Parameters.AddWithValue("id", id);
            if (value != null)
                command.Parameters.AddWithValue("value", value);
            return command;
        }

        private static void Execute(NpgsqlConnection connection, string sql, long id, object value)
        {
            using (NpgsqlCommand command = Command(connection, sql, id, value))
                command.ExecuteNonQuery();
        }
    }
}
