namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// Fichiers d'entrée SSR dont la date est rapprochée des dates de présence des RHS :
    /// la valeur est le numéro du fichier (Id du FichierImport)
    /// </summary>
    public enum EnumFichierEntree
    {
        /// <summary>
        /// Each value must stay equal to the Id of its FichierImport, since the number is what
        /// links the two.
        /// </summary>
        F5_SSR = 5,
        F7_SSR = 7,
        F8_SSR = 8,
        F11_SSR = 11
    }
}
