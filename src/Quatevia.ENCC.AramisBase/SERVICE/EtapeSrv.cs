/*
 * Keeps the state of a sequence of workflow steps in a table of the working database
 * `Etat.BaseEtab`, one row per step name, with `Accessible`, `Valide` and `Visible` flags.
 * `ValiderEtape` and `DevaliderEtapeImportPMSIOUArcanh` cascade a change on one step into the
 * flags of the later steps. They write each step through `MAJEtape` and read earlier state through
 * `RecupererEtape`; both of those first call `CreationTableEtape`, so a working base without the
 * table gets an empty one on demand. `GererMessageEtape` lists the unvalidated prerequisites of a
 * step that is not accessible. Every public method rethrows failures as `AramisException` tagged
 * with a method label.
 */
using System;
using System.Collections.Generic;
using Quatevia.ENCC.AramisBase.ISERVICE;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.Common;
using System.Data;
using Quatevia.ENCC.AramisBase.IHM;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    /// <summary>
    /// Classe de services des étapes
    /// </summary>
    public class EtapeSrv : IEtapeSrv
    {
        /// <summary>
        /// Verification qu'une etape a été terminé avec succes pour permettre l'étape suivante
        /// </summary>
        /// <param name="EtapeValide"></param>
        public void ValiderEtape(EnumEtape EtapeValide)
        {
            //Traitement global de mast à jour des etapes des la fonction
            TreeViewMenu instance = TreeViewMenu.GetInstance();

            // Every branch below writes through `MAJEtape`, so each call is one UPDATE on the step
            // table. Order matters where a later write overrides an earlier one for the same step
            // within a branch.
            try
            {
                // Without a current establishment or with an empty FINESS, only `A_IDENT_ETAB` is
                // written, as (true, false), and the method returns at once. No later step is
                // touched, but the finally block still refreshes the menu.
                if (Etat.EtabEnCours == null || string.IsNullOrEmpty(Etat.EtabEnCours.FINESS))
                {
                    MAJEtape(new Etape(EnumEtape.A_IDENT_ETAB, true, false));
                    return;
                }
                else
                    MAJEtape(new Etape(EnumEtape.A_IDENT_ETAB, true, true)); // Validation suite base valide

                // For the HAD field, validating `D_IDENT_SEJ` also counts as validating `E_UMSAC`.
                // `D` is stored as (true, true), and the request is then handled by the `E_UMSAC`
                // branch. Because `D` was just written as valid, that branch reads `D.Valide` as
                // true and opens `F_FICHIER`.
                if (Etat.ChampPMSI == champPMSI.HAD && EtapeValide == EnumEtape.D_IDENT_SEJ)
                {
                    MAJEtape(new Etape(EnumEtape.D_IDENT_SEJ, true, true)); // Validation supperflux
                    EtapeValide = EnumEtape.E_UMSAC;
                }

                // Validating the identification step reopens `B_IMPORT` and `C_PARAM` with (true,
                // false) and resets all later steps with the two-argument `Etape` form, so any
                // earlier progress downstream is discarded.
                if (EtapeValide == EnumEtape.A_IDENT_ETAB)
                {
                    MAJEtape(new Etape(EnumEtape.B_IMPORT, true, false));
                    MAJEtape(new Etape(EnumEtape.C_PARAM, true, false));
                    MAJEtape(new Etape(EnumEtape.D_IDENT_SEJ, false));
                    MAJEtape(new Etape(EnumEtape.E_UMSAC, false));
                    MAJEtape(new Etape(EnumEtape.F_FIC_ANNEXE, false));
                    MAJEtape(new Etape(EnumEtape.F_FICHIER, false));
                    MAJEtape(new Etape(EnumEtape.F_EXPORT, false));
                    MAJEtape(new Etape(EnumEtape.G_TRANSMISSION, false));
                }
                else if (EtapeValide == EnumEtape.B_IMPORT)
                {
                    MAJEtape(new Etape(EnumEtape.B_IMPORT, true, true));
                    // `RecupererEtape` returns null when no row exists, so the null check keeps a
                    // missing `C_PARAM` row from being read. `D_IDENT_SEJ` and `E_UMSAC` open only
                    // when `C_PARAM` is already valid.
                    if (RecupererEtape(EnumEtape.C_PARAM) != null && RecupererEtape(EnumEtape.C_PARAM).Valide)
                    {
                        MAJEtape(new Etape(EnumEtape.D_IDENT_SEJ, true, false));
                        MAJEtape(new Etape(EnumEtape.E_UMSAC, true, false));
                    }
                    else
                    {
                        MAJEtape(new Etape(EnumEtape.D_IDENT_SEJ, false));
                        MAJEtape(new Etape(EnumEtape.E_UMSAC, false));
                    }
                    MAJEtape(new Etape(EnumEtape.F_FICHIER, false));
                    MAJEtape(new Etape(EnumEtape.G_TRANSMISSION, false));

                    // For an MCO establishment that does not take part in ENC, `D_IDENT_SEJ` is
                    // reopened even if `C_PARAM` is not valid. This overrides the reset written a
                    // few lines above.
                    if (Etat.ChampPMSI == champPMSI.MCO && Etat.EtabEnCours != null && !Etat.EtabEnCours.ParticipationEnc)
                    {
                        //Etape suivante ok car autre que arcanh
                        MAJEtape(new Etape(EnumEtape.D_IDENT_SEJ, true, false));
                    }

                }
                else if (EtapeValide == EnumEtape.C_PARAM)
                {
                    MAJEtape(new Etape(EnumEtape.C_PARAM, true, true));
                    // Both steps are read before any write in this branch, so the test further
                    // down sees their state from before this call.
                    Etape etapeSejour = RecupererEtape(EnumEtape.D_IDENT_SEJ);
                    Etape etapeUm = RecupererEtape(EnumEtape.E_UMSAC);
                    // When the import is valid, `D_IDENT_SEJ` and `E_UMSAC` are reopened only if
                    // they were neither accessible nor valid. A step the user already validated
                    // keeps its state.
                    if (RecupererEtape(EnumEtape.B_IMPORT).Valide)
                    {
                        if (!etapeSejour.Accessible && !etapeSejour.Valide)
                        {
                            MAJEtape(new Etape(EnumEtape.D_IDENT_SEJ, true, false));
                        }
                        if (etapeUm != null && !etapeUm.Accessible && !etapeUm.Valide)
                        {
                            MAJEtape(new Etape(EnumEtape.E_UMSAC, true, false));
                        }
                    }
                    else
                    {
                        MAJEtape(new Etape(EnumEtape.D_IDENT_SEJ, false));
                        MAJEtape(new Etape(EnumEtape.E_UMSAC, false));
                        //Suite échec
                        MAJEtape(new Etape(EnumEtape.F_FIC_ANNEXE, false));
                        MAJEtape(new Etape(EnumEtape.F_EXPORT, false));
                    }

                    MAJEtape(new Etape(EnumEtape.F_FICHIER, false));
                    MAJEtape(new Etape(EnumEtape.G_TRANSMISSION, false));

                    // This uses the `etapeSejour` snapshot taken before the writes above. Example:
                    // `D` stored as (false, false) with `B` valid. The step is opened above, but
                    // the snapshot still has `Accessible` false, so annex and export are not reset
                    // here.
                    if (etapeSejour.Accessible && !etapeSejour.Valide)
                    {
                        MAJEtape(new Etape(EnumEtape.F_FIC_ANNEXE, false));
                        MAJEtape(new Etape(EnumEtape.F_EXPORT, false));
                    }
                }
                else if (EtapeValide == EnumEtape.D_IDENT_SEJ)
                {
                    MAJEtape(new Etape(EnumEtape.D_IDENT_SEJ, true, true));

                    // For SSR and MCO, export and annex files open once the stay is identified.
                    // The file step and transmission further depend on `E_UMSAC` being valid.
                    if (Etat.ChampPMSI == champPMSI.SSR || Etat.ChampPMSI == champPMSI.MCO)
                    {
                        MAJEtape(new Etape(EnumEtape.F_EXPORT, true, false));
                        MAJEtape(new Etape(EnumEtape.F_FIC_ANNEXE, true, false));
                        if (RecupererEtape(EnumEtape.E_UMSAC).Valide)
                        {
                            MAJEtape(new Etape(EnumEtape.F_EXPORT, true, false));
                            MAJEtape(new Etape(EnumEtape.F_FICHIER, true, false));
                            // Only MCO gets `G_TRANSMISSION` opened here; other fields have it
                            // reset with the two-argument form.
                            if(Etat.ChampPMSI == champPMSI.MCO)
                            {
                                MAJEtape(new Etape(EnumEtape.G_TRANSMISSION, true));
                            }
                            else
                            {
                                MAJEtape(new Etape(EnumEtape.G_TRANSMISSION, false));
                            }
                        }
                        else
                        {
                            MAJEtape(new Etape(EnumEtape.F_FICHIER, false));
                        }

                        // An MCO establishment outside ENC does not depend on `E_UMSAC`. Whatever
                        // the test above decided, the file step and transmission are opened here
                        // last, so these writes win.
                        if (Etat.ChampPMSI == champPMSI.MCO && Etat.EtabEnCours != null && !Etat.EtabEnCours.ParticipationEnc)
                        {
                            //Pas de dépendance avec arcanh
                            MAJEtape(new Etape(EnumEtape.F_FICHIER, true, false));
                            MAJEtape(new Etape(EnumEtape.G_TRANSMISSION, true));
                        }
                    }
                    else
                    {
                        // Reached for any field other than SSR and MCO. HAD never gets here,
                        // because its `D_IDENT_SEJ` request was redirected to `E_UMSAC` at the
                        // top.
                        MAJEtape(new Etape(EnumEtape.F_FICHIER, true, false));
                        MAJEtape(new Etape(EnumEtape.G_TRANSMISSION, false));
                    }
                }
                else if (EtapeValide == EnumEtape.E_UMSAC)
                {
                    MAJEtape(new Etape(EnumEtape.E_UMSAC, true, true));

                    // `E_UMSAC` only unlocks the later steps when `D_IDENT_SEJ` is also valid.
                    // Otherwise export, file and transmission are reset.
                    if (RecupererEtape(EnumEtape.D_IDENT_SEJ).Valide)
                    {
                        MAJEtape(new Etape(EnumEtape.F_FICHIER, true, false));
                        // on ne gere pas la nonvalidation ici
                        //No validation pour MCO
                        if (Etat.ChampPMSI == champPMSI.MCO)
                        {
                            MAJEtape(new Etape(EnumEtape.G_TRANSMISSION, true));
                        }
                        else
                        {
                            MAJEtape(new Etape(EnumEtape.G_TRANSMISSION, false));
                        }
                    }
                    else
                    {
                        MAJEtape(new Etape(EnumEtape.F_EXPORT, false));
                        MAJEtape(new Etape(EnumEtape.F_FICHIER, false));
                        MAJEtape(new Etape(EnumEtape.G_TRANSMISSION, false));
                    }
                }
                else if (EtapeValide == EnumEtape.F_FICHIER)
                {
                    // Validating the file step only opens transmission; no flag of `F_FICHIER`
                    // itself is written here.
                    MAJEtape(new Etape(EnumEtape.G_TRANSMISSION, true));
                }

                /* Spécial modif états précédent lors validation pour gerer fichiers pms arcanh */
                if (EtapeValide == EnumEtape.A_IDENT_ETAB
                    || EtapeValide == EnumEtape.B_IMPORT
                   || EtapeValide == EnumEtape.D_IDENT_SEJ
                   || EtapeValide == EnumEtape.E_UMSAC)
                {
                    //MAJ fichiers
                    FichierImportSrv fichierImportSrv = new FichierImportSrv();

                    // Runs for A, B, D and E, including a HAD `D` request redirected to E, but not
                    // for `C_PARAM` or `F_FICHIER`. Imported files are updated for the step first,
                    // then every recorded error is cleared, then the tree view is reloaded so it
                    // shows the new flags.
                    fichierImportSrv.BloquerFichiersEtapeFichier(EtapeValide);
                    //Suppression erreur
                    ErreurSrv erreurSrv = new ErreurSrv();
                    erreurSrv.SupprimerToutesErreur();

                    instance.RechargerTreeView();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from the file or error services, reaches the caller
                // as `AramisException`. Steps written before the failure are not rolled back by
                // this method.
                throw new AramisException(ex, "ValiderEtape");
            }
            finally
            {
                // Runs on success, on the early return for a missing FINESS and on exceptions, so
                // the menu display always follows the latest writes.
                instance.GererAffichageMenu();
            }

        }

        /// <summary>
        ///  Permet de dévalider l'étape à partir de l'identification du séjour
        /// </summary>
        /// <param name="EtapeDevalide"></param>
        public void DevaliderEtapeImportPMSIOUArcanh(EnumEtape EtapeDevalide)
        {
            // Writes the given step as (true, false) and resets every step from `D_IDENT_SEJ` to
            // `G_TRANSMISSION` with the two-argument form, whatever their current state. It then
            // updates the files and clears the errors as `ValiderEtape` does, but reloads neither
            // the tree view nor the menu.
            try
            {
                // Devalidation étape courante 
                MAJEtape(new Etape(EtapeDevalide, true, false));

                /* Devalide fichier */
                MAJEtape(new Etape(EnumEtape.D_IDENT_SEJ, false));
                // Each reset is a separate UPDATE. A failure partway leaves the earlier steps
                // already reset.
                MAJEtape(new Etape(EnumEtape.E_UMSAC, false));
                MAJEtape(new Etape(EnumEtape.F_FIC_ANNEXE, false));
                MAJEtape(new Etape(EnumEtape.F_FICHIER, false));
                MAJEtape(new Etape(EnumEtape.F_EXPORT, false));
                MAJEtape(new Etape(EnumEtape.G_TRANSMISSION, false));

                /* Spécial modif états précédent lors validation pour gerer fichiers pms arcanh */
                FichierImportSrv fichierImportSrv = new FichierImportSrv();
                // Receives the unvalidated step, so the file service handles the same step values
                // it gets from `ValiderEtape`.
                fichierImportSrv.BloquerFichiersEtapeFichier(EtapeDevalide);

                //Suppression erreur
                ErreurSrv erreurSrv = new ErreurSrv();
                // Errors are cleared after the reset, so stale errors from later steps do not
                // outlive them.
                erreurSrv.SupprimerToutesErreur();

            }
            catch (Exception ex)
            {
                // Wraps any failure with this method's name as the label.
                throw new AramisException(ex, "DevaliderEtapeImportPMSIOUArcanh");
            }
        }

        /// <summary>
        /// Permet de récupérer le message pour la création de travail à propos de la validité des étapes
        /// </summary>
        /// <param name="typeetape"></param>
        /// <returns></returns>
        public string GererMessageEtape(EnumEtape typeetape)
        {
            // An empty string is returned when the step is accessible or has no prerequisites
            // listed below.
            string message = string.Empty;
            try
            {

                // Accessibility comes from a direct scalar query, while the prerequisites are read
                // as full rows through `RecupererEtape`.
                if (!RecupererAccessibilite(typeetape))
                {
                    // cas particulier

                    switch (typeetape)
                    {
                        // `B_IMPORT` and `C_PARAM` share one case through fall-through; both only
                        // need identification.
                        case EnumEtape.B_IMPORT:
                        case EnumEtape.C_PARAM:
                            // Reads `.Valide` directly, so this relies on the `A_IDENT_ETAB` row
                            // existing.
                            if (!RecupererEtape(EnumEtape.A_IDENT_ETAB).Valide)
                                message += " - Identification\n";
                            break;
                        case EnumEtape.D_IDENT_SEJ:

                            // Example: `D` not accessible, import not valid, establishment in ENC
                            // and `C_PARAM` not valid gives " - Import PMSI\n - Import ARCAnH".
                            // The last entry has no trailing newline.
                            if (!RecupererEtape(EnumEtape.B_IMPORT).Valide)
                                message += " - Import PMSI\n";
                            // si arcanh
                            if (!RecupererEtape(EnumEtape.C_PARAM).Valide && Etat.EtabEnCours != null && Etat.EtabEnCours.ParticipationEnc)
                                message += " - Import ARCAnH";
                            break;

                        // Same prerequisites and wording as `D_IDENT_SEJ`.
                        case EnumEtape.E_UMSAC:
                            if (!RecupererEtape(EnumEtape.B_IMPORT).Valide)
                                message += " - Import PMSI\n";
                            // si arcanh
                            if (!RecupererEtape(EnumEtape.C_PARAM).Valide && Etat.EtabEnCours != null && Etat.EtabEnCours.ParticipationEnc)
                                message += " - Import ARCAnH";
                            break;

                        // The file step lists all earlier steps. Here each entry has a space
                        // before its newline, unlike the stay and UM cases.
                        case EnumEtape.F_FICHIER:
                            if (!RecupererEtape(EnumEtape.A_IDENT_ETAB).Valide)
                                message += " - Identification \n";
                            if (!RecupererEtape(EnumEtape.B_IMPORT).Valide)
                                message += " - Import PMSI \n";
                            if (!RecupererEtape(EnumEtape.C_PARAM).Valide && Etat.EtabEnCours != null && Etat.EtabEnCours.ParticipationEnc)
                                message += " - Import ARCAnH \n";
                            if (!RecupererEtape(EnumEtape.D_IDENT_SEJ).Valide)
                                message += " - Identification du séjour \n";
                            // The UM-SA entry appears only outside HAD and only for establishments
                            // in ENC. This matches `ValiderEtape`, where HAD validates `E_UMSAC`
                            // together with `D_IDENT_SEJ`.
                            if (!(Etat.ChampPMSI == champPMSI.HAD) && !RecupererEtape(EnumEtape.E_UMSAC).Valide && Etat.EtabEnCours != null && Etat.EtabEnCours.ParticipationEnc)
                                message += " - Correspondance UM-SA \n";
                            break;
                        // Transmission has the same prerequisite list as the file step.
                        case EnumEtape.G_TRANSMISSION:
                            if (!RecupererEtape(EnumEtape.A_IDENT_ETAB).Valide)
                                message += " - Identification \n";
                            if (!RecupererEtape(EnumEtape.B_IMPORT).Valide)
                                message += " - Import PMSI \n";
                            if (!RecupererEtape(EnumEtape.C_PARAM).Valide && Etat.EtabEnCours != null && Etat.EtabEnCours.ParticipationEnc)
                                message += " - Import ARCAnH \n";
                            if (!RecupererEtape(EnumEtape.D_IDENT_SEJ).Valide)
                                message += " - Identification du séjour \n";
                            if (!(Etat.ChampPMSI == champPMSI.HAD) && !RecupererEtape(EnumEtape.E_UMSAC).Valide && Etat.EtabEnCours != null && Etat.EtabEnCours.ParticipationEnc)
                                message += " - Correspondance UM-SA \n";
                            break;
                        default:
                            // `A_IDENT_ETAB` and any other value produce no message even when not
                            // accessible.
                            message = string.Empty;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures while reading steps are wrapped, so callers never get a partial
                // message.
                throw new AramisException(ex, "GererMessageEtape");
            }

            return message;

        }

        /// <summary>
        /// Permet de vérifier l'accessibilité de l'étape
        /// </summary> 
        public bool RecupererAccessibilite(EnumEtape typeetape)
        {
            try
            {
                // The enum name is put into the query text. The single scalar result is turned
                // into a bool, and a null result gives false.
                return Convert.ToBoolean(Etat.BaseEtab.SelectionScalar(string.Format(Requete.SELECT_ETAPE_ACCESSIBLE, typeetape.ToString())));
            }
            catch (Exception ex)
            {
                // The exception label differs from the method name, so the tag alone does not
                // identify this method.
                throw new AramisException(ex, "RecupererFlag");
            }
        }

        /// <summary>
        /// Permet de vérifier la validité de l'étape
        /// </summary> 
        public bool RecupererValidite(EnumEtape typeetape)
        {
            try
            {
                // Same scheme as `RecupererAccessibilite`, but it reads the validity flag.
                return Convert.ToBoolean(Etat.BaseEtab.SelectionScalar(string.Format(Requete.SELECT_ETAPE_VALIDE, typeetape.ToString())));
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "RecupererFlag");
            }
        }

        /// <summary>
        /// Permet de mettre à jour l'accessibilité de toute les étapes
        /// </summary>
        /// <param name="accessible"></param>
        public void MAJTouteEtape(bool accessible)
        {
            try
            {
                Format format = new Format();

                // Only the accessibility value is passed as a parameter. Which rows change depends
                // entirely on `UPDATE_ETAPE_ACCESSIBLE`.
                format.ChampFormat.Add(new ChampFormat("Accessible", 0, 0, DbType.Boolean, accessible, null));

                //Appel de la requete d'update
                if (Etat.BaseEtab.ExecuterRequete(Requete.UPDATE_ETAPE_ACCESSIBLE, format))
                {

                }
                else
                {
                    // A false result from the query is turned into an exception, which the catch
                    // below wraps again. The caller sees an `AramisException` whose inner
                    // exception holds the message.
                    throw new Exception(string.Format(Message.ERREUR_UPDATE_ETAPE, accessible));
                }


            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "MAJTouteEtape");
            }

        }

        /// <summary>
        /// Permet de vérifier si une étape existe
        /// </summary>
        /// <param name="TypeEtape"></param>
        /// <returns></returns>
        public bool EtapeExist(EnumEtape TypeEtape)
        {
            try
            {

                // Unlike `RecupererEtape`, this does not create a missing table; it reports false
                // instead.
                if (!Etat.BaseEtab.VerificationTableExist(Requete.TABLE_ETAPE))
                    return false;


                // A zero count means no row carries the step name; any count above zero means it
                // exists.
                if (Etat.BaseEtab.SelectionCount(string.Format(Requete.SELECT_ETAPE_EXIST, TypeEtape.ToString())) == 0)
                    return false;

                //Si tous est correct
                return true;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "EtapeExist");
            }
        }

        /// <summary>
        /// Récupération des information d'une étape
        /// </summary>
        /// <param name="typeetape"></param>
        /// <returns></returns>
        public Etape RecupererEtape(EnumEtape typeetape)
        {
            // Stays null when the table has no row for the step, so callers must check before
            // reading flags.
            Etape etape = null;

            try
            {
                // Permet de contourner la base de travail antérieur sans la table Etape 21/06/11
                CreationTableEtape();

                // Each inner list is one row of column values.
                List<List<object>> listobject = Etat.BaseEtab.Selection(string.Format(Requete.SELECT_ETAPE, typeetape.ToString()));
                if (listobject.Count > 0)
                {
                    // Only the first row is used, so duplicate rows for a step are ignored.
                    // Columns 1 and 2 become the second and third `Etape` constructor arguments.
                    etape = new Etape(typeetape, Convert.ToBoolean(listobject[0][1]), Convert.ToBoolean(listobject[0][2]));
                }

                return etape;

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "RecupererEtape");
            }

        }

        /// <summary>
        /// Permet de mettre à jour l'état de l'étape pour les flags valide, visible et accessible
        /// </summary>
        /// <param name="etape"></param>
        public void MAJEtape(Etape etape)
        {

            try
            {
                // Permet de contourner la base de travail antérieur sans la table Etape 21/06/11
                CreationTableEtape();

                // The step name is passed as a string of length 12 alongside the three flags. The
                // `UPDATE_ETAPE` query decides which of these it sets and matches on.
                Format format = new Format();

                format.ChampFormat.Add(new ChampFormat("Accessible", 0, 0, DbType.Boolean, etape.Accessible, null));
                format.ChampFormat.Add(new ChampFormat("NomEtape", 0, 12, DbType.String, etape.TypeEtape.ToString(), null));
                format.ChampFormat.Add(new ChampFormat("Valide", 0, 0, DbType.Boolean, etape.Valide, null));
                format.ChampFormat.Add(new ChampFormat("Visible", 0, 0, DbType.Boolean, etape.Visible, null));

                //Appel de la requete d'update
                if (Etat.BaseEtab.ExecuterRequete(Requete.UPDATE_ETAPE, format))
                {

                }
                else
                {
                    // A failed update becomes an exception naming the step, then is wrapped below.
                    throw new Exception(string.Format(Message.ERREUR_UPDATE_ETAPE, etape.TypeEtape.ToString()));
                }

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "MAJEtape");
            }

        }

        /// <summary>
        /// Permet d'enregistrer les toutes les étapes
        /// </summary>
        /// <param name="lstEtape"></param>
        public void EnregistrerEtapes(List<Etape> lstEtape)
        {
            try
            {
                // Permet de contourner la base de travail antérieur sans la table Etape 21/06/11
                CreationTableEtape();

                // One INSERT per step, in list order. An empty list only ensures the table exists.
                foreach (Etape etape in lstEtape)
                {
                    Format format = new Format();

                    format.ChampFormat.Add(new ChampFormat("NomEtape", 0, 12, DbType.String, etape.TypeEtape.ToString(), null));
                    format.ChampFormat.Add(new ChampFormat("Accessible", 0, 0, DbType.Boolean, etape.Accessible, null));
                    format.ChampFormat.Add(new ChampFormat("Valide", 0, 0, DbType.Boolean, etape.Valide, null));
                    format.ChampFormat.Add(new ChampFormat("Visible", 0, 0, DbType.Boolean, etape.Visible, null));

                    //Appel de la requete d'insertion
                    if (Etat.BaseEtab.Insertion(Requete.INSERTION_ETAPE, format))
                    {

                    }
                    else
                    {
                        // A failed insert stops the loop. Rows inserted earlier in the loop
                        // remain, as this method does no rollback.
                        throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, Requete.INSERTION_ETAPE));
                    }


                }


            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "EnregistrerEtape");
            }

        }

        /// <summary>
        /// Permet de créer une table dans la base de travail pour gérer les etapes
        /// </summary>
        public void CreationTableEtape()
        {
            try
            {

                // The table is created only when absent, so calling this before every read or
                // write is harmless when it already exists.
                if (!Etat.BaseEtab.VerificationTableExist(Requete.TABLE_ETAPE))
                {
                    if (!Etat.BaseEtab.CreationNouvelleTable(Requete.CREATION_TABLE_ETAPE))
                    {
                        // A failed creation is raised, so reads and writes of steps stop instead
                        // of querying a missing table.
                        throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, Requete.TABLE_ETAPE));
                    }
                }


            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "RecupererFlag");
            }
        }

        /// <summary>
        /// Permet de supprimer les étapes des table de travails
        /// </summary>
        public void SupprimerEtapes()
        {
            try
            {

                // Drops the table only if present. The next `RecupererEtape` or `MAJEtape` then
                // recreates it empty, and `RecupererEtape` returns null until `EnregistrerEtapes`
                // inserts rows again.
                if (Etat.BaseEtab.VerificationTableExist(Requete.TABLE_ETAPE))
                {

                    if (!Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, Requete.TABLE_ETAPE)))
                    {
                        // A failed drop is raised with the table name and wrapped below.
                        throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, Requete.TABLE_ETAPE));
                    }
                }


            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "SupprimerEtapes");
            }

        }
    }
}
