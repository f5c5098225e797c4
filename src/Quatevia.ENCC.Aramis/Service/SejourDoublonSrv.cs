/*
 * Finds administrative stay numbers linked to several SSR stay numbers by rebuilding the
 * SEJOURDOUBLON table in the establishment base and reading it back. ControleDoublonSejour deletes
 * the previous CSV report and calls ChargerTableSejourDoublon to drop, recreate and fill the
 * table. It then reads the rows through RecupererTousLesDoublonsRHS and turns each one into a
 * CG100 error in DsControl. The report goes to the working directory set by the constructor and is
 * written only when at least one duplicate is found. ListeSejDoublon loads the rows on demand when
 * no list is stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Configuration;

using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.Common;

namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// Classe de controle du fichier RHS
    /// </summary>
    public class SejourDoublonSrv : ControlerSrv
    {
        #region Attributs
        private int _idfichier;
        private List<SejourDoublon> _listeSejDoublon;
        private dsControle _dsControl = new dsControle();

        /// <summary>
        /// File name only: CheminFichierCSV appends it to RepTravailFichiers with no separator in
        /// between, so the path is right only if the REP_PMSI setting ends with one.
        /// </summary>
        private string _nomfichierCsv = ConfigurationManager.AppSettings["RAPPORT_ERREUR_DOUBLON"] + ".csv";
        #endregion


        #region Constructeurs

        public SejourDoublonSrv():base()
        {
            // Combines the current establishment folder with the REP_PMSI setting, so
            // Etat.EtabEnCours must be set before construction.
            RepTravailFichiers = Etat.EtabEnCours.CheminEtablissement + ConfigurationSettings.AppSettings["REP_PMSI"];
        }

        #endregion


        #region Accesseurs

        public dsControle DsControl
        {
            get { return _dsControl; }
        }

        public int Idfichier
        {
            get { return _idfichier; }
            set { _idfichier = value; }
        }
        public string CheminFichierCSV
        {
            get { return RepTravailFichiers + _nomfichierCsv; }
        }

        public List<SejourDoublon> ListeSejDoublon
        {
            // Reading this property can query the base: RecupererTousLesDoublonsRHS stores its
            // result in _listeSejDoublon, and returns null when SEJOURDOUBLON does not exist.
            get { return (_listeSejDoublon == null) ? RecupererTousLesDoublonsRHS() : _listeSejDoublon; }
            set { _listeSejDoublon = value; }
        }

        #endregion

        public dsControle ControleDoublonSejour(string nomFicRhs)
        {
            // Set to an empty list first so that, if loading the table fails, the finally block
            // sees a count of 0 and writes no report.
            _listeSejDoublon = new List<SejourDoublon>();
            //Suppression du fichier CSV si existe deja
            if (File.Exists(CheminFichierCSV))
            {
                File.Delete(CheminFichierCSV);
            }

            _dsControl = new dsControle();

            _dsControl.FichierEnControl = new FichierImport(99, nomFicRhs);

            try
            {
                //Chargement de la table des doublons en base: SEJOURDOUBLON
                ChargerTableSejourDoublon();

                _listeSejDoublon = RecupererTousLesDoublonsRHS();
                
                foreach (SejourDoublon element in _listeSejDoublon)
                {
                    // The line number given for each error is the row's IdRHS, not a position in a
                    // file.
                    AjouterErreurDsControl(ref _dsControl, "CG100", "N° de séjour administratif avec plusieurs n° de séjour SSR", "n° admin. : " + element.NumAdministratif + " - n° séjour SSR : " + element.NumSejourSSR, true, element.IdRHS);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Because the old CSV was deleted above, a run that finds no duplicates leaves no
                // file at CheminFichierCSV.
                if (_listeSejDoublon.Count > 0)
                    EnregistrerDsControl(_dsControl, true,_listeSejDoublon.Count, _nomfichierCsv, false);
            }
            return _dsControl;
        }

        public List<SejourDoublon> RecupererTousLesDoublonsRHS()
        {
            try
            {
                // Returns null rather than an empty list when the table is missing, for example
                // when no check has built it yet.
                if (Etat.BaseEtab.VerificationTableExist("SEJOURDOUBLON"))
                {
                    _listeSejDoublon = TransformerEnListSejourDoublon(Etat.BaseEtab.Selection(RequeteSSR.SELECT_SEJOUR_DOUBLON_RHS));
                    return _listeSejDoublon;
                }
                return null;
            }
            catch (Exception e)
            {
                throw new AramisException(e, "RecupererTousLesDoublonsRHS");
            }
        }

        private void ChargerTableSejourDoublon()
        {
            try
            {
                //Si les tables existent, on les supprime.
                if (Etat.BaseEtab.VerificationTableExist("SEJOURDOUBLON"))
                {
                    // Both the result table and SEJOURDOUBLON_FICHIER are dropped, but only
                    // SEJOURDOUBLON is recreated below.
                    Etat.BaseEtab.DropTable("drop table SEJOURDOUBLON");
                }
                if (Etat.BaseEtab.VerificationTableExist("SEJOURDOUBLON_FICHIER"))
                {
                    Etat.BaseEtab.DropTable("drop table SEJOURDOUBLON_FICHIER");
                }

                //creation table
                if (!Etat.BaseEtab.CreationNouvelleTable(RequeteSSR.CREATE_TABLE_SEJOUR_DOUBLON))
                {
                    throw new Exception(string.Format(Service.Message.ERREUR_CREATION_TABLE, "SEJOURDOUBLON"));
                }

                Etat.BaseEtab.Insertion(RequeteSSR.INSERT_SEJOUR_DOUBLON);

            }
            catch (Exception e)
            {
                throw new AramisException(e, "ChargerTableSejourDoublon");
            }
        }

        private List<SejourDoublon> TransformerEnListSejourDoublon(List<List<object>> list)
        {
            List<SejourDoublon> listDoublon = new List<SejourDoublon>();

            try
            {
                foreach (List<object> element in list)
                {
                    SejourDoublon doublon = new SejourDoublon();
                    // Columns are read by position (0 IdRHS, 1 SSR stay number, 2 administrative
                    // number, 3 internal stay number), so SELECT_SEJOUR_DOUBLON_RHS must return
                    // them in that order. Any conversion failure discards the whole list and is
                    // rethrown as AramisException.
                    doublon.IdRHS = Convert.ToInt32(element[0]);
                    doublon.NumSejourSSR = Convert.ToString(element[1]);
                    doublon.NumAdministratif = Convert.ToString(element[2]);
                    doublon.NumSejourInterne = Convert.ToString(element[3]);
                    listDoublon.Add(doublon);
                }
            }
            catch (Exception e)
            {
                throw new AramisException(e, "TransformerEnListSejourDoublon");
            }

            return listDoublon;
        }


    }
}
