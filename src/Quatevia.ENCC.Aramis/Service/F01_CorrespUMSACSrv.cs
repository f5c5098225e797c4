/*
 * Checks an F01 file that pairs a medical unit number (UM) with an SAC number on each line,
 * separated by ';'. Every failed rule is recorded as an error row in a dsControle, which is also
 * saved as a CSV report. ControleFichierUMSAC checks the file line by line, then checks the
 * reverse direction: each UM returned by RecupererUm and each SAC_SSR returned by
 * RecupererSAParType must appear in the file. ControleListSA applies the SAC presence rules to an
 * in-memory list of SA instead of a file, using Idfichier and Nomfichier, which must be set before
 * the call. Both methods replace DsControl on each call and use the Nbligne counter inherited from
 * ControlerSrv.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.IO;

using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.Aramis.DOMAINE;

namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// Classe de controle du fichier F01
    /// </summary>
    public class F01_CorrespUMSACSrv : ControlerSrv
    {
        #region Attributs

        private int _idfichier;
        private string _nomfichier;
        private dsControle _dsControl;
        /// <summary>
        /// ControleFichierUMSAC fills this with one SA per line that passes the delimiter and
        /// field-count checks, including lines that fail later checks. Both control methods clear
        /// it at the start, and ListSA exposes it.
        /// </summary>
        private List<SA> _lstSA = new List<SA>();

        #endregion

        #region Accesseurs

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
          get { return _dsControl; }
        }
        public List<SA> ListSA
        {
            get { return _lstSA; }
        }

        /// <summary>
        /// Reads the inherited counter, which ControleFichierUMSAC resets to 0 and raises by one
        /// per non-blank line.
        /// </summary>
        public int NbLigne
        {
            get { return base.Nbligne; }
        }
        #endregion


        /// <summary>
        /// Controle du fichier F01 UMSAC
        /// </summary>
        /// <param name="nomfichier"></param>
        /// <returns></returns>
        public dsControle ControleFichierUMSAC(string nomfichier)
        {
            // A fresh dsControle per call, so errors from an earlier run are not carried over; the
            // file id given to FichierImport is 1 in this method.
            _dsControl = new dsControle();
            StreamReader monStreamReader = null;
            // Becomes true once any line check or end-of-file check fails, and is handed to
            // EnregistrerDsControl in the finally block.
            bool erreurDetectee = false;
            _dsControl.FichierEnControl = new FichierImport(1, nomfichier);

            try
            {
                _lstSA.Clear();
                string ligne = null;
                int nombreLigneCsv = 0;
                bool erreurLigne = false;
                List<string> lstUM = new List<string>();
                List<string> lstSAC = new List<string>();

                //on récupère les sa unité médicales
                RHSSrv _rhsSrv = new RHSSrv();
                // Loaded before the file is opened, but used only after the loop to report base
                // UMs that the file leaves out.
                List<RHS> lstUMRHS = _rhsSrv.RecupererUm();

                //on récupère les sa/sac
                SaSrv _saSACSrv = new SaSrv();
                List<SA> lstSACRHS = _saSACSrv.RecupererSAParType(TypeSA.SAC_SSR);
               
                monStreamReader = new StreamReader(nomfichier);
                Nbligne = 0;

                while ((ligne = monStreamReader.ReadLine()) != null)
                {
                    if (!(string.IsNullOrEmpty(ligne.Trim())))
                    {
                        erreurLigne = false;
                        Nbligne = Nbligne + 1;
                        nombreLigneCsv++;

                        //Controle 01 : vérifie que le séparateur est bon
                        if (!controledelimiteur(ligne))
                        {
                            AjouterErreurDsControl(ref _dsControl, "CG001", Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG001, ligne, true, nombreLigneCsv);
                            erreurLigne = true;
                        }

                        //Controle 02 : vérifie que tous les champs sont présent
                        if (!controleNombreChamp(ligne, 2))
                        {
                            AjouterErreurDsControl(ref _dsControl, "CG002", Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG002, ligne, true, nombreLigneCsv);
                            erreurLigne = true;
                        }

                        //si pas d'erreur on verifie les controles suivants
                        if (!erreurLigne)
                        {
                            //découpage du contenu de la ligne selon le délimiteur pour acceder aux différents paramètres
                            string[] listeParam = ligne.Split(';');

                            //on remplace caractères interdits
                            Utils.TransformationParametre(ref listeParam, ref ligne);

                            //Controle 1.3 : vérifier l'unicité des numéros d'unité médicale dans le fichier F01
                            foreach (string numUM in lstUM)
                            {
                                // lstUM holds only UMs from earlier lines that passed CG001 and
                                // CG002, so a repeat of a UM from a rejected line is not flagged
                                // here. Indexing listeParam relies on the field-count check having
                                // passed.
                                if (numUM == listeParam[0])
                                {
                                    AjouterErreurDsControl(ref _dsControl, "F1-C01", Controle.LIB_F1_C01, ligne, true, nombreLigneCsv);
                                    erreurLigne = true;
                                    break;
                                }
                            }

                            //Controle 1.4 :  le numéro d'unité médicale (UM) doit être paramétrée dans le logiciel ARAMIS-SSR
                            Format formatVerifUM = new Format();
                            formatVerifUM.ChampFormat.Add(new ChampFormat("NumUm", 0, 0, DbType.String, listeParam[0], null));

                            // The UM must exist in the base: a count of zero from
                            // SELECT_UM_PARNUM, with NumUm bound to the first field, raises
                            // F1-C02.
                            if (Etat.BaseEtab.SelectionCount(RequeteSSR.SELECT_UM_PARNUM, formatVerifUM) == 0)
                            {
                                AjouterErreurDsControl(ref _dsControl, "F1-C02", Controle.LIB_F1_C02, ligne, true, nombreLigneCsv);
                                erreurLigne = true;
                            }

                            //Controle 1.6 : présence obligatoire d'un numéro d'unité médicale
                            if (!controlChampNonNull(listeParam[0]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "F1-C06", Controle.LIB_F1_C06, ligne, true, nombreLigneCsv);
                                erreurLigne = true;
                            }

                            //Controle 1.7 : présence obligatoire d'un numéro S.A.C
                            if (!controlChampNonNull(listeParam[1]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "F1-C07", Controle.LIB_F1_C07, ligne, true, nombreLigneCsv);
                                erreurLigne = true;
                            }

                            // The UM is recorded even when this line has already failed a rule, so
                            // later repeats of it are still flagged and it counts as present for
                            // the F1-C03 check.
                            lstUM.Add(listeParam[0]);

                            //Controle 1.8 : vérifier que le numéro de SA est présent dans la base
                            Format formatVerifSAC = new Format();
                            formatVerifSAC.ChampFormat.Add(new ChampFormat("Numero", 0, 0, DbType.String, listeParam[1], null));

                            if (Etat.BaseEtab.SelectionCount(RequeteSSR.SELECT_SAC, formatVerifSAC) == 0)
                            {
                                AjouterErreurDsControl(ref _dsControl, "F1-C04", Controle.LIB_F1_C04, ligne, true, nombreLigneCsv);
                                erreurLigne = true;
                            }

                            // As with lstUM, the SAC and the SA pair are kept even when the line
                            // has errors. The SA carries the SAC number, the UM and the FINESS of
                            // the current establishment.
                            lstSAC.Add(listeParam[1]);

                            _lstSA.Add(new SA(listeParam[1], listeParam[0],Etat.EtabEnCours.FINESS));

                        }
                        // A single failing line is enough to mark the whole control as failed;
                        // later clean lines never clear the flag.
                        erreurDetectee = erreurDetectee || erreurLigne;
                    }
                }

                // on controle la liste des UM en base dans le fichier controlé
                int compteurligne = 0;
                // Each base UM not found among the file's UMs gives an F1-C03 error whose content
                // is the UM number. Its line number is negative, counting down from -1, so these
                // rows cannot be mistaken for file lines; for two missing UMs the numbers are -1
                // and -2.
                foreach (RHS rhs in lstUMRHS)
                {
                    bool sourcetrouve = false;
                    foreach (string numUM in lstUM)
                    {
                        if (numUM == rhs.NumUm)
                        {
                            sourcetrouve = true;
                        }
                    }
                    if (!sourcetrouve)
                    {
                        compteurligne--;
                        AjouterErreurDsControl(ref _dsControl, "F1-C03", Controle.LIB_F1_C03
                                                    , rhs.NumUm, true, compteurligne);
                        erreurDetectee = true;
                    }
                }

                // on controle la liste des sac en base dans le fichier controlé
                compteurligne = 0;
                // The counter restarts at 0 above, so missing SACs are numbered -1, -2 and so on,
                // independently of the missing UMs, and reported as F1-C05.
                foreach (SA sac in lstSACRHS)
                {
                    bool sourcetrouve = false;
                    foreach (string numSAC in lstSAC)
                    {
                        if (numSAC == sac.Numero)
                        {
                            sourcetrouve = true;
                        }
                    }
                    if (!sourcetrouve)
                    {
                        compteurligne--;
                        AjouterErreurDsControl(ref _dsControl, "F1-C05", Controle.LIB_F1_C05
                                                    , sac.Numero, true, compteurligne);
                        erreurDetectee = true;
                    }
                }
            }
            catch (ControlerSrv.AnnulationImportException)
            {
                // Cancellation is swallowed: the partial report is still saved in the finally
                // block and DsControl is returned as filled so far.
                erreurDetectee = true;
            }
            catch (Exception e)
            {
                erreurDetectee = true;
                // Other failures are wrapped and rethrown. Before the exception leaves, the
                // finally block still saves the report, named from the RAPPORT_ERREUR_UMSAC
                // application setting plus ".csv", and closes the reader.
                throw new AramisException(e, "ControleFichierUMSAC");
            }
            finally
            {
                //enregistrer resultat controle s'il y a
                EnregistrerDsControl(_dsControl, erreurDetectee, Nbligne, ConfigurationManager.AppSettings["RAPPORT_ERREUR_UMSAC"] + ".csv");

                // The reader is null when the failure happened before the file was opened, for
                // instance while loading the base UMs or SACs.
                if (monStreamReader != null)
                {
                    monStreamReader.Close();
                }
            }
            return _dsControl;
        }


        /// <summary>
        /// Controle d'une liste de SA UMSAC
        /// </summary>
        /// <param name="lstSACControle"></param>
        /// <returns></returns>
        public dsControle ControleListSA(List<SA> lstSACControle)
        {
            // Like the file check, each call starts a new dsControle; here Idfichier and
            // Nomfichier identify the import in it.
            _dsControl = new dsControle();
            bool erreurDetectee = false;

            _dsControl.FichierEnControl = new FichierImport(_idfichier, _nomfichier);
            try
            {
                // _lstSA is emptied but not refilled in this method, so ListSA is empty after it
                // returns.
                _lstSA.Clear();
                List<string> lstSAC = new List<string>();

                //on récupère les sa unité médicales
                RHSSrv _rhsSrv = new RHSSrv();
                _rhsSrv.RecupererUm();

                //on récupère les sa/sac
                SaSrv _saSACSrv = new SaSrv();
                List<SA> lstSACRHS = _saSACSrv.RecupererSAParType(TypeSA.SAC_SSR);

                foreach (SA sac in lstSACControle)
                {
                    // Nbligne grows by one per SA, starting from whatever value it already holds,
                    // and that total is what EnregistrerDsControl receives.
                    Nbligne = Nbligne + 1;

                    //on ajoute le numéro à la liste de controle
                    lstSAC.Add(sac.Numero);
                }

                //on controle le champs null
                int compteurLigne = 0;
                foreach (SA sac in lstSACControle)
                {
                    // A null or blank SAC number gives F1-C07 with the UM as content, since there
                    // is no SAC to show; line numbers are negative, starting at -1.
                    if (sac.Numero == null || string.IsNullOrEmpty(sac.Numero.Trim()))
                    {
                        compteurLigne--;
                        AjouterErreurDsControl(ref _dsControl, "F1-C07", Controle.LIB_F1_C07, sac.NumUm, true, compteurLigne);
                        erreurDetectee = true;
                    }
                }

                //dernier controle : on controle si tous les SA ou SAC avant import soit bien dans le fichier 
                foreach (SA sac in lstSACRHS)
                {
                    // Numbering continues from the null checks instead of restarting: with one
                    // blank SAC and one base SAC missing from the list, the rows get -1 and -2.
                    // Missing base SACs are reported here as F1-C08, not F1-C05 as in the file
                    // check.
                    bool sourceTrouve = false;
                    foreach (string numSAC in lstSAC)
                    {
                        if (numSAC == sac.Numero)
                        {
                            sourceTrouve = true;
                            break;
                        }
                    }
                    if (!sourceTrouve)
                    {
                        compteurLigne--;
                        AjouterErreurDsControl(ref _dsControl, "F1-C08", Controle.LIB_F1_C08, sac.Numero, true, compteurLigne);
                        erreurDetectee = true;
                    }
                }
            }
            catch (ControlerSrv.AnnulationImportException)
            {
                // As in the file check, cancellation only marks the control as failed; the report
                // is still saved and DsControl returned.
                erreurDetectee = true;
            }
            catch (Exception e)
            {
                erreurDetectee = true;
                throw new AramisException(e, "ControleFichierUMSAC");
            }
            finally
            {
                //enregistrer resultat controle s'il y a
                EnregistrerDsControl(_dsControl, erreurDetectee, Nbligne, ConfigurationManager.AppSettings["RAPPORT_ERREUR_UMSAC"] + ".csv");
            }
            return _dsControl;
        }
    }
}
