using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// Enumeration du type de SA possible
    /// </summary>
    public enum TypeSA
    {
        /// <summary>
        /// SAC MCO
        /// </summary>
        SAC_MCO,
        /// <summary>
        /// SAC SSR
        /// </summary>
        SAC_SSR,
        /// <summary>
        /// SAMT MCO
        /// </summary>
        SAMT_MCO,
        /// <summary>
        /// SAMT SSR
        /// </summary>
        SAMT_SSR,
        /// <summary>
        /// SAMT HAD
        /// </summary>
        SAMT_HAD,
        /// <summary>
        /// SAMTP
        /// </summary>
        SAMTP,
        /// <summary>
        /// SAMTM
        /// </summary>
        SAMTM,
        /// <summary>
        /// SA spécifique
        /// </summary>
        SA_SPECIFIQUE,
        /// <summary>
        /// Intervenant salarié
        /// </summary>
        SA_INTERVENANT_SALARIE,
        /// <summary>
        /// Intervenant personnel extérieur
        /// </summary>
        SA_INTERVENANT_PERS_EXT,
        /// <summary>
        /// Intervenant intérimaire
        /// </summary>
        SA_INTERVENANT_INTERIM
    }
}
