/*
 * Pairs a FilePage record with the ParaphManager canvas it belongs to, both replaceable after
 * construction.
 */
using BRAVIREN.DoctorsOffice.Data.Entities;

namespace BRAVIREN.DoctorsOffice.Paraph.Windows
{
    internal class FilePageContent
    {
        public FilePageContent(FilePage page, BRAVIREN.ParaphManager.Canvas pageConvas)
        {
            Page = page;
            PageConvas = pageConvas;
        }

        public FilePage Page { get; set; }

        public BRAVIREN.ParaphManager.Canvas PageConvas { get; set; }
    }
}
