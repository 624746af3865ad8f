/*
 * These tests run the data providers against the live PostgreSQL database named by the
 * DoctorsOffice connection string. Each test gets a fresh patient row, created in the constructor
 * and deleted in Dispose. The provider queue is cleared at both ends, so a change that failed in
 * one test cannot be replayed in the next. Writes go through the providers, and the results are
 * read back as raw columns through Sql.
 */
using System;
using System.Configuration;
using System.Linq;
using BRAVIREN.DoctorsOffice.Data.Entities;
using Npgsql;
using Xunit;

namespace Paraph.Tests
{
    public class DataProviderTests : IDisposable
    {
        private readonly long _patientId;

        public DataProviderTests()
        {
            FilePageDataProvider.CancelChanges();
            // This patient id also serves as FileID for attachments, so Dispose's single delete is
            // the only cleanup those tests rely on.
            _patientId = (long)Sql("INSERT INTO patient (fullname) VALUES ('آزمون') RETURNING id");
        }

        public void Dispose()
        {
            FilePageDataProvider.CancelChanges();
            Sql("DELETE FROM patient WHERE id = @p", _patientId);
        }

        private static object Sql(string sql, object p = null)
        {
            using (var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["DoctorsOffice"].ConnectionString))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                // A null argument means the statement has no @p, so no parameter is added.
                if (p != null) command.Parameters.AddWithValue("p", p);
                return command.ExecuteScalar();
            }
        }

        [Fact]
        public void FilePage_InsertGivesIdAndUpdateWritesRow()
        {
            var page = new FilePage { PatientID = _patientId, Page = 1, Picture = new byte[] { 1, 2 }, Date = new DateTime(2020, 1, 2), RegDate = DateTime.Now, UserID = 7, Description = "d" };
            FilePageDataProvider.Insert(page);
            Assert.True(page.ID > 0);
            Assert.Equal(_patientId, (long)Sql("SELECT patient_id FROM file_page WHERE id = @p", page.ID));

            page.Paraph = new byte[] { 9, 8, 7 };
            FilePageDataProvider.Update(page);
            Assert.Equal(page.Paraph, (byte[])Sql("SELECT paraph FROM file_page WHERE id = @p", page.ID));
            // Update sends the whole page, so the picture set at insert must come back unchanged
            // beside the new paraph.
            Assert.Equal(new byte[] { 1, 2 }, (byte[])Sql("SELECT picture FROM file_page WHERE id = @p", page.ID));
        }

        [Fact]
        public void VisitPage_UpdateWritesRow()
        {
            // The visit row is made with raw SQL and removed at the end of this test, because
            // Dispose deletes only the patient.
            var page = new VisitPage { ID = (long)Sql("INSERT INTO visit_page (description) VALUES ('v') RETURNING id"), Background = new byte[] { 3 } };
            page.Paraph = new byte[] { 4, 5 };
            VisitPageDataProvider.Update(page);
            Assert.Equal(page.Paraph, (byte[])Sql("SELECT paraph FROM visit_page WHERE id = @p", page.ID));
            Assert.Equal(page.Background, (byte[])Sql("SELECT background FROM visit_page WHERE id = @p", page.ID));
            Sql("DELETE FROM visit_page WHERE id = @p", page.ID);
        }

        [Fact]
        public void FileAttachment_InsertListUpdateRemove()
        {
            var newer = new FileAttachment { FileID = _patientId, FileName = "b.txt", Content = new byte[] { 2 }, Date = new DateTime(2021, 5, 1) };
            var older = new FileAttachment { FileID = _patientId, FileName = "a.txt", Content = new byte[] { 1 }, Date = new DateTime(2020, 5, 1), UserID = 3 };
            FileAttachmentDataProvider.Insert(newer);
            FileAttachmentDataProvider.Insert(older);

            var list = FileAttachmentDataProvider.ListByFileID(_patientId);
            // older is inserted second but is expected first, with the earlier date and name
            // (2020, a.txt), ahead of newer (2021, b.txt).
            Assert.Equal(new[] { older.ID, newer.ID }, list.Select(a => a.ID));
            Assert.Equal(new byte[] { 1 }, list[0].Content);
            // The tuple compares name, user and date in one assertion.
            Assert.Equal(("a.txt", 3L, new DateTime(2020, 5, 1)), (list[0].FileName, list[0].UserID, list[0].Date));

            newer.Content = new byte[] { 5, 6 };
            newer.Description = "edited";
            FileAttachmentDataProvider.Update(newer);
            FileAttachmentDataProvider.Remove(older);
            var after = FileAttachmentDataProvider.ListByFileID(_patientId).Single();
            Assert.Equal((newer.ID, "edited"), (after.ID, after.Description));
            Assert.Equal(new byte[] { 5, 6 }, after.Content);
        }

        [Fact]
        public void FailedChange_StaysQueuedUntilCancelChanges()
        {
            // PatientID -1 is expected to make the database reject the insert.
            var bad = new FilePage { PatientID = -1, Page = 1, Date = DateTime.Now, RegDate = DateTime.Now };
            var good = new FileAttachment { FileID = _patientId, FileName = "g.txt", Date = DateTime.Now };
            Assert.Throws<PostgresException>(() => FilePageDataProvider.Insert(bad));
            // This insert is valid, yet it still throws: the test expects the failed page insert
            // to stay queued ahead of it and be retried first.
            Assert.Throws<PostgresException>(() => FileAttachmentDataProvider.Insert(good));
            Assert.Empty(FileAttachmentDataProvider.ListByFileID(_patientId));
            // An ID of 0 shows that no insert reached the database and no id was assigned.
            Assert.Equal(0, good.ID);

            // CancelChanges on the attachment provider is expected to drop the queued page insert
            // as well. The retry then succeeds alone, and bad still has no id.
            FileAttachmentDataProvider.CancelChanges();
            FileAttachmentDataProvider.Insert(good);
            Assert.Equal(good.ID, FileAttachmentDataProvider.ListByFileID(_patientId).Single().ID);
            Assert.Equal(0, bad.ID);
        }
    }
}
