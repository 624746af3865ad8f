/*
 * Plain data holders for the patient, file_page, visit_page and file_attachment rows that Program
 * and the data providers read and write. Their only logic keeps Patient.FilePages non-null.
 */
using System;
using System.Collections.Generic;

namespace BRAVIREN.DoctorsOffice.Data.Entities
{
    public class Patient
    {
        public long ID { get; set; }
        public string Fullname { get; set; }
        private List<FilePage> _filePages = new List<FilePage>();

        public List<FilePage> FilePages
        {
            get => _filePages;
            // Assigning null gives an empty list, so callers can add pages without a null check.
            set => _filePages = value ?? new List<FilePage>();
        }
    }

    public class FilePage
    {
        public long ID { get; set; }
        public long PatientID { get; set; }
        public int Page { get; set; }
        /// <summary>
        /// Picture and Paraph hold the stored bytes as they are, or null when the column is NULL.
        /// </summary>
        public byte[] Picture { get; set; }
        public byte[] Paraph { get; set; }
        public DateTime Date { get; set; }
        public DateTime RegDate { get; set; }
        public long UserID { get; set; }
        public string Description { get; set; }
    }

    public class VisitPage
    {
        public long ID { get; set; }
        public byte[] Background { get; set; }
        public byte[] Paraph { get; set; }
        public string Description { get; set; }
    }

    public class FileAttachment
    {
        public long ID { get; set; }
        public long FileID { get; set; }
        public long UserID { get; set; }
        public string FileName { get; set; }
        public byte[] Content { get; set; }
        public DateTime Date { get; set; }
        public string Description { get; set; }
    }
}
