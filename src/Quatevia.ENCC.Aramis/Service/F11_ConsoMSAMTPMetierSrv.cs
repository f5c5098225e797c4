/*
 * Checks a semicolon-delimited file of acts line by line, keeps a CONSOMSAMTPMetier record for
 * each line with no blocking error, and saves those records only when the whole file is free of
 * blocking errors. ControleFichier loads the SA reference lists, checks each field, records errors
 * and warnings in _dsControl and adds to per-SA counters. It then runs whole-file checks and, if
 * the file is clean, calls Enregistrer and attaches three count and minute reports. Enregistrer
 * recreates the table through CreationTableCONSOMSAMTPMetier before inserting, and RecupererTous
 * reads rows back by column position through TransformeEnListConsomsamtpmetier. Once the try block
 * is entered, the control dataset is saved and the file step validated in the finally block, even
 * when the control stops on an exception.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Configuration;
using System.IO;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.Aramis.DOMAINE;
using System.Data.Sql;
using System.Data.SQLite;

#endregion

#region Entete fichier

/*
 * Role : Classe de traitement controle import fichier F11_ConsoMSAMTPMetier
*/

#endregion

namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// Relies on inherited members (_dsControl, _nomRepFichiers, Nbligne, the controle* checks,
    /// AjouterErreurDsControl and the save helpers), so ControleFichier both fills and returns the
    /// base class's control dataset.
    /// </summary>
    public class F11_ConsoMSAMTPMetierSrv : FichierEntreeSSRSrv
    {
        #region propriétés

        /// <summary>
        /// Propriété _lstCONSOMSAMTPMetier : liste d'objet
        /// </summary>
        private List<CONSOMSAMTPMetier> _lstCONSOMSAMTPMetier = new List<CONSOMSAMTPMetier>();
        /// <summary>
        /// Holds the records accepted by the latest ControleFichier call. Each call assigns a new
        /// list, so a reference taken before a call keeps the earlier run's content.
        /// </summary>
        public List<CONSOMSAMTPMetier> ListCONSOMSAMTPMetier
        {
            get { return this._lstCONSOMSAMTPMetier; }
        }

        #endregion

        #region ControlerFichier

        /// <summary>
        /// Methode ControlerFichier : controle le fichier F11_ConsoMSAMTPMetier et alimente la table CONSOMSAMTPMetier
        /// </summary>
        public dsControle ControleFichier(string nomfichier)
        {
            // Declared outside the try so the finally block can close the reader after an
            // exception.
            StreamReader sr = null;
            // Becomes true as soon as any line has a blocking error or the control is aborted. It
            // decides whether the table is written and is passed to EnregistrerDsControl.
            bool flagExisteErreursControleGlobal = false;
            // Each call starts a fresh control dataset, so errors from a previous file are not
            // carried over.
            _dsControl = new dsControle();

            _dsControl.FichierEnControl = new FichierImport(TypeFichier.F11, nomfichier);

            // Reset before reading so records from a previous call cannot mix with this file's
            // records.
            _lstCONSOMSAMTPMetier = new List<CONSOMSAMTPMetier>();

            // Name of the detail report file, built from the RAPPORT_CONSO_MIN setting plus
            // ".csv". If the setting is absent, C# concatenation of null yields just ".csv".
            string nomFichierControle = ConfigurationManager.AppSettings["RAPPORT_CONSO_MIN"] + ".csv";
            // Runs before the try block, so an exception here skips the finally block: no control
            // dataset is saved and the file step is not validated.
            this.VerifierFichierDetailErreurOuvert(this._nomRepFichiers + nomFichierControle);

            try
            {
                string strLignefichier = null;
                int NbLigneeEnCours = 0;
                bool flagExistErreurLigne = false;
                sr = new StreamReader(nomfichier);
                SaSrv sar = new SaSrv();
                CCAMSrv ccam = new CCAMSrv();
                CSARRSrv csarr = new CSARRSrv();
                CSARRCodeABCSrv csarrabc = new CSARRCodeABCSrv();
                CSARRModulateurSrv sarrmod = new CSARRModulateurSrv();
                CSARRCollectifSrv sarrcol = new CSARRCollectifSrv();
                RHSSrv rhssrv = new RHSSrv();
                List<SA> Plateautechnique = null;
                List<SA> Lstsamt = null;
                // SAMTM reference list. It is used to validate field 4, to seed the per-SA
                // counters and to find the labels for reports R011 and R012.
                List<SA> Metier = sar.RecupererSAParType(TypeSA.SAMTM);
                Plateautechnique = sar.RecupererSAParType(TypeSA.SAMTP);
                Lstsamt = sar.RecupererSAParType(TypeSA.SAMT_SSR);
                //variable creation de la sa finess-APP-936611 en lien avec le SAMT936611	Act-spé-SSR: Ateliers d'appareillage et de confection
                SA finessApp = new SA("936611", TypeSA.SAMT_SSR, "Act-spé-SSR: Ateliers d'appareillage et de confection", "", "");
                // finessApp is added to the plateau list once for every SAMT_SSR entry that has
                // the same number. It then passes the F11-C08 check, receives a minute counter and
                // appears in report R013 and in the F11-C09 check.
                if (Lstsamt.Count > 0)
                {
                    foreach (SA SAMT in Lstsamt)
                    {
                        if (SAMT.Numero == finessApp.Numero)
                            Plateautechnique.Add(finessApp);
                    }
                }
                // Numbers seen in the file that matched the reference lists, added even when the
                // line has other errors. The end-of-file checks F11-C07 and F11-C09 use them;
                // duplicates are harmless there.
                List<string> NumeroSAMtpPresents = new List<string>();
                List<string> NumeroSAMtmPresents = new List<string>();
                // Accepted act count per SAMTM number. Every reference number starts at 0, so
                // report R011 lists metier SAs that have no act.
                Dictionary<string, int> NumeroSAMtm = new Dictionary<string, int>();
                // Total accepted minutes per SAMTM number, seeded like the counts, feeding report
                // R012.
                Dictionary<string, int> NumeroSAMtmminute = new Dictionary<string, int>();
                // Total accepted minutes per plateau number, seeded from the plateau list
                // including finessApp when added, feeding report R013.
                Dictionary<string, int> NumeroSAMtpminute = new Dictionary<string, int>();
                // Minutes per stay and per day, keyed "identifier|short date". It is filled before
                // the error flag is known, so lines with other errors also count toward the
                // 480-minute check.
                Dictionary<string, int> IdentifiantSejournbhre = new Dictionary<string, int>();
                // The ContainsKey guards let duplicate numbers in the reference list pass without
                // the exception Dictionary.Add would raise.
                foreach (SA SAMTm in Metier)
                {
                    if (!NumeroSAMtm.ContainsKey(SAMTm.Numero))
                    {
                        NumeroSAMtm.Add(SAMTm.Numero, 0);
                    }
                    if (!NumeroSAMtmminute.ContainsKey(SAMTm.Numero))
                    {
                        NumeroSAMtmminute.Add(SAMTm.Numero, 0);
                    }
                }
                foreach (SA SAMTP in Plateautechnique)
                {
                    if (!NumeroSAMtpminute.ContainsKey(SAMTP.Numero))
                    {
                        NumeroSAMtpminute.Add(SAMTP.Numero, 0);
                    }
                }
                // Stay identifier of the previous line, used so that RecupererRHS runs only when
                // the identifier changes. An empty identifier fails CG006 before this comparison,
                // so the first valid identifier always triggers a lookup.
                string AncienSejour = "";
                List<RHS> lRhs = new List<RHS>();

                // Filled by reference by ControlerDatePresence. It is declared outside the loop,
                // so it keeps its last value, but it is copied into a record only right after that
                // call.
                string flagRHS = string.Empty;
                // Zero-based field positions. A complete line has ten fields, positions 0 to 9.
                int identsejour = 0, datepresence = 1, codearr = 2, duree = 3, sammt = 4, samtp = 5;
                int codeappareillage = 6, codemodulateurlieux = 7, codemodulateurPatient1 = 8, codemodulateurPatient2 = 9;
                // Nbligne and NbLigneeEnCours both count every line read, blank ones included. The
                // local value is the line number attached to errors; the base value is the total
                // passed to EnregistrerDsControl.
                base.Nbligne = 0;
                //lecture des lignes du fichier une a une
                while ((strLignefichier = sr.ReadLine()) != null)
                {

                    base.Nbligne++;
                    NbLigneeEnCours++;
                    // The error flag is per line; the global flag keeps the aggregate.
                    flagExistErreurLigne = false;

                    //découpage de chaque ligne en champ, en prenant le délimiteur en compte

                    string[] splitter = strLignefichier.Split(';');

                    // Can replace both the field array and the raw line by reference. It runs
                    // before the blank-line test, so that test and every later check see the
                    // transformed values.
                    Utils.TransformationParametre(ref splitter, ref strLignefichier);

                    //si la ligne est non vide
                    if (!string.IsNullOrEmpty(strLignefichier.Trim()))
                    {
                        // Created for each non-blank line but added to the list only at the end,
                        // when the line has no blocking error.
                        CONSOMSAMTPMetier EnreCONSOMSAMTPMetier = new CONSOMSAMTPMetier();

                        #region Controle C10 et C1

                        //Controle du délimiteur
                        if (!controledelimiteur(strLignefichier))
                        {
                            // A delimiter failure sets the line flag, which skips every field
                            // check below, so the line gets this single error.
                            this.AjouterErreurDsControl(ref _dsControl, "CG001", Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG001, strLignefichier, true, NbLigneeEnCours);
                            flagExistErreurLigne = true;

                        }
                        else if (splitter.Length <= codearr || ccam.VerifExist(splitter[codearr]) || csarr.VerifExist(splitter[codearr]))
                        {
                            //Controle du nombre de champ
                            if (!controleNombreChamp(strLignefichier, 10))
                            {
                                // The ten-field check is reached only when the line has at most
                                // two fields or its field 2 is a known CCAM or CSARR code. A line
                                // with an unknown code skips it and is reported later by F11-C01
                                // or F11-C02.
                                this.AjouterErreurDsControl(ref _dsControl, "CG002", Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG002, strLignefichier, true, NbLigneeEnCours);
                                flagExistErreurLigne = true;
                            }
                        }

                        // Field checks do not stop at the first failure. Each sets the flag and
                        // continues, so one line can collect several errors.
                        if (!flagExistErreurLigne)
                        {
                            // CG006: an empty stay identifier leaves IdentifiantSejour unset,
                            // which also skips the RHS date matching below.
                            if (!controlChampNonNull(splitter[identsejour]))
                            {
                                this.AjouterErreurDsControl(ref _dsControl, "CG006", Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG006, strLignefichier, true, NbLigneeEnCours);
                                flagExistErreurLigne = true;
                            }
                            else
                            {
                                // The comparison is case-insensitive because both sides are
                                // uppercased. The lookup uses the current establishment's IdentSej
                                // together with the uppercased identifier.
                                if (AncienSejour != splitter[identsejour].ToUpper())
                                {
                                    lRhs = rhssrv.RecupererRHS(Etat.EtabEnCours.IdentSej, splitter[identsejour].ToUpper());
                                    AncienSejour = splitter[identsejour].ToUpper();
                                }
                                // CG007: no RHS for the stay. AncienSejour is already updated, so
                                // following lines with the same identifier reuse the empty list
                                // and get the same error without a new lookup.
                                if (lRhs.Count <= 0)
                                {
                                    this.AjouterErreurDsControl(ref _dsControl, "CG007", Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG007, strLignefichier, true, NbLigneeEnCours);
                                    flagExistErreurLigne = true;
                                }
                                else
                                    EnreCONSOMSAMTPMetier.IdentifiantSejour = splitter[identsejour].ToUpper();
                            }


                            #region Date de presence

                            //Date de presence
                            if (!controlChampNonNull(splitter[datepresence]))
                            {
                                // F11-C10: empty presence date.
                                this.AjouterErreurDsControl(ref _dsControl, "F11-C10", Controle.LIB_F11_C10, strLignefichier, true, NbLigneeEnCours);
                                flagExistErreurLigne = true;
                            }
                            else if (!controlDate(splitter[datepresence]))
                            {
                                // CG003: the presence date is rejected by controlDate and is not
                                // converted, so Date stays at default(DateTime).
                                this.AjouterErreurDsControl(ref _dsControl, "CG003", Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG003, strLignefichier, true, NbLigneeEnCours);
                                flagExistErreurLigne = true;
                            }
                            else
                            {
                                // Characters 0–1, 2–3 and 4–7 are joined as day/month/year with
                                // slashes, so an eight-digit ddmmyyyy value becomes dd/mm/yyyy.
                                // Convert.ToDateTime parses with the current culture, so the
                                // result depends on that culture reading the day first.
                                EnreCONSOMSAMTPMetier.Date = System.Convert.ToDateTime(splitter[datepresence].Substring(0, 2) + "/" + splitter[datepresence].Substring(2, 2) + "/" + splitter[datepresence].Substring(4, 4)); 
                                // The date is matched to an RHS only when the stay was found.
                                // ControlerDatePresence returns the matching RHS id, may set the
                                // line error flag by reference and sets flagRHS.
                                if (controlChampNonNull(EnreCONSOMSAMTPMetier.IdentifiantSejour))
                                {
                                    
                                    EnreCONSOMSAMTPMetier.IdRHSCorresp = ControlerDatePresence(lRhs, EnreCONSOMSAMTPMetier.Date, strLignefichier, NbLigneeEnCours, ref flagExistErreurLigne, ref flagRHS);
                                    EnreCONSOMSAMTPMetier.Flag = flagRHS;
                                }
                            }
                            #endregion

                            #region Code CdARR

                            //Code CdARR
                            if (!controlChampNonNull(splitter[codearr]))
                            {
                                // F11-C01: empty activity code.
                                this.AjouterErreurDsControl(ref _dsControl, "F11-C01", Controle.LIB_F11_C01, strLignefichier, true, NbLigneeEnCours);
                                flagExistErreurLigne = true;
                            }
                            else
                            {
                                // The code is stored before it is validated. An unknown code still
                                // marks the line as an error, so the record is never kept.
                                EnreCONSOMSAMTPMetier.CodecdARR = splitter[codearr];
                               
                                // F11-C02: the code must exist in at least one of the two
                                // reference lists, CCAM or CSARR.
                                if ((!ccam.VerifExist(EnreCONSOMSAMTPMetier.CodecdARR)) && (!csarr.VerifExist(EnreCONSOMSAMTPMetier.CodecdARR)))
                                {
                                    this.AjouterErreurDsControl(ref _dsControl, "F11-C02", Controle.LIB_F11_C02, strLignefichier, true, NbLigneeEnCours);
                                    flagExistErreurLigne = true;
                                }
                            }
                            #endregion

                            #region Durée CdARR

                            // Duration checks run only when field 3 exists. Otherwise DureeActe
                            // stays 0 and nothing is added to the stay/day totals.
                            if (splitter.Length > duree)
                            {
                                //Durée CdARR
                                if (!controlChampNonNull(splitter[duree]))
                                {
                                    // F11-C03: empty duration.
                                    this.AjouterErreurDsControl(ref _dsControl, "F11-C03", Controle.LIB_F11_C03, strLignefichier, true, NbLigneeEnCours);
                                    flagExistErreurLigne = true;
                                }
                                else
                                {
                                    int nombreminute = 0;
                                    string Dernier2chifsamtm = string.Empty;
                                    // Takes the last two characters of the SAMTM field only when
                                    // it has more than four characters. A seven-character value
                                    // ending in "99" yields "99"; a four-character value yields an
                                    // empty string.
                                    if (splitter.Length > sammt && splitter[sammt] != string.Empty)
                                        if (splitter[sammt].Length > 4)
                                            Dernier2chifsamtm = splitter[sammt].Substring(splitter[sammt].Length - 2, 2);

                                    // Accepts an integer above 0, or exactly 0 when the SAMTM
                                    // field ends in "99". Under this rule "0" with a "...99" field
                                    // passes, "0" with any other field fails, and "-5" or "abc"
                                    // fail with F11-C04.
                                    if ((Int32.TryParse((splitter[duree]), out nombreminute)) && (nombreminute > 0) 
                                        || (Int32.TryParse((splitter[duree]), out nombreminute)) && (nombreminute == 0) && Dernier2chifsamtm == "99")
                                    {
                                        EnreCONSOMSAMTPMetier.DureeActe = nombreminute;

                                        // Totals are kept only when a date was parsed, since
                                        // default(DateTime) marks a missing or invalid date. For
                                        // example, acts of 300 and 200 minutes on the same stay
                                        // and day total 500, which later raises F11-C13.
                                        if (EnreCONSOMSAMTPMetier.Date != default(DateTime))
                                        {
                                            string IdentifiantSejour_Date = EnreCONSOMSAMTPMetier.IdentifiantSejour + "|" + EnreCONSOMSAMTPMetier.Date.ToShortDateString();
                                            if (IdentifiantSejournbhre.ContainsKey(IdentifiantSejour_Date))
                                                IdentifiantSejournbhre[IdentifiantSejour_Date] = IdentifiantSejournbhre[IdentifiantSejour_Date] + EnreCONSOMSAMTPMetier.DureeActe;
                                            else
                                                IdentifiantSejournbhre.Add(IdentifiantSejour_Date, EnreCONSOMSAMTPMetier.DureeActe);
                                        }
                                    }
                                    else
                                    {
                                        this.AjouterErreurDsControl(ref _dsControl, "F11-C04", Controle.LIB_F11_C04, strLignefichier, true, NbLigneeEnCours);
                                        flagExistErreurLigne = true;
                                    }
                                }
                                // F11-C24 is a warning passed with false and does not set the line
                                // flag. It applies when the code is not in the collective list and
                                // the duration parses below 10, including 0. A negative duration
                                // therefore gets both F11-C04 and this warning.
                                int durreactecsarr = 0;
                                if (splitter[codearr] != null)
                                {
                                    if (!sarrcol.VerifExist(splitter[codearr]))
                                    {
                                        if (Int32.TryParse((splitter[duree]), out durreactecsarr))
                                        {
                                            if (durreactecsarr < 10)
                                                this.AjouterErreurDsControl(ref _dsControl, "F11-C24", Controle.LIB_F11_C24, strLignefichier, false, NbLigneeEnCours);
                                        }
                                    }
                                }
                            }
                            #endregion

                            if (splitter.Length > sammt)
                            {
                                //Code SAMT metier
                                if (!controlChampNonNull(splitter[sammt]))
                                {
                                    // F11-C05: empty SAMTM number, checked only when field 4
                                    // exists.
                                    this.AjouterErreurDsControl(ref _dsControl, "F11-C05", Controle.LIB_F11_C05, strLignefichier, true, NbLigneeEnCours);
                                    flagExistErreurLigne = true;
                                }
                                else
                                {
                                    // Linear search over the SAMTM list with an exact,
                                    // case-sensitive match.
                                    bool SAMTExist = false;
                                    foreach (SA sammtvalide in Metier)
                                    {
                                        if (sammtvalide.Numero == splitter[sammt])
                                        {
                                            SAMTExist = true;
                                        }
                                    }
                                    if (SAMTExist == false)
                                    {
                                        // F11-C06: the SAMTM number is not in the reference list.
                                        this.AjouterErreurDsControl(ref _dsControl, "F11-C06", Controle.LIB_F11_C06, strLignefichier, true, NbLigneeEnCours);
                                        flagExistErreurLigne = true;
                                    }
                                    else
                                    {
                                        // Recorded as present even if the line has other errors,
                                        // so F11-C07 reflects numbers that appear in the file, not
                                        // only those on accepted lines.
                                        NumeroSAMtmPresents.Add(splitter[sammt]);
                                        EnreCONSOMSAMTPMetier.NumeroSAMTM = splitter[sammt];
                                    }
                                }
                            }

                            // The appliance and modulator checks run only on lines with exactly
                            // ten fields. Shorter lines keep those four properties at their
                            // defaults.
                            if (splitter.Length == 10)
                            {
                                //Code appareillage
                                if (csarrabc.VerifExist(splitter[codearr]))
                                {
                                    // Uppercased in place, so the checks and the stored value use
                                    // the uppercase form. This happens only for codes in the ABC
                                    // list; otherwise the value keeps its original case.
                                    splitter[codeappareillage] = splitter[codeappareillage].ToUpper();
                                    // Allowed values are A, B, C, AB, AC, BC and ABC, with letters
                                    // only in alphabetical order, so "CA" fails F11-C20.
                                    if (splitter[codeappareillage] != "A" && splitter[codeappareillage] != "B" && splitter[codeappareillage] != "C"
                                        && splitter[codeappareillage] != "AC" && splitter[codeappareillage] != "AB" && splitter[codeappareillage] != "BC"
                                        && splitter[codeappareillage] != "ABC")
                                    {
                                        this.AjouterErreurDsControl(ref _dsControl, "F11-C20", Controle.LIB_F11_C20, strLignefichier, true, NbLigneeEnCours);
                                        flagExistErreurLigne = true;
                                    }
                                }
                                // F11-C21 is a non-blocking warning: an appliance code was given
                                // for an activity code that is not in the ABC list.
                                if (!csarrabc.VerifExist(splitter[codearr]) && splitter[codeappareillage] != string.Empty)
                                    this.AjouterErreurDsControl(ref _dsControl, "F11-C21", Controle.LIB_F11_C21, strLignefichier, false, NbLigneeEnCours);

                                //Code modulateur lieux
                                splitter[codemodulateurlieux] = splitter[codemodulateurlieux].ToUpper();
                                // The location modulator may be empty or one of eight listed
                                // values; anything else raises F11-C18.
                                if (splitter[codemodulateurlieux] != string.Empty && splitter[codemodulateurlieux] != "ZV" && splitter[codemodulateurlieux] != "ME" && splitter[codemodulateurlieux] != "QM"
                                    && splitter[codemodulateurlieux] != "TF" && splitter[codemodulateurlieux] != "RW" && splitter[codemodulateurlieux] != "HW" && splitter[codemodulateurlieux] != "LJ" && splitter[codemodulateurlieux] != "XH")
                                {
                                    this.AjouterErreurDsControl(ref _dsControl, "F11-C18", Controle.LIB_F11_C18, strLignefichier, true, NbLigneeEnCours);
                                    flagExistErreurLigne = true;
                                }

                                //Code modulateur du patient 1
                                splitter[codemodulateurPatient1] = splitter[codemodulateurPatient1].ToUpper();
                                // Patient modulators may be empty, BN or EZ. Each field that
                                // breaks this rule raises its own F11-C19, so one line can get
                                // two.
                                if (splitter[codemodulateurPatient1] != string.Empty && splitter[codemodulateurPatient1] != "BN" && splitter[codemodulateurPatient1] != "EZ")
                                {
                                    this.AjouterErreurDsControl(ref _dsControl, "F11-C19", Controle.LIB_F11_C19, strLignefichier, true, NbLigneeEnCours);
                                    flagExistErreurLigne = true;
                                }

                                //Code modulateur du patient 2
                                splitter[codemodulateurPatient2] = splitter[codemodulateurPatient2].ToUpper();
                                if (splitter[codemodulateurPatient2] != string.Empty && splitter[codemodulateurPatient2] != "BN" && splitter[codemodulateurPatient2] != "EZ")
                                {
                                    this.AjouterErreurDsControl(ref _dsControl, "F11-C19", Controle.LIB_F11_C19, strLignefichier, true, NbLigneeEnCours);
                                    flagExistErreurLigne = true;
                                }

                                // F11-C22: the two patient modulators hold the same value. Two
                                // empty fields are allowed.
                                if ((splitter[codemodulateurPatient1] == "BN" && splitter[codemodulateurPatient2] == "BN")
                                    || (splitter[codemodulateurPatient1] == "EZ" && splitter[codemodulateurPatient2] == "EZ"))
                                {
                                    this.AjouterErreurDsControl(ref _dsControl, "F11-C22", Controle.LIB_F11_C22, strLignefichier, true, NbLigneeEnCours);
                                    flagExistErreurLigne = true;
                                }

                                //Controle demande par l'quatevia d'après tableau C09
                                if (splitter[codemodulateurlieux] != string.Empty && !sarrmod.ControlerCodeSARRCodeModulateur(splitter[codearr], splitter[codemodulateurlieux]))
                                {
                                    // Each non-empty modulator is checked against the activity
                                    // code separately, so one line can carry up to three F11-C23
                                    // errors.
                                    this.AjouterErreurDsControl(ref _dsControl, "F11-C23", Controle.LIB_F11_C23, strLignefichier, true, NbLigneeEnCours);
                                    flagExistErreurLigne = true;
                                }
                                if (splitter[codemodulateurPatient1] != string.Empty && !sarrmod.ControlerCodeSARRCodeModulateur(splitter[codearr], splitter[codemodulateurPatient1]))
                                {
                                    this.AjouterErreurDsControl(ref _dsControl, "F11-C23", Controle.LIB_F11_C23, strLignefichier, true, NbLigneeEnCours);
                                    flagExistErreurLigne = true;
                                }
                                if (splitter[codemodulateurPatient2] != string.Empty && !sarrmod.ControlerCodeSARRCodeModulateur(splitter[codearr], splitter[codemodulateurPatient2]))
                                {
                                    this.AjouterErreurDsControl(ref _dsControl, "F11-C23", Controle.LIB_F11_C23, strLignefichier, true, NbLigneeEnCours);
                                    flagExistErreurLigne = true;
                                }

                                // Values are stored after uppercasing, except the appliance code
                                // in the non-ABC case noted above.
                                EnreCONSOMSAMTPMetier.CodeAppareillage = splitter[codeappareillage];
                                EnreCONSOMSAMTPMetier.CodeModulateurLieu = splitter[codemodulateurlieux];
                                EnreCONSOMSAMTPMetier.CodeModulateurPatient1 = splitter[codemodulateurPatient1];
                                EnreCONSOMSAMTPMetier.CodeModulateurPatient2 = splitter[codemodulateurPatient2];
                            }

                            //Code SAMT platau
                            if (splitter.Length > samtp && controlChampNonNull(splitter[samtp]))
                            {
                                // The plateau number is optional: an empty field or a missing
                                // column raises no error and leaves NumeroSAMTP null.
                                bool SAMTpExist = false;
                                foreach (SA sammtvalide in Plateautechnique)
                                {
                                    if (sammtvalide.Numero == splitter[samtp])
                                    {
                                        SAMTpExist = true;
                                    }
                                }
                                if (SAMTpExist == false)
                                {
                                    // F11-C08: the plateau number is not in the plateau list,
                                    // which includes finessApp when it was added.
                                    this.AjouterErreurDsControl(ref _dsControl, "F11-C08", Controle.LIB_F11_C08, strLignefichier, true, NbLigneeEnCours);
                                    flagExistErreurLigne = true;
                                }
                                else
                                {
                                    EnreCONSOMSAMTPMetier.NumeroSAMTP = splitter[samtp];
                                    NumeroSAMtpPresents.Add(EnreCONSOMSAMTPMetier.NumeroSAMTP);
                                }
                            }



                            // Only lines with no blocking error are kept and counted. The
                            // dictionary indexers expect NumeroSAMTM to be one of the keys seeded
                            // from Metier, which a value that passed F11-C06 is.
                            if (!flagExistErreurLigne)
                            {
                                _lstCONSOMSAMTPMetier.Add(EnreCONSOMSAMTPMetier);
                                NumeroSAMtm[EnreCONSOMSAMTPMetier.NumeroSAMTM] = NumeroSAMtm[EnreCONSOMSAMTPMetier.NumeroSAMTM] + 1;
                                NumeroSAMtmminute[EnreCONSOMSAMTPMetier.NumeroSAMTM] = NumeroSAMtmminute[EnreCONSOMSAMTPMetier.NumeroSAMTM] + EnreCONSOMSAMTPMetier.DureeActe;
                                // Plateau minutes are added only when a plateau number was given.
                                // Its key exists because the number was validated against the same
                                // list used to seed the dictionary.
                                if (EnreCONSOMSAMTPMetier.NumeroSAMTP != null)
                                    NumeroSAMtpminute[EnreCONSOMSAMTPMetier.NumeroSAMTP] = NumeroSAMtpminute[EnreCONSOMSAMTPMetier.NumeroSAMTP] + EnreCONSOMSAMTPMetier.DureeActe;
                            }
                        }

                        #endregion

                        // One failing line is enough to block saving and reporting for the whole
                        // file.
                        flagExisteErreursControleGlobal = flagExisteErreursControleGlobal || flagExistErreurLigne;
                    }
                } // fin while

                // File-level messages get negative numbers -1, -2 and so on, which cannot collide
                // with real line numbers. The counter restarts at 0 before each of the three
                // checks.
                int CompteurControleGlobal = 0;
                foreach (SA Metierlst in Metier)
                {
                    bool SAMTmExiste = false;
                    foreach (string Numerofichier in NumeroSAMtmPresents)
                    {
                        if (Numerofichier == Metierlst.Numero)
                        {
                            SAMTmExiste = true;
                        }
                    }
                    if (SAMTmExiste == false)
                    {
                        CompteurControleGlobal--;
                        // F11-C07 is a warning for each reference metier SA that never appears in
                        // the file.
                        this.AjouterErreurDsControl(ref _dsControl, "F11-C07", Controle.LIB_F11_C07, Metierlst.Numero, false, CompteurControleGlobal);
                    }
                }

                CompteurControleGlobal = 0;
                foreach (SA SAMTPlat in Plateautechnique)
                {
                    bool SAMTPExiste = false;
                    foreach (string Numerofichier in NumeroSAMtpPresents)
                    {
                        if (Numerofichier == SAMTPlat.Numero)
                        {
                            SAMTPExiste = true;
                        }
                    }
                    if (SAMTPExiste == false)
                    {
                        CompteurControleGlobal--;
                        // F11-C09 is a warning for each plateau SA, finessApp included, that never
                        // appears in the file.
                        this.AjouterErreurDsControl(ref _dsControl, "F11-C09", Controle.LIB_F11_C09, SAMTPlat.Numero, false, CompteurControleGlobal);
                    }
                }
                CompteurControleGlobal = 0;
                foreach (string Sejour_object in IdentifiantSejournbhre.Keys)
                {
                    // The limit is strictly above 480 minutes per stay and day: 480 passes and 481
                    // is reported. The key is split on '|' to rebuild the stay and date in the
                    // message.
                    if (IdentifiantSejournbhre[Sejour_object] > 480)
                    {
                        CompteurControleGlobal--;
                        string[] Stringsplit = Sejour_object.Split('|');
                        this.AjouterErreurDsControl(ref _dsControl, "F11-C13", Controle.LIB_F11_C13, "Identifiant séjour : "+Stringsplit[0] + " - Date : " +Stringsplit[1], false, CompteurControleGlobal);
                    }
                }

                // Warnings do not set any flag, so a file with only warnings is still saved and
                // reported.
                if (!flagExisteErreursControleGlobal)
                {
                    this.Enregistrer(_lstCONSOMSAMTPMetier);
                    Rapport rap = new Rapport();
                    rap.NumRapport = "R011";
                    rap.Description = "Nombre total d'acte par SA métier";
                    System.Data.DataTable DTRapport = new System.Data.DataTable();
                    DTRapport.Columns.Add("SA métier");
                    DTRapport.Columns.Add("Libellé SA");
                    DTRapport.Columns.Add("nombre d'acte");
                    // R011 has one row per reference metier number, zero counts included. The
                    // label comes from a linear scan in which the last match wins.
                    foreach (string Code in NumeroSAMtm.Keys)
                    {
                        string LIBELLE = "";
                        foreach (SA sammtvalide in Metier)
                        {
                            if (sammtvalide.Numero == Code)
                            {
                                LIBELLE = sammtvalide.Nom;
                            }
                        }
                        DTRapport.Rows.Add(Code, LIBELLE, NumeroSAMtm[Code]);
                    }
                    rap.DonneesRapport = DTRapport;
                    this.AjouterRapportDsControl(ref _dsControl, rap);

                    Rapport rap2 = new Rapport();
                    rap2.NumRapport = "R012";
                    rap2.Description = "Nombre total de minutes par SAMT métiers";
                    System.Data.DataTable DTRapport2 = new System.Data.DataTable();
                    DTRapport2.Columns.Add("SAMT métier");
                    DTRapport2.Columns.Add("Libellé SAMT");
                    DTRapport2.Columns.Add("nombre de minutes");
                    // R012 follows the same layout as R011, using accepted minutes instead of act
                    // counts.
                    foreach (string Code in NumeroSAMtmminute.Keys)
                    {
                        string LIBELLE = "";
                        foreach (SA sammtvalide in Metier)
                        {
                            if (sammtvalide.Numero == Code)
                            {
                                LIBELLE = sammtvalide.Nom;
                            }
                        }
                        DTRapport2.Rows.Add(Code, LIBELLE, NumeroSAMtmminute[Code]);
                    }
                    rap2.DonneesRapport = DTRapport2;
                    this.AjouterRapportDsControl(ref _dsControl, rap2);

                    Rapport rap3 = new Rapport();
                    rap3.NumRapport = "R013";
                    rap3.Description = "Nombre total de minutes par SAMT plateaux SSR";
                    System.Data.DataTable DTRapport3 = new System.Data.DataTable();
                    DTRapport3.Columns.Add("SAMT plateaux SSR");
                    DTRapport3.Columns.Add("Libellé SAMT");
                    DTRapport3.Columns.Add("nombre de minutes");
                    // R013 lists accepted minutes per plateau SA, with labels looked up in the
                    // plateau list.
                    foreach (string Code in NumeroSAMtpminute.Keys)
                    {
                        string LIBELLE = "";
                        foreach (SA sammtvalide in Plateautechnique)
                        {
                            if (sammtvalide.Numero == Code)
                            {
                                LIBELLE = sammtvalide.Nom;
                            }
                        }
                        DTRapport3.Rows.Add(Code, LIBELLE, NumeroSAMtpminute[Code]);
                    }
                    rap3.DonneesRapport = DTRapport3;
                    this.AjouterRapportDsControl(ref _dsControl, rap3);
                }

            }
            catch (ControlerSrv.AnnulationImportException)
            {
                // A cancelled import is recorded as a failure but not rethrown, so the method
                // still returns the dataset once the finally block has run.
                flagExisteErreursControleGlobal = true;
            }
            catch (System.Exception ex)
            {
                // Any other exception marks the failure, runs the finally block, then propagates
                // wrapped in AramisException.
                flagExisteErreursControleGlobal = true;
                throw new AramisException(ex, "ControleFichier");
            }
            finally
            {
                // Runs on success, cancellation and error, saving the dataset with the global flag
                // and the total line count.
                this.EnregistrerDsControl(_dsControl, flagExisteErreursControleGlobal, base.Nbligne, nomFichierControle);

                if (sr != null) sr.Close();

                //Maj état
                ValiderEtapFichier();
            }

            return _dsControl;
        }
        #endregion

        #region TABLE CONSOMSAMTPMetier

        /// <summary>
        /// Methode Enregistrer : enregistre la liste des objets dans la table CONSOMSAMTPMetier
        /// </summary>
        public void Enregistrer(List<CONSOMSAMTPMetier> lstCONSOMSAMTPMetier)
        {
            try
            {

                // The table is dropped and recreated before insertion, so each call replaces all
                // earlier rows.
                this.CreationTableCONSOMSAMTPMetier();

                List<Format> lstFormat = new List<Format>();

                foreach (CONSOMSAMTPMetier o in lstCONSOMSAMTPMetier)
                {

                    Format frmt = new Format();
                    // Each record becomes one Format with twelve named fields, each with its
                    // DbType. The Id read back by TransformeEnListConsomsamtpmetier is not among
                    // them.
                    frmt.ChampFormat.Add(new ChampFormat("IdentifiantSejour", 0, 0, System.Data.DbType.String, o.IdentifiantSejour));
                    frmt.ChampFormat.Add(new ChampFormat("Date", 0, 0, System.Data.DbType.DateTime, o.Date));
                    frmt.ChampFormat.Add(new ChampFormat("CodeCdArr", 0, 0, System.Data.DbType.String, o.CodecdARR));
                    frmt.ChampFormat.Add(new ChampFormat("DureeActe", 0, 0, System.Data.DbType.Int32, o.DureeActe));
                    frmt.ChampFormat.Add(new ChampFormat("numerosamtm", 0, 0, System.Data.DbType.String, o.NumeroSAMTM));
                    frmt.ChampFormat.Add(new ChampFormat("numerosamtp", 0, 0, System.Data.DbType.String, o.NumeroSAMTP));
                    frmt.ChampFormat.Add(new ChampFormat("codeapp", 0, 0, System.Data.DbType.String, o.CodeAppareillage));
                    frmt.ChampFormat.Add(new ChampFormat("codemodlieu", 0, 0, System.Data.DbType.String, o.CodeModulateurLieu));
                    frmt.ChampFormat.Add(new ChampFormat("codemodpat1", 0, 0, System.Data.DbType.String, o.CodeModulateurPatient1));
                    frmt.ChampFormat.Add(new ChampFormat("codemodpat2", 0, 0, System.Data.DbType.String, o.CodeModulateurPatient2));
                    frmt.ChampFormat.Add(new ChampFormat("IdRhs", 0, 0, System.Data.DbType.Int32, o.IdRHSCorresp));
                    frmt.ChampFormat.Add(new ChampFormat("Flag", 0, 0, System.Data.DbType.String, o.Flag));

                    lstFormat.Add(frmt);
                }
                // A false return becomes a plain Exception. The catch block below then wraps it in
                // AramisException like any other failure.
                if (!Etat.BaseEtab.Insertion(RequeteSSR.INSERTION_CONSOSAMTPMETIER, lstFormat))
                {
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, RequeteSSR.INSERTION_CONSOSAMTPMETIER));
                }
            }

            catch (Exception ex)
            {
                throw new AramisException(ex, "Enregistrer");
            }
        }

        /// <summary>
        /// Methode CreationTableCONSOMSAMTPMetier : crée la table CONSOMSAMTPMetier dans Aramis.db
        /// </summary>
        private void CreationTableCONSOMSAMTPMetier()
        {
            try
            {
                // Dropping the table first lets the creation statement run on a database where the
                // table already exists.
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CONSOSAMTPMETIER))
                    Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CONSOSAMTPMETIER));

                if (!Etat.BaseEtab.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_CONSOSAMTPMETIER))
                {
                    throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteSSR.TABLE_CONSOSAMTPMETIER));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "CreationTableCONSOMSAMTPMetier");
            }
        }
        /// <summary>
        /// Methode RecupererTous : retourne la liste des objets Consomsamtpmetier avec les order by
        /// </summary>
        public List<CONSOMSAMTPMetier> RecupererTous()
        {
            List<CONSOMSAMTPMetier> ret = null;
            try
            {
                // A missing table yields an empty list rather than null, so callers can iterate
                // without checking.
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CONSOSAMTPMETIER))
                    ret = TransformeEnListConsomsamtpmetier(Etat.BaseEtab.Selection(RequeteSSR.SELECT_CONSOSAMTPMETIER));
                else
                    ret = new List<CONSOMSAMTPMetier>();
                return ret;
            }
            catch (Exception ex)
            {
                throw new Quatevia.ENCC.AramisBase.Common.AramisException(ex, "RecupererTous");
            }
        }
        /// <summary>
        /// Methode TransformeEnListConsomsamtpmetier : transforme une liste d'objects en liste d'objet
        /// </summary>
        private List<CONSOMSAMTPMetier> TransformeEnListConsomsamtpmetier(List<List<object>> list)
        {
            // Cells are mapped by position: 0 is the Id, then 1 to 12 follow the same order as the
            // fields in Enregistrer. The select must return at least thirteen columns in that
            // order.
            List<CONSOMSAMTPMetier> lstConsomsamtpmetier = new List<CONSOMSAMTPMetier>();
            CONSOMSAMTPMetier objet = null;
            try
            {
                foreach (List<object> l in list)
                {
                    // Convert.ToString turns a null cell into an empty string, so a record saved
                    // with a null NumeroSAMTP can come back as "". Convert.ToInt32 turns a null
                    // cell into 0.
                    objet = new CONSOMSAMTPMetier();
                    //IdConso
                    objet.Id = Convert.ToInt32(l[0]);
                    //IdentifiantSejour
                    objet.IdentifiantSejour = Convert.ToString(l[1]);
                    //Date
                    objet.Date = Convert.ToDateTime(l[2]);
                    //CodecdARR
                    objet.CodecdARR = Convert.ToString(l[3]);
                    //DureeActe
                    objet.DureeActe = Convert.ToInt32(l[4]);
                    //NumeroSAMTM
                    objet.NumeroSAMTM = Convert.ToString(l[5]);
                    //NumeroSAMTP
                    objet.NumeroSAMTP = Convert.ToString(l[6]);
                    //CodeAppareillage
                    objet.CodeAppareillage = Convert.ToString(l[7]);
                    //CodeModulateurLieu
                    objet.CodeModulateurLieu = Convert.ToString(l[8]);
                    //CodeModulateurPatient1
                    objet.CodeModulateurPatient1 = Convert.ToString(l[9]);
                    //CodeModulateurPatient2
                    objet.CodeModulateurPatient2 = Convert.ToString(l[10]);
                    //IdRHSCorresp
                    objet.IdRHSCorresp = Convert.ToInt32(l[11]);
                    //Flag
                    objet.Flag = Convert.ToString(l[12]);
                    lstConsomsamtpmetier.Add(objet);
                }
                // Rows are returned in the order the selection gives them.
                return lstConsomsamtpmetier;
            }
            catch (Exception ex)
            {
                // Any conversion failure aborts the whole read and is rethrown wrapped in
                // AramisException; no partial list is returned.
                throw new Quatevia.ENCC.AramisBase.Common.AramisException(ex, "TransformeEnListConsomsamtpmetier");
            }
        }
        #endregion

    }
}
