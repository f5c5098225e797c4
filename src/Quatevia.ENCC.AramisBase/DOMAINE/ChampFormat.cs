using System.Data;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// Champ d'un format d'import ou d'export (paramètre SQL "@" + Nom)
    /// </summary>
    public class ChampFormat : IChampFormat
    {
        #region Membres
        private string _nom;            //Nom du champ
        /// <summary>
        /// Read together with Longueur: when Longueur is 0, this value is used as a column index
        /// rather than a character offset.
        /// </summary>
        private int _position;          //Position du champ (ou index du champ si Longueur = 0)
        private int _longueur;          //Longueur du champ
        private DbType _typeDonnees;    //Type du champ SqlLite
        private object _valeur;         //Valeur du champ
        private string _controle;       //Expression régulière de contrôle
        #endregion

        #region Constructeurs
        /// <summary>
        /// Used for fields that carry only a value. Position and Longueur stay 0 and Controle stays
        /// null.
        /// </summary>
        public ChampFormat(string nom, DbType typeDonnees, object valeur)
        {
            _nom = nom;
            _typeDonnees = typeDonnees;
            _valeur = valeur;
        }

        /// <summary>
        /// Valeur and Controle stay null with this overload.
        /// </summary>
        public ChampFormat(string nom, int position, int longueur, DbType typeDonnees)
        {
            _nom = nom;
            _position = position;
            _longueur = longueur;
            _typeDonnees = typeDonnees;
        }

        /// <summary>
        /// Each overload chains to the previous one and sets one more field, so a new field has to
        /// be added along this chain.
        /// </summary>
        public ChampFormat(string nom, int position, int longueur, DbType typeDonnees, object valeur)
            : this(nom, position, longueur, typeDonnees)
        {
            _valeur = valeur;
        }

        public ChampFormat(string nom, int position, int longueur, DbType typeDonnees, object valeur, string controle)
            : this(nom, position, longueur, typeDonnees, valeur)
        {
            _controle = controle;
        }
        #endregion

        #region Accesseurs
        /// <summary>
        /// Nom du champ
        /// </summary>
        public string Nom
        {
            get { return _nom; }
            set { _nom = value; }
        }

        /// <summary>
        /// Position du champ
        /// </summary>
        public int Position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// Longueur du champ
        /// </summary>
        public int Longueur
        {
            get { return _longueur; }
            set { _longueur = value; }
        }

        /// <summary>
        /// Type du champ SqlLite
        /// </summary>
        public DbType TypeDonnees
        {
            get { return _typeDonnees; }
            set { _typeDonnees = value; }
        }

        /// <summary>
        /// Expression régulière de contrôle du champ
        /// </summary>
        public string Controle
        {
            get { return _controle; }
            set { _controle = value; }
        }

        /// <summary>
        /// Valeur du champ
        /// </summary>
        public object Valeur
        {
            get { return _valeur; }
            set { _valeur = value; }
        }
        #endregion
    }
}
