using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// Enumeration des différent champ PMSI
    /// </summary>
    public enum champPMSI
    {
        /// <summary>
        /// NON_DEF is the zero default. Names are lower-cased into archive names, so MCO gives
        /// "mco".
        /// </summary>
        NON_DEF = 0,
        /// <summary>
        /// MCO
        /// </summary>
        MCO = 1,
        /// <summary>
        /// SSR
        /// </summary>
        SSR = 2,
        /// <summary>
        /// HAD
        /// </summary>
        HAD = 3
    }

}
