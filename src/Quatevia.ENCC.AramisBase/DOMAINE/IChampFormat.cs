using System;
using System.Data;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// One field of a fixed-width layout: Position and Longueur locate it in a line, TypeDonnees
    /// gives its storage type.
    /// </summary>
    public interface IChampFormat
    {
        #region Propriétés
        //nom du champ
       string Nom
        {
            get;
            set;
        }
        //Position du champ
         int Position
        {
            get;
            set;
        }
        //Longueur du champ
         int Longueur
        {
            get;
            set;
        }
        //Type du champ SqlLite
        DbType TypeDonnees
        {
            get;
            set;
        }
         /// <summary>
         /// Valeur d défaut du champ
         /// </summary>
        string Controle
        {
            get;
            set;
        }
        //Valeur du controle
        object Valeur
        {
            get;
            set;
        } 
        #endregion
    }
}
