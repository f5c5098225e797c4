using System;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// Etape du traitement (table ETAPE) : accessibilité, validité et visibilité
    /// </summary>
    public class Etape
    {
        #region Membres
        private EnumEtape _typeEtape;       //Type d'étape
        private bool _accessible;           //Etape accessible ?
        private bool _valide;               //Etape validée ?
        /// <summary>
        /// Defaults to true, while Accessible and Valide default to false. Neither constructor sets
        /// it.
        /// </summary>
        private bool _visible = true;       //Etape visible ?
        #endregion

        #region Constructeurs
        /// <summary>
        /// Valide stays false with this overload.
        /// </summary>
        public Etape(EnumEtape typeEtape, bool accessible)
        {
            _typeEtape = typeEtape;
            _accessible = accessible;
        }

        public Etape(EnumEtape typeEtape, bool accessible, bool valide)
        {
            _typeEtape = typeEtape;
            _accessible = accessible;
            _valide = valide;
        }
        #endregion

        #region Accesseurs
        /// <summary>
        /// Type d'étape
        /// </summary>
        public EnumEtape TypeEtape
        {
            get { return _typeEtape; }
            set { _typeEtape = value; }
        }

        /// <summary>
        /// Etape accessible ?
        /// </summary>
        public bool Accessible
        {
            get { return _accessible; }
            set { _accessible = value; }
        }

        /// <summary>
        /// Etape validée ?
        /// </summary>
        public bool Valide
        {
            get { return _valide; }
            set { _valide = value; }
        }

        /// <summary>
        /// Etape visible ?
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }
        #endregion

        /// <summary>
        /// Convertit le nom d'une étape (attribut etape du menu) en EnumEtape
        /// </summary>
        /// <param name="etape">nom de l'étape</param>
        /// <returns>EnumEtape, NULL si le nom est inconnu</returns>
        public static EnumEtape ConverToEnumEtape(string etape)
        {
            // IsDefined with a string matches member names exactly and case-sensitively.
            // "b_import" or a number such as "3" is therefore not found and gives EnumEtape.NULL,
            // the same result as null or "".
            if (string.IsNullOrEmpty(etape) || !Enum.IsDefined(typeof(EnumEtape), etape))
                return EnumEtape.NULL;

            // Cannot throw, because the name was checked just above.
            return (EnumEtape)Enum.Parse(typeof(EnumEtape), etape);
        }
    }
}
