using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// Enumération du type de suivi des séjours d'une SA en HAD
    /// </summary>
    public enum HAD_TYPE_SUIVI
    {
        /// <summary>
        /// Suivi en minutes
        /// </summary>
        SUIVI_MINUTES,
        /// <summary>
        /// Suivi en montants
        /// </summary>
        SUIVI_MONTANTS
    }
}
