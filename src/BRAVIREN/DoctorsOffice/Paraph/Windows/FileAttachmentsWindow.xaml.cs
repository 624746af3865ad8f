/*
 * Lists a patient's file attachments in a grid and lets the user add, edit, delete, open and
 * export them. Loading fetches the list by the patient's ID and binds it through the
 * fileAttachmentViewSource resource, and each successful insert, update or removal reloads it. The
 * focused grid row is kept in _attach and is the target of every single-row action. Opening writes
 * the row's bytes to a file under the start-up Temp folder and passes it to Win32.OpenFile. The
 * btnOpen button then reads that file back into the same row, but only until focus moves to
 * another row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using BRAVIREN.DoctorsOffice.Data.Entities;
using DevExpress.Xpf.Grid;
using System.IO;
using System.ComponentModel;
using BRAVIREN.Exceptions.Providers;
using Melbenex.Windows.Utils;
using BRAVIREN.Messaging.Codes;
using BRAVIREN.UserAuthentication.Codes;
using BRAVIREN.SystemCore;
using DevExpress.Xpf.Bars;
using System.Windows;
using System.Windows.Input;
using WindowsFunctions;
using System.Windows.Forms;

namespace BRAVIREN.DoctorsOffice.Paraph.Windows
{
    /// <summary>
    /// Interaction logic for FileAttachmentsWindow.xaml
    /// </summary>
    public partial class FileAttachmentsWindow
    {
        #region Fields

        /// <summary>
        /// Set once by the constructor; a null patient makes loading and adding return at once.
        /// </summary>
        private readonly Patient _patient;
        /// <summary>
        /// Latest list fetched for the patient; it is both the grid's source and what
        /// SaveAllAttachments writes out.
        /// </summary>
        private List<FileAttachment> _attachments;

        private CollectionViewSource viewSource;
        /// <summary>
        /// Row focused in the grid, or null; the target of open, save, edit and delete.
        /// </summary>
        private FileAttachment _attach;
        /// <summary>
        /// Path of the last attachment written to Temp by OpenAttachment, read back by
        /// btnOpen_ItemClick; null until an attachment has been opened.
        /// </summary>
        private string tempFilename;
        #endregion

        #region Constructor(s)

        public FileAttachmentsWindow(Patient patient)
        {
            InitializeComponent();

            _patient = patient;
        }


        #endregion

        private void DXWindow_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeAtachments();
        }

        private void InitializeAtachments()
        {
            if (_patient == null) return;

            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // The loading panel is cleared in finally, so it is hidden even when listing
                // fails; the exception itself still reaches the caller.
                fileAttachmentGridControl.ShowLoadingPanel = true;

                try
                {
                    // Attachments are looked up by the patient's ID, the same value AddAttachment
                    // stores in FileID.
                    _attachments = FileAttachmentDataProvider.ListByFileID(_patient.ID);
                    viewSource = (CollectionViewSource)FindResource("fileAttachmentViewSource");
                    // Assigning the freshly fetched list replaces the grid contents, which is why
                    // every change calls this method again.
                    viewSource.Source = _attachments;
                }
                finally
                {
                    fileAttachmentGridControl.ShowLoadingPanel = false;
                }
            }
        }

        private void TableView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // A row that is not a FileAttachment gives null here.
            _attach = e.NewRow as FileAttachment;
            // Hidden on focus change because tempFilename still points at the previously opened
            // row's file, and btnOpen_ItemClick would write it into the newly focused row.
            btnOpen.IsVisible = false;
        }

        private void TableView_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Return:
                    OpenAttachment();
                    break;
                case Key.Delete:
                    DeleteCurrentAttachment();
                    break;
            }
        }

        private void OpenAttachment()
        {
            if (_attach != null)
            {
                // A focused row with no content is ignored without any message.
                if (_attach.Content != null)
                {
                    // The temp name reuses the stored file name, so two attachments with the same
                    // name share one temp file; for example FileName "scan.pdf" gives
                    // StartUpPath\Temp\scan.pdf.
                    tempFilename = Path.Combine(SystemManager.StartUpPath, "Temp", _attach.FileName);
                    try
                    {
                        FileProvider.FromByteArray(tempFilename, _attach.Content, true);
                        Win32.OpenFile(IntPtr.Zero, tempFilename);
                        // Shown only after both the write and the open call succeed, so the
                        // write-back button is offered only for a file that was created.
                        btnOpen.IsVisible = true;
                    }
                    catch (Exception exc)
                    {
                        Messenger.Show(FindResource("ErrorLabel").ToString(), ExceptionRapper.RapException(exc), MessengerTypes.Error);
                    }
                }
            }
            else Messenger.Show("توقف عمليات!", "پیوستی براي نمايش وجود ندارد!!!", MessengerTypes.Stop);
        }

        private void TableView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            OpenAttachment();
        }

        private void btnNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddAttachment();
        }

        private void AddAttachment()
        {
            if (_patient == null) return;

            // The dialog is opened with no attachment; the record to insert is read from its
            // EditingAttachment afterwards.
            AttachmentWindow f = new AttachmentWindow(null);

            if ((bool)f.ShowDialog())
            {
                // The owning patient and the current user are stamped here after the dialog
                // closes, not by the dialog.
                f.EditingAttachment.FileID = _patient.ID;
                f.EditingAttachment.UserID = UserAuthentication.Codes.UserAuthentication.CurrentUser.ID;

                try
                {
                    FileAttachmentDataProvider.Insert(f.EditingAttachment);
                    // The reload sits inside the try, so a failure while listing is reported and
                    // followed by CancelChanges just like a failed insert.
                    InitializeAtachments();
                }
                catch (Exception exc)
                {
                    Messenger.Show(FindResource("ErrorLabel").ToString(), ExceptionRapper.RapException(exc), MessengerTypes.Error);
                    // Discards the provider's pending changes after the failure.
                    FileAttachmentDataProvider.CancelChanges();
                }
            }
        }

        private void btnEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            EditCurrentAttachment();
        }

        private void EditCurrentAttachment()
        {
            if (_attach == null) return;

            AttachmentWindow f = new AttachmentWindow(_attach);

            // Both a cancelled dialog and a failed update end in CancelChanges, discarding pending
            // provider changes.
            if ((bool)f.ShowDialog())
            {
                // As in AddAttachment, patient and user are set again, so an edit records the user
                // who last changed the attachment.
                f.EditingAttachment.FileID = _patient.ID;
                f.EditingAttachment.UserID = UserAuthentication.Codes.UserAuthentication.CurrentUser.ID;

                try
                {
                    FileAttachmentDataProvider.Update(f.EditingAttachment);
                    InitializeAtachments();
                }
                catch (Exception exc)
                {
                    Messenger.Show(FindResource("ErrorLabel").ToString(), ExceptionRapper.RapException(exc), MessengerTypes.Error);
                    FileAttachmentDataProvider.CancelChanges();
                }
            }
            else FileAttachmentDataProvider.CancelChanges();
        }

        private void btnDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            DeleteCurrentAttachment();
        }

        private void DeleteCurrentAttachment()
        {
            if (_attach == null) return;

            // get confirm
            if (
                    Messenger.Show(
                        FindResource("QuestionLabel").ToString(),
                        string.Format(FindResource("ConfirmDeleteMessage").ToString(),
                        _attach.FileName), MessengerTypes.Question, MessengerButtons.YesNo) == MessageResult.Yes)
            {
                // Removal runs only after a Yes in the confirmation, whose message is formatted
                // with the attachment's file name.
                try
                {
                    FileAttachmentDataProvider.Remove(_attach);
                    InitializeAtachments();
                }
                catch (Exception exc)
                {
                    Messenger.Show(FindResource("ErrorLabel").ToString(), ExceptionRapper.RapException(exc), MessengerTypes.Error);
                }
            }
        }

        private void btnSaveAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            SaveAllAttachments();
        }

        private void SaveAllAttachments()
        {
            // _attachments is whatever the last load returned; an empty list shows the stop
            // message instead of a folder prompt.
            if (_attachments.Count > 0)
            {
                string path;

                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    dialog.Description = "انتخاب مسیر";
                    dialog.ShowNewFolderButton = true;

                    System.Windows.Forms.DialogResult result = dialog.ShowDialog();

                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        path = dialog.SelectedPath;
                    }
                    else return;
                }

                // Each attachment is written under its own FileName in the chosen folder; the
                // first failure shows an error and returns, so later attachments are skipped, e.g.
                // with three attachments and a failing second one only the first is written.
                foreach (FileAttachment attach in _attachments)
                {
                    string fname = Path.Combine(path, attach.FileName);

                    try
                    {
                        FileProvider.FromByteArray(fname, attach.Content, true);
                    }
                    catch (Exception exc)
                    {
                        Messenger.Show(FindResource("ErrorLabel").ToString(), ExceptionRapper.RapException(exc), MessengerTypes.Error);
                        return;
                    }
                }
            }
            else Messenger.Show("توقف عمليات!", "پیوستی براي ذخیره وجود ندارد!!!", MessengerTypes.Stop);
        }

        private void btnSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Single-row counterpart of SaveAllAttachments; a focused row without content does
            // nothing and shows no message.
            if (_attach != null)
            {
                if (_attach.Content != null)
                {
                    string path;

                    using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                    {
                        dialog.Description = "انتخاب مسیر";
                        dialog.ShowNewFolderButton = true;

                        System.Windows.Forms.DialogResult result = dialog.ShowDialog();

                        if (result == System.Windows.Forms.DialogResult.OK)
                        {
                            path = dialog.SelectedPath;
                        }
                        else return;
                    }

                    string fname = Path.Combine(path, _attach.FileName);

                    try
                    {
                        FileProvider.FromByteArray(fname, _attach.Content, true);
                    }
                    catch (Exception exc)
                    {
                        Messenger.Show(FindResource("ErrorLabel").ToString(), ExceptionRapper.RapException(exc), MessengerTypes.Error);
                    }
                }
            }
            else Messenger.Show("توقف عمليات!", "پیوستی براي ذخیره وجود ندارد!!!", MessengerTypes.Stop);
        }

        private void btnOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            // File.Exists returns false for a null path, so pressing this before any attachment
            // was opened shows the stop message.
            if (File.Exists(tempFilename) == false)
            {
                Messenger.Show("توقف عمليات!", "فایل تغییرات یافت نشد", MessengerTypes.Stop);
            }
            else
            {
                try
                {
                    FileInfo info = new FileInfo(tempFilename);
                    // Reading the temp file back picks up whatever was changed on disk after
                    // opening; FileName is taken from the temp file's name.
                    _attach.Content = FileProvider.ToByteArray(info.FullName);
                    _attach.FileName = info.Name;
                    FileAttachmentDataProvider.Update(_attach);
                    InitializeAtachments();

                    // Hidden only on success, so after an error the button stays available for
                    // another try.
                    btnOpen.IsVisible = false;
                }
                catch (Exception exc)
                {
                    Messenger.Show(FindResource("ErrorLabel").ToString(), ExceptionRapper.RapException(exc), MessengerTypes.Error);
                }
            }
        }
    }
}
