/*
 * Edits one file attachment in a dialog: the constructor wraps the given attachment or creates one
 * dated now, and on load any stored content is written to a file under Temp in the startup path,
 * whose path is shown. OK reads the file back from the path in the editor and copies its bytes,
 * its name, the description, the date and the current user's ID into the attachment. It closes
 * with true only when the read succeeds and the name is not blank, and callers then take the
 * result from EditingAttachment.
 */
using System;
using System.IO;
using System.Windows;
using Microsoft.Win32;
using BRAVIREN.DoctorsOffice.Data.Entities;
using BRAVIREN.Messaging.Codes;
using Melbenex.Windows.Utils;
using BRAVIREN.Exceptions.Providers;
using BRAVIREN.SystemCore;
using BRAVIREN.UserAuthentication.Codes;

namespace BRAVIREN.DoctorsOffice.Paraph.Windows
{
    public partial class AttachmentWindow
    {
        /// <summary>
        /// The same instance is returned by EditingAttachment, so edits change a caller's
        /// attachment in place.
        /// </summary>
        private FileAttachment _attach;

        public AttachmentWindow(FileAttachment attach)
        {
            InitializeComponent();
            if (attach==null)
                _attach=new FileAttachment(){Date=DateTime.Now};
            else
                _attach = attach;
        }

        public FileAttachment EditingAttachment
        {
            get { return _attach; }
        }

        private void DXWindow_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateUI();
            filenameTextEdit.Focus();
        }

        private void UpdateUI()
        {
            if (_attach.Content!=null)
            {
                // For a stored name such as scan.jpg this is StartUpPath\Temp\scan.jpg, so OK with
                // an unchanged path reads the same bytes back.
                var path = Path.Combine(SystemManager.StartUpPath, "Temp", _attach.FileName);
                try
                {
                    FileProvider.FromByteArray(path, _attach.Content, true);
                    filenameTextEdit.Text = path;
                }
                catch (Exception ex)
                {
                    // If the write fails, the date and description are still filled in.
                    Messenger.Show(FindResource("ErrorLabel").ToString(), ExceptionRapper.RapException(ex)
                        , icon: MessengerTypes.Error);
                }

                
            }
            datePicker.EnSelectedDate = _attach.Date;
            descriptionTextEdit.Text = _attach.Description;
        }
        
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // A file that can't be read keeps the window open.
            if (!UpdateValue())
                return;

            // This runs after UpdateValue, so it sees the name just read from disk.
            if (string.IsNullOrWhiteSpace(_attach.FileName))
            {
                Messenger.Show(FindResource("ErrorLabel").ToString()
                    , "فایل پیوست مشخص نشده است"
                    , icon: MessengerTypes.Error);
                return;
            }
            
            // Setting DialogResult closes the dialog and makes ShowDialog return true.
            DialogResult = true;
        }

        private bool UpdateValue()
        {
            try
            {
                // An empty or invalid path makes FileInfo throw, and the error is shown by the
                // catch below.
                var fileinfo = new FileInfo(filenameTextEdit.Text);
                _attach.Content = FileProvider.ToByteArray(fileinfo.FullName);
                // Only the name without its folder is kept, e.g. C:\Docs\scan.jpg gives scan.jpg.
                _attach.FileName = fileinfo.Name;
            }
            catch (Exception ex)
            {
                Messenger.Show(FindResource("ErrorLabel").ToString(), ExceptionRapper.RapException(ex)
                    , icon: MessengerTypes.Error);
                return false;
            }

            // This is reached only when the file was read, so a failed OK leaves the attachment as
            // it was. An empty editor is stored as an empty string, not null.
            _attach.Description = descriptionTextEdit.Text??"";
            _attach.Date = datePicker.EnSelectedDate;
            // The user who pressed OK is recorded, replacing any earlier user.
            _attach.UserID = UserAuthentication.Codes.UserAuthentication.CurrentUser.ID;
            return true;
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            // UpdateValue is not called, so the attachment keeps its earlier values.
            DialogResult = false;
        }

        private void filenameTextEdit_DefaultButtonClick(object sender, RoutedEventArgs e)
        {

            var op = new OpenFileDialog();
            op.Title = "انتخاب فایل";
            
            if (op.ShowDialog()==true)
            {
                // The chosen file is only named here; its bytes are read when OK is pressed.
                filenameTextEdit.Text = op.FileName;
            }
        }
    }
}
