using System;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// Enumeration du type dtape pour identifier l'tape concerne
    /// </summary>
    public enum EnumEtape
    {
        /// <summary>
        /// Type Inconnu
        /// </summary>
        NULL,
        /// <summary>
        /// Identification etablissement
        /// </summary>
        A_IDENT_ETAB,
        /// <summary>
        /// Import fichier
        /// </summary>
        B_IMPORT,
        /// <summary>
        /// Paramtre
        /// </summary>
        C_PARAM,
        /// <summary>
        /// Identification sjour
        /// </summary>
        D_IDENT_SEJ,
        /// <summary>
        /// Unit mdicale et Service d'activit
        /// </summary>
        E_UMSAC,
        /// <summary>
        /// Fichiers
        /// </summary>
        F_FICHIER,
        /// <summary>
        /// Fichiers complmentaires
        /// </summary>
        F_FIC_ANNEXE,
        /// <summary>
        /// Export des fichiers
        /// </summary>
        F_EXPORT,
        /// <summary>
        /// Envoi des fichiers
        /// </summary>
        G_TRANSMISSION
    }
}
