/*
 * Checks a three-field semicolon-separated expense file line by line against the F4 rules and
 * builds ChargeDispoMed objects from the lines that pass. Each line's stay must match at least one
 * RHS in the base, and the first returned RHS Id is attached to the charge. Errors go into the
 * inherited _dsControl, and any error in the file prevents both saving and the totals report. A
 * valid file is written through EnregistrerListeChargeDispoMed, which drops and recreates the
 * table. RecupererTous reads the rows back by column position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.Aramis.DOMAINE;
using System.Collections;
using System.Configuration;



namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// Fichier de type F4. Fichier contenant un bilan financier des dépenses
    /// </summary>
    public class F04_ChargeDispoMedSrv : FichierEntreeSSRSrv
    {
        /// <summary>
        /// liste de charge dispositif medical
        /// </summary>
        private List<ChargeDispoMed> _lstChargeDispoMed = new List<ChargeDispoMed>();
        /// <summary>
        /// Retourner la liste de charge dispositif medical
        /// </summary>
        public List<ChargeDispoMed> ListChargeDispoMed
        {
            // Live list, replaced at each ControleFichier call. It holds only error-free lines,
            // even when nothing was saved.
            get { return _lstChargeDispoMed; }
        }

        /// <summary>
        /// Controle du fichier des charges dispositifs médicaux
        /// </summary>
        /// <param name="nomfichier">le fullname  du fichier</param>
        /// <returns>Dataset des erreurs</returns>
        public dsControle ControleFichier(string nomfichier)
        {
            // Declared outside the try so the finally block can close it whatever happens while
            // reading.
            StreamReader readerFichierExt = null; //fichier a importer
            // Becomes true on any line error or on cancellation. It blocks saving and is passed to
            // EnregistrerDsControl.
            bool bErrPresent = false;
            //on recréer le dsControle
            _dsControl = new dsControle();
            // A fresh control dataset and charge list are created for each call.
            _dsControl.FichierEnControl = new FichierImport(4, nomfichier);
            _lstChargeDispoMed = new List<ChargeDispoMed>();
            //Verification de l'ouverture du fichier de détail des erreurs
            string rapport = ConfigurationManager.AppSettings["RAPPORT_CHARGE_DISPOMED"] + ".csv";
            // Runs before the try, so a failure here skips the finally block entirely.
            VerifierFichierDetailErreurOuvert(_nomRepFichiers + rapport);
            try
            {
                string record; //un enregistrement F4
                int numLigne = 0;
                bool bErreur = false;

                readerFichierExt = new StreamReader(nomfichier);
                RHSSrv rhss = new RHSSrv();
                // Type 21 is last in this list, so the report lists it after 36.
                // lstLibTypeDepenses must keep the same count and order, because the report pairs
                // the two lists by index.
                ArrayList lstTypeDepenses = new ArrayList(new[] {"29", "30", "31", "32", "33", "34", "35", "36", "21"});
                ArrayList lstLibTypeDepenses = new ArrayList(new[]
                                                                 {
                                                                     "29 - Sous-Traitance à caractére médical - Laboratoire HN",
                                                                     "30 - Sous-traitance à caractére médical - Laboratoire",
                                                                     "31 - Sous-traitance à caractére médical - Imagerie",
                                                                     "32 - Sous-traitance à caractére médical - Exploration fonctionnelle",
                                                                     "33 - Sous-traitance : confection de prothèses et d'orthèses",
                                                                     "34 - Sous-traitance : Transport des patients SMUR",
                                                                     "35 - Dispositifs médicaux utilisés principalement au cours du processus d'appareillage et de confection",
                                                                     "36 - Sous-traitance : Transport des patients hors SMUR",
                                                                     "21 - Sous-traitance - Autre sous-traitance",
                                                                     
                                                                 });
                // One running total per accepted type, each starting at zero.
                Dictionary<string, decimal> lstMntTotalparTypeDepense = new Dictionary<string, decimal>();
                //Initialiser la liste du montant total des charges par type de depense
                foreach (string value in lstTypeDepenses)
                {
                    lstMntTotalparTypeDepense.Add(value, 0);
                }
                //la position de chaque valeur dans le formay
                const int idxIdentifiantSejour = 0;
                // Positions of the three fields after splitting on ';'.
                const int idxTypeDepense = 1;
                const int idxMontant = 2;
                Nbligne = 0;
                //lecture ligne par ligne des charges dispisitif medical
                while ((record = readerFichierExt.ReadLine()) != null)
                {
                    // Counts every line read, blank ones included, and is passed to
                    // EnregistrerDsControl. numLigne carries the same value for error entries.
                    Nbligne += 1;
                    numLigne++;
                    bErreur = false;
                    // Blank lines are counted but not checked.
                    if (!string.IsNullOrEmpty(record.Trim()))
                    {
                        //nouvelle instance des charges
                        ChargeDispoMed fields = new ChargeDispoMed();
                        //Controle intrafichier
                        //CG001 -la présence de delimiteur de champ
                        if (!controledelimiteur(record))
                        {
                            // A delimiter or field-count failure skips every field check, because
                            // those checks index the split array directly.
                            AjouterErreurDsControl(ref _dsControl, "CG001", Controle.LIB_CG001, record, true, numLigne);
                            bErreur = true;
                        }
                        else if (!controleNombreChamp(record, 3))
                        {
                            AjouterErreurDsControl(ref _dsControl, "CG002", Controle.LIB_CG002, record, true, numLigne);
                            bErreur = true;
                        }
                        if (!bErreur)
                        {
                            // From here each field is checked on its own, so one line can produce
                            // several error entries.
                            string[] ligne = record.Split(';');
                            Utils.TransformationParametre(ref ligne, ref record);
                            //CG006--IdentifiantSejour
                            if (!controlChampNonNull(ligne[idxIdentifiantSejour]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "CG006", Controle.LIB_CG006, record, true,
                                                       numLigne);
                                bErreur = true;
                            }
                            else
                            {
                                fields.IdentifiantSejour = ligne[idxIdentifiantSejour];
                                // The RHS list is fetched from the base for every line; there is
                                // no cache across lines.
                                var lstRHS = rhss.RecupererRHS(Etat.EtabEnCours.IdentSej, ligne[idxIdentifiantSejour]);
                                //CG007- Incohérence de valeurs	
                                if (lstRHS.Count <= 0)
                                {
                                    // A stay with no RHS is reported as CG007. Otherwise only the
                                    // first RHS returned is linked.
                                    AjouterErreurDsControl(ref _dsControl, "CG007", Controle.LIB_CG007, record, true,
                                                           numLigne);
                                    bErreur = true;
                                }
                                else
                                {
                                    fields.IdRHSCorresp = lstRHS[0].Id;
                                }
                            }
                            //C04-Type Depense
                            if (!controlChampNonNull(ligne[idxTypeDepense]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "F4-C01", Controle.LIB_F4_C01, record, true,
                                                       numLigne);
                                bErreur = true;
                            }
                            else
                            {
                                // The pattern lists exactly the codes in lstTypeDepenses, so an
                                // accepted type maps back to an existing dictionary key through
                                // ToString.
                                if (
                                    !controlechamp(new ChampFormat("", 0, 0, DbType.Int32, ligne[idxTypeDepense],
                                                                   "^(29|30|31|32|33|34|35|36|21)$")))
                                {
                                    AjouterErreurDsControl(ref _dsControl, "F4-C02", Controle.LIB_F4_C02, record, true,
                                                           numLigne);
                                    bErreur = true;
                                }
                                else
                                {
                                    fields.TypeDepense = Convert.ToInt32(ligne[idxTypeDepense]);
                                }
                            }
                            //C06-Montant
                            if (!controlChampNonNull(ligne[idxMontant]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "F4-C06", Controle.LIB_F4_C06, record, true,
                                                       numLigne);
                                bErreur = true;
                            }
                            else
                            {
                                if (!controlDecimal(ligne[idxMontant]))
                                {
                                    AjouterErreurDsControl(ref _dsControl, "CG004", Controle.LIB_CG004, record, true,
                                                           numLigne);
                                    bErreur = true;
                                }
                                else
                                {
                                    //La valeur du montant doit être >0
                                    if (Convert.ToDecimal(ligne[idxMontant]) == 0 || Convert.ToDecimal(ligne[idxMontant]) < 0)
                                    {
                                        // Zero and negative amounts reuse the F4-C06 code. Montant
                                        // is still set below, but bErreur keeps the line out of
                                        // the list and the totals.
                                        AjouterErreurDsControl(ref _dsControl, "F4-C06", Controle.LIB_F4_C06, record,
                                                               true, numLigne);
                                        bErreur = true;
                                    }
                                    fields.Montant = Convert.ToDecimal(ligne[idxMontant]);
                                }
                            }
                        }
                        // Only error-free lines are kept and added to the total for their type;
                        // for example type 30 adds to key "30".
                        if (!bErreur)
                        {
                            //ajout dans la liste des charges dispositifs médicaux
                            _lstChargeDispoMed.Add(fields);
                            // le montant total de charge de chaque type de dépense
                            lstMntTotalparTypeDepense[fields.TypeDepense.ToString()] = lstMntTotalparTypeDepense[fields.TypeDepense.ToString()] + fields.Montant;
                        }
                        bErrPresent = bErrPresent || bErreur;
                    }
                }
                // Saving and reporting happen only when no line in the file had an error.
                if (!bErrPresent)
                {
                    //insertion dans la base 
                    EnregistrerListeChargeDispoMed(_lstChargeDispoMed);
                    //Génération de rapport
                    var rapi = new Rapport();
                    rapi.NumRapport = "R005";
                    rapi.Description = "Montant total par type de dépense";
                    System.Data.DataTable dt = new System.Data.DataTable();
                    dt.Columns.Add("Type de dépense");
                    dt.Columns.Add("Montant");
                    //sous-traitance -medicale
                    for (int i = 0; i < lstMntTotalparTypeDepense.Values.Count; i++)
                    {
                        // The loop count comes from the dictionary, while the key and label come
                        // from the two lists at index i, so all three must stay aligned. Amounts
                        // print with two decimals.
                        string cle = lstTypeDepenses[i].ToString();
                        dt.Rows.Add(lstLibTypeDepenses[i], String.Format("{0:0.00}", lstMntTotalparTypeDepense[cle]));
                    }
                    rapi.DonneesRapport = dt;
                    AjouterRapportDsControl(ref _dsControl, rapi);
                }
            }
            catch (ControlerSrv.AnnulationImportException)
            {
                // A cancelled import is not rethrown; the method returns _dsControl with the file
                // marked as failed.
                bErrPresent = true;
            }
            catch (Exception ex)
            {
                bErrPresent = true;
                // Other failures are wrapped and rethrown once the finally block has run.
                throw new AramisException(ex, "ControleFichier");
            }
            finally
            {
                // Runs in every case: the control dataset is saved with the error flag, line count
                // and report name, then the reader is closed and the step is validated.
                EnregistrerDsControl(_dsControl, bErrPresent, Nbligne, rapport);
                //fermeture du fichier source
                if (readerFichierExt != null)
                {
                    readerFichierExt.Close();
                }
                ValiderEtapFichier();
            }
            return _dsControl;
        }

        /// <summary>
        /// Enregistrement de la liste des charges dispositifs médicaux en base
        /// </summary>
        /// <param name="lstChargeDispoMed"></param>
        public void EnregistrerListeChargeDispoMed(List<ChargeDispoMed> lstChargeDispoMed)
        {
            try
            {
                // Drops and recreates the table, so each saved file replaces the previous import's
                // rows.
                CreationTableChargeDispoMed();

                // Each charge becomes one Format with four named fields that feed the parameters
                // of INSERTION_CHARGE_DISPOMED.
                var listeFormat = new List<Format>();
                foreach (ChargeDispoMed charge in lstChargeDispoMed)
                {
                    var format = new Format();
                    format.ChampFormat.Add(new ChampFormat("IdentifiantSejour", 0, 0, DbType.String, charge.IdentifiantSejour));
                    format.ChampFormat.Add(new ChampFormat("TypeDepense", 0, 0, DbType.Int32, charge.TypeDepense));
                    format.ChampFormat.Add(new ChampFormat("Montant", 0, 0, DbType.Decimal, charge.Montant));
                    format.ChampFormat.Add(new ChampFormat("IdRHS", 0, 0, DbType.Int32, charge.IdRHSCorresp));
                    listeFormat.Add(format);
                }
                // A false return becomes an exception, which the catch wraps in an
                // AramisException.
                if (!Etat.BaseEtab.Insertion(RequeteSSR.INSERTION_CHARGE_DISPOMED, listeFormat))
                {
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, RequeteSSR.INSERTION_CHARGE_DISPOMED));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "EnregistrerListeChargeDispoMed");
            }
        }
        
        /// <summary>
        /// Creation de la table des charges dispositifs dans la base
        /// </summary>
        private void CreationTableChargeDispoMed()
        {
            try
            {
                // An existing table is dropped before creation; a failed creation throws.
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CHARGEDISPOMED))
                {
                    Etat.BaseEtab.DropTable(string.Format(Quatevia.ENCC.AramisBase.SERVICE.Requete.DROP_TABLE, RequeteSSR.TABLE_CHARGEDISPOMED));
                }
                if (!Etat.BaseEtab.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_CHARGEDISPOMED))
                {
                    throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteSSR.TABLE_CHARGEDISPOMED));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "CreationTableChargeDispoMed");
            }
        }

        /// <summary>
        /// Recuperer tous les charges disposotifs medicaux
        /// </summary>
        /// <returns></returns>
        public List<ChargeDispoMed> RecupererTous()
        {
            try
            {
                // A missing table gives an empty list rather than an error.
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CHARGEDISPOMED))
                {
                    var list = Etat.BaseEtab.Selection(RequeteSSR.SELECT_CHARGEDISPOMED);
                    return TransformeEnListChargeDispoMed(list);
                }
                return new List<ChargeDispoMed>();

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "RecupererTous");
            }
        }

        /// <summary>
        /// Recuperation des charges dispostifs médicaux dans la base
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private List<ChargeDispoMed> TransformeEnListChargeDispoMed(List<List<object>> list)
        {
            var listCharge = new List<ChargeDispoMed>();
            ChargeDispoMed charge;
            try
            {
                // Each row is mapped by position: 0 to Id, 1 to the stay, 2 to the type, 3 to the
                // amount and 4 to the RHS id. SELECT_CHARGEDISPOMED must return columns in this
                // order.
                foreach (List<object> donnee in list)
                {
                    charge = new ChargeDispoMed();
                    charge.Id = Convert.ToInt32(donnee[0]);
                    charge.IdentifiantSejour = Convert.ToString(donnee[1]);
                    charge.TypeDepense = Convert.ToInt32(donnee[2]);
                    charge.Montant = Convert.ToDecimal(donnee[3]);
                    charge.IdRHSCorresp = Convert.ToInt32(donnee[4]);

                    //Ajout de l'charge dans la liste
                    listCharge.Add(charge);
                }
                // Returned from inside the try. A conversion failure on any row throws an
                // AramisException instead of returning a partial list.
                return listCharge;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "TransformeEnListChargeDispoMed");
            }
        }
    }
}
