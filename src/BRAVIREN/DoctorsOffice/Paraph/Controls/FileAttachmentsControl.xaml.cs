/*
 * Lists one patient's file attachments in a DevExpress grid and lets the user add, edit, delete,
 * open and save them to disk. Loading queries FileAttachmentDataProvider by the patient's ID and
 * binds the resulting list through the "fileAttachmentViewSource" resource. Every successful
 * insert, update or remove reloads the whole list this way. The focused grid row is kept in
 * _attach, and opening, editing, deleting, single saving and storing changes all act on it.
 * Opening writes the content to a Temp folder under the startup path, and btnOpen can later read
 * that same file back in as the attachment's new content.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using BRAVIREN.UserAuthentication.Codes;
using WindowsFunctions;
using Melbenex.Windows.Utils;
using BRAVIREN.DoctorsOffice.Data.Entities;
using static System.String;
using BRAVIREN.DoctorsOffice.Paraph.Windows;
using BRAVIREN.Exceptions.Providers;
using BRAVIREN.Messaging.Codes;
using System.Windows.Controls;
using DevExpress.Xpf.Bars;
using BRAVIREN.SystemCore;

namespace BRAVIREN.DoctorsOffice.Paraph.Controls
{
    /// <summary>
    /// Interaction logic for FileAttachmentsControl.xaml
    /// </summary>
    public partial class FileAttachmentsControl
    {
        /// <summary>
        /// Owner of the attachments. Its ID filters loading and is stamped as FileID on added and
        /// edited attachments. When it is null, loading and adding do nothing.
        /// </summary>
        private Patient _patient;
        /// <summary>
        /// The list from the last load, which SaveAllAttachments writes out. Each reload replaces
        /// the reference rather than changing the existing list.
        /// </summary>
        private List<FileAttachment> _attachments;
        CollectionViewSource viewSource;
        /// <summary>
        /// The focused grid row, or null when no row is focused.
        /// </summary>
        FileAttachment _attach;
        /// <summary>
        /// Path of the file last written by OpenAttachment. btnOpen_ItemClick reads it back. It
        /// stays null until an attachment has been opened.
        /// </summary>
        string tempFilename;

        public FileAttachmentsControl(Patient patient)
        {
            InitializeComponent();
            _patient = patient;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeAtachments();
        }

        /// <summary>
        /// Shows the grid's loading panel during the query and hides it in the finally block even
        /// if the provider throws. The exception still reaches the caller, so in add, edit and
        /// delete a failed reload lands in their catch blocks.
        /// </summary>
        void InitializeAtachments()
        {
            if (_patient == null)
                return;
            fileAttachmentGridControl.ShowLoadingPanel = true;
            try
            {
                _attachments = FileAttachmentDataProvider.ListByFileID(_patient.ID);
                viewSource = (CollectionViewSource)FindResource("fileAttachmentViewSource");
                viewSource.Source = _attachments;
            }
            finally
            {
                fileAttachmentGridControl.ShowLoadingPanel = false;
            }
        }

        /// <summary>
        /// Hides btnOpen whenever focus moves. btnOpen_ItemClick writes tempFilename into whatever
        /// _attach is at that moment, so a file opened from one row must not be stored into
        /// another.
        /// </summary>
        private void TableView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            _attach = e.NewRow as FileAttachment;
            btnOpen.IsVisible = false;
        }

        /// <summary>
        /// Return opens the focused attachment and Delete removes it after confirmation. Other keys
        /// are ignored.
        /// </summary>
        private void TableView_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Return:
                    OpenAttachment();
                    break;
                case Key.Delete:
                    DeleteCurrentAttachment();
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// With no focused row it shows a warning, while a focused row with null Content does
        /// nothing. For example, StartUpPath "C:\App" and FileName "scan.pdf" give
        /// "C:\App\Temp\scan.pdf". btnOpen appears only after both the write and the open succeed.
        /// </summary>
        private void OpenAttachment()
        {
            if (_attach != null)
            {
                if (_attach.Content != null)
                {
                    tempFilename = Path.Combine(SystemManager.StartUpPath, "Temp", _attach.FileName);
                    try
                    {
                        FileProvider.FromByteArray(tempFilename, _attach.Content, true);
                        Win32.OpenFile(IntPtr.Zero, tempFilename);
                        btnOpen.IsVisible = true;
                    }
                    catch (Exception ex)
                    {
                        Messenger.Show(FindResource("ErrorLabel").ToString(), ExceptionRapper.RapException(ex), MessengerTypes.Error, MessengerButtons.OK);

                    }
                }
            }
            else
                Messenger.Show("توقف عمليات!", "پیوستی براي نمايش وجود ندارد!!!", MessengerTypes.Warning, MessengerButtons.OK);
        }

        private void TableView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            OpenAttachment();
        }

        #region Toolbarr Handler

        private void btnNew_ItemClick(object sender, ItemClickEventArgs e)
        {

            AddAttachment();
        }

        /// <summary>
        /// The AttachmentWindow gets null, so it builds a new attachment. FileID and UserID are set
        /// only after the dialog returns true and before the insert. A cancelled dialog leaves
        /// everything untouched, and a failed insert or reload shows the error and calls
        /// CancelChanges.
        /// </summary>
        private void AddAttachment()
        {
            if (_patient == null)
                return;
            AttachmentWindow attachmentWindow = new AttachmentWindow(null);

            if (attachmentWindow.ShowDialog() == true)
            {
                attachmentWindow.EditingAttachment.FileID = _patient.ID;
                attachmentWindow.EditingAttachment.UserID = UserAuthentication.Codes.UserAuthentication.CurrentUser.ID;
                try
                {
                    FileAttachmentDataProvider.Insert(attachmentWindow.EditingAttachment);
                    InitializeAtachments();
                }
                catch (Exception ex)
                {
                    Messenger.Show(Application.Current.FindResource("ErrorLabel").ToString(), ExceptionRapper.RapException(ex), MessengerTypes.Error, MessengerButtons.OK);
                    FileAttachmentDataProvider.CancelChanges();

                }
            }
        }

        private void btnEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            EditCurrentAttachment();

        }

        /// <summary>
        /// Passes the focused attachment to the dialog. Unlike AddAttachment, a cancelled dialog
        /// also calls CancelChanges, which discards pending changes on the provider for the
        /// cancelled edit.
        /// </summary>
        private void EditCurrentAttachment()
        {
            if (_attach == null)
                return;
            AttachmentWindow attachmentWindow = new AttachmentWindow(_attach);

            if (attachmentWindow.ShowDialog() == true)
            {
                attachmentWindow.EditingAttachment.FileID = _patient.ID;
                attachmentWindow.EditingAttachment.UserID = UserAuthentication.Codes.UserAuthentication.CurrentUser.ID;
                try
                {
                    FileAttachmentDataProvider.Update(attachmentWindow.EditingAttachment);
                    InitializeAtachments();
                }
                catch (Exception ex)
                {
                    Messenger.Show(Application.Current.FindResource("ErrorLabel").ToString(), ExceptionRapper.RapException(ex), MessengerTypes.Error, MessengerButtons.OK);
                    FileAttachmentDataProvider.CancelChanges();
                }
            }
            else
                FileAttachmentDataProvider.CancelChanges();
        }

        private void btnDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            DeleteCurrentAttachment();
        }

        /// <summary>
        /// The confirmation text comes from the "ConfirmDeleteMessage" resource with the file name
        /// filled into its placeholder. Only a Yes answer removes the attachment and reloads the
        /// list.
        /// </summary>
        private void DeleteCurrentAttachment()
        {
            if (_attach == null)
                return;
            if (Messenger.Show(Application.Current.FindResource("QuestionLabel").ToString()
                , Format(FindResource("ConfirmDeleteMessage").ToString(), _attach.FileName)
                , MessengerTypes.Question, MessengerButtons.YesNo) == MessageResult.Yes)
            {
                try
                {
                    FileAttachmentDataProvider.Remove(_attach);
                    InitializeAtachments();
                }
                catch (Exception ex)
                {
                    Messenger.Show(Application.Current.FindResource("ErrorLabel").ToString(), ExceptionRapper.RapException(ex), MessengerTypes.Error, MessengerButtons.OK);
                    FileAttachmentDataProvider.CancelChanges();
                }
            }
        }

        private void btnSaveAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            SaveAllAttachments();
        }

        /// <summary>
        /// A null or empty list shows a warning, and cancelling the folder dialog writes nothing.
        /// Each attachment is written into the chosen folder under its own FileName. The first
        /// failure shows the error and stops the loop: with three attachments where the second
        /// fails, the first file exists on disk and the third is never written.
        /// </summary>
        private void SaveAllAttachments()
        {
            if (_attachments != null && _attachments.Count > 0)
            {
                string directoryPath;
                using (var folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog())
                {
                    folderBrowserDialog.Description = "انتخاب مسیر";
                    folderBrowserDialog.ShowNewFolderButton = true;
                    System.Windows.Forms.DialogResult res = folderBrowserDialog.ShowDialog();
                    if (res == System.Windows.Forms.DialogResult.OK)
                    {
                        directoryPath = folderBrowserDialog.SelectedPath;
                    }
                    else
                        return;
                }

                foreach (FileAttachment attach in _attachments)
                {
                    string fileName = Path.Combine(directoryPath, attach.FileName);
                    try
                    {
                        FileProvider.FromByteArray(fileName, attach.Content, true);
                    }
                    catch (Exception ex)
                    {
                        Messenger.Show(Application.Current.FindResource("ErrorLabel").ToString(), ExceptionRapper.RapException(ex), MessengerTypes.Error, MessengerButtons.OK);
                        return;
                    }
                }

            }
            else
                Messenger.Show("توقف عمليات!", "پیوستی براي ذخیره وجود ندارد!!!", MessengerTypes.Warning, MessengerButtons.OK);
        }
        /// <summary>
        /// Saves only the focused attachment, following the same folder dialog and file naming as
        /// SaveAllAttachments. A null Content returns silently, and no focused row shows a warning.
        /// </summary>
        private void btnSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_attach != null)
            {
                if (_attach.Content != null)
                {
                    string directoryPath;
                    using (var folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog())
                    {
                        folderBrowserDialog.Description = "انتخاب مسیر";
                        folderBrowserDialog.ShowNewFolderButton = true;
                        System.Windows.Forms.DialogResult res = folderBrowserDialog.ShowDialog();
                        if (res == System.Windows.Forms.DialogResult.OK)
                        {
                            directoryPath = folderBrowserDialog.SelectedPath;
                        }
                        else
                            return;
                    }
                    string fileName = Path.Combine(directoryPath, _attach.FileName);

                    try
                    {
                        FileProvider.FromByteArray(fileName, _attach.Content, true);
                    }
                    catch (Exception ex)
                    {
                        Messenger.Show(Application.Current.FindResource("ErrorLabel").ToString(), ExceptionRapper.RapException(ex), MessengerTypes.Error, MessengerButtons.OK);

                    }
                }
            }
            else
                Messenger.Show("توقف عمليات!", "پیوستی براي ذخیره وجود ندارد!!!", MessengerTypes.Warning, MessengerButtons.OK);
        }


        /// <summary>
        /// Stores the edited temp file from OpenAttachment back into the focused attachment. If the
        /// file is gone, it warns and changes nothing.
        /// </summary>
        private void btnOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!File.Exists(tempFilename))
            {
                Messenger.Show("توقف عمليات!", "فایل تغییرات یافت نشد", MessengerTypes.Warning, MessengerButtons.OK);
                return;
            }
            try
            {

                FileInfo f = new FileInfo(tempFilename);
                // Content is replaced with the file's current bytes. FileName is taken from the
                // temp file, which was named after the attachment, so it normally stays the same.
                _attach.Content = FileProvider.ToByteArray(f.FullName);
                _attach.FileName = f.Name;
                FileAttachmentDataProvider.Update(_attach);
                InitializeAtachments();
                // The button is hidden only after the update and reload succeed. On an error it
                // stays visible, so the user can try again.
                btnOpen.IsVisible = false;
            }
            catch (Exception ex)
            {
                Messenger.Show(FindResource("ErrorLabel").ToString(), ExceptionRapper.RapException(ex), MessengerTypes.Error, MessengerButtons.OK);
            }
        }


        #endregion

    }
}
