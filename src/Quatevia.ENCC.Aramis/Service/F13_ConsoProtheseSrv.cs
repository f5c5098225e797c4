/*
 * Validates a semicolon-delimited import file line by line, keeps the lines that pass every check
 * as CONSOProthese rows, and saves them only if no line failed. ControleFichier records each
 * failure in the inherited _dsControl dataset. When the file is clean, it calls Enregistrer, which
 * drops and recreates the table before a batch insert, and then adds a report of the total
 * minutes. RecupererTous reads the saved rows back in the column order
 * TransformeEnListeConsoProthese expects. The list and _dsControl are reset on each
 * ControleFichier call, so ListCONSOProthese reflects only the most recent file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Quatevia.ENCC.Aramis.DOMAINE;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using System.Configuration;

namespace Quatevia.ENCC.Aramis.Service
{
    public class F13_ConsoProtheseSrv : FichierEntreeSSRSrv
    {
        #region Propriétés

        /// <summary>
        /// Holds only the fully valid lines of the last controlled file. It is replaced at the
        /// start of ControleFichier, so references taken earlier keep the previous list.
        /// </summary>
        private List<CONSOProthese> _lstCONSOProthese = new List<CONSOProthese>();
        public List<CONSOProthese> ListCONSOProthese
        {
            get { return _lstCONSOProthese; }
        }

        #endregion

        #region Constructeur

        public F13_ConsoProtheseSrv()
            : base()
        {
        }

        #endregion

        #region Méthodes Publique

        public AramisBase.SERVICE.dsControle ControleFichier(string nomfichier)
        {
            StreamReader sr = null;
            bool erreurControle = false;

            // Resetting the control dataset and the list here keeps errors and rows from a
            // previous call out of this run.
            _dsControl = new AramisBase.SERVICE.dsControle();
            _dsControl.FichierEnControl = new FichierImport(13, nomfichier);
            _lstCONSOProthese = new List<CONSOProthese>();

            // The error-detail file name is the configured setting plus ".csv". It is checked
            // before any reading and passed to EnregistrerDsControl in the finally block.
            string nomFichierDetailErreur = ConfigurationManager.AppSettings["RAPPORT_CONSOPROTHESE"] + ".csv";
            VerifierFichierDetailErreurOuvert(_nomRepFichiers + nomFichierDetailErreur);
            
            try
            {
                string ligne;
                int numLigne = 0;
                bool ligneEnErreur = false;
                sr = new StreamReader(nomfichier);
                long nombreMinuteTotal = 0;

                RHSSrv rhsSrv = new RHSSrv();
                Nbligne = 0;
                

                while ((ligne = sr.ReadLine()) != null)
                {
                    Nbligne++;
                    numLigne++;
                    ligneEnErreur = false;

                    // Blank or whitespace-only lines are skipped without any error, but they still
                    // advance Nbligne and numLigne, so reported line numbers match the physical
                    // file.
                    if (!String.IsNullOrEmpty(ligne.Trim()))
                    {
                        CONSOProthese consoProthese = new CONSOProthese();

                        // The field-count check runs only when the delimiter check passes, so a
                        // line gets at most one structural error and is then excluded from field
                        // checks.
                        if (!controledelimiteur(ligne))
                        {
                            AjouterErreurDsControl(ref _dsControl, "CG001", Controle.LIB_CG001, ligne, true, numLigne);
                            ligneEnErreur = true;
                        }
                        else if (!controleNombreChamp(ligne, 2))
                        {
                            AjouterErreurDsControl(ref _dsControl, "CG002", Controle.LIB_CG002, ligne, true, numLigne);
                            ligneEnErreur = true;
                        }

                        if (!ligneEnErreur)
                        {
                            string[] chaines = ligne.Split(';');

                            // Both arguments are passed by ref, so the error text recorded for
                            // later checks uses whatever ligne holds after this call.
                            Utils.TransformationParametre(ref chaines, ref ligne);
                            
                            // contrôle identifiant
                            if (!controlChampNonNull(chaines[0]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "CG006", Controle.LIB_CG006, ligne, true, numLigne);
                                ligneEnErreur = true;
                            }
                            else
                            {
                                // The lookup uses the current establishment's IdentSej together
                                // with the identifier. Only the first match's Id is kept when
                                // several RHS records are returned.
                                var rhs = rhsSrv.RecupererRHS(Etat.EtabEnCours.IdentSej, chaines[0]);

                                if (rhs.Count <= 0)
                                {
                                    AjouterErreurDsControl(ref _dsControl, "CG007", Controle.LIB_CG007, ligne, true, numLigne);
                                    ligneEnErreur = true;
                                }
                                else
                                {
                                    consoProthese.Identifiantsejour = chaines[0];
                                    consoProthese.IdRHSCorresp = rhs[0].Id;
                                }
                            }

                            // The minutes field is checked even when the identifier failed, so one
                            // line can add several errors.
                            if (!controlChampNonNull(chaines[1]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "F13-C01", Controle.LIB_F13_C01, ligne, true, numLigne);
                                ligneEnErreur = true;
                            }
                            else
                            {
                                int minutes = 0;

                                // For example, "30" gives 30, while "0", "-5", "12.5" or "abc" all
                                // fail TryParse or the positive test and raise F13-C02.
                                if (Int32.TryParse(chaines[1], out minutes) && minutes > 0)
                                {
                                    consoProthese.NombreMinute = minutes;
                                }
                                else
                                {
                                    AjouterErreurDsControl(ref _dsControl, "F13-C02", Controle.LIB_F13_C02, ligne, true, numLigne);
                                    ligneEnErreur = true;
                                }
                            }

                            // This check does not depend on the line's content. If the number is
                            // absent from the specific SA list, every structurally valid line gets
                            // F13-C03.
                            SaSrv saSrv = new SaSrv();
                            List<SA> saParticulier = saSrv.RecupererSAParType(TypeSA.SA_SPECIFIQUE);
                            bool estSAParticulierReal = false;

                            foreach (SA sa in saParticulier)
                            {
                                if (sa.Numero == "936611")
                                {
                                    estSAParticulierReal = true;
                                }
                            }

                            if (!estSAParticulierReal)
                            {
                                AjouterErreurDsControl(ref _dsControl, "F13-C03", Controle.LIB_F13_C03, ligne, true, numLigne);
                                ligneEnErreur = true;
                            }
                            
                            // Only lines with no error of any kind are kept and added to the
                            // running total, which is a long.
                            if (!ligneEnErreur)
                            {
                                _lstCONSOProthese.Add(consoProthese);
                                nombreMinuteTotal += consoProthese.NombreMinute;
                            }

                        }
                        // Once any line fails, erreurControle stays true for the rest of the file.
                        erreurControle = erreurControle || ligneEnErreur;
                    }
                }

                // Saving is all-or-nothing. For example, three valid lines of 10, 20 and 30
                // minutes are inserted, and the R014 table gets a single row holding 60. One
                // failing line means nothing is inserted and no report is added.
                if(!erreurControle)
                {
                    Enregistrer(_lstCONSOProthese);

                    Rapport rapportResultat = new Rapport();
                    rapportResultat.NumRapport = "R014";
                    rapportResultat.Description = "Nombre total de minutes";
                    DataTable table = new DataTable();
                    table.Columns.Add("Nombre de minutes");
                    table.Rows.Add(nombreMinuteTotal);
                    rapportResultat.DonneesRapport = table;
                    AjouterRapportDsControl(ref _dsControl, rapportResultat);
                }
              
            }
            catch (ControlerSrv.AnnulationImportException)
            {
                // A cancellation only flags the error and is not rethrown, so the method still
                // returns _dsControl. Any other exception is wrapped and rethrown after the
                // finally block runs.
                erreurControle = true;
            }
            catch (Exception exc)
            {
                erreurControle = true;
                throw new AramisException(exc, "ControleFichier");
            }
            finally
            {
                // The finally block runs on success, cancellation and failure alike. It records
                // the control results, closes the reader if it was opened, and validates the file
                // step.
                EnregistrerDsControl(_dsControl, erreurControle, Nbligne, nomFichierDetailErreur);
                if (sr != null)
                    sr.Close();
                ValiderEtapFichier();
            }

            return _dsControl;
        }

        /// <summary>
        /// The table is dropped and recreated before inserting, so each save replaces all
        /// previously stored rows. One Format with three fields is built per row, and a false
        /// result from Insertion becomes an exception wrapped in AramisException.
        /// </summary>
        public void Enregistrer(List<CONSOProthese> lstCONSOProthese) 
        { 
            try
            {
                CreationTableConsoProthese();
                List<Format> listFormat = new List<Format>();

                foreach ( CONSOProthese consoProthese in lstCONSOProthese )
                {
                    Format format = new Format();

                    format.ChampFormat.Add(new ChampFormat("IdentifiantSejour", 0, 0, DbType.String, consoProthese.Identifiantsejour, null));
                    format.ChampFormat.Add(new ChampFormat("NombreMinute", 0, 0, DbType.Int32, consoProthese.NombreMinute, null));
                    format.ChampFormat.Add(new ChampFormat("IdRHS", 0, 0, DbType.Int32, consoProthese.IdRHSCorresp, null));

                    listFormat.Add(format);
                }

                if (!Etat.BaseEtab.Insertion(RequeteSSR.INSERTION_CONSOPROTHESE, listFormat))
                {
                    throw new Exception(string.Format(AramisBase.SERVICE.Message.ERREUR_INSERTION_TABLE, RequeteSSR.INSERTION_CONSOPROTHESE));
                }  
            }
            catch (Exception e)
            {
                throw new AramisException(e, "Enregistrer");
            }
        }

        /// <summary>
        /// An existing table is dropped first, so the create statement always runs against a
        /// missing table. A false result from the creation call is turned into an exception.
        /// </summary>
        private void CreationTableConsoProthese()
        {
            try
            {
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CONSOPROTHESE))
                    Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CONSOPROTHESE));

                if (!Etat.BaseEtab.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_CONSOPROTHESE))
                    throw new Exception(string.Format(AramisBase.SERVICE.Message.ERREUR_CREATION_TABLE, RequeteSSR.TABLE_CONSOPROTHESE));

            }
            catch (Exception e)
            {
                throw new AramisException(e, "CreationTableConsoProthese");
            }
        }

        /// <summary>
        /// Returns an empty list instead of querying when the table has never been created.
        /// </summary>
        public List<CONSOProthese> RecupererTous()
        {
            try
            {
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CONSOPROTHESE))
                {
                    return TransformeEnListeConsoProthese(Etat.BaseEtab.Selection(RequeteSSR.SELECT_CONSOPROTHESE));
                }
                else
                {
                    return new List<CONSOProthese>();
                }
            }
            catch (Exception e)
            {
                throw new AramisException(e, "RecupererTous");
            }
        }

        /// <summary>
        /// Assumes each selected row lists Id, stay identifier, minutes and RHS id in that order.
        /// Any conversion failure is wrapped in AramisException.
        /// </summary>
        private List<CONSOProthese> TransformeEnListeConsoProthese(List<List<object>> list)
        {
            List<CONSOProthese> lstConsoProthese = new List<CONSOProthese>();
         
            try
            {
                foreach (List<object> consoProtheseList in list)
                {
                    CONSOProthese consoProthese = new CONSOProthese();
                    consoProthese.Id = Convert.ToInt32(consoProtheseList[0]);
                    consoProthese.Identifiantsejour = consoProtheseList[1].ToString();
                    consoProthese.NombreMinute = Convert.ToInt32(consoProtheseList[2]);
                    consoProthese.IdRHSCorresp = Convert.ToInt32(consoProtheseList[3]);
     
                    lstConsoProthese.Add(consoProthese);
                }

                return lstConsoProthese;
            }
            catch (Exception e)
            {
                throw new AramisException(e, "TransformeEnListeConsoProthese");
            }
        }

        #endregion
    }
}
