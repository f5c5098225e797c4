using System;
using System.Collections.Generic;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase;

namespace Quatevia.ENCC.AramisBase.ISERVICE
{
    /// <summary>
    /// Interface du service Etape
    /// </summary>
    public interface IEtapeSrv
    {
        /// <summary>
        /// Retourne, si un type d'étape est accessible
        /// </summary>
        /// <param name="typeetape">Type d'étape à vérifier</param>
        /// <returns>Retourne vrai s'il est accessible, faux sinon</returns>
        bool RecupererAccessibilite(EnumEtape typeetape);
        /// <summary>
        /// Retourne, l'étape selon le type entré
        /// </summary>
        /// <param name="typeetape"></param>
        /// <returns></returns>
        Etape RecupererEtape(EnumEtape typeetape);

        /// <summary>
        /// Enregistrer une liste d'étape
        /// </summary>
        /// <param name="lstEtape">Liste d'étape</param>
        void EnregistrerEtapes(List<Etape> lstEtape);

        /// <summary>
        /// Mettre à jour l'étape
        /// </summary>
        /// <param name="Etape"></param>
        void MAJEtape(Etape Etape);

        /// <summary>
        /// Supprimer toutes les étapes
        /// </summary>
        void SupprimerEtapes();

        /// <summary>
        /// Vérfier si une étape existe dans la base à partir d'un type d'étape 
        /// </summary>
        /// <param name="TypeEtape"></param>
        /// <returns></returns>
        bool EtapeExist(EnumEtape TypeEtape);

        /// <summary>
        /// Creer la table Etape
        /// </summary>
        void CreationTableEtape();

        /// <summary>
        /// Mettre à jour toutes les étapes
        /// </summary>
        /// <param name="accessible">tous les étapes seront visibles</param>
        void MAJTouteEtape(bool accessible);
    }
}
