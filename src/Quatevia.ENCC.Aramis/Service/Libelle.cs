namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// Codes des contrôles tels qu'ils sont affichés dans le rapport des erreurs
    /// </summary>
    public static class Libelle
    {
        #region Contrôles généraux
        /// <summary>
        /// Each value is the exact code printed in the error report, so changing the string changes
        /// what readers see.
        /// </summary>
        public const string CG001 = "CG001";
        public const string CG002 = "CG002";
        public const string CG006 = "CG006";
        public const string CG007 = "CG007";
        #endregion

        #region Fichier 10
        public const string F10_C05 = "F10-C05";
        public const string F10_C06 = "F10-C06";
        public const string F10_C07 = "F10-C07";
        public const string F10_C08 = "F10-C08";
        #endregion
    }
}
