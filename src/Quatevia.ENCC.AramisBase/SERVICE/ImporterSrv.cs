/*
 * Imports two kinds of input for the current establishment in Etat.EtabEnCours: an ARCAnH zip,
 * whose Data.TXT and SA_ARCANH.TXT are checked and then reloaded into the SA tables, and PMSI
 * archives, which are matched against what the platform reports. ChargerInfoPMSI loads the
 * connection settings, builds the query with CreerParamInfoPMSI, checks the link with
 * TestConnexion and then fetches platform data through ChargerInfoPMSI_Etablissement. It stores
 * the archive name, signature and infos in fields. The RecupereFichierValiderEPmsi overloads use
 * that name and signature to find the matching archive in a backup folder, or in test mode take
 * the single archive pair found in a chosen folder. Each flow expects Etat (current establishment,
 * PMSI field, current year) to be set first, and reports problems as AramisInfoException or
 * AramisException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Quatevia.ENCC.AramisBase.Common;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Collections;

using Quatevia.ePmsiInfo;
using System.Configuration;
using System.IO;
using Quatevia.ePOP3;
using Quatevia.ControlIntegrite;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ePOP3.Tools;
using Quatevia.Outils.ZipLib;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    /// <summary>
    /// Stateful service: the fields below are filled by ChargerInfoPMSI and ConfigParamEpop and
    /// read later by the RecupereFichierValiderEPmsi overloads, so one instance should carry a
    /// whole load-then-retrieve sequence.
    /// </summary>
    public class ImporterSrv : ControlerSrv, ISERVICE.IImporterSrv
    {
        /// <summary>
        /// Connection settings last loaded through ConfigParamEpop. ChargerInfoPMSI_Etablissement
        /// reads it, so one of ChargerInfoPMSI, TestConnexion or ConfigParamEpop must have run
        /// first.
        /// </summary>
        private EPOPClientConfiguration _configClientEpop;
        /// <summary>
        /// Left empty at the start of ChargerInfoPMSI, then set to an archive name, to
        /// newline-separated names for geographic establishments, or to "KO" when any of them has
        /// none.
        /// </summary>
        private string _nomArchivePMSI;
        /// <summary>
        /// Platform infos for the SSR case only; in other fields each EtablissementGeo keeps its
        /// own copy.
        /// </summary>
        private Hashtable _infosPmsi;

        /// <summary>
        /// Signature from the last ChargerInfoPMSI_Etablissement result; in the geographic loop the
        /// last establishment's value wins.
        /// </summary>
        private string _signatureArchivePMSI;

        /// <summary>
        /// Récupération des paramètres de connexion
        /// </summary>
        public EPOPClientConfiguration ConfigParamEpop
        {
            get
            {
                // Each read builds a new configuration and reloads it from file, and also replaces
                // the _configClientEpop field as a side effect.
                _configClientEpop = new EPOPClientConfiguration();
                try
                {
                    _configClientEpop.LoadFromFile();
                    return _configClientEpop;
                }
                catch (Exception e)
                {
                    // Any load failure is turned into an AramisException that asks the user to
                    // check the connection settings, with the original message appended.
                    throw new AramisException("Erreur de connexion. Veuillez vérifier les paramétres de connexion à la plateforme via le menu Paramètres.\n Erreur :" + e.Message, "ConfigParamEpop");
                }
            }
        }


        /// <summary>
        /// Récupération du nom de la dernière archive disponible
        /// Retourne KO si aucun fichier disponible pour la période en cours ou une exception de connexion au serveur epop
        /// </summary>
        public string NomArchivePMSI
        {
            get { return _nomArchivePMSI; }
        }

        /// <summary>
        /// Récupération des infos du PMSI
        /// </summary>
        public Hashtable InfoPMSI
        {
            get { return _infosPmsi; }
        }

        public string SignatureArchivePMSI
        {
            get { return _signatureArchivePMSI; }
        }


        /// <summary>
        /// Convenience overload for callers that do not need the extra Data.TXT lines; the
        /// collected values are discarded.
        /// </summary>
        public bool ImportArcanH(string fichier)
        {
            Dictionary<string, string> dataEtabSuppl = new Dictionary<string, string>();
            return ImportArcanH(fichier, ref dataEtabSuppl);
        }
        /// <summary>
        /// Importe et charge en table les fichiers d'ARCAnH (Data.txt,SA_ARCANH.txt)
        /// </summary>
        /// <param name="fichier"></param>
        /// <returns></returns>
        public bool ImportArcanH(string fichier, ref Dictionary<string,string> dataEtabSuppl)
        {
            // Only set to true once every step has succeeded; each failure path throws instead, so
            // the method never returns false.
            bool retour = false;
            SaSrv sSrv = new SaSrv();

            QuateviaZipNetLib zipNetLib = new QuateviaZipNetLib();
            try
            {
                // On travaille dans le dossier des temporaires 
                string repTravail = Etat.EtabEnCours.CheminEtablissement + ConfigurationManager.AppSettings["REP_TEMP"];
                // Si le répertoire des temporaires existe, on le supprime
                if (System.IO.Directory.Exists(repTravail))
                {
                    // The temp folder is wiped and recreated on each import so that no file from
                    // an earlier unzip can pass the existence checks below.
                    System.IO.Directory.Delete(repTravail, true);
                }
                // On recréé le répertoire des temporaires
                System.IO.Directory.CreateDirectory(repTravail);

                // Checked after the temp folder is reset, so a missing input still leaves an empty
                // temp folder behind.
                if (!System.IO.File.Exists(fichier))
                {
                    throw new AramisInfoException("Le fichier indiqué n'existe pas.");

                }

                // Dezipping ARCAnH
                zipNetLib.ZipFileName = fichier;
                // Paths below are built by plain concatenation, so the REP_TEMP setting must end
                // with a directory separator for Data.TXT and the other files to be found inside
                // it.
                zipNetLib.OutputFolder = repTravail;
                try
                {
                    zipNetLib.Unzip();
                }
                catch (UnauthorizedAccessException unex)
                {
                    // Access-right errors are passed on as they are; other I/O errors become an
                    // AramisException and any other unzip failure is reported as "not an ARCAnH
                    // file".
                    throw unex;
                }
                catch (IOException ioEx)
                {
                    throw new AramisException("Un problème est survenue à l'ouverture du fichier : \n" + ioEx.Message, "ImportArcanH - Unzipp");
                }
                catch (Exception)
                {
                    throw new AramisInfoException("Ce fichier ne provient pas d'ARCAnH", "ImportArcanH - Unzipp");
                }
                
                // The zip must contain both Data.TXT and SA_ARCANH.TXT, and outside the debugger
                // also manifeste.mnf.
                if (!System.IO.File.Exists(repTravail + "Data.TXT"))
                {
                    throw new AramisInfoException("Ce fichier ne provient pas d'ARCAnH");

                }
                if (!System.IO.File.Exists(repTravail + "SA_ARCANH.TXT"))
                {
                    throw new AramisInfoException("Ce fichier ne provient pas d'ARCAnH");
                }


                // The manifest check is skipped when a debugger is attached, so files edited by
                // hand can still be imported while debugging.
                if (!System.Diagnostics.Debugger.IsAttached)
                {
                    if (!System.IO.File.Exists(repTravail + "manifeste.mnf"))
                    {
                        throw new AramisInfoException("Ce fichier ne provient pas d'ARCAnH");
                    }

                    // The first line of the manifest must equal the value CalculVersion computes
                    // over Data.TXT and SA_ARCANH.TXT, in that order; any difference means a
                    // foreign or edited file.
                    System.IO.StreamReader srManif = new System.IO.StreamReader(repTravail + "manifeste.mnf");
                    //Valeur stockée dans le manifeste
                    string valeurArcanH = srManif.ReadLine();
                    srManif.Close();
                    // Calcul de la valeur du manifeste
                    string valeurCal = ControlIntegrite.ControlIntegrite.CalculVersion(new string[] { repTravail + "Data.TXT", repTravail + "SA_ARCANH.TXT" });


                    if (valeurArcanH != valeurCal)
                    {
                        throw new AramisInfoException("Ce fichier ne provient pas d'ARCAnH ou il a été modifié.");
                    }
                }
                // Import d'Arcanh
                StreamReader sr = null;
                try
                {

                    // Data.TXT is read with the system default ANSI encoding. Its first four lines
                    // are date, FINESS, company name and status, and any further lines are extra
                    // data.
                    sr = new StreamReader(repTravail + "Data.TXT", System.Text.Encoding.Default);
                    string date = sr.ReadLine();
                    string finess = sr.ReadLine();
                    string raisonSociale = sr.ReadLine();
                    // If the file has fewer than four lines, ReadLine returns null here and the
                    // NullReferenceException ends up wrapped as an AramisException by the outer
                    // handler.
                    string statut = sr.ReadLine().ToLower();

                    // Vérifications concernant le FINESS
                    if (finess != Etat.EtabEnCours.FINESS)
                    {
                        throw new AramisInfoException("Le FINESS contenu dans le fichier ARCAnH est différent du FINESS en cours.\nFINESS ArcanH : " + finess);
                    }


                    // Statut is compared after lowercasing: dgf requires "public" and oqn requires
                    // "prive". Any other current status skips this check.
                    if (Etat.EtabEnCours.Statut == DOMAINE.Statut.dgf && statut != "public")
                    {
                        throw new AramisInfoException("Le statut de l'établissement contenu dans le fichier ARCAnH est différent du statut en cours.\nStatut ArcanH : " + statut);
                    }

                    if (Etat.EtabEnCours.Statut == DOMAINE.Statut.oqn && statut != "prive")
                    {
                        throw new AramisInfoException("Le statut de l'établissement contenu dans le fichier ARCAnH est différent du statut en cours.\nStatut ArcanH : " + statut);
                    }

                    // Controles OK
                    Etat.EtabEnCours.sDate = date;
                    Etat.EtabEnCours.RaisonSociale = raisonSociale;
                    string lignetemp;
                    int compteurDataSuppl = 1;
                    while ((lignetemp = sr.ReadLine()) != null)
                    {
                        // A line "KEY;VALUE;X" stores KEY→VALUE and ignores X. A line without ';'
                        // is stored under DATA_SUPPL_n, where n counts every extra line, e.g. the
                        // third extra line gives DATA_SUPPL_3.
                        string[] valeursTemp = lignetemp.Split(';');
                        if (valeursTemp.Length > 1)
                        {
                            // Dictionary.Add throws on a duplicate key, whether repeated in the
                            // file or already present in the caller's dictionary; the outer
                            // handler wraps this as an AramisException.
                            dataEtabSuppl.Add(valeursTemp[0], valeursTemp[1]);
                        }
                        else
                        {
                            dataEtabSuppl.Add("DATA_SUPPL_" + compteurDataSuppl, valeursTemp[0]);
                        }
                        compteurDataSuppl++;
                    }
                }
                finally
                {
                    if (sr != null)
                    {
                        sr.Close();
                    }
                }

                // Suppression des tables correspondantes
                sSrv.SupprimerTableUMSA();
                sSrv.SupprimerTableSA();
                // Création des tables avec les nouvelles valeurs
                if (!sSrv.Enregistrer(repTravail + "SA_ARCANH.TXT"))
                {
                    throw new AramisInfoException("Problème sur l'import de la liste de SA");
                }
                // The source file is remembered only after the tables were reloaded successfully.
                Etat.EtabEnCours.FichierParam = fichier;
                retour = true;
            }
            catch (AramisInfoException aex)
            {
                // Any AramisInfoException raised above, including the unzip one, gets its window
                // title replaced by "ImportArcanH" before being rethrown.
                aex.TitreFenetre = "ImportArcanH";
                throw aex;
            }
            catch (Exception e)
            {
                throw new AramisException(e, "ImportArcanH");
            }
            return retour;

        }

        /// <summary>
        /// Charge les informations Pmsi
        /// </summary>
        /// <param name="periodeChoisie"></param>
        /// <returns></returns>
        public bool ChargerInfoPMSI(DOMAINE.Periode periodeChoisie)
        {
            try
            {
                // Precondition: an establishment with a FINESS, a dgf or oqn status and a defined
                // PMSI field must already be in Etat; otherwise the error is wrapped as an
                // AramisException.
                if (Etat.EtabEnCours == null || string.IsNullOrEmpty(Etat.EtabEnCours.FINESS) || ((Etat.EtabEnCours.Statut != DOMAINE.Statut.dgf && Etat.EtabEnCours.Statut != DOMAINE.Statut.oqn) || Etat.ChampPMSI == DOMAINE.champPMSI.NON_DEF))
                {
                    throw new Exception("Il faut définir Etat.EtabEnCours.Finess, Etat.EtabEnCours.Statut et Etat.ChampPMSI");
                }
                // Cleared first so that the geographic loop can append names to an empty string.
                _nomArchivePMSI = string.Empty;
                
                try
                {
                    // Loads the settings into _configClientEpop, which
                    // ChargerInfoPMSI_Etablissement reads later for the proxy.
                    _configClientEpop = ConfigParamEpop;
                }
                catch (Exception e)
                {
                    throw e;
                }
                // Création des paramètres
                Quatevia.ePmsiInfo.ParamInfoPMSI param = CreerParamInfoPMSI(periodeChoisie, Etat.EtabEnCours.FINESS, Etat.EtabEnCours.Statut);
                // on teste la connexion 
                if (!TestConnexion())
                {
                    return false;
                }
                GetInfoPMSI infoPMSI;

                // SSR queries the establishment's own FINESS once; the other fields query each
                // geographic establishment in turn.
                if (Etat.ChampPMSI == DOMAINE.champPMSI.SSR)
                {
                    infoPMSI = ChargerInfoPMSI_Etablissement(Etat.EtabEnCours.FINESS, param);
                    _signatureArchivePMSI = infoPMSI.SignatureArchive;
                    _infosPmsi = infoPMSI.InfosPMSI;

                    // "KO" is the marker RecupereFichierValiderEPmsi treats as "no data on the
                    // platform".
                    if (infoPMSI.InfosPMSI != null && infoPMSI.InfosPMSI.Contains(GetInfoPMSI.enumValeurCle.NomArchive.ToString()))
                    {
                        _nomArchivePMSI = infoPMSI.InfosPMSI[GetInfoPMSI.enumValeurCle.NomArchive.ToString()].ToString();
                    }
                    else
                    {
                        _nomArchivePMSI = "KO";
                    }
                }
                else
                {
                    // On charge les infos pour les établissements géographiques
                    foreach (EtablissementGeo etabGeo in Etat.EtabEnCours.ListEtabGeo)
                    {
                        // For this one FINESS the period is forced to 6 instead of the chosen
                        // month. The same param object is reused and changed on every pass.
                        if(etabGeo.FinessGeo == "670780162")
                            param.Periode = 6;
                        else
                            param.Periode = periodeChoisie.Mois;
                        infoPMSI = ChargerInfoPMSI_Etablissement(etabGeo.FinessGeo, param);


                        etabGeo.InfoPMSI = infoPMSI.InfosPMSI;
                        // Once any establishment lacks an archive name, the result becomes "KO"
                        // and stays "KO" for the remaining iterations, even if later ones have a
                        // name.
                        if (_nomArchivePMSI != "KO" && etabGeo.InfoPMSI != null && etabGeo.InfoPMSI.Contains(GetInfoPMSI.enumValeurCle.NomArchive.ToString()))
                        {
                            _nomArchivePMSI = _nomArchivePMSI + etabGeo.NomArchivePMSI + "\n";
                        }
                        else
                        {
                            _nomArchivePMSI = "KO";
                        }
                        // Overwritten on each pass, so after the loop it holds the last geographic
                        // establishment's signature.
                        _signatureArchivePMSI = infoPMSI.SignatureArchive;
                    }
                }



            }
            catch (Exception e)
            {
                throw new AramisException(e, "ChargerInfoPMSI");
            }
            return true;
        }

        /// <summary>
        /// Builds the query for one FINESS: the platform address from the environment setting, year
        /// and month from the period, the field from Etat.ChampPMSI and PU/PR from the status.
        /// </summary>
        public ParamInfoPMSI CreerParamInfoPMSI(Periode periodeChoisie, string finess, Statut statut)
        {
            // Création des paramètres de connexion
            ParamInfoPMSI param = new ParamInfoPMSI();
            param.Finess = finess;

            // Récupération de l'environnement
            ParamSrv pSrv = new ParamSrv();
            string envEpmsi = pSrv.ObtenirEnvironnementPMSI();
            // Case-insensitive match: DEVEL and VALID pick their own platform addresses, and any
            // other value, including an empty one, picks production.
            if (envEpmsi.ToUpper() == "DEVEL")
            {
                param.UrlAdressEpmsi = "https://devel.plateforme.example/findFileData.do?";
            }
            else if (envEpmsi.ToUpper() == "VALID")
            {
                param.UrlAdressEpmsi = "https://valid.plateforme.example/findFileData.do?";
            }
            else
            {
                param.UrlAdressEpmsi = "https://plateforme.example/findFileData.do?";
            }
            param.Annee = periodeChoisie.Annee;
            param.Periode = periodeChoisie.Mois;
            // Only SSR, HAD and MCO are mapped; any other field leaves ChampDuPMSI at its default.
            switch (Etat.ChampPMSI)
            {
                case champPMSI.SSR:
                    param.ChampDuPMSI = EnumParamEpmsi.ChampPMSI.SSR;
                    break;
                case champPMSI.HAD:
                    param.ChampDuPMSI = EnumParamEpmsi.ChampPMSI.HAD;
                    break;
                case champPMSI.MCO:
                    param.ChampDuPMSI = EnumParamEpmsi.ChampPMSI.MCO;
                    break;
            }

            // dgf maps to public (PU) and every other status to private (PR).
            if (statut == Statut.dgf)
                param.StatutEtablissement = EnumParamEpmsi.StatutEtab.PU;
            else
                param.StatutEtablissement = EnumParamEpmsi.StatutEtab.PR;

            return param;
        }

        /// <summary>
        /// Changes the Finess of the param object passed in and returns a GetInfoPMSI built on it,
        /// with a proxy added when the loaded settings ask for one.
        /// </summary>
        public GetInfoPMSI ChargerInfoPMSI_Etablissement(string finess, ParamInfoPMSI param)
        {
            param.Finess = finess;
            GetInfoPMSI infoPMSI = new GetInfoPMSI(param);

            if (_configClientEpop.UseProxy)
            {
                infoPMSI.ProxyParam = Library.CreateProxy(_configClientEpop.UseProxy, _configClientEpop.ProxyHost, _configClientEpop.ProxyPort, _configClientEpop.UseProxyAutentification, _configClientEpop.ProxyUser, _configClientEpop.ProxyPassword);


            }
            return infoPMSI;
        }

        /// <summary>
        /// Returns true only if loading the settings, connecting and testing the URL all succeed.
        /// Any exception, including a settings error, gives false.
        /// </summary>
        public bool TestConnexion()
        {
            try
            {
                _configClientEpop = ConfigParamEpop;

                Basket bdemTest = new Basket(string.Empty);

                // DirectConnect uses the platform URL with optional proxy; otherwise the
                // connection goes through the configured server IP and port with optional
                // encryption.
                if (_configClientEpop.DirectConnect)
                {
                    // On prend les paramètres correspondants.
                    bdemTest.Connect(_configClientEpop.EpmsiURL, _configClientEpop.EpmsiUser, _configClientEpop.EpmsiPassword, _configClientEpop.UseProxy, _configClientEpop.ProxyHost, _configClientEpop.ProxyPort,
                                    _configClientEpop.UseProxyAutentification, _configClientEpop.ProxyUser, _configClientEpop.ProxyPassword);
                }
                else
                {
                    bdemTest.Connect(_configClientEpop.EpopServerIP, _configClientEpop.EpopServerPort, _configClientEpop.EpmsiUser, _configClientEpop.EpmsiPassword, _configClientEpop.EncryptTransmission);
                }
                bdemTest.Transmitter.TestURL();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Récupération fichier ou lieu spécifié
        /// </summary>
        /// <param name="finess"></param>
        /// <param name="periodeChoisie"></param>
        /// <returns></returns>
        public string RecupereFichierValiderEPmsi(string finess, ref DOMAINE.Periode periodeChoisie, string dossiersauvegardePMSI)
        {
            // Uses the name and signature stored by the last ChargerInfoPMSI, i.e. the SSR-style
            // single establishment case.
            return RecupereFichierValiderEPmsi(finess, ref periodeChoisie, SignatureArchivePMSI, NomArchivePMSI, dossiersauvegardePMSI, null);
        }

        /// <summary>
        /// Récupération fichier ou lieu spécifié
        /// </summary>
        /// <param name="periodeChoisie"></param>
        /// <returns></returns>
        public string RecupereFichierValiderEPmsi(DOMAINE.EtablissementGeo etab, ref DOMAINE.Periode periodeChoisie, string dossiersauvegardePMSI)
        {
            // Uses the name and signature held on the geographic establishment itself.
            return RecupereFichierValiderEPmsi(etab.FinessGeo, ref periodeChoisie, etab.SignaturePmsi, etab.NomArchivePMSI, dossiersauvegardePMSI, null);
        }

        /// <summary>
        /// Récupération fichier ou lieu spécifié
        /// </summary>
        /// <param name="finess"></param>
        /// <param name="periodeChoisie"></param>
        /// <returns></returns>
        public string RecupereFichierValiderEPmsi(string finess, ref DOMAINE.Periode periodeChoisie, string signatureArchiv, string nomArchiv, string dossiersauvegardePMSI, string dossiersauvegardeLAMBDA)
        {
            // Returns the path found for the archive. Normal mode searches the backup folder for
            // the archive that matches the platform signature; test mode takes the single in/out
            // pair in the folder and changes periodeChoisie to match it.
            Archive arch = null;

            string archive = null;
            try
            {
                if (!periodeChoisie.ModeTest)
                {

                    // Expected archive prefix, e.g. FINESS F, year A and month 3 give "F.A.3"; the
                    // month is not zero-padded here, while the label below shows "03".
                    string nomFicAttendu = (new StringBuilder()).Append(finess).Append(".").Append(periodeChoisie.Annee).Append(".").Append(periodeChoisie.Mois).ToString();
                    string libelleParametrage = string.Empty;
                    string statut = string.Empty;
                    // MCO and HAD show the status as ex-DG or ex-OQN; other fields show the status
                    // name in upper case.
                    if (Etat.ChampPMSI == DOMAINE.champPMSI.MCO || Etat.ChampPMSI == DOMAINE.champPMSI.HAD)
                    {
                        if (Etat.EtabEnCours.Statut == DOMAINE.Statut.dgf)
                        {
                            statut = "ex-DG";
                        }
                        if (Etat.EtabEnCours.Statut == DOMAINE.Statut.oqn)
                        {
                            statut = "ex-OQN";
                        }
                        libelleParametrage = (new StringBuilder()).Append("Finess ").Append(finess).Append(" - Période ").Append(periodeChoisie.Mois.ToString("00")).Append(" - Statut ").Append(statut).Append(".").ToString();
                    }
                    else
                    {
                       libelleParametrage = (new StringBuilder()).Append("Finess ").Append(finess).Append(" - Période ").Append(periodeChoisie.Mois.ToString("00")).Append(" - Statut ").Append(Etat.EtabEnCours.Statut.ToString().ToUpper()).Append(".").ToString();

                    }
                    // Exception archive absente
                    string messageAttendu = "GENRSA ou AGRAF";
                    if (Etat.ChampPMSI == champPMSI.SSR)
                        messageAttendu = "GENRHA ou AGRAF SSR";
                    else if (Etat.ChampPMSI == champPMSI.HAD)
                        messageAttendu = "PAPRICA";
                    // "KO" or an empty signature means the platform has no data for these
                    // settings, so no local search is attempted.
                    if (signatureArchiv == "KO" || signatureArchiv == "")
                    {
                        throw new AramisInfoException("Il n'y a pas de données transmises sur la plateforme qui correspond à votre paramétrage :\n" + libelleParametrage);
                    }

                    arch = new Archive();
                    arch.DossierSauvegarde = dossiersauvegardePMSI;
                    arch.RepertoireTmp = Etat.EtabEnCours.CheminEtablissement + ConfigurationManager.AppSettings["REP_TEMP"];
                    try
                    {
                        // Files with these endings are filtered out by the archive search.
                        arch.ExtensionsFiltrees = "err.txt;log.txt;dif.txt;lamda.info".Split(';');
                        archive = arch.SearchBackUpFile(finess, periodeChoisie.Annee.ToString(), periodeChoisie.Mois.ToString(), signatureArchiv, nomArchiv);
                    }
                    catch (EPmsiInfoException eex)
                    {
                        string mess = "";
                        // Search error codes are turned into user messages: no folder chosen, no
                        // archives at all, or no archive matching the last platform transmission.
                        if (eex.CodeErreur == EPmsiInfoException.CodErreur.PASDEDOSSIER)
                            mess = "Vous devez sélectionner le répertoire de vos « archives PMSI » " + messageAttendu;
                        else if (eex.CodeErreur == EPmsiInfoException.CodErreur.PASD_ARCHIVES)
                            mess = "Le dossier indiqué ne comporte aucune « archive PMSI » composée de 2 fichiers nommés '" + nomFicAttendu + ".*.in.zip' et '" + nomFicAttendu + ".*.out.zip'";
                        else if (eex.CodeErreur == EPmsiInfoException.CodErreur.NI_IN_NI_OUT || eex.CodeErreur == EPmsiInfoException.CodErreur.ND_IN_ND_OUT)
                        {
                            if (nomArchiv != string.Empty)
                                mess = "Le dossier indiqué ne comporte pas l' « archive PMSI » qui correspond à la dernière transmission sur la plateforme : " + nomArchiv + ".*.zip";
                            else
                                mess = "Le dossier indiqué ne comporte pas l' « archive PMSI » qui correspond à la dernière transmission sur la plateforme .";

                        }
                        else
                            mess = eex.Message;
                        throw new AramisInfoException(mess, "Import données PMSI");
                    }
                    catch (Exception ex)
                    {
                        throw new AramisException(ex.Message, "Import données PMSI");
                    }

                    // An empty search result raises a plain Exception, which the outer handler
                    // wraps as an AramisException.
                    if (string.IsNullOrEmpty(archive))
                    {
                        throw new Exception(Message.ARCHIVE_INTROUVABLE);
                    }
                }
                else
                {

                    // Test mode: the folder must exist and hold exactly one FINESS*.in.zip and
                    // exactly one FINESS*.out.zip.
                    if (dossiersauvegardePMSI == string.Empty)
                        throw new AramisInfoException("Vous devez indiquer une archive à importer.", "Répertoire vide");

                    DirectoryInfo di = new DirectoryInfo(dossiersauvegardePMSI);
                    if (!di.Exists)
                        throw new AramisInfoException("Vous devez sélectionner le répertoire contenant l' « archive PMSI » que vous souhaitez importer.", "Répertoire inexistant");

                    FileInfo[] fi_in = di.GetFiles(finess + "*.in.zip");
                    FileInfo[] fi_out = di.GetFiles(finess + "*.out.zip");
                    int annee_in = -1;
                    int annee_out = -1;
                    int mois_in = -1;
                    int mois_out = -1;

                    string messAttendu = "Une seule « archive PMSI » doit être présente dans le dossier " + dossiersauvegardePMSI +
                        ".\n\nUne « archive PMSI » est composée de 2 fichiers nommés : '" + finess
                        + "." + periodeChoisie.Annee + ".Mois.*.in.zip' et '" + finess
                        + "." + periodeChoisie.Annee + ".Mois.*.out.zip'";
                    bool erreurFichier = false;
                    if (fi_in.Length == 0 || fi_out.Length == 0)
                    {
                        erreurFichier = true;
                    }
                    else if (fi_in.Length > 1 || fi_out.Length > 1)
                    {
                        erreurFichier = true;
                    }
                    else
                    {
                        // The names split on '.' must have at least five parts. Part 0 must equal
                        // the FINESS, part 1 must be a year from ANNEE_EN_COURS to
                        // ANNEE_EN_COURS+1, and part 2 a month from 0 to 12, with in and out
                        // agreeing, e.g. "F.Y.3.x.in.zip" gives F, Y, 3, x, in, zip.
                        string[] in_Split = fi_in[0].Name.Split('.');
                        string[] out_Split = fi_out[0].Name.Split('.');
                        if (in_Split.Length < 5 || out_Split.Length < 5)
                        {
                            erreurFichier = true;
                        }
                        else if (in_Split[0] != finess || out_Split[0] != finess)
                        {
                            erreurFichier = true;
                        }
                        else
                        {
                            int.TryParse(in_Split[1], out annee_in);
                            int.TryParse(out_Split[1], out annee_out);
                            if (annee_in != annee_out || ((annee_in < Etat.ANNEE_EN_COURS || annee_in > Etat.ANNEE_EN_COURS + 1) || (annee_out < Etat.ANNEE_EN_COURS || annee_out > Etat.ANNEE_EN_COURS + 1)))
                            {
                                erreurFichier = true;
                            }
                            int.TryParse(in_Split[2], out mois_in);
                            int.TryParse(out_Split[2], out mois_out);
                            if (mois_in != mois_out || ((mois_in < 0 || mois_in > 12) || (mois_out < 0 || mois_out > 12)))
                            {
                                erreurFichier = true;
                            }
                        }
                        // Written before erreurFichier is checked, so the caller's period is
                        // already changed even when the error below is thrown; it is -1 when the
                        // name had too few parts.
                        periodeChoisie.Annee = annee_in;
                        periodeChoisie.Mois = mois_in;

                        // Strips "in.zip" and keeps the trailing dot, e.g. "F.Y.3.x.in.zip" in
                        // folder D gives "D\F.Y.3.x.", a prefix shared by the in and out files.
                        archive = dossiersauvegardePMSI + "\\" + fi_in[0].Name.Replace("in.zip", "");


                    }
                    if (erreurFichier)
                    {
                        throw new AramisInfoException(messAttendu, "Import PMSI - Période de test");
                    }
                }

            }
            catch (AramisInfoException exInfo)
            {
                // Keeps a title set at the throw site and only supplies a default one.
                if (string.IsNullOrEmpty(exInfo.TitreFenetre))
                    exInfo.TitreFenetre = "Import données PMSI";
                throw exInfo;
            }
            catch (Exception e)
            {
                throw new AramisException(e, "Import données PMSI");
            }
            return archive;
        }

         


        /// <summary>
        /// Produces an upper-case 32-character hex code from a signature by hashing it twice with
        /// MD5.
        /// </summary>
        public static string CalculerCodeM0(string signatureArchive)
        {

            string codeM0 = "";
            try
            {

                StringBuilder md5hash2CHR = new StringBuilder();

                System.Security.Cryptography.MD5 md5Hash = System.Security.Cryptography.MD5.Create();
                // ASCII encoding turns any non-ASCII character into '?' before hashing; a null
                // signature throws and is wrapped as an AramisException.
                byte[] hash = md5Hash.ComputeHash(System.Text.Encoding.ASCII.GetBytes(signatureArchive));
                for (int i = 0; i < hash.Length; i++)
                {
                    // "x3" writes each byte as three lower-case hex digits, e.g. 10 gives "00a",
                    // so this intermediate string is 48 characters long.
                    md5hash2CHR.Append(hash[i].ToString("x3"));
                }

                // The 48-character string is uppercased and hashed again. This time each byte
                // takes two digits, e.g. 10 gives "0a", giving 32 characters that are then
                // uppercased.
                hash = md5Hash.ComputeHash(System.Text.Encoding.ASCII.GetBytes(md5hash2CHR.ToString().ToUpper()));
                md5hash2CHR = new StringBuilder();
                for (int i = 0; i < hash.Length; i++)
                {
                    md5hash2CHR.Append(hash[i].ToString("x2"));
                }
                codeM0 = md5hash2CHR.ToString().ToUpper();
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "CalculerCodeM0");
            }

            return codeM0;
        }





     
    }
    
}
