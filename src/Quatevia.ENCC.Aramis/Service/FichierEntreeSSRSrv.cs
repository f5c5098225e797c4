/*
 * Checks input-file lines for SSR stays, builds errors for them, keeps the file step in sync and
 * clears the SSR tables. ControlerDatePresence matches a line's date against a stay's RHS presence
 * dates and returns the matching RHS id or records a blocking error. ValiderEtapFichier sets the
 * file and transmission steps from the import status and refreshes the menu. The deletion methods
 * drop the charge and consumption tables, then clear the stored errors. The test-data methods read
 * text files at fixed locations and write new ones: rewritten unit codes, a list of distinct
 * codes, and three generated files. Errors go into one dsControle per instance and build up across
 * calls, so DsControl shows every error added so far.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;


using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.Aramis.DOMAINE;


using Quatevia.ENCC.AramisBase;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.IHM;


namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// Holds the state of the input file being controlled: its id and name, the directory for its
    /// files, and the dsControle that collects its errors through the inherited
    /// AjouterErreurDsControl.
    /// </summary>
    public class FichierEntreeSSRSrv : ControlerSrv
    {
        private OpenFileDialog ofdImport;
        protected int _idfichier;
        protected string _nomfichier;

        /// <summary>
        /// Built by a field initializer, so it is computed once per instance when the object is
        /// created; Etat.EtabEnCours must already be set at that point, and a later change of
        /// establishment is not reflected.
        /// </summary>
        protected string _nomRepFichiers = Etat.EtabEnCours.CheminEtablissement + ConfigurationManager.AppSettings["REP_FICHIERS"];


        /// <summary>
        /// Shared by CreerListeCodeIntervenants as its set of codes already written; that method
        /// clears it first, so each run starts empty.
        /// </summary>
        private List<string> lstCode = new List<string>();

        /// <summary>
        /// Passed by ref to AjouterErreurDsControl on every error; its FichierEnControl.Id also
        /// decides which error codes ControlerDatePresence reports.
        /// </summary>
        protected dsControle _dsControl = new dsControle();

        public FichierEntreeSSRSrv()
        {
            
        }

        public int Idfichier
        {
            get { return _idfichier; }
            set { _idfichier = value; }
        }

        public string Nomfichier
        {
            get { return _nomfichier; }
            set { _nomfichier = value; }
        }

        public dsControle DsControl
        {
            get
            {
                return _dsControl;
            }
        }

        /// <summary>
        /// Read-only view of the inherited Nbligne value.
        /// </summary>
        public int NbLigne
        {
            get { return Nbligne; }
        }

        /// <summary>
        /// Methode qui contrôle la date de présence du fichier
        /// </summary>
        /// <param name="lstRHSSejour"></param>
        /// <param name="dateFichier"></param>
        /// <param name="ligne"></param>
        /// <param name="numeroligne"></param>
        /// <param name="bBloquant"></param>
        /// <returns></returns>
        protected int ControlerDatePresence(List<RHS> lstRHSSejour, DateTime dateFichier, string ligne, int numeroligne, ref bool bBloquant, ref string sFlag)
        {
            // -1 means "no RHS matched" and is what the method returns whenever it records an
            // error instead of a match.
            int idRHSTrouve = -1;
            sFlag = string.Empty;

            // Three code/label pairs are prepared: the first for an incomplete last RHS, the
            // second for a date outside the PMSI bounds, the third for a date outside the stay on
            // the first PMSI day. These F3 defaults are kept for any file id not handled below.
            string sCodeErreur = Controle.F3_C14;
            string sLibelleErreur = Controle.LIB_F3_C14;

            string sCodeErreur2 = Controle.F3_C15;
            // The placeholders in the label are replaced by the first and last PMSI days of the
            // SSR period, formatted as short dates.
            string sLibelleErreur2 = Controle.LIB_F3_C15.Replace(Controle.PARAM_PREMJOURPMSI, Etat.PremJourPMSI_SSR.ToShortDateString()).Replace(Controle.PARAM_DERJOURPMSI, Etat.DerJourPMSI_SSR.ToShortDateString());

            string sCodeErreur3 = Controle.F3_C16;
            string sLibelleErreur3 = Controle.LIB_F3_C16;

            if (_dsControl.FichierEnControl.Id == (int)EnumFichierEntree.F5_SSR)
            {
                sCodeErreur = Controle.F5_C12;
                sLibelleErreur = Controle.LIB_F5_C12;
                sCodeErreur2 = Controle.F5_C13;
                sLibelleErreur2 = Controle.LIB_F5_C13.Replace(Controle.PARAM_PREMJOURPMSI, Etat.PremJourPMSI_SSR.ToShortDateString()).Replace(Controle.PARAM_DERJOURPMSI, Etat.DerJourPMSI_SSR.ToShortDateString());
                sCodeErreur3 = Controle.F5_C15;
                sLibelleErreur3 = Controle.LIB_F5_C15;
            }
            else if (_dsControl.FichierEnControl.Id == (int)EnumFichierEntree.F7_SSR || _dsControl.FichierEnControl.Id == (int)EnumFichierEntree.F8_SSR)
            {
                // F7 and F8 share one template: the "X" in the code is replaced by the file id, so
                // id 8 yields the code with "8" in that place, while the labels stay the F7 ones.
                sCodeErreur = Controle.FX_C07.Replace("X", _dsControl.FichierEnControl.Id.ToString());
                sLibelleErreur = Controle.LIB_F7_C07;
                sCodeErreur2 = Controle.FX_C08.Replace("X", _dsControl.FichierEnControl.Id.ToString());
                sLibelleErreur2 = Controle.LIB_F7_C08.Replace(Controle.PARAM_PREMJOURPMSI, Etat.PremJourPMSI_SSR.ToShortDateString()).Replace(Controle.PARAM_DERJOURPMSI, Etat.DerJourPMSI_SSR.ToShortDateString());
                sCodeErreur3 = Controle.FX_C09.Replace("X", _dsControl.FichierEnControl.Id.ToString());
                sLibelleErreur3 = Controle.LIB_F7_C09;
            }
            else if (_dsControl.FichierEnControl.Id == (int)EnumFichierEntree.F11_SSR)
            {
                sCodeErreur = Controle.F11_C11;
                sLibelleErreur = Controle.LIB_F11_C11;
                sCodeErreur2 = Controle.F11_C12;
                sLibelleErreur2 = Controle.LIB_F11_C12.Replace(Controle.PARAM_PREMJOURPMSI, Etat.PremJourPMSI_SSR.ToShortDateString()).Replace(Controle.PARAM_DERJOURPMSI, Etat.DerJourPMSI_SSR.ToShortDateString());
                sCodeErreur3 = Controle.F11_C14;
                sLibelleErreur3 = Controle.LIB_F11_C14;
            }

            try
            {
                // A stay with no RHS cannot be matched at all, so it raises the general CG007
                // error as blocking and the method returns -1.
                if (lstRHSSejour.Count <= 0)
                {
                    AjouterErreurDsControl(ref _dsControl, Quatevia.ENCC.AramisBase.SERVICE.Controle.CG007, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG007, ligne, true, numeroligne);
                    bBloquant = true;
                }
                else
                {
                    int idRHSPresence = -1;
                    int idRHSPSuivSem = -1;
                    int idRHSPPrecSem = -1;
                    bool bDateHorsSejour = false;

                    for (int i = 0; i < lstRHSSejour.Count; i++)
                    {
                        // An RHS with no exit date gets one here, and this assignment changes the
                        // caller's RHS objects, so later calls see the filled-in date.
                        if (lstRHSSejour[i].DateSortie == default(DateTime))
                        {
                            if (!string.IsNullOrEmpty(lstRHSSejour[i].DatesPresences))
                            {
                                // Takes the 8 characters that end one character before the end of
                                // DatesPresences, i.e. the last yyyyMMdd value when the field ends
                                // with a single separator; Length-9 points at the first of those 8
                                // digits.
                                string dateComplete = lstRHSSejour[i].DatesPresences.Substring(lstRHSSejour[i].DatesPresences.Length - 9, 8);
                                // Rebuilds the value as dd/MM/yyyy and parses it with
                                // Convert.ToDateTime, which uses the current culture. Without
                                // presence dates the stay is treated as a single day by using the
                                // entry date.
                                lstRHSSejour[i].DateSortie =Convert.ToDateTime( dateComplete.Substring(6, 2) + "/" + dateComplete.Substring(4, 2) + "/" + dateComplete.Substring(0, 4));
                            }
                            else
                            {
                                lstRHSSejour[i].DateSortie = lstRHSSejour[i].DateEntree;
                            }
                        }

                        // Overwritten on every pass, so after the loop it reflects only the last
                        // RHS examined; the later branches use it against the last RHS of the
                        // stay.
                        if (dateFichier < lstRHSSejour[i].DateEntree || dateFichier > lstRHSSejour[i].DateSortie)
                        {
                            bDateHorsSejour = true;
                        }
                        else
                        {
                            bDateHorsSejour = false;
                        }

                        // An exact match stops the search. The previous-day and next-day checks
                        // run only when the exact date is absent from that RHS, and a later RHS
                        // overwrites an earlier neighbour id, so the last RHS that contains the
                        // neighbouring day wins.
                        if (lstRHSSejour[i].DatesPresences.Contains(dateFichier.ToString("yyyyMMdd")))
                        {
                            idRHSPresence = lstRHSSejour[i].Id;
                            break;
                        }
                        else if (lstRHSSejour[i].DatesPresences.Contains(dateFichier.AddDays(-1).ToString("yyyyMMdd")))
                        {
                            idRHSPPrecSem = lstRHSSejour[i].Id;
                        }

                        else if (lstRHSSejour[i].DatesPresences.Contains(dateFichier.AddDays(1).ToString("yyyyMMdd")))
                        {
                            idRHSPSuivSem = lstRHSSejour[i].Id;
                        }
                    }
                    // Le séjour est trouvé 
                    if (idRHSPresence >= 0)
                    {
                        idRHSTrouve = idRHSPresence;
                    }
                    // Si le dernier RHS n'est pas complet  
                    else if (!lstRHSSejour[lstRHSSejour.Count - 1].HospitComplete)
                    {
                        AjouterErreurDsControl(ref _dsControl, sCodeErreur, sLibelleErreur, ligne, true, numeroligne);
                        bBloquant = true;
                    }
                    // Le séjours n'est pas trouvé , 
                    else if (idRHSPPrecSem >= 0 || idRHSPSuivSem >= 0)
                    {
                        // Présent sem précédente uniquement
                        if (idRHSPPrecSem >= 0 && idRHSPSuivSem < 0)
                        {
                            idRHSTrouve = idRHSPPrecSem;
                            // Si le premier jour de la semaine et date de présence en semaine précédente alors flag-1
                            if (dateFichier.DayOfWeek == DayOfWeek.Monday)
                            {
                                sFlag = Controle.FLAG_SEM_PR;
                            }
                        }
                        // Présent sem suivante uniquement 
                        else if (idRHSPSuivSem >= 0 && idRHSPPrecSem < 0)
                        {
                            idRHSTrouve = idRHSPSuivSem;
                            // Si dernier jour de la semain et date de présence en semaine suivante flag+1
                            if (dateFichier.DayOfWeek == DayOfWeek.Sunday)
                            {
                                sFlag = Controle.FLAG_SEM_NEX;
                            }
                        }
                        // Nouvel algo 
                        else if (dateFichier.DayOfWeek == DayOfWeek.Sunday)
                        {
                            idRHSTrouve = idRHSPPrecSem;
                        }
                        else
                        {
                            idRHSTrouve = idRHSPSuivSem;
                        }
                    }
                    // Ne tombe pas sur des date de semaine/ du m
                    else if (dateFichier != Etat.PremJourPMSI_SSR && dateFichier != Etat.DerJourPMSI_SSR)
                    {
                        AjouterErreurDsControl(ref _dsControl, sCodeErreur2, sLibelleErreur2, ligne, true, numeroligne);
                        bBloquant = true;
                    }
                    else if (bDateHorsSejour)
                    {
                        // On the last PMSI day, a date outside the last RHS is still attached to
                        // that RHS; if that day is a Sunday it is flagged as belonging to the
                        // previous week.
                        if (dateFichier == Etat.DerJourPMSI_SSR)
                        {
                            idRHSTrouve = lstRHSSejour[lstRHSSejour.Count - 1].Id;
                            if (dateFichier.DayOfWeek == DayOfWeek.Sunday)
                            {
                                sFlag = Controle.FLAG_SEM_PR;
                            }
                        }
                        else
                        {
                            AjouterErreurDsControl(ref _dsControl, sCodeErreur3, sLibelleErreur3, ligne, true, numeroligne);
                            bBloquant = true;
                        }
                    }
                    else if (idRHSTrouve == -1)
                    {
                        string msgErreur = sLibelleErreur2.Substring(0, sLibelleErreur2.IndexOf(" sauf"));
                        AjouterErreurDsControl(ref _dsControl, sCodeErreur2 + "bis", msgErreur, ligne, true, numeroligne);
                        bBloquant = true;
                    }
                }

            }
            catch (Exception e)
            {
                // Any failure in parsing or lookup is wrapped with the method name; errors already
                // added to _dsControl stay there.
                throw new AramisException(e, "ControlerDatePresence");
            }

            return idRHSTrouve;
        }

        /// <summary>
        /// Permet de valider l'étape en fonction de l'etat de l'etape Import et du nombre d'erreurs. 
        /// </summary>
        protected void ValiderEtapFichier()
        {
            // Uses the import state as a whole: when every import is correct the file step is
            // validated. Otherwise the transmission step is stored as not valid so it cannot be
            // reached.
            EtapeSrv etapeSrv = new EtapeSrv();

            FichierImportSrv fichierImportSrv = new FichierImportSrv();

            if (fichierImportSrv.VerifImportToutOk())
            {
                etapeSrv.ValiderEtape(EnumEtape.F_FICHIER);
            }
            else
            {
                etapeSrv.MAJEtape(new Etape(EnumEtape.G_TRANSMISSION, false));
            }

            TreeViewMenu tree = TreeViewMenu.GetInstance();
            // The menu is refreshed after either branch so the tree reflects the new step states
            // at once.
            tree.GererAffichageMenu();
        }

        #region Méthodes pour SSR

        /// <summary>
        /// Méthode permettant de supprimer tous les produits/dispositifs et spécialités pharmaceutiques SSR 
        /// </summary>
        public void SupprimerDonneesFichierEntree()
        {
            // Clears charge tables, then consumption tables, then the stored errors; an exception
            // in one of the first two calls stops the sequence before the errors are deleted.
            SuppressionToutesCharge();
            SupprimerTouteConso();

            //Suppression des erreurs du fichier
            ErreurSrv errSrv = new ErreurSrv();
            errSrv.SupprimerToutesErreur();
        }

        /// <summary>
        /// Méthode permettant de supprimer les tables de charge SSR
        /// </summary>
        public void SuppressionToutesCharge()
        {
            try
            {
                // The else-if chain still visits every table: a condition is true only when a
                // table exists and its drop fails. So missing tables are skipped, and the first
                // failed drop throws, leaving the later tables in place.
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CHARGEMATMED) && !Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CHARGEMATMED)))
                {
                    throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, RequeteSSR.TABLE_CHARGEMATMED));
                }
                else if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CHARGESPEPHARMA) && !Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CHARGESPEPHARMA)))
                {
                    throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, RequeteSSR.TABLE_CHARGESPEPHARMA));
                }
                else if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CHARGEDISPOMED) && !Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CHARGEDISPOMED)))
                {
                    throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, RequeteSSR.TABLE_CHARGEDISPOMED));
                }
                else if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CHARGETRANSCPTTIERS) && !Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CHARGETRANSCPTTIERS)))
                {
                    throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, RequeteSSR.TABLE_CHARGETRANSCPTTIERS));
                }
                else if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CHARGETRANSCPTDISPMED) && !Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CHARGETRANSCPTDISPMED)))
                {
                    throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, RequeteSSR.TABLE_CHARGETRANSCPTDISPMED));
                }
                else if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CHARGEMEDLIB) && !Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CHARGEMEDLIB)))
                {
                    throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, RequeteSSR.TABLE_CHARGEMEDLIB));
                }
                else if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CHARGEACTLIB) && !Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CHARGEACTLIB)))
                {
                    throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, RequeteSSR.TABLE_CHARGEACTLIB));
                }
            }
            catch (Exception e)
            {
                throw new AramisException(e, "SuppressionToutesCharge");
            }
        }

        /// <summary>
        /// Méthode permettant de supprimer les tables de charge SSR
        /// </summary>
        public void SupprimerTouteConso()
        {
            try
            {
                // Same pattern as SuppressionToutesCharge: each existing consumption table is
                // dropped in this order, and processing stops with an exception at the first drop
                // that fails.
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CONSOSIIPSSAC) && !Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CONSOSIIPSSAC)))
                {
                    throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, RequeteSSR.TABLE_CONSOSIIPSSAC));
                }
                else if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CONSOSAMTP) && !Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CONSOSAMTP)))
                {
                    throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, RequeteSSR.TABLE_CONSOSAMTP));
                }
                else if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CONSOSAMTPMETIER) && !Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CONSOSAMTPMETIER)))
                {
                    throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, RequeteSSR.TABLE_CONSOSAMTPMETIER));
                }
                else if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_APPAREILROULANT) && !Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_APPAREILROULANT)))
                {
                    throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, RequeteSSR.TABLE_APPAREILROULANT));
                }
                else if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CONSOPROTHESE) && !Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CONSOPROTHESE)))
                {
                    throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, RequeteSSR.TABLE_CONSOPROTHESE));
                }
            }
            catch (Exception e)
            {
                throw new AramisException(e, "SupprimerTouteConso");
            }
        }
        #endregion

        #region méthode pour création de jeux de test

        /// <summary>
        /// modifie les unités médicales dans le fichier RHS
        /// </summary>
        public void ModifierUMdansRHS()
        {
            // Test-data helper: reads a fixed RHS file, replaces the four-character unit field on
            // each line and writes the result to a second file beside it.
            StreamWriter streamWriter = null;
            StreamReader readFile = null;
            Random rg = new Random();
            string path = "S:\\ENCC\\Recette Logiciels Campagne 2011\\Jeux de données\\SSR\\ARAMIS\\992156026_OQN\\";
            string pathAControler = path + "992156026.2011.6.rhs.rtt.txt";
            string pathControle = path + "992156026.2011.6.rhs.rtt.um.txt";
            List<string> Lstrhs = new List<string>();
            List<string> lstunite = new List<string>();

            lstunite.Add("PANE");
            lstunite.Add("PINE");
            lstunite.Add("PUNE");
            lstunite.Add("PONE");

            string ligneLue = string.Empty;
            string Chaine;
            string uniteM;
            string uniteMprec = string.Empty;
            int index;
            string uniteMprecNum = string.Empty;
            try
            {
                streamWriter = new StreamWriter(pathControle, false, System.Text.Encoding.Default);
                readFile = new StreamReader(pathAControler);

                // All non-empty lines are loaded before any writing, so the output is produced in
                // one pass over the list.
                while ((ligneLue = readFile.ReadLine()) != null)
                {
                    if (!string.IsNullOrEmpty(ligneLue))
                    {
                        string[] tab = ligneLue.Split(';');
                        Lstrhs.Add(ligneLue);
                    }
                }

                for (int i = 0; i < Lstrhs.Count; i++)
                {
                    // The single character at offset 94 picks the unit, and the first 128
                    // characters are kept as they are.
                    uniteM = Lstrhs[i].Substring(94, 1);
                    Chaine = Lstrhs[i].Substring(0, 128);

                    string code = Lstrhs[i].Substring(25, 7);
                    // Consecutive lines with the same 7-character value at offset 25 reuse the
                    // unit chosen for the previous line, so one stay keeps one unit across its
                    // lines.
                    if (code == uniteMprecNum)
                    {
                        uniteM = uniteMprec;
                    }
                    else
                    {
                        // A "2" at offset 94 always gets the first unit. Otherwise Next(1, 4)
                        // returns 1, 2 or 3, so only the other three units are drawn.
                        if (uniteM == "2")
                        {
                            uniteM = lstunite[0];
                        }
                        else
                        {
                            index = rg.Next(1, 4);
                            uniteM = lstunite[index];
                        }
                    }

                    // Characters 128 to 131 are replaced by the four-character unit and the rest
                    // of the line from offset 132 is kept; a line shorter than 132 characters
                    // makes Substring throw.
                    Chaine = Chaine + uniteM + Lstrhs[i].Substring(132, Lstrhs[i].Length - 132);
                    streamWriter.WriteLine(Chaine);

                    uniteMprecNum = code;
                    uniteMprec = uniteM;

                }
                // The confirmation is shown only after every line is written; the finally block
                // closes both streams even on failure.
                MessageBox.Show("Fichier créé avec succés", "UM modifiés");
            }
            catch (Exception e)
            {
                throw new AramisException(e, "ModifierUM");
            }
            finally
            {
                if (streamWriter != null)
                {
                    streamWriter.Close();
                }

                if (readFile != null)
                {
                    readFile.Close();
                }
            }
        }

        /// <summary>
        /// crée la liste des codes intervenants acceptables dans le fichier RTT 
        /// </summary>
        public void CreerListeCodeIntervenants()
        {
            // Test-data helper: reads a fixed RTT file and writes each distinct two-character code
            // found in the act blocks, in order of first appearance.
            StreamReader readFile = null;
            StreamWriter write = null;
            int index = 0;
            string path = "S:\\ENCC\\Recette Logiciels Campagne 2011\\Jeux de données\\SSR\\ARAMIS\\992156026_OQN\\";
            string pathRTT = path + "992294660.2011.6.rhs.rtt.txt";
            List<string> Lstrtt = new List<string>();
            string ligneLue = string.Empty;
            lstCode.Clear();
            try
            {

                readFile = new StreamReader(pathRTT);


                while ((ligneLue = readFile.ReadLine()) != null)
                {
                    // Lines with fewer than 84 ';' fields get one "|" appended per missing field
                    // before the transformation below.
                    if (!string.IsNullOrEmpty(ligneLue.Trim()))
                    {
                        string[] Tab;
                        Tab = ligneLue.Split(';');
                        if (Tab.Length < 84)
                        {
                            int nbTab = 84 - Tab.Length;
                            for (int i = 0; i < nbTab; i++)
                            {
                                ligneLue = ligneLue + "|";
                            }
                        }
                        // TransformationParametre receives both the fields and the padded line by
                        // ref. With index 0, only the first resulting field is kept for each line.
                        Utils.TransformationParametre(ref Tab, ref ligneLue);
                        Lstrtt.Add(Tab[index]);
                    }
                }
                string Chaine = string.Empty;
                write = new StreamWriter(path + "ListeCodeIntervenant.txt");

                for (int i = 0; i < Lstrtt.Count; i++)
                {
                    // Two characters at offset 173 and three at offset 175 give the block counts.
                    // The code blocks start after the first count's 8-character blocks, which
                    // begin at offset 180.
                    string NbActes = Lstrtt[i].Substring(173, 2);
                    string Calcul;
                    int NbActesU;
                    int Pos;


                    NbActesU = Convert.ToInt32(Lstrtt[i].Substring(175, 3));
                    Calcul = NbActes;
                    // Worked case: with "03" at 173 and "002" at 175, Pos = 180 + 3 * 8 = 204, so
                    // the codes are read at 204 and then at 212.
                    Pos = Convert.ToInt32(Calcul) * 8;
                    Pos = 180 + Pos;
                    if (NbActesU > 0)
                    {
                        for (int acte = 1; acte <= NbActesU; acte++)
                        {
                            Chaine = Lstrtt[i].Substring(Pos, 2);
                            // lstCode keeps the codes already written, so each code reaches the
                            // output file once, in the order it is first met.
                            if (!lstCode.Contains(Chaine))
                            {
                                write.WriteLine(Chaine);
                                lstCode.Add(Chaine);
                            }

                            Pos = Pos + 8;
                            Chaine = string.Empty;
                        }
                    }
                }

                MessageBox.Show("Fichier créé avec succés", "ListeCodeIntervenants");
            }
            catch (Exception e)
            {
                throw new AramisException(e, "CreerListeCodeIntervenants");
            }
            finally
            {

                if (write != null)
                {
                    write.Close();
                }

                if (readFile != null)
                {
                    readFile.Close();
                }
            }
        }

        /// <summary>
        /// crée les fichiers TEST pour les fichiers de la deuxième campagne 2011 
        /// </summary>
        public void CreerFichiersTEST()
        {
            //initiation des tables
            SaSrv saSrv = new SaSrv();
            // The SAMTM activities supply a random activity number for each generated line of the
            // first file.
            List<SA> lstActivite = saSrv.RecupererSAParType(TypeSA.SAMTM);
            CCAMSrv ccamSrv = new CCAMSrv();
            List<string> lstCcam = ccamSrv.ListeCCAM();

            RHSSrv rhs = new RHSSrv();
            List<RHS> lstrhs = rhs.RecupererTousRHS();

            Random randomIndexZone = new Random();

            StreamWriter write = null;
            StreamReader readRHSFile = null;
            StreamReader readSamtFile = null;
            List<string> listUcd = new List<string>();

            // Loads every UCD code from the main base into listUcd.
            List<List<object>> objList = Etat.BaseMain.Selection("select code from UCD");
            foreach (List<object> row in objList)
            {
                listUcd.Add(row[0].ToString());
            }
            string path = "S:\\ENCC\\Recette Logiciels Campagne 2011\\SSR\\Jeux de données\\ARAMIS\\992156026_OQN\\";
            try
            {
                write = new StreamWriter(path + "Fichier 11_OK.txt");

                string ligneLue = string.Empty;

                List<string> lstrhsAControler = new List<string>();
                List<string> lstsamtAControler = new List<string>();


                string lignepMesure = string.Empty;

                string pos = string.Empty;
                string Position = string.Empty;
                string Chaine = string.Empty;
                string nom = string.Empty;
                string conc = string.Empty;
                int Pos = 0;
                int valeur = 0;


                string pathSA = "S:\\ENCC\\Recette Logiciels Campagne 2011\\SSR\\Jeux de données\\ARAMIS\\Fichiers_Tests\\Fichiers utiles pour générer les fichiers tests\\CdArrSamt.txt";

                readSamtFile = new StreamReader(pathSA);

                while ((ligneLue = readSamtFile.ReadLine()) != null)
                {
                    if (!string.IsNullOrEmpty(ligneLue))
                    {
                        string[] tabcom = ligneLue.Split(';');
                        lstsamtAControler.Add(ligneLue);
                    }

                }

                string path12 = "S:\\ENCC\\Recette Logiciels Campagne 2011\\SSR\\Jeux de données\\ARAMIS\\992156026_OQN\\Archives PMSI\\Fichiers utiles pour générer archives PMSI\\992156026.2011.12.rhs.rtt.txt";

                readRHSFile = new StreamReader(path12);


                while ((ligneLue = readRHSFile.ReadLine()) != null)
                {
                    if (!string.IsNullOrEmpty(ligneLue))
                    {
                        string[] tabrhs = ligneLue.Split(';');
                        lstrhsAControler.Add(ligneLue);
                    }
                }

                // Each RHS line yields zero or more output lines in the first file, one per act
                // block.
                for (int i = 0; i < lstrhsAControler.Count; i++)
                {

                    // Each output line starts with the 20 characters at offset 32 followed by a
                    // separator.
                    lignepMesure = lstrhsAControler[i].Substring(32, 20) + ";";
                    RHSSrv rhsSrv = new RHSSrv();

                    string numSemaine;
                    string journeesHWE;
                    string journeesWE;
                    string NbActes;
                    // The presence dates are computed from the 6, 5 and 2 characters at offsets
                    // 115, 121 and 126, and come back as one ';'-separated string.
                    var lst = rhsSrv.CalculerChampDatesPresences(numSemaine = lstrhsAControler[i].Substring(115, 6), journeesHWE = lstrhsAControler[i].Substring(121, 5), journeesWE= lstrhsAControler[i].Substring(126, 2));
                   
                    string[] lstGet = lst.Split(';');
                    if (lstGet[0] != string.Empty)
                    {
                        // Next(0, Length - 1) excludes the last element, which is the empty piece
                        // when the string ends with ';'. An empty pick falls back to the first
                        // date.
                        string valpresence = lstGet[randomIndexZone.Next(0, lstGet.Length - 1)];
                        if (valpresence == "")
                        {
                            valpresence = lstGet[0];
                        }
                        // Reorders yyyyMMdd into ddMMyyyy; for example, characters 0-3, 4-5 and
                        // 6-7 become 6-7, 4-5 and 0-3.
                        pos = valpresence.Substring(6, 2) + valpresence.Substring(4, 2) + valpresence.Substring(0, 4);
                        lignepMesure = lignepMesure + pos + ";";

                        NbActes = lstrhsAControler[i].Substring(173, 2);
                        int NbActeU = Convert.ToInt32(lstrhsAControler[i].Substring(175, 3));
                        valeur = valeur + NbActeU;
                        int calcul = Convert.ToInt32(NbActes) * 8;
                        // Act blocks are located as in CreerListeCodeIntervenants, at 180 plus 8
                        // per first-count block, and each is 8 characters wide. Each block gives a
                        // 2-character code at Pos and 4 characters at Pos + 2.
                        Pos = 180 + calcul;
                        for (int ix = 1; ix <= NbActeU; ix++)
                        {
                            Chaine = lstrhsAControler[i].Substring(Pos, 2);
                            Position = lstrhsAControler[i].Substring(Pos + 2, 4);
                            nom = nom + Position + ";";
                            // A random number from 1 to 24 is added as a field; Next excludes its
                            // upper bound.
                            nom = nom+randomIndexZone.Next(1, 25)+";";
                            // The label is the text after the first three characters of the
                            // code-label line whose first two characters equal the code. If
                            // several lines match the last one wins, and with no match the field
                            // stays empty.
                            foreach (string uneLigne in lstsamtAControler)
                            {
                                if (uneLigne.Substring(0, 2) == Chaine)
                                {
                                    conc = uneLigne.Substring(3, uneLigne.Length - 3);
                                }
                            }

                            // The line ends with a random activity number; Next(0, Count) can pick
                            // any activity, and an empty activity list makes it throw.
                            nom = nom + conc + ";"+lstActivite[randomIndexZone.Next(0, lstActivite.Count)].Numero;

                            // The prefix and date are written again on each act line, while the
                            // act-specific fields are reset after every line.
                            write.WriteLine(lignepMesure + nom);
                            Pos = Pos + 8;
                            Chaine = string.Empty;
                            Position = string.Empty;
                            nom = string.Empty;
                            conc = string.Empty;
                        }
                        lignepMesure = string.Empty;
                        pos = string.Empty;
                    }
                    
                    
                }
                MessageBox.Show("Fichier créé avec succés", "Fichier 11");
            }
            catch (Exception e)
            {
                throw new AramisException(e, "Erreur Fichier11");
            }
            finally
            {
                if (write != null)
                {
                    write.Close();
                }

                if (readSamtFile != null)
                {
                    readSamtFile.Close();
                }

                if (readRHSFile != null)
                {
                    readRHSFile.Close();
                }
            }

            // The second and third files are written after the first file's streams are closed and
            // outside its try block, so their failures are not wrapped in AramisException.
            write = new StreamWriter(path + "Fichier 12_OK.txt");
            int compt = 0;
            string resultat = string.Empty;
            foreach (RHS unrhs in lstrhs)
            {
                // Writes at most 15 administrative numbers, skipping one only when it equals the
                // number just written, so non-adjacent repeats can appear again.
                if (compt < 15 && resultat != unrhs.NumAdministratif)
                {
                    resultat = unrhs.NumAdministratif;
                    write.WriteLine(resultat);
                    compt++;
                }
            }
            write.Close();

            write = new StreamWriter(path + "Fichier 13_OK.txt");
            int cpt = 0;
            // Only the first 20 RHS records produce lines; cpt keeps counting past 20 without
            // writing anything more.
            foreach (RHS unrhs in lstrhs)
            {
                if (cpt < 20)
                {
                    string result = unrhs.NumAdministratif + ";";
                    // Each line pairs the administrative number with a random value from 1 to 58.
                    result = result + randomIndexZone.Next(1, 59);
                    write.WriteLine(result);
                }
                cpt++;
            }
            write.Close();



        }
        #endregion
    }
}
