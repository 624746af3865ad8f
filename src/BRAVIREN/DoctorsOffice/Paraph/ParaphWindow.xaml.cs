/*
 * Shows one patient's pages in a viewer that the constructor loads with that patient. The toolbar
 * handlers add a page made in a dialog, or switch the viewer to its signing or line-drawing tool.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Bars;
using BRAVIREN.DoctorsOffice.Data.Entities;
using BRAVIREN.DoctorsOffice.Paraph.Windows;

namespace BRAVIREN.DoctorsOffice.Paraph
{
    public partial class ParaphWindow
    {
        private Patient _patient = null;

        public ParaphWindow(Patient patient)
        {
            InitializeComponent();
            _patient = patient;
            viewer.LoadPatient(_patient);
        }

        private void newPageItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var window=new FilePageWindow(null);
            if (window.ShowDialog() == true)
            {
                var page = window.EditingPage;
                // A page is stamped with the patient's ID and added only when the dialog is
                // confirmed. A null patient would throw here.
                page.PatientID = _patient.ID;
                viewer.AddPage(page);
            }
        }

        private void paraphItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            viewer.SignTool();
        }

        private void lineItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            viewer.LineTool();
        }
    }
}
