using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// Enumération du Statut 
    /// </summary>
    public enum Statut
    {
        /// <summary>
        /// Non défini
        /// </summary>
        NON_DEF,
        /// <summary>
        /// dgf
        /// </summary>
        dgf,
        /// <summary>
        /// oqn
        /// </summary>
        oqn,
        /// <summary>
        /// dgf/oqn
        /// </summary>
        dgfoqn
    }
}
