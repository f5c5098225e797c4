using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// Interface fichier a importer
    /// </summary>
    public interface IFichierImport
    {
        //Id
        int Id
        {
            get;
            set;
        }
        //type d'information
        string TypeInformation
        {
            get;
            set;
        }
        //Titre du fichier à importer
        string TitreFichier
        {
            get;
            set;
        }
        //Indique si le fichier doit être importé
        bool AImporter
        {
            // AImporter is the request, ImportOK the outcome, so a selected file may still not be
            // imported successfully.
            get;
            set;
        }
        //indique si le fichier a été importé sans erreur
        bool ImportOK
        {
            get;
            set;
        }
    }
}
