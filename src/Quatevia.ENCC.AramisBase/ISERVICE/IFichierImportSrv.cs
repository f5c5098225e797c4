/*
 * Declares a contract over FichierImport records: save a whole list, read them all or one by
 * integer id, and delete every record at once.
 */
using System.Collections.Generic;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.ISERVICE
{
    public interface IFichierImportSrv
    {
        void EnregistrerFichierImporter(List<FichierImport> listefichieraImporter);   
        List<FichierImport> RecupererFichierImporter();
        FichierImport RecupererFichierImportParId(int id);
        void SupprimerTousFichierImporter();
     }
}
