using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// Enumeration du type de séjour PMSI
    /// </summary>
    public enum TypeIdentSejour
    {
        /// <summary>
        /// Inconnu
        /// </summary>
        NULL,
        /// <summary>
        ///  numéro séjour PMSI
        /// </summary>
        NumSejourPMSI,
        /// <summary>
        /// Numéro administratif PMSI
        /// </summary>
        NumAdminPMSI,
        /// <summary>
        /// numéro de séjour interne
        /// </summary>
        NumSejInterne
    }
}
