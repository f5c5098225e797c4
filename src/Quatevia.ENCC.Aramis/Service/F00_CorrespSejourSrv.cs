using System;
using System.Collections.Generic;
using System.IO;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.Common;

namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// Objet de gestion des fichiers entrée SSR de correspondance des séjours
    /// </summary>
    public class F00_CorrespSejourSrv : FichierEntreeSSRSrv
    {
        /// <summary>
        /// contrôle du fichier .F00
        /// </summary>
        /// <param name="nomfichier"></param>
        /// <returns></returns>
        public dsControle ControleFichierIdentificationSejour(string nomfichier)
        {
            // Controls the F0 file and fills CORRESP_SEJOUR; any blocking error found by the end
            // of the control drops that table again, so it only remains after a valid delivery.
            StreamReader strfic = null;
            bool boolControleErreur = false;
            bool boolControleAnnulationImport = false;
            int intNumLigne = 0;
            _dsControl = new dsControle();
            _dsControl.FichierEnControl = new FichierImport(_idfichier, nomfichier);
            RHSSrv rhsSrv = new RHSSrv();

            try
            {
                // Ouverture du fichier
                strfic = new StreamReader(nomfichier);
                string strLigneEnCours = null;

                // Drop then recreate so rows from an earlier run never mix with this file.
                if (Etat.BaseEtab.VerificationTableExist(Requete.TABLE_CORRESP_SEJOUR))
                {
                    if (!Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, Requete.TABLE_CORRESP_SEJOUR)))
                    {
                        throw new Exception("Problème suppression table CORRESP_SEJOUR");
                    }
                }

                if (!Etat.BaseEtab.CreationNouvelleTable(Requete.CREATION_TABLE_CORRESP_SEJOUR))
                {
                    throw new Exception("Problème création table CORRESP_SEJOUR");
                }

                List<Format> listFormat = new List<Format>();
                Nbligne = 0;

                while ((strLigneEnCours = strfic.ReadLine()) != null)
                {
                    boolControleErreur = false;
                    // Blank lines are counted too, so reported line numbers match the physical
                    // lines of the file.
                    intNumLigne += 1;
                    Nbligne += 1;

                    if (!String.IsNullOrEmpty(strLigneEnCours.Trim()))
                    {
                        #region Contrôle ligne

                        //Contrôle de voir si la ligne à bien 2 champs
                        if (!controledelimiteur(strLigneEnCours))
                        {
                            AjouterErreurDsControl(ref _dsControl, "CG001", AramisBase.SERVICE.Controle.LIB_CG001, strLigneEnCours, true, intNumLigne);
                            boolControleErreur = true;
                        }
                        else if (!controleNombreChamp(strLigneEnCours, 2))
                        {
                            // Only checked once the delimiter is present, so a line gets at most
                            // one of CG001 and CG002.
                            AjouterErreurDsControl(ref _dsControl, "CG002", AramisBase.SERVICE.Controle.LIB_CG002, strLigneEnCours, true, intNumLigne);
                            boolControleErreur = true;
                        }

                        #endregion

                        if (!boolControleErreur)
                        {
                            string[] param = strLigneEnCours.Split(';');

                            Utils.TransformationParametre(ref param, ref strLigneEnCours);

                            //C01 – Obligatoire - Non vide
                            if (!controlChampNonNull(param[0]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "F0-C01", Controle.LIB_F0_C01, strLigneEnCours, true, intNumLigne);
                                boolControleErreur = true;
                            }
                            //C03 – Obligatoire - Non vide
                            if (!controlChampNonNull(param[1]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "F0-C03", Controle.LIB_F0_C03, strLigneEnCours, true, intNumLigne);
                                boolControleErreur = true;
                            }

                            // Si pas d'erreur on sauvegarde dans la table temporaire la correspondance
                            if (!boolControleErreur)
                            {
                                // Only lines passing C01 and C03 are buffered; they are inserted
                                // in one call after the loop.
                                Format form = new Format();
                                form.ChampFormat.Add(new ChampFormat("Finess", 0, 0, System.Data.DbType.String, Etat.EtabEnCours.FINESS));
                                form.ChampFormat.Add(new ChampFormat("NumSejourPmsi", 0, 0, System.Data.DbType.String, param[0]));
                                form.ChampFormat.Add(new ChampFormat("NumSejourInterne", 0, 0, System.Data.DbType.String, param[1]));
                                listFormat.Add(form);
                            }

                            //C07. Censure de la ligne si le champ Numéro de séjour PMSI n'est pas égal à un champ Identifiant séjour de fichier RHS du patient ayant passé les contrôles de validation
                            List<DOMAINE.RHS> listRHS = rhsSrv.RecupererRHS(TypeIdentSejour.NumAdminPMSI, param[0]);
                            if (listRHS.Count <= 0)
                            {
                                AjouterErreurDsControl(ref _dsControl, "CG007", AramisBase.SERVICE.Controle.LIB_CG007, strLigneEnCours, true, intNumLigne);
                                boolControleErreur = true;
                            }
                        }

                        // Sticky flag: one failing line is enough to cancel the whole import.
                        boolControleAnnulationImport = boolControleAnnulationImport || boolControleErreur;
                    }
                }

                // Insertion dans la table temporaire
                if (!Etat.BaseEtab.Insertion(Requete.INSERTION_CORRESP_SEJOUR, listFormat))
                {
                    throw new Exception("Problème insertion CORRESP_SEJOUR");
                }

                //C02. Censure de toute la livraison si des numéros de séjour du fichier RHS n'ont pas de correspondance dans le fichier F0
                string strRequete = RequeteSSR.SELECT_SEJOUR_MANQUANT_CORRESP_SEJOUR;

                // Errors coming from queries have no file line, so they are numbered -1, -2, ...
                // and cannot be mistaken for real line numbers, which start at 1.
                int i = 0;

                foreach (List<object> table in Etat.BaseEtab.Selection(strRequete))
                {
                    i--;
                    boolControleAnnulationImport = true;
                    // Any séjour returned here cancels the whole delivery, not a single line.
                    AjouterErreurDsControl(ref _dsControl, "F0-C02", Controle.LIB_F0_C02, table[0].ToString(), true, i);
                }

                // On verifie que les numéros de séjour saisi en correspondance sont bien dans les fichiers d'entrée
                //La vérification suivante doit être réalisée pour chaque ligne du fichier F0 jusqu’à détecter sa présence dans le fichier RHS (on arrête donc dès qu’on a trouvé une occurrence de la valeur dans le fichier RHS
                //Si on ne trouve aucune ligne, on déclenche l’anomalité et la censure
                i = 0;
                // The counter restarts at 0, so C04 numbers can repeat those of C02; both C04
                // queries share the same sequence.
                foreach (List<object> table in Etat.BaseEtab.Selection(Requete.SELECT_CC4_NUMSEJ_PMSI))
                {
                    i--;
                    boolControleAnnulationImport = true;
                    // C04 rows carry the séjour number in their second column, unlike C02 rows.
                    AjouterErreurDsControl(ref _dsControl, "F0-C04", Controle.LIB_F0_C04, table[1].ToString(), true, i);
                }
                foreach (List<object> table in Etat.BaseEtab.Selection(Requete.SELECT_CC4_NUMSEJ_INTERNE))
                {
                    i--;
                    boolControleAnnulationImport = true;
                    AjouterErreurDsControl(ref _dsControl, "F0-C04", Controle.LIB_F0_C04, table[1].ToString(), true, i);
                }


                //Suppression des tables de l'établissement en cours
                if (boolControleAnnulationImport)
                {
                    if (Etat.BaseEtab.VerificationTableExist(Requete.TABLE_CORRESP_SEJOUR))
                    {
                        if (!Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, Requete.TABLE_CORRESP_SEJOUR)))
                        {
                            throw new Exception("Problème suppression table CORRESP_SEJOUR");
                        }
                    }
                }
            }
            catch (ControlerSrv.AnnulationImportException)
            {
                // Cancellation is not rethrown; the report is still written in finally.
                boolControleAnnulationImport = true;
            }
            catch (Exception err)
            {
                boolControleAnnulationImport = true;
                // Any other failure is wrapped and rethrown after finally has saved the report.
                throw new AramisException(err, "ControleFichierIdentificationSejour");
            }
            finally
            {
                // On regarde si le controle comporte des erreurs et si il comporte des avertissements
                EnregistrerDsControl(_dsControl, boolControleAnnulationImport, intNumLigne, (System.Configuration.ConfigurationManager.AppSettings["RAPPORT_ERREUR_IDENTSEJ"] + ".csv"));

                if (strfic != null)
                {
                    strfic.Close();
                }
            }

            return _dsControl;
        }
    }
}
