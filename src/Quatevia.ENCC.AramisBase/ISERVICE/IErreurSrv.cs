using System.Collections.Generic;
using Quatevia.ENCC.AramisBase;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.ISERVICE
{
    /// <summary>
    /// Interface du service Erreur
    /// </summary>
    public interface IErreurSrv
    {
        /// <summary>
        /// Enregistrer des erreurs dans la base.
        /// </summary>
        /// <param name="lsterreur"></param>
        void EnregistrerErreur(List<Erreur> lsterreur);
        /// <summary>
        /// Supprimer toutes les erreurs présentes sur la base
        /// </summary>
        void SupprimerToutesErreur();
    }
}
