using System.Collections.Generic;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// Interface de autre section
    /// </summary>
    public interface IAutreSection
    {
        //Code
        string Code
        {
            get;
            set;
        }
        //libellé
        string Libelle
        {
            get;
            set;
        }
        //Liste de libellés
        List<string> ListLibelle
        {
            // Holds several labels next to the single Libelle; nothing shown links the two.
            get;
            set;
        }
    }
}
