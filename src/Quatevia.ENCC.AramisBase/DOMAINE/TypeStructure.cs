using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// Enumeration du type de structure
    /// </summary>
    public enum TypeStructure
    {
        //Autonome
        Autonome = 1,
        //Rattaché
        Rattache = 2
    }
}
