/*
 * Stores and reads application settings as key/value rows in a parameter table reached through
 * Etat.BaseMain. Every getter calls ChargerListeParam, which makes sure the table exists, reloads
 * all rows into the static _ListeParam dictionary, and then looks up one fixed key. Every setter
 * goes through EnregistrerParam, which also makes sure the table exists and then runs the
 * insertion query with a Cle/Valeur pair. Each level wraps failures in an AramisException tagged
 * with its method name, so a failed write reaches the caller wrapped more than once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    public class ParamSrv
    {
        #region Public Methodes
        /// <summary>
        /// Because the table is reloaded before the lookup, a value written just before is visible
        /// here. When no VERSION row exists this returns "-1", while the other getters return "".
        /// </summary>
        public string ObtenirVersionLogiciel()
        {
            string val = "-1";
            try
            {
                ChargerListeParam();
                if (_ListeParam.ContainsKey(PARAM_VERSION))
                {
                    val = _ListeParam[PARAM_VERSION];
                }
            }
            catch (Exception ex)
            { throw new AramisException(ex, "ObtenirVersion"); }
            return val;
        }
        public void EnregistrerVersionLogiciel(string valeur)
        {
            try
            {
                EnregistrerParam(PARAM_VERSION, valeur);
            }
            catch (Exception ex)
            { throw new AramisException(ex, "EnregistrerVersionLogiciel"); }
        }
        /// <summary>
        /// Follows the same reload-then-lookup pattern as ObtenirVersionLogiciel, but with "" as
        /// the default when the key is absent.
        /// </summary>
        public string ObtenirUtilEnCours()
        {
            string val = "";
            try
            {
                ChargerListeParam();
                if (_ListeParam.ContainsKey(PARAM_UTIL_EN_COURS))
                {
                    val = _ListeParam[PARAM_UTIL_EN_COURS];
                }
            }
            catch (Exception ex)
            { throw new AramisException(ex, "ObtenirUtilEnCours"); }
            return val;
        }
        public void EnregistrerUtilEnCours(string valeur)
        {
            try
            {
                EnregistrerParam(PARAM_UTIL_EN_COURS, valeur);
            }
            catch (Exception ex)
            { throw new AramisException(ex, "EnregistrerUtilEnCours"); }
        }
        public string Obtenir_AfficherAccueil()
        {
            string val = "";
            try
            {
                ChargerListeParam();
                if (_ListeParam.ContainsKey(PARAM_AFFICHER_ACCUEIL))
                {
                    val = _ListeParam[PARAM_AFFICHER_ACCUEIL];
                }
            }
            catch (Exception ex)
            { throw new AramisException(ex, "Obtenir_AfficherAccueil"); }
            return val;
        }
        public void EnregistrerAfficherAccueil(string valeur)
        {
            try
            {
                EnregistrerParam(PARAM_AFFICHER_ACCUEIL, valeur);
            }
            catch (Exception ex)
            { throw new AramisException(ex, "EnregistrerAfficherAccueil"); }
        }
        public string ObtenirEnvironnementPMSI()
        {
            string val = "";
            try
            {
                ChargerListeParam();
                if (_ListeParam.ContainsKey(PARAM_ENVIRONNEMENT_PMSI))
                {
                    val = _ListeParam[PARAM_ENVIRONNEMENT_PMSI];
                }
            }
            catch (Exception ex)
            { throw new AramisException(ex, "ObtenirEnvironnementPMSI"); }
            return val;
        }
        /// <summary>
        /// Only three exact, case-sensitive values are accepted: "" (which the message ties to
        /// production), "DEVEL" and "VALID". For example, "devel" or null is rejected, and that
        /// exception is wrapped like any other failure.
        /// </summary>
        public void EnregistrerEnvironnementPMSI(string valeur)
        {
            try
            {
                if (valeur == "" || valeur == "DEVEL" || valeur == "VALID")
                {
                    EnregistrerParam(PARAM_ENVIRONNEMENT_PMSI, valeur);
                }
                else
                { throw new Exception("Valeur EnvironnementPMSI non valide : Vide (pour PROD), DEVEL ou VALID"); }
            }
            catch (Exception ex)
            { throw new AramisException(ex, "EnregistrerEnvironnementPMSI"); }
        }
        #endregion

        #region Parametres
        private const string PARAM_VERSION = "VERSION";
        private const string PARAM_UTIL_EN_COURS = "UTIL_EN_COURS";
        private const string PARAM_AFFICHER_ACCUEIL = "AFFICHER_ACCUEIL";
        private const string PARAM_ENVIRONNEMENT_PMSI = "ENVIRONNEMENT_PMSI";
        #endregion

        #region Methodes Privees
        /// <summary>
        /// CreationTableParam must run first because the insertion query needs the table. The key
        /// and value are passed as two String fields named Cle and Valeur in a Format. A false
        /// return from ExecuterRequete is turned into an exception.
        /// </summary>
        private void EnregistrerParam(string cle, string valeur)
        {
            try
            {
                CreationTableParam();
                Format format = new Format();
                format.ChampFormat.Add(new ChampFormat("Cle", 0, 0, DbType.String, cle, null));
                format.ChampFormat.Add(new ChampFormat("Valeur", 0, 0, DbType.String, valeur, null));
                if (!Etat.BaseMain.ExecuterRequete(Requete.INSERTION_PARAM, format))
                {
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, Requete.CREATION_TABLE_PARAM));
                }
            }
            catch (Exception ex)
            { throw new AramisException(ex, "EnregistrerParam"); }
        }
        private void ChargerListeParam()
        {
            // The dictionary is replaced before querying, so if the load fails it is left empty
            // rather than holding values from an earlier load.
            _ListeParam = new Dictionary<string, string>();
            try
            {
                CreationTableParam();
                Format format = new Format();
                List<List<object>> result = Etat.BaseMain.Selection(Requete.SELECT_PARAM, format);
                foreach (List<object> resultat in result)
                {
                    // Column 0 of each row becomes the key and column 1 the value. A duplicate key
                    // in the result makes Dictionary.Add throw, and the caller receives it as an
                    // AramisException.
                    _ListeParam.Add(Convert.ToString(resultat[0]), Convert.ToString(resultat[1]));
                }
            }
            catch (Exception ex)
            { throw new AramisException(ex, "ChargerListeParam"); }
        }

        /// <summary>
        /// The table is created only when VerificationTableExist reports it missing. That makes it
        /// harmless to call before every read and write. A false return from CreationNouvelleTable
        /// is turned into an exception.
        /// </summary>
        private void CreationTableParam()
        {
            try
            {
                if (!Etat.BaseMain.VerificationTableExist(Requete.TABLE_PARAM))
                {
                    if (!Etat.BaseMain.CreationNouvelleTable(Requete.CREATION_TABLE_PARAM))
                    {
                        throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, Requete.CREATION_TABLE_PARAM));
                    };
                }
            }
            catch (Exception ex)
            { throw new AramisException(ex, "CreationTableParam"); }
        }
        #endregion

        #region Variables Protegees
        /// <summary>
        /// This field is static, so all ParamSrv instances share it. It is rebuilt on every read,
        /// so it holds only the rows from the latest load and does not act as a lasting cache.
        /// </summary>
        private static Dictionary<string, string> _ListeParam = new Dictionary<string, string>();
        #endregion
    }
}
