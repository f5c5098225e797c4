/*
 * Builds the output files for the establishment in `Etat.EtabEnCours`, all inside an export folder
 * derived from that establishment's path. Some methods copy an existing transit file to a name
 * made of the establishment's FINESS, the current year and a configured suffix, and two others
 * only create empty files. Most others read the imported charge or consumption records from their
 * services, look up the matching RHA for each record, and write one semicolon-separated line per
 * record. The constructor must run first: it creates the folder and loads the import-status list
 * that those writers index by fixed positions to decide whether to write any rows. The class also
 * renders an HTML error summary through a dataset and an XSLT, writes a one-line version/summary
 * file, and offers an MD5 hex helper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Configuration;
using Quatevia.ENCC.Aramis.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Data;
using System.Xml.Xsl;

namespace Quatevia.ENCC.Aramis.Service

{
    public class FichierSortieSSRSrv
    {

        #region attrivbus
        /// <summary>
        /// Import statuses loaded by the constructor; the writer methods read fixed positions 2 to
        /// 11 and the error summary walks the whole list, so a shorter list makes those indexers
        /// throw, which the writers wrap in AramisException.
        /// </summary>
        private List<FichierImport> _listeFicImp =  null;
        /// <summary>
        /// Evaluated when the object is created, from the establishment selected at that moment;
        /// the two parts are joined as-is and names are later appended directly, so any path
        /// separator has to come from the values themselves.
        /// </summary>
        string _repExport = Etat.EtabEnCours.CheminEtablissement + ConfigurationManager.AppSettings["REP_EXPORT"];
        /// <summary>
        /// Prefix shared by the copied and empty files only: FINESS "F" and year "Y" give "F.Y.",
        /// so a suffix setting "x" yields "F.Y.x"; the Fic and Date/Erreur/VerPmsi methods do not
        /// use it.
        /// </summary>
        private string _prefFichier = Etat.EtabEnCours.FINESS + "." + Etat.ANNEE_EN_COURS + ".";
        private FichierImportSrv _srvFicImport = new FichierImportSrv();
        #endregion
        /// <summary>
        /// Field initializers have already run here, so `_repExport` is set before the existence
        /// check; Directory.CreateDirectory also creates any missing parent folders.
        /// </summary>
        public FichierSortieSSRSrv()
        {
            if (!Directory.Exists(_repExport))
            {
                Directory.CreateDirectory(_repExport);
            }
            // Loaded once per instance, so imports done after construction are not seen by this
            // object's methods.
            _listeFicImp = _srvFicImport.RecupererFichierImporter();
        }

        #region méthodes

        #region Fichiers physiques simples

        /// <summary>
        /// Prend le fichier physique de transit (Charge ou Requête), le modifie pour générer le fichier physique de sortie
        /// </summary>
        /// <param name="nomfic"></param>
        /// <param name="fichiers"></param>
        /// <returns></returns>
        public string GenererFichierLEG(string nomfichier)
        {
            string strFichier = null;
            try
            {
                // Target name is folder + prefix + the FICHIER_LEG setting; the copy's overwrite
                // flag replaces an earlier export of the same name, and any failure (missing
                // source, locked target) is rethrown wrapped with the method label.
                strFichier = _repExport + _prefFichier + ConfigurationManager.AppSettings["FICHIER_LEG"];
                File.Copy(nomfichier, strFichier, true);
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "GenererFichierLEG");
            }
            return strFichier;
        }
        /// <summary>
        /// Prend le fichier physique de transit (Charge ou Requête), le modifie pour générer le fichier physique de sortie
        /// </summary>
        /// <param name="nomfic"></param>
        /// <param name="fichiers"></param>
        /// <returns></returns>
        public string GenererFichierRHA(string nomfichier)
        {
            string strFichier = null;
            try
            {
                // Same copy scheme as GenererFichierLEG, with the suffix read from FICHIER_RHA.
                strFichier = _repExport + _prefFichier + ConfigurationManager.AppSettings["FICHIER_RHA"];
                File.Copy(nomfichier, strFichier, true);
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "GenererFichierRHA");
            }
            return strFichier;
        }
        public string GenererFichierSSRHA(string nomfichier)
        {
            string strFichier = null;
            try
            {
                // Same copy scheme, suffix from FICHIER_SSRHA; this method and the next carry no
                // doc comment but behave like the others.
                strFichier = _repExport + _prefFichier + ConfigurationManager.AppSettings["FICHIER_SSRHA"];
                File.Copy(nomfichier, strFichier, true);
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "GenererFichierSSRHA");
            }
            return strFichier;
        }
        public string GenererFichierRSFA(string nomfichier)
        {
            string strFichier = null;
            try
            {
                // Same copy scheme, suffix from FICHIER_RSFA.
                strFichier = _repExport + _prefFichier + ConfigurationManager.AppSettings["FICHIER_RSFA"];
                File.Copy(nomfichier, strFichier, true);
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "GenererFichierRSFA");
            }
            return strFichier;
        }
        /// <summary>
        /// Prend le fichier physique de transit (Charge ou Requête), le modifie pour générer le fichier physique de sortie
        /// </summary>
        /// <param name="nomfic"></param>
        /// <param name="fichiers"></param>
        /// <returns></returns>
        public string GenererFichierMED(string nomfichier)
        {
            String strFichier = null;
            try
			{
                // Same copy scheme, suffix from FICHIER_MED.
                strFichier = _repExport + _prefFichier + ConfigurationManager.AppSettings["FICHIER_MED"];
                File.Copy(nomfichier, strFichier, true);
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "GenererFichierMED");
            }
            return strFichier;
        }
        /// <summary>
        /// Prend le fichier physique de transit (Charge ou Requête), le modifie pour générer
        /// </summary>
        /// <param name="nomfic"></param>
        /// <param name="fichiers"></param>
        /// <returns></returns>
        public string GenererFichierAno(string nomfichier)
        {
            String strFichier = null;
            try
            {
                // Same copy scheme, suffix from FICHIER_ANO.
                strFichier = _repExport + _prefFichier + ConfigurationManager.AppSettings["FICHIER_ANO"];
                File.Copy(nomfichier, strFichier, true);
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "GenererFichierAno");
            }
            return strFichier;
        }
		/// <summary>
        /// Génération du fichier exoport_phase6
        /// </summary>
        /// <param name="nomfichier"></param>
        /// <returns></returns>
        public string GenererFichierEXPORTPHASE6()
        {
            // The suffix here is fixed in code rather than read from configuration.
            string filename = _repExport + _prefFichier + "encssr.export_phase6";
            try
            {
                // Only created when absent, so a file already present keeps its content and its
                // path is simply returned.
                if (!File.Exists(filename))
                {
                    creeFichierVide(filename);
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "GenererFichierEXPORTPHASE6");
            }
            return filename;
        }

        /// <summary>
        /// Génération du fichier export_rtc
        /// </summary>
        /// <param name="nomfichier"></param>
        /// <returns></returns>
        public string GenererFichierEXPORTRTC()
        {
            // Same pattern as the phase6 file: fixed suffix, created empty only if it does not
            // exist yet.
            string filename = _repExport + _prefFichier + "encssr.export_rtc";
            try
            {
                if (!File.Exists(filename))
                {
                    creeFichierVide(filename);
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "GenererFichierEXPORTRTC");
            }
            return filename;
        }
        /// <summary>
        /// créer un fichier vide
        /// </summary>
        /// <param name="sNomFichier"></param>
        public void creeFichierVide(string sNomFichier)
        {
            // Opening with append set to false creates or truncates the file; it is closed without
            // writing a line. Exceptions are not caught here, so they reach the caller, which
            // wraps them.
            StreamWriter tempWriter = new StreamWriter(sNomFichier, false, Encoding.Default);
            tempWriter.Close();
        }
        /// <summary>
        /// Prend le fichier physique de transit (Charge ou Requête), le modifie pour générer le fichier physique de sortie
        /// </summary>
        /// <param name="nomfic"></param>
        /// <param name="fichiers"></param>
        /// <returns></returns>
        public string GenererFichierCtl(string nomfichier)
        {
            string strFichier = null;
            try
            {
                // Same copy scheme, suffix from FICHIER_CTL.
                strFichier = _repExport + _prefFichier + ConfigurationManager.AppSettings["FICHIER_CTL"];
                File.Copy(nomfichier, strFichier, true);
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "GenererFichierCtl");
            }
            return strFichier;
        }
        #endregion
        /// <summary>
        /// Générer le fichier sejmat
        /// </summary>
        /// <param name="nomfichiersejmat"></param>
        /// <returns></returns>
        public string GenererFic2_SejMat(string nomfichiersejmat)
        {
            StreamWriter writer = null;
            string strFichier = null;
            try
            {
                // Unlike the copied files, the name is appended to the folder without the
                // FINESS/year prefix, so the caller supplies the full file name.
                strFichier = _repExport + nomfichiersejmat;
                // The file is created or truncated before the import check, so when import 2 is
                // not OK the result is an empty file, not a missing one.
                writer = new StreamWriter(strFichier, false, Encoding.Default);
                // Position 2 of the import list is the one whose success gates this file; each Fic
                // method uses its own fixed position.
                if (_listeFicImp[2].ImportOK) // si le fichier a été importer
                {
                    F02_ChargeMatMedSrv srv = new F02_ChargeMatMedSrv();
                    List<ChargeMatMed> liste = srv.RecupererChargeMatMed();
                    foreach (ChargeMatMed item in liste)
                    {
                        RHASrv rhaSr = new RHASrv();
                        // The record's RHS identifier is used to fetch the RHA, whose Numseqsej
                        // starts the output line.
                        RHA r = rhaSr.RecupererRHA(item.IdRHSCorresp);
                        string strDateDebut = "";
                        string strDateFin = "";
                        // DateTime.MinValue marks an absent date and becomes an empty field;
                        // otherwise the format is ddMMyyyy.
                        if (item.DateDebut != DateTime.MinValue) strDateDebut = item.DateDebut.ToString("ddMMyyyy");
                        if (item.DateFin != DateTime.MinValue) strDateFin = item.DateFin.ToString("ddMMyyyy");
                        // Five fields: Numseqsej, expense type, start, end, amount. For example
                        // sequence 12, type 3, no dates and amount 150 give "12;3;;;150".
                        writer.WriteLine(r.Numseqsej + ";" + item.TypeDepense + ";" + strDateDebut + ";" + strDateFin + ";" + item.Montant);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "GenererFichierSejMat");
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
            return strFichier;
        }
        /// <summary>
        /// Générer le fichier sejdat
        /// </summary>
        /// <param name="nomfichiersejdat"></param>
        /// <returns></returns>
        public string GenererFic3_SejDat(string nomfichiersejdat)
        {
            StreamWriter writer = null;
            try
            {
                writer = new StreamWriter(_repExport + nomfichiersejdat, false, Encoding.Default);
                // Gated by import position 3; the file is still created empty otherwise.
                if (_listeFicImp[3].ImportOK) // si le fichier a été importer
                {
                    F03_ChargeSpePharmaSrv srv = new F03_ChargeSpePharmaSrv();
                    List<ChargeSpePharma> liste = srv.RecupererTous();
                    foreach (ChargeSpePharma item in liste)
                    {
                        RHASrv rhaSrv = new RHASrv();
                        RHA rha = rhaSrv.RecupererRHA(item.IdRHSCorresp);
                        // No MinValue check on this date, unlike the other writers, so an unset
                        // date is written as its ddMMyyyy text rather than left empty.
                        string strDate = item.Date.ToString("ddMMyyyy");
                        // Seven fields: Numseqsej, Numseqrhs, expense type, date, amount, UCD/LPP
                        // code, flag.
                        writer.WriteLine(rha.Numseqsej + ";" + rha.Numseqrhs + ";" + item.TypeDepense + ";" + strDate + ";" + item.Montant + ";" + item.CodeUcdLpp + ";" + item.Flag);
                    }
                }

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "GenererFichierSejDat");
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
            // The returned path is rebuilt from the same folder and name used to open the writer.
            return _repExport + nomfichiersejdat;
        }
        /// <summary>
        /// Générer le fichier sejnodat
        /// </summary>
        /// <param name="nomfichiersejnodat"></param>
        /// <returns></returns>
        public string GenererFic4_SejNoDat(string nomfichiersejnodat)
        {
            StreamWriter writer = null;
            try
            {
                writer = new StreamWriter(_repExport + nomfichiersejnodat, false, Encoding.Default);
                // Gated by import position 4.
                if (_listeFicImp[4].ImportOK) // si le fichier a été importer
                {
                    F04_ChargeDispoMedSrv srv = new F04_ChargeDispoMedSrv();
                    List<ChargeDispoMed> liste = srv.RecupererTous();
                    foreach (ChargeDispoMed item in liste)
                    {
                        RHASrv rhaSrv = new RHASrv();
                        RHA rha = rhaSrv.RecupererRHA(item.IdRHSCorresp);
                        // Three fields per line: Numseqsej, expense type and amount, with no date.
                        writer.WriteLine(rha.Numseqsej + ";" + item.TypeDepense + ";" + item.Montant);
                    }
                }

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "GenererFichierSejNoDat");
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
            return _repExport + nomfichiersejnodat;
        }

        public string GenererFic7_SejHonOqn(string nomfichiersejHonOqn)
        {
            StreamWriter writer = null;
            try
            {
                writer = new StreamWriter(_repExport + nomfichiersejHonOqn, false, Encoding.Default);
                // Gated by import position 5; the same ChargeActLib service feeds GenererFic8, and
                // the Statut argument selects the oqn records here.
                if (_listeFicImp[5].ImportOK) // si le fichier a été importer
                {
                    F07_8_ChargeActLibSrv srv = new F07_8_ChargeActLibSrv();
                    List<ChargeActLib> liste = srv.RecupererTous(Statut.oqn);
                    foreach (ChargeActLib item in liste)
                    {
                        RHASrv rhaSrv = new RHASrv();
                        RHA rha = rhaSrv.RecupererRHA(item.IdRHSCorresp);
                        string strDate = "";
                        if (item.Date != DateTime.MinValue) strDate = item.Date.ToString("ddMMyyyy");
                        // Six fields: Numseqsej, Numseqrhs, date (empty when MinValue), fee type,
                        // amount, flag.
                        writer.WriteLine(rha.Numseqsej + ";" + rha.Numseqrhs + ";" + strDate + ";" + item.TypeHonoraire + ";" + item.Montant + ";" + item.Flag);
                    }
                }

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "GenererFichierSejHonOqn");
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
            return _repExport + nomfichiersejHonOqn;
        }
        public string GenererFic8_SejHonoDg(string nomfichiersejHonoDg)
        {
            StreamWriter writer = null;
            try
            {
                writer = new StreamWriter(_repExport + nomfichiersejHonoDg, false, Encoding.Default);
                // Gated by import position 6, reading the dgf records from the same service; the
                // line layout matches GenererFic7.
                if (_listeFicImp[6].ImportOK) // si le fichier a été importer
                {
                    F07_8_ChargeActLibSrv srv = new F07_8_ChargeActLibSrv();
                    List<ChargeActLib> liste = srv.RecupererTous(Statut.dgf);
                    foreach (ChargeActLib item in liste)
                    {
                        RHASrv rhaSrv = new RHASrv();
                        RHA rha = rhaSrv.RecupererRHA(item.IdRHSCorresp);
                        string strDate = "";
                        if (item.Date != DateTime.MinValue) strDate = item.Date.ToString("ddMMyyyy");
                        writer.WriteLine(rha.Numseqsej + ";" + rha.Numseqrhs + ";" + strDate + ";" + item.TypeHonoraire + ";" + item.Montant + ";" + item.Flag);
                    }
                }

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "GenererFichierSejHonoDg");
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
            return _repExport + nomfichiersejHonoDg;
        }

        public string GenererFic9_SejSiips(string nomfichiersejsiips)
        {
            StreamWriter writer = null;
            try
            {
                writer = new StreamWriter(_repExport + nomfichiersejsiips, false, Encoding.Default);
                // Gated by import position 7.
                if (_listeFicImp[7].ImportOK) // si le fichier a été importer
                {
                    F09_ConsoSIIPSSACSrv srv = new F09_ConsoSIIPSSACSrv();
                    List<ConsoSIIPSSAC> liste = srv.RecupererTous();
                    new RHSSrv();
                    // A single RHA service is reused for every record in this method, whereas the
                    // other writers create one per record.
                    RHASrv rhaSrv = new RHASrv();
                    foreach (ConsoSIIPSSAC item in liste)
                    {
                        RHA rha = rhaSrv.RecupererRHA(item.IdRhsCorresp);
                        string strDate = "";
                        if (item.Date != DateTime.MinValue) strDate = item.Date.ToString("ddMMyyyy");
                        // Eight fields: Numseqsej, Numseqrhs, SAC number, date (empty when
                        // MinValue), days present, then the base, technical and relational SIIPS
                        // points.
                        writer.WriteLine(rha.Numseqsej + ";" + rha.Numseqrhs + ";" + item.NumSACCorresp + ";" + strDate + ";" + item.JoursPresences + ";" + item.PointSIIPSBase + ";" + item.PointSIIPSTechnique + ";" + item.PointSIIPSRelationel);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "GenererFichierSejSiips");
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
            return _repExport + nomfichiersejsiips;
        }
        public string GenererFic10_SejUoMt(string nomfichiersejuomt)
        {
            StreamWriter writer = null;
            try
            {
                writer = new StreamWriter(_repExport + nomfichiersejuomt, false, Encoding.Default);
                // Gated by import position 8.
                if (_listeFicImp[8].ImportOK) // si le fichier a été importer
                {
                    F10_ConsoUOSAMTPSrv srv = new F10_ConsoUOSAMTPSrv();
                    List<ConsoUOSAMTP> liste = srv.RecupererTous();
                    foreach (ConsoUOSAMTP item in liste)
                    {
                        RHASrv rhaSrv = new RHASrv();
                        RHA rha = rhaSrv.RecupererRHA(item.IdRHSCorresp);
                        // Three fields: Numseqsej, number of UO consumed, SAMT number.
                        writer.WriteLine(rha.Numseqsej + ";" + item.NombreUOConso + ";" + item.NumeroSAMT);
                    }
                }

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "GenererFichierSejUoMt");
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
            return _repExport + nomfichiersejuomt;
        }
        public string GenererFic11_SejMin(string nomfichiersejmin)
        {
            StreamWriter writer = null;
            try
            {
                writer = new StreamWriter(_repExport + nomfichiersejmin, false, Encoding.Default);
                // Gated by import position 9.
                if (_listeFicImp[9].ImportOK) // si le fichier a été importer
                {
                    F11_ConsoMSAMTPMetierSrv srv = new F11_ConsoMSAMTPMetierSrv();
                    List<CONSOMSAMTPMetier> liste = srv.RecupererTous();
                    foreach (CONSOMSAMTPMetier item in liste)
                    {
                        RHASrv rhaSrv = new RHASrv();
                        RHA rha = rhaSrv.RecupererRHA(item.IdRHSCorresp);
                        string strDate = "";
                        if (item.Date != DateTime.MinValue) strDate = item.Date.ToString("ddMMyyyy");
                        // Twelve fields; the CdARR code is upper-cased before writing, so a null
                        // code throws and is wrapped like any other failure.
                        writer.WriteLine(rha.Numseqsej + ";" + rha.Numseqrhs + ";" + strDate + ";" + item.CodecdARR.ToUpper() + ";" + item.DureeActe + ";" + item.NumeroSAMTM + ";" + item.NumeroSAMTP + ";" + item.CodeAppareillage + ";" + item.CodeModulateurLieu + ";" + item.CodeModulateurPatient1 + ";" + item.CodeModulateurPatient2 + ";" + item.Flag);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "GenererFichierSejMin");
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
            return _repExport + nomfichiersejmin;
        }
        public string GenererFic12_SejRoulant(string nomfichiersejroulant)
        {
            StreamWriter writer = null;
            try
            {
                writer = new StreamWriter(_repExport + nomfichiersejroulant, false, Encoding.Default);
                // Gated by import position 10.
                if (_listeFicImp[10].ImportOK) // si le fichier a été importer
                {
                    F12_AppareilRoulantSrv srv = new F12_AppareilRoulantSrv();
                    List<AppareilRoulant> liste = srv.RecupererTous();
                    foreach (AppareilRoulant item in liste)
                    {
                        RHASrv rhaSrv = new RHASrv();
                        RHA rha = rhaSrv.RecupererRHA(item.IdRHSCorresp);
                        // One field per line, the Numseqsej alone, so a stay with several records
                        // appears on several lines.
                        writer.WriteLine(rha.Numseqsej);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "GenererFichierSejRoulant");
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
            return _repExport + nomfichiersejroulant;
        }

        public string GenererFic13_SejConf(string nomfichiersejconf)
        {
            StreamWriter writer = null;
            try
            {
                writer = new StreamWriter(_repExport + nomfichiersejconf, false, Encoding.Default);
                // Gated by import position 11.
                if (_listeFicImp[11].ImportOK) // si le fichier a été importer
                {
                    F13_ConsoProtheseSrv srv = new F13_ConsoProtheseSrv();
                    List<CONSOProthese> liste = srv.RecupererTous();
                    foreach (CONSOProthese item in liste)
                    {
                        RHASrv rhaSrv = new RHASrv();
                        RHA rha = rhaSrv.RecupererRHA(item.IdRHSCorresp);
                        // Two fields: Numseqsej and number of minutes.
                        writer.WriteLine(rha.Numseqsej + ";" + item.NombreMinute);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "GenererFichierSejConf");
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
            return _repExport + nomfichiersejconf;
        } 

        /// <summary>
        /// Générer le fichier FichierDateRHA
        /// </summary>
        /// <param name="nomfichierdaterha"></param>
        /// <returns></returns>
        public string GenererFichierDateRHA(string nomfichierdaterha)
        {
            StreamWriter writer = null;
            try
            {
                // Unlike the Fic writers, no import status is checked: one line is written for
                // every RHS returned by the RHS service.
                SaSrv saService = new SaSrv();
                writer = new StreamWriter(_repExport + nomfichierdaterha, false, Encoding.Default);
                RHSSrv rhsSrv = new RHSSrv();
                RHASrv rhaSrv = new RHASrv();
                List<RHS> listeRHS = rhsSrv.RecupererTousRHS();
                foreach (RHS rhs in listeRHS)
                {
                    string strDateDeb = "";
                    string strDateFin = "";
                    // First and last presence dates of the RHS are formatted without a MinValue
                    // check, so whatever the service returns is written as ddMMyyyy.
                    DateTime dmDateDebut = rhsSrv.RecupererPremiereDatePresenceRHS(rhs.Id);
                    DateTime dmDateFin = rhsSrv.RecupererDerniereDatePresenceRHS(rhs.Id);
                    strDateDeb = dmDateDebut.ToString("ddMMyyyy");
                    strDateFin = dmDateFin.ToString("ddMMyyyy");
                    // The SA number is looked up by the establishment's FINESS and the RHS's UM;
                    // the boolean argument is passed as false.
                    string numSa = saService.RecupererSAParUM(Etat.EtabEnCours.FINESS, rhs.NumUm, false).Numero;
                    // Only the first two characters of NumeroSemaine are parsed, so "05..." gives
                    // 5 and the leading zero is not written; a value shorter than two characters
                    // or non-numeric throws, which is wrapped below.
                    int numSemaine = Convert.ToInt32(rhs.NumeroSemaine.Substring(0, 2));
                    // Here the RHA is fetched by the RHS's own Id, the same key the other writers
                    // pass from their records' RHS field.
                    RHA rha = rhaSrv.RecupererRHA(rhs.Id);
                    // Six fields: Numseqsej, Numseqrhs, SA number, start date, end date, week
                    // number.
                    writer.WriteLine(rha.Numseqsej + ";" + rha.Numseqrhs + ";" + numSa + ";" + strDateDeb + ";" + strDateFin + ";" + numSemaine);
                }


            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "GenererFichierDateRHA");
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
            return _repExport + nomfichierdaterha;
        }

        /// <summary>
        /// Générer le fichier synthèse des erreurs
        /// </summary>
        /// <param name="nomfichierdaterha"></param>
        /// <returns></returns>
        public string GenererFichierErreur(string nomfichier)
        {
            // Nothing here is wrapped in AramisException, so failures from the services, the XML
            // write or the XSLT reach the caller unchanged.
            string cheminFichier = _repExport + nomfichier;
            String NomFichierHtml = cheminFichier + ".html";

            //Génèrer le dataset à partir des données du dictionnaire de données
            dsControle dsControleEnCours = new dsControle();
            // The dataset's file header is a placeholder FichierImport with id 0 and a fixed
            // title.
            dsControleEnCours.FichierEnControl = new FichierImport(0, "Synthèse d'erreur");

            ControlerSrv formControlService = new ControlerSrv();
            ErreurSrv erreurService = new ErreurSrv();
            foreach (FichierImport fi in _listeFicImp)
            {
                // Entries with Id 0 or below and failed imports are skipped, so only successfully
                // imported files get a report.
                if ((fi.Id > 0)&&(fi.ImportOK))
                {
                    Rapport rap = new Rapport();
                    rap.NumRapport = fi.Id.ToString();
                    rap.Description = fi.TitreFichier;
                    DataTable dt = new DataTable();
                    dt.Columns.Add("Code erreur");
                    dt.Columns.Add("Libellé");
                    dt.Columns.Add("Nombre");
                    dt.Columns.Add("Taux");
                    dt.Columns.Add("Bloquant");
                    // Each returned row is read by position: 0 error code, 1 label, 2 count, 3
                    // blocking flag.
                    List<List<object>> l = erreurService.RecupererListeErreurSynthese(fi.Id);

                    foreach (List<object> line in l)
                    {
                        DataRow dr = dt.NewRow();
                        dr[0] = Convert.ToString(line[0]);
                        dr[1] = Convert.ToString(line[1]);
                        dr[2] = Convert.ToInt32(line[2]);
                        // The rate is count over the file's line count, computed in decimal: 5
                        // errors on 200 lines give 0.025, printed as 2.500 followed by " %" with
                        // the current culture's decimal separator. A file with zero lines throws
                        // DivideByZeroException.
                        decimal d = Convert.ToDecimal(line[2]) / fi.NbLignes;
                        dr[3] = Convert.ToString(d * 100) + " %";
                        dr[4] = Convert.ToBoolean(line[3]);
                        dt.Rows.Add(dr);
                    }
                    rap.DonneesRapport = dt;

                    // The dataset is passed by ref, so the service may replace the instance; it is
                    // written out only after all reports are added.
                    formControlService.AjouterRapportDsControl(ref dsControleEnCours, rap);

                }
            }

            // The intermediate XML sits next to the target with ".html.xml" appended; for a name
            // "x" the files are "x.html.xml" and "x.html".
            dsControleEnCours.WriteXml(NomFichierHtml + ".xml");


            XslCompiledTransform myXslTrans = new XslCompiledTransform();
            // The stylesheet is loaded from the IHM folder under the application's startup path.
            myXslTrans.Load(Application.StartupPath + @"\IHM\SyntheseErreur.xslt");

            myXslTrans.Transform(NomFichierHtml + ".xml", NomFichierHtml);
            // The intermediate XML is deleted only after a successful transform; if the transform
            // throws, it stays in the export folder.
            if (File.Exists(NomFichierHtml + ".xml"))
                File.Delete(NomFichierHtml + ".xml");
            return NomFichierHtml;
        }

        /// <summary>
        /// Générer le fichier FichierVersion pmsi
        /// </summary>
        /// <param name="nomfichier"></param>
        /// <param name="edSignatureApp">Signature de l'application en cours</param>
        /// <returns></returns>
        public string GenererFichierVerPmsi(string nomfichier, string edSignatureApp)
        {
            StreamWriter writer = null;
            try
            {
                // Opening the writer truncates any previous version file, and the header line is
                // written before any value is computed.
                writer = new StreamWriter(_repExport + nomfichier, false, Encoding.Default);

                VerPMSISRV vpSrv = new VerPMSISRV();
                writer.WriteLine("periode;version;signature_logiciel;signature_archive;identifiant;parcours;nb_RHS_err_format;nb_RHS_hors_periode;nb_RHA_pb_unicite");
                string strLigne = string.Empty;
                // In test mode the period is "TEST" plus the year; otherwise it is "M" plus the
                // month and year as they print, for example month 3 gives "M3" followed by the
                // year, with no padding added here.
                if (Etat.EtabEnCours.PeriodeModeTest == true && Etat.EtabEnCours.PeriodeModeTest.HasValue)
                    strLigne = "TEST " + Etat.EtabEnCours.PeriodeAnnee + ";"+Application.ProductVersion+ ";" + edSignatureApp + ";" + vpSrv.ObtenirSignatureArchive() + ";";
                else
                    strLigne = "M" + Etat.EtabEnCours.PeriodeMois + " " + Etat.EtabEnCours.PeriodeAnnee + ";" + Application.ProductVersion + ";" + edSignatureApp + ";" + vpSrv.ObtenirSignatureArchive() + ";";

                // Identification code: 1 for the PMSI stay number, 2 for the PMSI admin number, 3
                // for every other value.
                if (Etat.EtabEnCours.IdentSej == TypeIdentSejour.NumSejourPMSI)
                    strLigne += ("1;");
                else if (Etat.EtabEnCours.IdentSej == TypeIdentSejour.NumAdminPMSI)
                    strLigne += ("2;");
                else 
                    strLigne += ("3;");
                // Parcours code: 1 when UM/SAC came from the patient file, 2 otherwise.
                if (vpSrv.ObtenirTypeUmSac() == VerPMSISRV.TypeImportUMSAC.FichierPatient)
                    strLigne += ("1;");
                else
                    strLigne += ("2;");
                // A count of -1 is written as an empty field, so the column count stays fixed; a
                // real count is fetched a second time for writing.
                if (vpSrv.ObtenirNbRhsErrFormat() == -1)
                    strLigne += (";");
                else
                    strLigne += (vpSrv.ObtenirNbRhsErrFormat() + ";");
                if (vpSrv.ObtenirNbRhsHorsPeriode() == -1)
                    strLigne += (";");
                else
                    strLigne += (vpSrv.ObtenirNbRhsHorsPeriode() + ";");
                
                SejourDoublonSrv sejSrv = new SejourDoublonSrv();
                // The last column is the number of duplicate RHS stays, with no trailing
                // separator, matching the nine header names.
                strLigne += (sejSrv.RecupererTousLesDoublonsRHS().Count.ToString());
                writer.WriteLine(strLigne);

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "GenererFichierSejDat");
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
            return _repExport + nomfichier;
        }
        #endregion

        #region utilitaires
        /// <summary>
        /// retourne md5 du strText
        /// </summary>
        /// <param name="strText"></param>
        /// <returns></returns>
        public string toMD5(string strText)
        {
            // The text is turned into bytes with Encoding.Default, so the digest depends on that
            // encoding and not only on the characters.
            byte[] buffer = Encoding.Default.GetBytes(strText);
            try
            {
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] array_octets = md5.ComputeHash(buffer);
                string chaine_md5 = "";
                foreach (byte b in array_octets)
                {
                    // Each byte becomes two uppercase hex digits, values below 16 getting a
                    // leading zero: 10 gives "0A", 171 gives "AB", so the 16-byte digest always
                    // yields 32 characters.
                    if (b < 16)
                        chaine_md5 += "0" + b.ToString("X");
                    else
                        chaine_md5 += b.ToString("X");
                }
                return chaine_md5;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

    }
}
