/*
 * Dialog for creating or editing a FilePage whose picture comes from an image file. The image is
 * either one of the files in the start-up FilePages folder, listed in the combo box after a
 * leading browse entry, or a file picked through the browse editor. On OK the chosen path is
 * resolved and checked for existence, and only then are the form values and image bytes copied
 * into the page. The caller reads the result from EditingPage once DialogResult is true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BRAVIREN.DoctorsOffice.Data.Entities;
using System.IO;
using DevExpress.Xpf.Editors;
using Microsoft.Win32;
using BRAVIREN.UserAuthentication.Codes;
using BRAVIREN.Messaging.Codes;

namespace BRAVIREN.DoctorsOffice.Paraph.Windows
{
    /// <summary>
    /// Interaction logic for FilePageWindow.xaml
    /// </summary>
    public partial class FilePageWindow
    {
        #region Fields

        /// <summary>
        /// Set only by the constructor taking a page; the parameterless constructor leaves it null.
        /// </summary>
        private FilePage _page;
        /// <summary>
        /// Path resolved by UpdatePageType from the combo box or browse editor and checked by
        /// okButton_Click.
        /// </summary>
        private string filename;
        #endregion

        #region Constructor(s)

        public FilePageWindow()
        {
            InitializeComponent();
        }

        public FilePageWindow(BRAVIREN.DoctorsOffice.Data.Entities.FilePage page)
            : this()
        {
            // A null argument starts a new page, so EditingPage is not null after this
            // constructor.
            if (page == null) _page = new FilePage();
            else _page = page;
        }

        #endregion

        #region Properties

        public FilePage EditingPage
        {
            get { return _page; }
        }

        #endregion

        #region Page Event Handler

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        /// <summary>
        /// Only the file is worked out before the check; the page's date, description, user and
        /// registration time are written once the file exists, so Cancel leaves the page as it was.
        /// </summary>
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            UpdatePageType();

            // This check covers both an empty browse box and a listed file that no longer exists.
            if (!File.Exists(filename))
            {
                Messenger.Show(FindResource("ErrorLabel").ToString(),
                    "فایل صفحه انتخاب نشده است",
                    MessengerTypes.Error);
            }
            else
            {
                UpdateValues();
                // Picture holds the bytes read from the image file, not its path.
                _page.Picture = BRAVIREN.PersianUtils.ImageUtils.Imaging.ToByte(filename);

                DialogResult = true;
            }
        }

        private void UpdateValues()
        {
            UpdatePageType();

            _page.Date = datePicker.EnSelectedDate;
            // Null text is stored as an empty string.
            _page.Description = descriptionTextEdit.Text ?? string.Empty;
            _page.UserID = UserAuthentication.Codes.UserAuthentication.CurrentUser.ID;
            // RegDate is the local time of confirming, refreshed on every OK, edits included.
            _page.RegDate = DateTime.Now;
        }

        private void UpdatePageType()
        {
            int index = pageTypeComboBox.SelectedIndex;
            // Index 0 is the browse entry added first by UpdateUI, so any other index names a file
            // in FilePages; for example items "browse…", "a.jpg" with index 1 give
            // StartUpPath\FilePages\a.jpg.
            if (index != 0)
                filename = Path.Combine(BRAVIREN.SystemCore.SystemManager.StartUpPath, "FilePages", pageTypeComboBox.Text);
            else
                filename = selectFileEdit.Text;
        }
        #endregion

        private void DXWindow_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateUI();
        }

        private void UpdateUI()
        {
            datePicker.EnSelectedDate = _page.Date;
            descriptionTextEdit.Text = _page.Description ?? string.Empty;

            // The list is rebuilt on each load: the browse entry first, then every file in
            // FilePages by name.
            pageTypeComboBox.Items.Clear();
            DirectoryInfo dirInfo = new DirectoryInfo(Path.Combine(BRAVIREN.SystemCore.SystemManager.StartUpPath, "FilePages"));
            FileInfo[] fileInfos = dirInfo.GetFiles();

            pageTypeComboBox.Items.Add("انتخاب می کنم ...");
            foreach (System.IO.FileInfo fInfo in fileInfos)
                pageTypeComboBox.Items.Add(fInfo.Name);

            // Starts on the browse entry, the only selection for which the browse editor is
            // enabled.
            pageTypeComboBox.SelectedIndex = 0;
            selectFileEdit.IsEnabled = (pageTypeComboBox.SelectedIndex == 0);
        }

        private void pageTypeComboBox_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            selectFileEdit.IsEnabled = (pageTypeComboBox.SelectedIndex == 0);
        }

        private void selectFileEdit_DefaultButtonClick(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "انتخاب تصویر";
            dialog.CheckFileExists = true;
            dialog.CheckPathExists = true;
            dialog.DefaultExt = "jpg";
            dialog.Multiselect = false;

            if ((bool)dialog.ShowDialog())
            {
                // The text is set before the copy, so OK uses the original chosen path even if the
                // copy below fails.
                selectFileEdit.Text = dialog.FileName;
                try
                {
                    // Copying into FilePages with overwrite makes the image appear in the combo
                    // list the next time the window loads; any copy error is swallowed.
                    File.Copy(dialog.FileName, Path.Combine(BRAVIREN.SystemCore.SystemManager.StartUpPath, "FilePages", dialog.SafeFileName), true);
                }
                catch { }
            }
        }
    }
}
