using System.Collections.Generic;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// Interface Service d'activité
    /// </summary>
    public interface ISA
    {
        /// <summary>
        /// Code de l'unité médicale
        /// </summary>
        string Code
        {
            get;
            set;
        }
        /// <summary>
        /// Libellé de l'Unité médicale
        /// </summary>
        string Libelle
        {
            get;
            set;
        }
        /// <summary>
        /// Medical unit numbers linked to this entry, kept as strings so their exact text is
        /// preserved.
        /// </summary>
        List<string> lstNumUm
        {
            get;
            set;
        }
    }
}
