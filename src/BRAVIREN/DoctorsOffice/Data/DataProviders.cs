/*
 * Forms the data layer: each provider turns an entity change into a parameterised PostgreSQL
 * statement and hands it to UnitOfWork. Statement values are passed as delegates. IDs from inserts
 * are written back to the entities only after the commit. ListByFileID opens its own connection
 * and reads outside the queue.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Npgsql;

namespace BRAVIREN.DoctorsOffice.Data.Entities
{
    /// <summary>
    /// The one data context of all providers: each change is queued and the whole queue is saved
    /// in one transaction. A failed save keeps the queue, so it is tried again with the next
    /// change, until CancelChanges drops it.
    /// </summary>
    internal static class UnitOfWork
    {
        // A change runs its SQL and returns what to do once the transaction has committed.
        private static readonly List<Func<NpgsqlConnection, Action>> _pending = new List<Func<NpgsqlConnection, Action>>();
        /// <summary>
        /// Guards _pending. Save holds it for the whole database round trip, so saves from
        /// different threads run one after another and Cancel waits for a running save.
        /// </summary>
        private static readonly object _lock = new object();

        internal static NpgsqlConnection Open()
        {
            // A missing DoctorsOffice entry raises a ConfigurationErrorsException naming it,
            // rather than a NullReferenceException.
            var connection = new NpgsqlConnection((ConfigurationManager.ConnectionStrings["DoctorsOffice"]
                ?? throw new ConfigurationErrorsException("connectionStrings has no DoctorsOffice entry.")).ConnectionString);
            connection.Open();
            return connection;
        }

        internal static NpgsqlCommand Command(NpgsqlConnection connection, string sql, params object[] values)
        {
            var command = new NpgsqlCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
            {
                // Parameters are named p0, p1 and so on by position, matching @p0, @p1 in the SQL.
                // A null value is sent as DBNull.Value so it is stored as SQL NULL.
                command.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
            }
            return command;
        }

        internal static void Execute(string sql, params Func<object>[] values)
        {
            Save(connection =>
            {
                using (var command = Run(connection, sql, values))
                {
                    command.ExecuteNonQuery();
                }
                // A plain statement needs nothing done after commit, so its post-commit action is
                // null, which Save skips.
                return null;
            });
        }

        internal static void Insert(string sql, Action<long> setId, params Func<object>[] values)
        {
            Save(connection =>
            {
                // The SQL must be a single INSERT that the RETURNING clause can be appended to;
                // the new id comes back as the scalar.
                using (var command = Run(connection, sql + " RETURNING id", values))
                {
                    // The unboxing cast needs the id column to come back as a 64-bit integer.
                    long id = (long)command.ExecuteScalar();
                    // The entity gets its ID only after the whole transaction commits, so a
                    // rolled-back insert leaves the ID untouched.
                    return () => setId(id);
                }
            });
        }

        internal static void Cancel()
        {
            lock (_lock)
            {
                // Drops every queued change of every provider, since all providers share this one
                // queue.
                _pending.Clear();
            }
        }

        // Values are read when the change runs, so a retried change writes the entity as it is then.
        private static NpgsqlCommand Run(NpgsqlConnection connection, string sql, Func<object>[] values)
        {
            return Command(connection, sql, Array.ConvertAll(values, v => v()));
        }

        private static void Save(Func<NpgsqlConnection, Action> change)
        {
            lock (_lock)
            {
                // The new change is queued before anything runs, so if the save fails it stays
                // queued along with older ones.
                _pending.Add(change);
                var committed = new List<Action>();
                using (var connection = Open())
                using (var transaction = connection.BeginTransaction())
                {
                    // Changes run in the order they were queued. If one throws, the exception
                    // leaves before Commit and the transaction is disposed uncommitted, so nothing
                    // of this batch is written and the queue is kept.
                    foreach (var pending in _pending)
                    {
                        committed.Add(pending(connection));
                    }
                    transaction.Commit();
                }
                // Reached only after a successful commit.
                _pending.Clear();
                // Post-commit actions, such as setting inserted IDs, run in queue order.
                committed.ForEach(done => done?.Invoke());
            }
        }
    }

    public static class FilePageDataProvider
    {
        private const string Columns = "patient_id, page, picture, paraph, date, reg_date, user_id, description";

        public static void Insert(FilePage page)
        {
            UnitOfWork.Insert($"INSERT INTO file_page ({Columns}) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                id => page.ID = id, Values(page));
        }

        public static void Update(FilePage page)
        {
            // PostgreSQL's row form sets all eight columns at once. The ID is appended as a ninth
            // value so it binds to @p8.
            UnitOfWork.Execute($"UPDATE file_page SET ({Columns}) = ROW(@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7) WHERE id = @p8",
                Values(page).Append(() => page.ID).ToArray());
        }

        /// <summary>
        /// The queue is shared, so this also drops queued visit page and attachment changes.
        /// </summary>
        public static void CancelChanges() => UnitOfWork.Cancel();

        private static Func<object>[] Values(FilePage p) => new Func<object>[]
        {
            () => p.PatientID, () => p.Page, () => p.Picture, () => p.Paraph, () => p.Date, () => p.RegDate, () => p.UserID, () => p.Description
        };
    }

    public static class VisitPageDataProvider
    {
        public static void Update(VisitPage page)
        {
            // An ID with no row updates nothing and raises no error.
            UnitOfWork.Execute("UPDATE visit_page SET background = @p0, paraph = @p1, description = @p2 WHERE id = @p3",
                () => page.Background, () => page.Paraph, () => page.Description, () => page.ID);
        }
    }

    public static class FileAttachmentDataProvider
    {
        private const string Columns = "file_id, user_id, file_name, content, date, description";

        public static List<FileAttachment> ListByFileID(long fileId)
        {
            var list = new List<FileAttachment>();
            // Reads straight from the database on its own connection, so changes still queued
            // after a failed save are not in the list.
            using (var connection = UnitOfWork.Open())
            using (var command = UnitOfWork.Command(connection, $"SELECT id, {Columns} FROM file_attachment WHERE file_id = @p0 ORDER BY date, id", fileId))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Indexes are one more than in Columns because id is read first. A NULL
                    // user_id becomes 0 and a NULL date becomes DateTime's default; NULL texts and
                    // content become null.
                    list.Add(new FileAttachment
                    {
                        ID = reader.GetInt64(0),
                        FileID = reader.GetInt64(1),
                        UserID = reader.IsDBNull(2) ? 0 : reader.GetInt64(2),
                        FileName = reader.IsDBNull(3) ? null : reader.GetString(3),
                        Content = reader.IsDBNull(4) ? null : (byte[])reader[4],
                        Date = reader.IsDBNull(5) ? default(DateTime) : reader.GetDateTime(5),
                        Description = reader.IsDBNull(6) ? null : reader.GetString(6)
                    });
                }
            }
            return list;
        }

        public static void Insert(FileAttachment attachment)
        {
            UnitOfWork.Insert($"INSERT INTO file_attachment ({Columns}) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                id => attachment.ID = id, Values(attachment));
        }

        public static void Update(FileAttachment attachment)
        {
            // The ID binds to @p6, after the six column values.
            UnitOfWork.Execute($"UPDATE file_attachment SET ({Columns}) = ROW(@p0, @p1, @p2, @p3, @p4, @p5) WHERE id = @p6",
                Values(attachment).Append(() => attachment.ID).ToArray());
        }

        public static void Remove(FileAttachment attachment)
        {
            UnitOfWork.Execute("DELETE FROM file_attachment WHERE id = @p0", () => attachment.ID);
        }

        public static void CancelChanges() => UnitOfWork.Cancel();

        private static Func<object>[] Values(FileAttachment a) => new Func<object>[]
        {
            () => a.FileID, () => a.UserID, () => a.FileName, () => a.Content, () => a.Date, () => a.Description
        };
    }
}
