/*
 * Declares two export operations, one taking a file name and one taking archive parameters;
 * neither returns a result.
 */
namespace Quatevia.ENCC.AramisBase.ISERVICE
{
    public interface Iexporter
    {
        void exportEPmsi(string nomfichier);
        void GenerationArchiveExport(string finess, int annee, int periode, string statut, string champpmsi, string typeArchive,string SignatureApplication);
    }
}
