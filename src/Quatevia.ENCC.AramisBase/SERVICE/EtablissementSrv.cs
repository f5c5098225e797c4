/*
 * Stores, reads and deletes establishment records in an ETABLISSEMENT table of the main database
 * reached through Etat.BaseMain, and validates FINESS numbers and M0 codes. The table is created
 * on demand before it is read or written. Rows are inserted from a Format whose field order
 * matches the column indexes that TransformationEnEtablissement reads back, and SELECT results are
 * mapped row by row into a QuateviaList. The current establishment is shared through
 * Etat.EtabEnCours, which the constructor fills from the database while it is still null. The
 * static validation helpers need no instance, and both can show a Yes/No box that accepts a failed
 * check when the Windows account name starts with a set prefix.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.Outils.ParamRep;
using Quatevia.ControlIntegrite;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    /// <summary>
    /// Classe pour gerer les Etablissements du PMSI 
    /// </summary>
    public class EtablissementSrv : ControlerSrv
    {
        /// <summary>
        /// Holds the list from the last retrieval; each call to RecupererLesEtablissement or
        /// RecupererEtabEnCours replaces it.
        /// </summary>
        private QuateviaList<Etablissement> _listEtablissement;
        private int _idfichier;
        private string _nomfichier;
        /// <summary>
        /// Created with each instance and exposed read-only through DsControl, so callers share
        /// this one dataset for the life of the service.
        /// </summary>
        private dsControle _dsControl = new dsControle();

        /// <summary>
        /// Constructeur 
        /// </summary>
        public EtablissementSrv()
        {
            // Verifier si l'établissement en cours eest chargé 
            if (Etat.EtabEnCours == null)
            {
                // Building a service therefore reads the database the first time, and can also
                // create the table if it is missing. Later instances reuse the shared value; they
                // do not reload it.
                Etat.EtabEnCours = RecupererEtabEnCours();
            }
        }

        public dsControle DsControl
        {
            get { return _dsControl; }
        }

        /// <summary>
        /// IdFichier dans BaseServ
        /// </summary>
        public int Idfichier
        {
            get { return _idfichier; }
            set { _idfichier = value; }
        }

        /// <summary>
        /// Nom du fichier Param
        /// </summary>
        public string Nomfichier
        {
            get { return _nomfichier; }
            set { _nomfichier = value; }
        }

        /// <summary>
        /// Enregistrer un établissement
        /// </summary>
        /// <param name="etab">Etablissement</param>
        public void Enregistrer(Etablissement etab)
        {
            // Saves without changing which establishment is current: the EtabCourant value already
            // on etab is written as is.
            Enregistrer(etab, false);
        }

        /// <summary>
        /// Enregistrer un établissement
        /// </summary>
        /// <param name="etab">Etablissement</param>
        /// <param name="SelectEtabCourant">true si doit etre enregistré pour le travail en cours</param>
        public void Enregistrer(Etablissement etab, bool SelectEtabCourant)
        {
            try
            {
                // Runs before the transaction opens, so a created table stays even if the
                // insertion below is rolled back.
                CreationTableEtablissement();

                Etat.BaseMain.DemarrerTransaction(); // Ouverture d'une transaction afin de pouvoir revenir en arrière si une erreur survient pendant le processus d'insertion

                #region Maj du Statut Etablissement encours si besoins
                // The flag is set on the object and all existing rows are cleared inside the same
                // transaction. A failed insert rolls back the clearing too, so the database never
                // ends up with no current establishment because of this call.
                if (SelectEtabCourant)
                {
                    etab.EtabCourant = true;
                    Etat.BaseMain.ExecuterRequete("UPDATE ETABLISSEMENT set EtabCourant=0;");
                }

                #endregion Maj du statut de l'établissement encours si besoins

                #region on instancie les colonnes de la table ETABLISSEMENT dans l'objet Format
                Format lFormatInsertEtablissement = new Format();
                lFormatInsertEtablissement.ChampFormat.Add(new ChampFormat("Id", 0, 0, System.Data.DbType.Int32, etab.Id));
                lFormatInsertEtablissement.ChampFormat.Add(new ChampFormat("FINESS", 0, 9, System.Data.DbType.String, etab.FINESS));
                lFormatInsertEtablissement.ChampFormat.Add(new ChampFormat("RaisonSociale", 0, 200, System.Data.DbType.String, etab.RaisonSociale));
                lFormatInsertEtablissement.ChampFormat.Add(new ChampFormat("Statut", 0, 5, System.Data.DbType.String, etab.Statut));
                lFormatInsertEtablissement.ChampFormat.Add(new ChampFormat("EtabCourant", 0, 0, System.Data.DbType.Boolean, etab.EtabCourant));
                // Stores the period as a two-digit month followed by the year, e.g. month 3 and
                // year 2015 give "032015". TransformationEnEtablissement splits it back with this
                // same layout.
                lFormatInsertEtablissement.ChampFormat.Add(new ChampFormat("Periode", 0, 0, System.Data.DbType.String, etab.PeriodeMois.ToString("00") + etab.PeriodeAnnee.ToString()));
                lFormatInsertEtablissement.ChampFormat.Add(new ChampFormat("PeriodeTest", 0, 0, System.Data.DbType.Boolean, etab.PeriodeModeTest));
                lFormatInsertEtablissement.ChampFormat.Add(new ChampFormat("TypeIdentSej", 0, 0, System.Data.DbType.String, etab.IdentSej.ToString()));
                lFormatInsertEtablissement.ChampFormat.Add(new ChampFormat("FichierParam", 0, 0, System.Data.DbType.String, etab.FichierParam));
                lFormatInsertEtablissement.ChampFormat.Add(new ChampFormat("RepImportPMSI", 0, 0, System.Data.DbType.String, etab.RepImportPMSI));
                lFormatInsertEtablissement.ChampFormat.Add(new ChampFormat("RepSauvegarde", 0, 0, System.Data.DbType.String, etab.RepSauvegarde));
                lFormatInsertEtablissement.ChampFormat.Add(new ChampFormat("SignaturePmsi", 0, 0, System.Data.DbType.String, etab.SignaturePmsi));
                lFormatInsertEtablissement.ChampFormat.Add(new ChampFormat("Annee", 0, 0, System.Data.DbType.String, etab.Annee));
                lFormatInsertEtablissement.ChampFormat.Add(new ChampFormat("ParticipationEnc", 0, 0, System.Data.DbType.Boolean, etab.ParticipationEnc));
                #endregion on instancie les colonnes de la table ETABLISSEMENT dans l'objet Format

                // A false return is turned into an exception so that the catch below rolls the
                // transaction back.
                if (!Etat.BaseMain.Insertion(Requete.INSERTION_ETABLISSEMENT, lFormatInsertEtablissement))
                {
                    throw new Exception(String.Format(Message.ERREUR_INSERTION_TABLE, Requete.INSERTION_ETABLISSEMENT));
                }

                Etat.BaseMain.ValiderTransaction(); // Je valide la transaction 
            }
            catch (Exception ex)
            {
                // Every failure after the transaction starts is rolled back and wrapped. A failure
                // in CreationTableEtablissement also reaches this rollback, even though no
                // transaction was opened yet.
                Etat.BaseMain.AnnulerTransaction(); // J'annule la transaction
                throw new AramisException(ex, "Enregistrer Etablissement");
            }
        }

        /// <summary>
        /// Récuperer  les établissements enregistrés en base main
        /// </summary>
        /// <returns>renvoi la liste des établissements</returns>
        public QuateviaList<Etablissement> RecupererLesEtablissement()
        {
            try
            {
                _listEtablissement = new QuateviaList<Etablissement>();

                // Reading never fails on a first run: a missing table is created, and the SELECT
                // then returns an empty list.
                if (!Etat.BaseMain.VerificationTableExist(Requete.TABLE_ETABLISSEMENT))
                {
                    Etat.BaseMain.CreationNouvelleTable(Requete.CREATION_TABLE_ETABLISSEMENT);
                }
                // Rows keep the order returned by SELECT_ETABLISSEMENT, and that order decides the
                // fallback in RecupererEtabEnCours.
                _listEtablissement = TransformationEnListEtablissement(Etat.BaseMain.Selection(Requete.SELECT_ETABLISSEMENT));
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "RecupererLesEtablissements");
            }
            return _listEtablissement;
        }

        /// <summary>
        /// recuperer l'établissement courant, 
        /// </summary>
        /// <returns>L'établissement en cours</returns>
        public Etablissement RecupererEtabEnCours()
        {
            Etablissement etabCourant = null;
            try
            {
                _listEtablissement = RecupererLesEtablissement();
                // The first row flagged EtabCourant wins. Later flagged rows are ignored.
                foreach (Etablissement etab in _listEtablissement)
                {
                    if (etab.EtabCourant == true)
                    {
                        etabCourant = etab;
                        break;
                    }
                }
                // With no flagged row, the first row is used. With no rows at all, the method
                // returns null, and the constructor leaves Etat.EtabEnCours null.
                if (etabCourant == null && _listEtablissement.Count > 0)
                {
                    // si première initialisation on prend le premier établissement par défaut comme étab en cours
                    etabCourant = _listEtablissement[0];
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "RecupererIdentEnCours");
            }
            return etabCourant;
        }

        /// <summary>
        /// supprimer un établissement
        /// </summary>
        public void SupprimerEtablissement(Etablissement etab)
        {
            try
            {
                // A missing table is treated as nothing to delete, and no error is raised.
                if (Etat.BaseMain.VerificationTableExist(Requete.TABLE_ETABLISSEMENT))
                {
                    // Rows are matched on FINESS and Annee, so one FINESS can hold separate rows
                    // for different years, and all rows sharing both values are removed. Both
                    // values are inserted into the query text, so apostrophes are doubled first.
                    if (!Etat.BaseMain.ExecuterRequete(String.Format(Requete.DELETE_ETABLISSEMENT, EchapperSql(etab.FINESS), EchapperSql(etab.Annee))))
                    {
                        throw new Exception("Erreur sur la suppression de l'établissement " + etab.FINESS);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "SupprimerEtablissement");
            }
        }

        /// <summary>
        /// Double les apostrophes d'une valeur insérée dans une requête
        /// </summary>
        /// <param name="valeur">valeur</param>
        /// <returns>valeur échappée</returns>
        private static string EchapperSql(string valeur)
        {
            // Doubles each apostrophe, e.g. O'Brien becomes O''Brien, so it stays inside a quoted
            // SQL literal. Null passes through unchanged.
            return valeur == null ? null : valeur.Replace("'", "''");
        }

        #region Transfome une liste en Etablissement
        /// <summary>
        /// permet transformer une liste en Ets
        /// </summary>
        /// <param name="list">liste</param>
        /// <returns>Ets</returns>
        private Etablissement TransformationEnEtablissement(List<object> list)
        {
            Etablissement etablissement = null;
            try
            {
                etablissement = new Etablissement();
                // The indexes follow the column order of SELECT_ETABLISSEMENT, which mirrors the
                // field order built in Enregistrer. Adding or moving a column means changing both.
                etablissement.Id = Convert.ToInt32(list[0]);
                etablissement.FINESS = list[1].ToString();
                etablissement.RaisonSociale = list[2].ToString();
                // A status that matches neither dgf nor oqn leaves Statut at its default value.
                if (list[3].ToString() == Statut.dgf.ToString())
                {
                    etablissement.Statut = Statut.dgf;
                }
                else if (list[3].ToString() == Statut.oqn.ToString())
                {
                    etablissement.Statut = Statut.oqn;
                }
                // A null column is read as false rather than raising an error.
                etablissement.EtabCourant = (list[4] != DBNull.Value) ? Convert.ToBoolean(list[4]) : false;
                string periode = (list[5] != DBNull.Value) ? Convert.ToString(list[5]) : "";
                if (!string.IsNullOrEmpty(periode))
                {
                    // A malformed period is skipped silently and leaves the month and year at
                    // their defaults. For "032015", the month is 3 from characters 0-1 and the
                    // year is 2015 from characters 2-5.
                    try
                    {
                        etablissement.PeriodeMois = Convert.ToInt32(periode.Substring(0, 2));
                        etablissement.PeriodeAnnee = Convert.ToInt32(periode.Substring(2, 4));
                    }
                    catch { }
                }
                // Unlike the other flags, a null here stays null, so "not set" can be told apart
                // from false.
                etablissement.PeriodeModeTest = list[6].Equals(DBNull.Value) ? (null as Nullable<bool>) : Convert.ToBoolean(list[6]);
                // An unrecognised identifier type leaves IdentSej at its default value.
                if (list[7].ToString() == TypeIdentSejour.NumAdminPMSI.ToString())
                {
                    etablissement.IdentSej = TypeIdentSejour.NumAdminPMSI;
                }
                else if (list[7].ToString() == TypeIdentSejour.NumSejInterne.ToString())
                {
                    etablissement.IdentSej = TypeIdentSejour.NumSejInterne;
                }
                else if (list[7].ToString() == TypeIdentSejour.NumSejourPMSI.ToString())
                {
                    etablissement.IdentSej = TypeIdentSejour.NumSejourPMSI;
                }
                etablissement.FichierParam = Convert.ToString(list[8]);    // Le chemin du FICHIER_PARAMETRE.param de l'archive en cours
                etablissement.RepImportPMSI = Convert.ToString(list[9]);   // Le chemin du répertoire du FICHIER_PARAMETRE.param de l'archive PMSI en cours
                etablissement.RepSauvegarde = Convert.ToString(list[10]);   // Le chemin du répertoire de sauvegarde  
                etablissement.SignaturePmsi = Convert.ToString(list[11]);
                etablissement.Annee = Convert.ToString(list[12]);
                etablissement.ParticipationEnc = list[13] != DBNull.Value ? Convert.ToBoolean(list[13]) : false;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "TransformationEnEtablissement");
            }
            return etablissement;
        }
        #endregion

        #region Transfome un listegeneric en listQuatevia<Etablissement>

        /// <summary>
        /// Permet de transformer un List en listQuatevia<Etablissement>
        /// </summary>
        /// <param name="list">list</param>
        /// <returns>listQuatevia<Etablissement></returns>
        private QuateviaList<Etablissement> TransformationEnListEtablissement(List<List<object>> list)
        {
            QuateviaList<Etablissement> listQuatevia = new QuateviaList<Etablissement>();
            try
            {
                Etablissement etab = null;
                foreach (List<object> l in list)
                {
                    // Any row that fails to map stops the whole conversion, and no partial list is
                    // returned.
                    etab = TransformationEnEtablissement(l);
                    listQuatevia.Add(etab);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return listQuatevia;
        }
        #endregion

        #region Création table ETABLISSEMENT
        /// <summary>
        /// Permet de Créer la table ETABLISSEMENT s'elle n'existe pas
        /// </summary>
        private void CreationTableEtablissement()
        {
            try
            {
                if (!Etat.BaseMain.VerificationTableExist(Requete.TABLE_ETABLISSEMENT))
                {
                    // Creation is checked only when the table is missing. A false return becomes
                    // an exception carrying the table name.
                    if (!Etat.BaseMain.CreationNouvelleTable(Requete.CREATION_TABLE_ETABLISSEMENT))
                    {
                        throw new Exception(String.Format(Message.ERREUR_CREATION_TABLE, Requete.TABLE_ETABLISSEMENT));
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "CreationTableEtablissement");
            }
        }
        #endregion

        /// <summary>
        /// Permet de vérifier la validité d'un finess
        /// </summary>
        /// <param name="Finess">Finess de l'établissement</param>
        /// <returns>True = OK, False = KO</returns>
        public static bool VerifFiness(string Finess)
        {
            bool blnInvalide = false;
            int i_CleFiness = 0;

            // Requires exactly nine characters: two digits or 2A/2B, followed by seven digits. The
            // last digit is the check key. Finess must not be null, since Length is read directly.
            if (Finess.Length != 9 || !Regex.IsMatch(Finess, "^(\\d{2}|[2][AB])\\d{7}$"))
            {
                // contrôle taille + format    
                blnInvalide = true;
            }
            else if (!int.TryParse(Finess.Substring(8, 1), out i_CleFiness) || CalcCleFiness(Finess.Substring(0, 8)) != i_CleFiness)
            {
                //Vérification clé de contrôle finess       
                blnInvalide = true;
            }
            // The prompt appears only for a nine-character value, so a wrong length is always
            // rejected. It appears only when the Windows account name starts with the set prefix,
            // and answering Yes accepts the value.
            if ( blnInvalide && 
                Finess.Length == 9 && 
                System.Security.Principal.WindowsIdentity.GetCurrent().Name.ToUpper().StartsWith("QUATEVIA"))
            {
                if (System.Windows.Forms.MessageBox.Show(" **  MESSAGE SPECIAL QUE SI POSTE QUATEVIA :\n\n Le finess saisie n'est pas valide, voulez vous continuez pour vos test ?", "Finess invalide", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    blnInvalide = false;
                }
            }
            return !blnInvalide;
        }

        /// <summary>
        /// Vérif control key FINESS
        /// </summary>
        /// <param name="NFiness">num finess</param>
        /// <returns>key</returns>
        private static int CalcCleFiness(string NFiness)
        {
            // Works on the first eight characters. A and B become 1 and 2, so 2A is computed as
            // 21.
            int totalPair, totalImpair, ctrlKey;
            totalPair = totalImpair = ctrlKey = 0;
            NFiness = NFiness.Replace("A", "1").Replace("B", "2");
            // Walks positions 1 to 8. Digits at odd positions are added as they are. Digits at
            // even positions are doubled, and the tens and units of the product are added. For
            // "12345678" this gives 1+4+3+8+5+3+7+7 = 38.
            for (int i = 1; i < 9; i++)
            {
                if (i % 2 == 0)
                {
                    char c = NFiness[i - 1];
                    ctrlKey = Convert.ToInt32(c.ToString()) * 2;
                    totalPair += (ctrlKey / 10) + (ctrlKey % 10);
                }
                else
                {
                    totalPair += Convert.ToInt32(NFiness[i - 1].ToString());
                }
            }
            //calcul clé
            totalPair = 10 - totalPair % 10;
            // The key is 10 minus the last digit of the total, with 10 folded to 0. A total of 38
            // gives 2, so "123456782" passes VerifFiness.
            if (totalPair == 10)
            {
                totalPair = 0;
            }
            return totalPair;
        }

        /// <summary>
        /// Méthode permettant de vérifier la véracité du code M0 saisie 
        /// en comparant avec le code calculé avec la signature de l'archive
        /// </summary>
        /// <param name="CodeSaisi">Code M0 saisi</param>
        /// <param name="signatureArchive">signature extraite de l'archive</param>
        /// <returns>retourne true si correct, false si non correct</returns>
        public static bool VerifierCodeM0(string CodeSaisi, string signatureArchive)
        {
            try
            {
                bool vraiOuFaux = false;
                // The expected code is derived from the archive signature by ImporterSrv. The
                // typed code must match it exactly apart from letter case.
                string M0 = ImporterSrv.CalculerCodeM0(signatureArchive);
                System.StringComparer Comparer = System.StringComparer.OrdinalIgnoreCase;
                vraiOuFaux = Comparer.Compare(CodeSaisi, M0) == 0;
                // On a mismatch, users whose Windows account name starts with the set prefix are
                // asked whether to accept the code anyway. Yes makes the check pass.
                if (!vraiOuFaux && System.Security.Principal.WindowsIdentity.GetCurrent().Name.ToUpper().StartsWith("QUATEVIA"))
                {
                    if (System.Windows.Forms.MessageBox.Show(" **  MESSAGE SPECIAL QUE SI POSTE QUATEVIA :\n\n Le code M0 n'est pas valide, voulez vous continuez pour vos test", "M0 invalide", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        vraiOuFaux = true;
                }
                return vraiOuFaux;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "VerifierCodeM0");
            }
        }

    }
}
