/*
 * Pairs a PMSI field with a list of field descriptions (name, position, length, type, value) that
 * together describe one record.
 */
using System;
using System.Collections.Generic;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    public interface IFormat
    {
        #region Propriétés
        //Version du PMSI
        IChampPMSI ChampPMSI
        {
            get;
            set;
        }
        //Liste des format(version)
        List<IChampFormat> ChampFormat
        {
            get;
            set;
        } 
        #endregion
    }
}
