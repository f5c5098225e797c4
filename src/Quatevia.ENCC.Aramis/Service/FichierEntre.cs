namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// Numéros (Id du FichierImport) des fichiers d'entrée SSR
    /// </summary>
    public static class FichierEntre
    {
        /// <summary>
        /// Le parcours patient remplace le fichier 1 (correspondance UM-SAC)
        /// </summary>
        public const int ParcoursPatient = 1;
    }
}
