/*
 * Keeps the list of import files for the current PMSI field in a table of the establishment's
 * embedded base, reached through Etat.BaseEtab. ListeFichierImportInitial picks the fixed HAD, SSR
 * or MCO catalogue from Etat.ChampPMSI, and that catalogue is stored the first time a file is
 * looked up by id. Every save goes through the list overload of EnregistrerFichierImporter, which
 * creates the table if it is missing and then inserts one row per file. Reads turn the positional
 * rows back into FichierImport objects. The stored ImportOK flags, paths and AImporter values
 * decide which files still need importing, and step rollbacks or cancellations set ImportOK back
 * to false.
 */
using System;
using System.Collections.Generic;
using Quatevia.ENCC.AramisBase.ISERVICE;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    /// <summary>
    /// Classe implémentant les méthodes d'IFichierImport
    /// </summary>
    public class FichierImportSrv : IFichierImportSrv
    {
        #region public
        /// <summary>
        /// Retourne la liste initiale des fichiers d'import selon le champ PMSI
        /// </summary>
        /// <returns></returns>
        public List<FichierImport> ListeFichierImportInitial()
        {
            // Any value of Etat.ChampPMSI other than HAD, SSR or MCO leaves this list empty, so
            // nothing is seeded for it.
            List<FichierImport> listeFi = new List<FichierImport>();

            if (Etat.ChampPMSI == champPMSI.HAD)
                listeFi = ListeFichierImportHAD();
            else if (Etat.ChampPMSI == champPMSI.SSR)
                listeFi = ListeFichierImportSSR();
            else if (Etat.ChampPMSI == champPMSI.MCO)
                listeFi = ListeFichierImportMCO();
            return listeFi;
        }

        /// <summary>
        /// Retourne la liste des fichiers HAD paramétrés
        /// </summary>
        /// <returns></returns>
        private List<FichierImport> ListeFichierImportHAD()
        {
            try
            {
                List<FichierImport> listefi = new List<FichierImport>();
                // Entry 0 is the stay-identifier correspondence; RecupererListeFichierAImporter
                // and GenererFichierSynthese only handle Id above 0, so this entry is never listed
                // as pending and never gets an error report.
                listefi.Add(new FichierImport(0, "Identifiant séjour", "Correspondance Identifiant séjour", "", false));
                listefi.Add(new FichierImport(1, "Fichier", "Fichier 1 - Charges de matériel médical en location", "", false));
                listefi.Add(new FichierImport(2, "Fichier", "Fichier 2 - Charges de matériel médical acheté ou en crédit bail", "", false));
                // In the HAD catalogue only file 3 passes true as the fifth argument.
                listefi.Add(new FichierImport(3, "Fichier", "Fichier 3 - Autres charges au domicile du patient", "", true));
                listefi.Add(new FichierImport(4, "Fichier", "Fichier 4 - Charges transitant par les comptes de tiers (ex-OQN)", "", false));
                // The Id is the key stored in the table and need not match the number in the
                // title: "Fichier 4bis" is stored under Id 9 and sits between files 4 and 5 in the
                // list.
                listefi.Add(new FichierImport(9, "Fichier", "Fichier 4bis - Médecin traitant spécifique en comptes de tiers (ex-OQN)", "", false));
                listefi.Add(new FichierImport(5, "Fichier", "Fichier 5 - Minutes des intervenants salariés", "", false));
                listefi.Add(new FichierImport(6, "Fichier", "Fichier 6 - Suivi des intervenants libéraux", "", false));
                listefi.Add(new FichierImport(7, "Fichier", "Fichier 7 - Passages comptabilisés dans le cadre des tournées logistiques", "", false));
                listefi.Add(new FichierImport(8, "Fichier", "Fichier 8 - Consommations d’UO des SAMT produisant des actes pour les patients HAD", "", false));
                return listefi;
            }
            catch (Exception ex)
            {
                throw new Common.AramisException(ex, "RecupererListeFichierImportHAD");
            }
        }

        /// <summary>
        /// Retourne la liste des fichiers SSR paramétrés
        /// </summary>
        /// <returns></returns>
        private List<FichierImport> ListeFichierImportSSR()
        {
            try
            {
                List<FichierImport> listefic = new List<FichierImport>();
                // SSR entries carry a Statut as sixth argument: file 7 is oqn only, file 8 is dgf
                // only and all the others are dgfoqn; no entry uses Id 5 or 6.
                listefic.Add(new FichierImport(0, "Identifiant séjour", "Fichier 0 : Correspondance numéro de RHS - numéro administratif", "", false, Statut.dgfoqn));
                listefic.Add(new FichierImport(1, "Correspondance UM-SA", "Fichier 1 : Correspondance UM-SAC ou correspondance manuelle", "", false, Statut.dgfoqn));
                listefic.Add(new FichierImport(2, "Charges directes suivies au séjour", "Fichier 2 : Charges de matériel", "", false, Statut.dgfoqn));
                listefic.Add(new FichierImport(3, "Charges directes suivies au séjour", "Fichier 3 : Charges de spécialités pharmaceutiques, PSL, consommables et sous traitances affectables à une séquence (recueil daté)", "", false, Statut.dgfoqn));
                listefic.Add(new FichierImport(4, "Charges directes suivies au séjour", "Fichier 4 : Charges de dispositifs médicaux, transport et sous-traitances affectables à un séjour (recueil non daté", "", false, Statut.dgfoqn));
                listefic.Add(new FichierImport(7, "Charges directes suivies au séjour", "Fichier 7 : Honoraires des médecins libéraux et des intervenants de RR pour les OQN", "", false, Statut.oqn));
                listefic.Add(new FichierImport(8, "Charges directes suivies au séjour", "Fichier 8 : Honoraires de l'activité libérale des patients SSR pour les DG", "", false, Statut.dgf));
                // In the SSR catalogue the fifth argument is true for files 9 and 11 only.
                listefic.Add(new FichierImport(9, "Consommation d'UO des SAC et SAMT par séjour", "Fichier 9 : Consommation de SIIPS par séjour et par SAC","", true, Statut.dgfoqn));
                listefic.Add(new FichierImport(10, "Consommation d'UO des SAC et SAMT par séjour", "Fichier 10 : Consommation d'UO des SAMT Plateaux produisant des actes pour les patients SSR", "", false, Statut.dgfoqn));
                listefic.Add(new FichierImport(11, "Consommation d'UO des SAC et SAMT par séjour", "Fichier 11 : Consommations de minutes des SAMT Plateaux SSR et des SAMT Métiers de RR", "", true, Statut.dgfoqn));
                listefic.Add(new FichierImport(12, "Suivi au séjour des sections spécifiques du SSR", "Fichier 12 : Liste des séjours ayant bénéficié d'un appareil roulant", "", false, Statut.dgfoqn));
                listefic.Add(new FichierImport(13, "Suivi au séjour des sections spécifiques du SSR", "Fichier 13 : Consommations de minutes sur l’atelier d’appareillage", "", false, Statut.dgfoqn));
                return listefic;
            }
            catch (Exception ex)
            {
                throw new Common.AramisException(ex, "ListeFichierImportSSR");
            }
        }

        /// <summary>
        /// Retourne la liste des fichiers MCO paramétrés
        /// </summary>
        /// <returns></returns>
        private List<FichierImport> ListeFichierImportMCO()
        {
            try
            {
                List<FichierImport> listefic = new List<FichierImport>();
                listefic.Add(new FichierImport(0, "Identification du séjour", "Fichier 0 : Correspondance numéro de RSS-numéro de séjour interne", "", false, Statut.dgfoqn));
                listefic.Add(new FichierImport(1, "Correspondance UM-SA", "Fichier 1 : Correspondance UM-SA", "", false, Statut.dgfoqn));
                listefic.Add(new FichierImport(2, "Correspondance UM-SA", "Fichier 2 : Nombre de journées/séances par SA d’hébergement", "", false, Statut.dgfoqn));
                listefic.Add(new FichierImport(3, "Consommation d’UO des SAC de réanimation et de SAMT", "Fichier 3 : Consommation des UO par séjour et SAMT hors laboratoire", "", false, Statut.dgfoqn));
                listefic.Add(new FichierImport(4, "Consommation d’UO des SAC de réanimation et de SAMT", "Fichier 4 : Consommation des UO par séjour et SAMT de laboratoire", "", false, Statut.dgfoqn));
                // "Fichier 4bis" is stored under Id 11, so code that refers to MCO files by Id
                // must use this key rather than the number in the title.
                listefic.Add(new FichierImport(11, "Consommation d’UO des SAC de réanimation et de SAMT", "Fichier 4bis : Recueil des acts HTN et de leurs cotations", "", false, Statut.dgfoqn));
                listefic.Add(new FichierImport(5, "Consommation d’UO des SAC de réanimation et de SAMT", "Fichier 5 : Consommation des UO par séjour et SAMT de réanimation","", false, Statut.dgfoqn));
                listefic.Add(new FichierImport(6, "Consommation de SIIPS par RUM", "Fichier 6 : Consommation de SIIPS par RUM", "", false, Statut.dgfoqn));
                listefic.Add(new FichierImport(7, "Charges directes affectées au séjour", "Fichier 7 : Charges médicales issues de la comptabilité d’exploitation", "", false, Statut.dgfoqn));
                // As in SSR, file 8 is oqn only and file 9 is dgf only; every other MCO entry is
                // dgfoqn.
                listefic.Add(new FichierImport(8, "Charges directes affectées au séjour", "Fichier 8 : Autres dépenses médicales issues des comptes de tiers pour les établissements ex-OQN", "", false, Statut.oqn));
                listefic.Add(new FichierImport(9, "Charges directes affectées au séjour", "Fichier 9 : Honoraires des PH ou réanimation à l’acte pour les établissements ex-DGF", "", false, Statut.dgf));
                // This entry is stored under Id 10 although its title says "Fichier 20".
                listefic.Add(new FichierImport(10, "Informations Programmées / Non Programmées", "Fichier 20 : Informations Programmées / Non Programmées", "", false, Statut.dgfoqn));
                return listefic;
            }
            catch (Exception ex)
            {
                throw new Common.AramisException(ex, "ListeFichierImportMCO");
            }
        }

        /// <summary>
        /// Retourne la liste des fichiers importé dans Aramis
        /// </summary>
        /// <returns></returns>
        public List<FichierImport> RecupererFichierImporter()
        {
            List<FichierImport> ListeFichierImport = new List<FichierImport>();

            try
            {
                // When the table does not exist yet, an empty list is returned and nothing is
                // seeded; only RecupererFichierImportParId seeds the catalogue.
                if (VerifFichierImportExist())
                    ListeFichierImport = TransformationEnListFichierImport(Etat.BaseEtab.Selection(Requete.SELECT_FICHIER));
                return ListeFichierImport;
            }
            catch (Exception ex)
            {
                throw new Common.AramisException(ex, "RecupererFichierImporter");
            }
        }

        /// <summary>
        /// Retourne un fichier importer en fonction de son identifiant
        /// si il n'est pas trouvé on retourne null
        /// </summary>
        /// <param name="id">Identifiant du fichier à importer</param>
        /// <returns></returns>
        public FichierImport RecupererFichierImportParId(int id)
        {
            // This object is returned when no row matches the id, so callers get a FichierImport
            // holding only the id and an empty second argument, never null.
            FichierImport FichierImport = new FichierImport(id, "");
            try
            {
                // Seeding goes through the list overload of EnregistrerFichierImporter, which also
                // creates the table, so the select below runs against an existing table.
                if (!VerifFichierImportExist())//si la table n'existe pas on l'initialise 
                    EnregistrerFichierImporter(ListeFichierImportInitial());

                // The integer id is formatted directly into the query text.
                List<FichierImport> liste = TransformationEnListFichierImport(Etat.BaseEtab.Selection(string.Format(Requete.SELECT_FICHIER_PAR_ID, id)));

                // If several rows share the id, only the first is used.
                if (liste != null && liste.Count > 0)
                    FichierImport = liste[0];
            }
            catch (Exception ex)
            {
                throw new Common.AramisException(ex, "RecupererFichierImportParId");
            }
            return FichierImport;
        }

        /// <summary>
        /// Enregistre dans le base embarqué
        /// </summary>
        /// <param name="idFichier">Identifiant du fichier</param>
        /// <param name="cheminFichier">Chemin du fichier ou est stocker le fichier a importer </param>
        /// <param name="importOk">Spécifie si l'importation ets OK</param>
        public void EnregistrerFichierImporter(int idFichier, string cheminFichier, bool importOk, int nbLignes, int nbErrB, int nbErrNB)
        {
            try
            {
                // Fetching the row first keeps TypeInformation, TitreFichier and AImporter as
                // stored, so only the path, the OK flag and the three counters change. If the
                // table did not exist, this call seeds the initial catalogue before reading.
                FichierImport ficAjouter = RecupererFichierImportParId(idFichier);
                ficAjouter.CheminFichier = cheminFichier;
                ficAjouter.ImportOK = importOk;
                ficAjouter.NbLignes = nbLignes;
                ficAjouter.NbErreurB = nbErrB;
                ficAjouter.NbErreurNB = nbErrNB;

                List<FichierImport> liste = new List<FichierImport>();
                liste.Add(ficAjouter);

                // The list overload inserts a row through INSERTION_FICHIER; whether an existing
                // row with the same Id is replaced depends on that query.
                EnregistrerFichierImporter(liste);
            }
            catch (Exception ex)
            {
                throw new Common.AramisException(ex, "EnregistrerFichierImporter");
            }
        }

        /// <summary>
        /// Enregistre dans le base embarqué
        /// </summary>
        /// <param name="ficAEnregistrer">Représente le fichier à importer</param>
        public void EnregistrerFichierImporter(FichierImport ficAEnregistrer)
        {
            List<FichierImport> liste = new List<FichierImport>();
            liste.Add(ficAEnregistrer);
            EnregistrerFichierImporter(liste);
        }


        /// <summary>
        /// Enregistre dans le base embarqué
        /// </summary>
        /// <param name="listefichieraImporter">Représente les fichiers à importer</param>
        public void EnregistrerFichierImporter(List<FichierImport> listefichieraImporter)
        {
            try
            {
                // Called on every save so the insert never runs against a missing table; it does
                // nothing when the table already exists.
                CreationTableFichierImport();
                // One Format is reused for every file, and clearing its fields at the start of
                // each pass keeps the previous file's values from carrying over.
                Format format = new Format();

                foreach (FichierImport ficAEnregistrer in listefichieraImporter)
                {
                    format.ChampFormat.Clear();
                    // The fields are added in the same order that
                    // TransformationEnListFichierImport reads back by position, Id at 0 through
                    // NbErreurNB at 8.
                    format.ChampFormat.Add(new ChampFormat("Id", 0, 0, System.Data.DbType.Int32, ficAEnregistrer.Id, null));
                    format.ChampFormat.Add(new ChampFormat("Typeinformation", 0, 150, System.Data.DbType.String, ficAEnregistrer.TypeInformation, null));
                    format.ChampFormat.Add(new ChampFormat("TitreFichier", 0, 150, System.Data.DbType.String, ficAEnregistrer.TitreFichier, null));
                    format.ChampFormat.Add(new ChampFormat("Chemin", 0, 200, System.Data.DbType.String, ficAEnregistrer.CheminFichier, null));
                    format.ChampFormat.Add(new ChampFormat("AImporter", 0, 0, System.Data.DbType.Boolean, ficAEnregistrer.AImporter, null));
                    format.ChampFormat.Add(new ChampFormat("ImportOK", 0, 0, System.Data.DbType.Boolean, ficAEnregistrer.ImportOK, null));
                    format.ChampFormat.Add(new ChampFormat("NbLignes", 0, 0, System.Data.DbType.Int32, ficAEnregistrer.NbLignes, null));
                    format.ChampFormat.Add(new ChampFormat("NbErreurB", 0, 0, System.Data.DbType.Int32, ficAEnregistrer.NbErreurB, null));
                    format.ChampFormat.Add(new ChampFormat("NbErreurNB", 0, 0, System.Data.DbType.Int32, ficAEnregistrer.NbErreurNB, null));

                    Etat.BaseEtab.Insertion(Requete.INSERTION_FICHIER, format);
                }
            }
            catch (Exception ex)
            {
                throw new Common.AramisException(ex, "EnregistrerFichierImporter");
            }
        }

        /// <summary>
        /// Retourne la liste de fichiers à importer
        /// </summary>
        /// <returns></returns>
        public List<FichierImport> RecupererListeFichierAImporter()
        {
            List<FichierImport> listeFichierAImporter = new List<FichierImport>();
            SaSrv SaSrv = new SaSrv();
            SaSrv.RecupererTouteSA();
            try
            {
                // Only stored rows are read; if the table does not exist yet this list is empty,
                // and so is the result.
                List<FichierImport> liste = RecupererFichierImporter();
                foreach (FichierImport fi in liste)
                {
                    if (fi.Id > 0)
                    {
                        if (Etat.ChampPMSI == champPMSI.HAD)
                        {
                            // For HAD, the AImporter flag of files 5 and 6 is recomputed from the
                            // current SA settings on every call; the new value is set only on the
                            // returned object, and nothing is saved back here.
                            if (fi.Id == 5)
                                fi.AImporter = Fic5_HAD_Obligatoire();
                            else if (fi.Id == 6)
                                fi.AImporter = Fic6_HAD_Obligatoire();
                        }

                        // Example: a file with ImportOK false and AImporter true is listed even
                        // without a path, a file with AImporter false is listed only once a path
                        // has been stored, and any file with ImportOK true is left out.
                        if (!fi.ImportOK)
                        {
                            if (fi.AImporter || !string.IsNullOrEmpty(fi.CheminFichier))
                                listeFichierAImporter.Add(fi);
                        }
                    }
                }
                return listeFichierAImporter;
            }
            catch (Exception ex)
            {
                throw new Common.AramisException(ex, "RecupererListeFichierAImporter");
            }
        }

        /// <summary>
        /// Verifie si tous les fichiers ont étés importés.
        /// il faut que le fichier non obligatoire soit bien renseigné
        /// </summary>
        /// <returns></returns>
        public bool VerifImportToutOk()
        {
            try
            {
                // True means no file with Id above 0 is pending under the rules of
                // RecupererListeFichierAImporter, which also holds when the table does not exist
                // yet.
                List<FichierImport> listeFichierAImporter = RecupererListeFichierAImporter();
                if (listeFichierAImporter.Count == 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Common.AramisException(ex, "VerifImportToutOk");
            }
        }

       
        /// <summary>
        /// Modifier des Fic pour enregistrer que les étapes ne sont pas valide
        /// Permet de gerer le retour arrière
        /// </summary>
        /// <param name="EtapeValide">Numero de l'étape valide</param>
        public void BloquerFichiersEtapeFichier(EnumEtape EtapeValide)
        {
            try
            {
                // Without the table there is nothing to reset, and the method returns without
                // doing anything.
                if (Etat.BaseEtab.VerificationTableExist(Requete.TABLE_FICHIER))
                {
                    Format format = new Format();
                    // The only field set is ImportOK = false, so the update marks files as not
                    // imported and leaves paths and counters untouched.
                    format.ChampFormat.Add(new ChampFormat("ImportOK", 0, 0, System.Data.DbType.Boolean, false, null));

                    string cond = string.Empty;
                    string requete = "";

                    // For HAD the update query is used as it stands, whatever step is passed.
                    if (Etat.ChampPMSI == champPMSI.HAD) requete = Requete.UPDATE_FICHIER_ETAPE_HAD;
                    else
                    {
                        // Steps B_IMPORT and C_PARAM reset every row (id >= 0). For SSR, steps
                        // D_IDENT_SEJ and E_UMSAC keep files 0 and 1 and reset the rest (id > 1);
                        // for MCO they keep files 0 to 2 (id > 2). Example: MCO with E_UMSAC
                        // appends " where id >2;", so stay identification and both UM-SA files
                        // stay imported. Any other step appends nothing.
                        if (EtapeValide == EnumEtape.B_IMPORT || EtapeValide == EnumEtape.C_PARAM)
                            cond = " where id >=0;";
                        if (Etat.ChampPMSI == champPMSI.SSR)
                        {
                            if (EtapeValide == EnumEtape.D_IDENT_SEJ || EtapeValide == EnumEtape.E_UMSAC)
                                cond = " where id >1;";
                        }
                        if (Etat.ChampPMSI == champPMSI.MCO)
                        {
                            if (EtapeValide == EnumEtape.D_IDENT_SEJ || EtapeValide == EnumEtape.E_UMSAC)
                                cond = " where id >2;";
                        }
                        // The condition text is appended directly, so the query constant must end
                        // where a where clause can follow.
                        requete = Requete.UPDATE_FICHIER_ETAPE_SSR_MCO + cond;
                    }

                    // A false return from ExecuterRequete becomes an exception, which the catch
                    // then wraps in an AramisException.
                    if (!Etat.BaseEtab.ExecuterRequete(requete, format))
                        throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, Requete.TABLE_FICHIER));
                }
            }
            catch (Exception ex)
            {
                throw new Common.AramisException(ex, "BloquerFichiersEtapeFichier");
            }
        }

        /// <summary>
        /// Fonction qui annule un fichier importer
        /// </summary>
        /// <param name="idFichier">Identifiant du fichier</param>
        public void AnnulerFichierImporte(int idFichier, EnumEtape etapEnCours)
        {
            Format format = new Format();
            EtapeSrv etapeSrv = new EtapeSrv();
            try
            {
                if (Etat.BaseEtab.VerificationTableExist(Requete.TABLE_FICHIER))
                {
                    format.ChampFormat.Add(new ChampFormat("id", 0, 0, System.Data.DbType.Int32, idFichier, null));
                    // This runs only when the table exists; the query and its "id" parameter
                    // decide which columns of that file's row are reset.
                    Etat.BaseEtab.ExecuterRequete(Requete.UPDATE_FICHIER_ANNULER_PARID, format);
                }
                ErreurSrv erreurSrv = new ErreurSrv();
                // The file's error records are deleted even when the table does not exist.
                erreurSrv.SupprimerErreurParIdFichier(idFichier);
            }
            catch (Exception ex)
            {
                throw new Common.AramisException(ex, "AnnulerFichierImporte");
            }
        }
        /// <summary>
        /// Permet de déterminer si le fichier 5 est obligatoire en HAD
        /// si il existe un SA de type suivie d'entité SA suivi de minute
        /// </summary>
        /// <returns></returns>
        public bool Fic5_HAD_Obligatoire()
        {
            bool reponse = false;
            SaSrv _SaSrv = new SaSrv();
            List<SA> listesa = _SaSrv.RecupererTouteSA();
            // Every SA is checked without stopping early; the result is true if at least one
            // matches, and false when the list is empty.
            foreach (SA sa in listesa)
            {
                // The comparison is against the enum member's name as text, so the stored value
                // must hold exactly that name.
                if ((sa.SuiviSejourHad == HAD_TYPE_SUIVI.SUIVI_MINUTES.ToString()))
                    reponse = true;
            }
            return reponse;
        }
        /// <summary>
        /// Permet de déterminer si le fichier 6 est obligatoire en HAD
        /// si il existe un SA de type suivie d'entité SA suivi de montant
        /// </summary>
        /// <returns></returns>
        public bool Fic6_HAD_Obligatoire()
        {
            bool reponse = false;
            SaSrv _SaSrv = new SaSrv();
            List<SA> listesa = _SaSrv.RecupererTouteSA();
            foreach (SA sa in listesa)
            {
                // Same scan as for file 5, but matching SUIVI_MONTANTS;
                // RecupererListeFichierAImporter uses the result for HAD file 6.
                if ((sa.SuiviSejourHad == HAD_TYPE_SUIVI.SUIVI_MONTANTS.ToString()))
                    reponse = true;
            }
            return reponse;
        }
        #endregion

        #region Prive
        /// <summary>
        /// Converti une Liste<List<objet> en une List<FichierImport>
        /// </summary>
        /// <param name="list"></param>
        private List<FichierImport> TransformationEnListFichierImport(List<List<object>> list)
        {
            List<FichierImport> ListeFichierImport = new List<FichierImport>();
            try
            {
                // An empty result set gives an empty list.
                foreach (List<object> ficImporte in list)
                {
                    // Columns are read by position in the order the save writes them: 0 Id, 1
                    // Typeinformation, 2 TitreFichier, 3 Chemin, 4 AImporter, 5 ImportOK, 6
                    // NbLignes, 7 NbErreurB, 8 NbErreurNB. The value at position 3 goes to the
                    // two-argument constructor, so the select queries must return the columns in
                    // this order.
                    FichierImport ficVue = new FichierImport(Convert.ToInt32(ficImporte[0]), ficImporte[3].ToString());
                    ficVue.TypeInformation = ficImporte[1].ToString();
                    ficVue.TitreFichier = ficImporte[2].ToString();
                    ficVue.AImporter = Convert.ToBoolean(ficImporte[4]);
                    ficVue.ImportOK = Convert.ToBoolean(ficImporte[5]);
                    ficVue.NbLignes = Convert.ToInt32(ficImporte[6]);
                    ficVue.NbErreurB = Convert.ToInt32(ficImporte[7]);
                    ficVue.NbErreurNB = Convert.ToInt32(ficImporte[8]);
                    ListeFichierImport.Add(ficVue);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ListeFichierImport;
        }

        /// <summary>
        /// Créer une table pour les fichier importer
        /// </summary>
        private void CreationTableFichierImport()
        {
            try
            {
                // s'il n'existe pas on le crée
                if (!Etat.BaseEtab.VerificationTableExist(Requete.TABLE_FICHIER))
                {
                    // A false return from table creation becomes an exception naming the table.
                    if (!Etat.BaseEtab.CreationNouvelleTable(Requete.CREATION_TABLE_FICHIER))
                        throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, Requete.TABLE_FICHIER));
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Supprimer la table Fichier
        /// </summary>
        /// <returns></returns>
        public void SupprimerTousFichierImporter()
        {
            try
            {
                // Dropping the table removes every stored path, flag and counter. After that,
                // RecupererFichierImporter returns an empty list until the next
                // RecupererFichierImportParId seeds the initial catalogue again.
                if (Etat.BaseEtab.VerificationTableExist(Requete.TABLE_FICHIER))
                {
                    if (!Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, Requete.TABLE_FICHIER)))
                        throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, Requete.TABLE_FICHIER));
                }
            }
            catch (Exception ex)
            {
                throw new Common.AramisException(ex, "SupprimerTousFichierImporter");
            }
        }

        /// <summary>
        /// Verifie si la table Fic existe
        /// </summary>
        /// <returns></returns>
        public bool VerifFichierImportExist()
        {
            bool b = false;
            try
            {
                if (Etat.BaseEtab.VerificationTableExist(Requete.TABLE_FICHIER))
                    b = true;
            }
            catch (Exception ex)
            {
                throw new Common.AramisException(ex, "VerifFichierImportExist");
            }

            return b;
        }
        #endregion

    }
}
