using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// Interface Erreur
    /// </summary>
    public interface IErreur
    {
        //Id
        int ID
        {
            get;
            set;
        }
        //code controle
        string Code
        {
            get;
            set;
        }
        // id du fichier
        int IDFichier
        {
            get;
            set;
        }
        //libellé du controle
        string Libelle
        {
            get;
            set;
        }
        //Ligne dans le fichier
        string Ligne
        {
            // Ligne holds the text and NumLigne the number of the line; with IDFichier they locate
            // the error in a file.
            get;
            set;
        }
        //Est bloquant ?
        bool Bloquant
        {
            get;
            set;
        }
        //Numéro de ligne
        int NumLigne
        {
            get;
            set;
        }
    }
}
