using System.Xml.Serialization;
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.DAL;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.ISERVICE
{
    /// <summary>
    /// Service d'InterfaceImportService
    /// </summary>
    public interface IImporterSrv
    {
        /// <summary>
        /// imporer un fichier arcanh
        /// </summary>
        bool ImportArcanH(string fichier);

        /// <summary>
        /// periodeChoisie is passed by ref, so the implementation may replace the caller's Periode.
        /// Callers must pass an assigned variable, not a property.
        /// </summary>
        string RecupereFichierValiderEPmsi(string finess, ref Periode periodeChoisie,string dossiersauvegarde);
     
    }
}
