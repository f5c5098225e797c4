/*
 * Validates a semicolon-separated patient-path file, stores its rows in a database table and reads
 * them back. ControleFichier reads the file line by line and checks each line's four fields: stay
 * identifier, week number, SAC number and order. It checks them against the SA and RHS services
 * and logs each failure in the inherited control dataset. Lines with no error are kept in the
 * in-memory list exposed by ListParcoursPatient. Enregistrer takes such a list, drops and
 * recreates the table, then bulk-inserts it. RecupererTous maps the table's rows back into
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.DOMAINE;
using System.Data;
using System.Configuration;
using Quatevia.ENCC.Aramis.DOMAINE;

namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// Relies on inherited members such as _dsControl, _nomRepFichiers, Nbligne and the controle*
    /// and AjouterErreurDsControl helpers, so it shares their state with the base service.
    /// </summary>
    public class F01_ParcoursPatientSrv : FichierEntreeSSRSrv
    {
        /// <summary>
        /// Receives only lines that passed every check in ControleFichier; nothing here clears it
        /// between calls.
        /// </summary>
        List<ParcoursPatient> _lstParcoursPatient = new List<ParcoursPatient>();
        /// <summary>
        /// Returns the live list itself, so callers see and can change the same instance.
        /// </summary>
        public List<ParcoursPatient> ListParcoursPatient
        {
            get { return _lstParcoursPatient; }
        }

        /// <summary>
        /// Returns the control dataset. Errors flagged true are blocking, while the two final
        /// sweeps add only non-blocking warnings. The finally block persists the result even when
        /// an exception escapes.
        /// </summary>
        public dsControle ControleFichier(string nomfichier)
        {           
            System.IO.StreamReader pfichier = null;
            bool blnErreursBloquantes = false;
            // The report name comes from the RAPPORT_ERREUR_PARCOURS app setting with ".csv"
            // appended, and it is later joined to _nomRepFichiers.
            string reportError = ConfigurationManager.AppSettings["RAPPORT_ERREUR_PARCOURS"] + ".csv";
            _dsControl = new dsControle();
            _dsControl.FichierEnControl = new FichierImport(FichierEntre.ParcoursPatient, nomfichier);
            VerifierFichierDetailErreurOuvert(_nomRepFichiers + reportError);
            try
            {
                //-------Mettre le fichier Parcours patient  à importer à "vrai" --------------»
                FichierImportSrv ffsrv = new FichierImportSrv();
                // The import record for this file type is updated with the chosen path and flagged
                // to import before any line is read.
                FichierImport ffEnr = ffsrv.RecupererFichierImportParId(FichierEntre.ParcoursPatient);
                ffEnr.CheminFichier = nomfichier;
                ffEnr.AImporter = true;
                ffsrv.EnregistrerFichierImporter(ffEnr);

                string ligne = null;
                int LigneinFile = 0;
                bool blnError = false;
                // The reader is opened inside the try so the finally block closes it on every exit
                // path.
                pfichier = new System.IO.StreamReader(nomfichier);
                //recuperation des codes SACs
                SaSrv sasrv = new SaSrv();
                List<SA> lstSA = sasrv.RecupererSAParType(TypeSA.SAC_SSR);

                //On récupère la liste des RHS
                RHSSrv rsrv = new RHSSrv();
                //on vérifie que tous les SAC présent dans F03 sont trouvés
                List<String> lstSACF03 = new List<string>();
                // Maps a "UM_week" key to the first SAC number seen for it, so later lines for the
                // same unit and week must match.
                Dictionary<string, string> lstSejSAC = new Dictionary<string, string>();
                // Collects every RHS matched by a week lookup, for the unmatched-RHS sweep after
                // the loop.
                List<RHS> lstRHS = new List<RHS>();
                //On contrôle semaine par semaine: C'est le traitement le plus long car il y a un acces à la base
                Nbligne = 0;
                // Nbligne and LigneinFile advance together on every line, blank ones included, so
                // reported line numbers match the physical file.
                while ((ligne = pfichier.ReadLine()) != null)
                {
                    blnError = false;
                    Nbligne++;
                    LigneinFile++;
                    // Whitespace-only lines are skipped without error.
                    if (!string.IsNullOrEmpty(ligne.Trim()))
                    {
                        ParcoursPatient ParcoursPatient = new ParcoursPatient();
                        //vérif delimiter
                        if (!controledelimiteur(ligne)) //CG001
                        {
                            AjouterErreurDsControl(ref _dsControl, "CG001", Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG001, ligne, true, LigneinFile);
                            blnError = true;
                        }
                        //vérif nombre de champs
                        else if (!controleNombreChamp(ligne, 4))
                        {
                            AjouterErreurDsControl(ref _dsControl, "CG002", Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG002, ligne, true, LigneinFile);
                            blnError = true;
                        }
                        if (!blnError)
                        {
                            string[] s = ligne.Split(';');
                            // May rewrite both the split fields and the line text that later error
                            // messages quote.
                            Quatevia.ENCC.AramisBase.SERVICE.Utils.TransformationParametre(ref s, ref ligne);
                            //Vérif champ 1 - IdentifiantSejour
                            if (!controlChampNonNull(s[0])) //CG006
                            {
                                AjouterErreurDsControl(ref _dsControl, "CG006", Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG006, ligne, true, LigneinFile);
                                blnError = true;
                            }
                            else
                            {
                                ParcoursPatient.IdentifiantSejour = s[0];
                                // Only the count matters here: a stay with no RHS for the current
                                // establishment raises CG007, but checking continues for the other
                                // fields.
                                List<RHS> lstRHSSejour = rsrv.RecupererRHS(Quatevia.ENCC.AramisBase.SERVICE.Etat.EtabEnCours.IdentSej, s[0]);
                                if (lstRHSSejour.Count <= 0)
                                {
                                    AjouterErreurDsControl(ref _dsControl, "CG007", Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG007, ligne, true, LigneinFile);
                                    blnError = true;
                                }
                            }
                            //Vérif champ 2 - Numéro de semaine
                            if (!controlChampNonNull(s[1])) //F1b-C01
                            {
                                AjouterErreurDsControl(ref _dsControl, "F1b-C01", Controle.LIB_F1b_C01, ligne, true, LigneinFile);
                                blnError = true;
                            }
                            else
                            {
                                ParcoursPatient.NumeroSemaine = s[1];
                            }
                            //Vérif champ 3 Numéro SAC
                            foreach (var sa in lstSA)
                            {
                                if (sa.Numero == s[2])
                                {
                                    ParcoursPatient.NumeroSac = sa.Numero;
                                    // Duplicates are allowed, because the list is only used
                                    // afterwards for Contains.
                                    lstSACF03.Add(ParcoursPatient.NumeroSac);
                                    break;
                                }
                            }
                            if (string.IsNullOrEmpty(ParcoursPatient.NumeroSac))
                            {
                                AjouterErreurDsControl(ref _dsControl, "F1b-C04", Controle.LIB_F1b_C04, ligne, true, LigneinFile);
                                blnError = true;
                            }
                            //Récup le numero sejour et vérifier que les SAC des séjours sont les mêmes sur une semaine
                            if (!string.IsNullOrEmpty(ParcoursPatient.IdentifiantSejour) && !string.IsNullOrEmpty(ParcoursPatient.NumeroSemaine))
                            {
                                List<RHS> rhs = new List<RHS>();
                                int semaine;
                                // A week that is not an integer, such as "3a", leaves rhs empty
                                // and therefore leads to F1b-C03 rather than a separate format
                                // error.
                                if (int.TryParse(ParcoursPatient.NumeroSemaine, out semaine))
                                    rhs = rsrv.RecupererRHSParSemaine(Quatevia.ENCC.AramisBase.SERVICE.Etat.EtabEnCours.IdentSej, ParcoursPatient.IdentifiantSejour, semaine);
                                foreach (var r in rhs)
                                {
                                    lstRHS.Add(r);
                                }
                                if (rhs.Count == 0)
                                {
                                    AjouterErreurDsControl(ref _dsControl, "F1b-C03", Controle.LIB_F1b_C03, ligne, true, LigneinFile);
                                    blnError = true;
                                }
                                else if (!string.IsNullOrEmpty(ParcoursPatient.NumeroSac))
                                {
                                    // The key uses the unit of the first RHS returned. For unit
                                    // "12" and week 3 it is "12_3", and a second line with that
                                    // key but another SAC raises F1b-C07.
                                    string umSemaine = rhs[0].NumUm + "_" + semaine;
                                    if (!lstSejSAC.ContainsKey(umSemaine))
                                        lstSejSAC.Add(umSemaine, ParcoursPatient.NumeroSac);
                                    else if (lstSejSAC[umSemaine] != ParcoursPatient.NumeroSac) //F1b-C07
                                    {
                                        AjouterErreurDsControl(ref _dsControl, "F1b-C07", Controle.LIB_F1b_C07, ligne, true, LigneinFile);
                                        blnError = true;
                                    }
                                }
                            }
                            //Vérif champ 4 Ordre
                            int ordre;
                            // Short-circuit ensures TryParse runs only on a non-empty value. A
                            // value like "2a" fails the parse and raises F1b-C06.
                            if (!controlChampNonNull(s[3]) || !int.TryParse(s[3], out ordre)) //F1b-C06
                            {
                                AjouterErreurDsControl(ref _dsControl, "F1b-C06", Controle.LIB_F1b_C06, ligne, true, LigneinFile);
                                blnError = true;
                            }
                            else
                            {
                                ParcoursPatient.Ordre = ordre;
                            }
                            // A line with any error, even one found early, is not added to the
                            // list.
                            if (!blnError)
                            {
                                _lstParcoursPatient.Add(ParcoursPatient);
                            }
                        }
                        // Sticky flag: once any line has a blocking error it stays true for the
                        // whole file.
                        blnErreursBloquantes = blnErreursBloquantes ? true : blnError;
                    }
                }
                //On verifie que tous les SAC de l’ensemble des séjours sont mentionnées dans le fichier, sinon erreur warning
                foreach (var f in lstSA)
                {
                    if (!lstSACF03.Contains(f.Numero))
                    {
                        AjouterErreurDsControl(ref _dsControl, "F1b-C05", Controle.LIB_F1b_C05, f.Numero, false, 0);
                    }
                }
                //On vérif s'il reste des RHS qui ne sont pas controlé alors warning
                {                    
                    RHSSrv r = new RHSSrv();
                    // Compares every stored RHS with those matched by the week lookups, by Id, in
                    // a nested loop over both lists.
                    List<RHS> lstrhs2 = r.RecupererTousRHS();
                    foreach(RHS r2 in lstrhs2)
                    {
                        bool blnRHSControle = false;
                        foreach (RHS r3 in lstRHS)
                        {
                            if (r2.Id == r3.Id) 
                            {
                                blnRHSControle = true;
                            }
                        }
                        if(!blnRHSControle)
                        {
                            // The RHS Id is passed both as the quoted text and in the line-number
                            // position.
                            AjouterErreurDsControl(ref _dsControl, "F1b-C02", Controle.LIB_F1b_C02, r2.Id.ToString(), false, r2.Id);
                        }
                    }
                }
            }
            catch (ControlerSrv.AnnulationImportException)
            {
                blnErreursBloquantes = true;

            }
            catch (Exception ex)
            {
                blnErreursBloquantes = true;
                // Any other failure is wrapped and rethrown. The finally block still saves the
                // control dataset with the blocking flag set.
                throw new AramisException(ex, "ControleFichier");
            }
            finally
            {
                // Saves the control result with the line count before the reader is closed and the
                // step is validated.
                EnregistrerDsControl(_dsControl, blnErreursBloquantes, Nbligne, reportError);
                if (pfichier != null)
                    pfichier.Close();
                ValiderEtapFichier();
            }
            return _dsControl;
        }

        /// <summary>
        /// Replaces the table's whole content: the table is recreated first, then every item is
        /// sent in one insertion call.
        /// </summary>
        public void Enregistrer(List<ParcoursPatient> lstParcoursPatient)
        {
            try
            {
                CreationTableParcoursPatient();
                List<Format> lstformatParcoursPatient = new List<Format>();
                foreach (ParcoursPatient ParcoursPatient in lstParcoursPatient)
                {
                    Format format = new Format();
                    format.ChampFormat.Add(new ChampFormat("IdentifiantSejour", DbType.String, ParcoursPatient.IdentifiantSejour));
                    // Week and SAC number are held as strings on the object but are declared here
                    // as Int32 and Decimal parameters.
                    format.ChampFormat.Add(new ChampFormat("NumeroSemaine", DbType.Int32, ParcoursPatient.NumeroSemaine));
                    format.ChampFormat.Add(new ChampFormat("NumeroSAC", DbType.Decimal, ParcoursPatient.NumeroSac));
                    format.ChampFormat.Add(new ChampFormat("Ordre", DbType.Int32, ParcoursPatient.Ordre));
                    lstformatParcoursPatient.Add(format);
                }
                // A false result from the bulk insert becomes an exception, which the catch below
                // wraps again in an AramisException.
                if (!Quatevia.ENCC.AramisBase.SERVICE.Etat.BaseEtab.Insertion(RequeteSSR.INSERTION_PPATIENT, lstformatParcoursPatient))
                    throw new Exception(string.Format( Message.ERREUR_INSERTION_TABLE,RequeteSSR.INSERTION_PPATIENT));
                
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Enregistrer");
            }
        }

        /// <summary>
        /// Drops the table if it exists, then creates it afresh. A false result from the creation
        /// call raises an exception.
        /// </summary>
        private void CreationTableParcoursPatient()
        {
            try
            {
                if (Quatevia.ENCC.AramisBase.SERVICE.Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_PPATIENT))
                    Quatevia.ENCC.AramisBase.SERVICE.Etat.BaseEtab.DropTable(string.Format( Quatevia.ENCC.AramisBase.SERVICE.Requete.DROP_TABLE,RequeteSSR.TABLE_PPATIENT));
                if (!Quatevia.ENCC.AramisBase.SERVICE.Etat.BaseEtab.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_PPATIENT))
                    throw new Exception(string.Format( Message.ERREUR_CREATION_TABLE,RequeteSSR.TABLE_PPATIENT));
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "CreationTableParcoursPatient");
            }
        }

        public List<ParcoursPatient> RecupererTous()
        {
            try
            {
                // Fetches all rows with the fixed SELECT query and maps them in one pass.
                return TransformeEnListParcoursPatient(Quatevia.ENCC.AramisBase.SERVICE.Etat.BaseEtab.Selection(RequeteSSR.SELECT_PPATIENT));
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "RecupererTous");
            }
        }

        /// <summary>
        /// Positional mapping, so the SELECT query must return columns in the order Id, stay, week,
        /// SAC, order. Any conversion failure is wrapped with this method's name.
        /// </summary>
        private List<ParcoursPatient> TransformeEnListParcoursPatient(List<List<object>> list)
        {
            List<ParcoursPatient> lstParcoursPatient = new List<ParcoursPatient>();
            try
            {
                foreach (List<object> lst in list)
                {
                    ParcoursPatient pp = new ParcoursPatient();
                    // Convert.ToInt32 throws on a DBNull or non-numeric value. The string fields
                    // use ToString, so no parsing happens for them.
                    pp.Id = Convert.ToInt32(lst[0]);
                    pp.IdentifiantSejour = lst[1].ToString();
                    pp.NumeroSemaine = lst[2].ToString();
                    pp.NumeroSac = lst[3].ToString();
                    pp.Ordre = Convert.ToInt32(lst[4]);
                    lstParcoursPatient.Add(pp);
                }
                return lstParcoursPatient;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "TransformeEnListParcoursPatient");
            }
        }
    }
}
