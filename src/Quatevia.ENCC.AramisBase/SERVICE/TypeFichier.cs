namespace Quatevia.ENCC.AramisBase.SERVICE
{
    /// <summary>
    /// Numéros (Id du FichierImport) des fichiers d'entrée
    /// </summary>
    public static class TypeFichier
    {
        /// <summary>
        /// Fichier 10 : Consommation d'UO des SAMT Plateaux produisant des actes pour les patients SSR
        /// </summary>
        public const int F10_CONSO_UO_MT_P = 10;

        /// <summary>
        /// Fichier 11 : Consommations de minutes des SAMT Plateaux SSR et des SAMT Métiers de RR
        /// </summary>
        public const int F11 = 11;
    }
}
