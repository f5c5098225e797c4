/*
 * Keeps the activity services (SA) of the establishment database. Enregistrer imports them from a
 * ';'-separated file into the SA table, keeping only the types allowed for the current PMSI field,
 * and the read methods turn rows back into SA objects carrying their UM link. MAJUmSAC rewrites
 * the UM-to-SA link table, and RecupererSAParUM finds an SA by FINESS and UM number through a
 * dictionary built from that table. Two caches are shared: _lstToutesSA, which Enregistrer and
 * ChargerListeSA_UM reset to null, and _lstUMSAC, which is rebuilt only on request. Enregistrer
 * recreates the link table empty, so links must be written with MAJUmSAC after an import.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.Common;
using System.IO;
using Quatevia.ENCC.AramisBase;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    public class SaSrv : ControlerSrv
    {
        /// <summary>
        /// Maps a "FINESS|UM number" key to its SA. It stays null until ChargerListeSA_UM first
        /// runs, and MAJUmSAC does not refresh it.
        /// </summary>
        private Dictionary<string, SA> _lstUMSAC;
        /// <summary>
        /// Cache of all SA rows. Null means the next RecupererTouteSA reads the table again.
        /// </summary>
        private List<SA> _lstToutesSA = null;

        //Fonction qui crée la table Service activité
        public void CreationTableSA()
        {
            try
            {
                // Creates the SA table only when it is missing, so existing rows survive. A false
                // return from the creation becomes an exception, which the catch rewraps as
                // AramisException.
                if (!(Etat.BaseEtab.VerificationTableExist(Requete.TABLE_SA)))
                {
                    if (!(Etat.BaseEtab.CreationNouvelleTable(Requete.CREATION_TABLE_SA)))
                        throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, Requete.TABLE_SA));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "CreationTableSA");
            }
        }

        //Fonction qui supprime la table service d'activité de la base Etablissement
        public void SupprimerTableSA()
        {
            try
            {
                // Drops the table only if it is present, so calling this on a base without the
                // table does nothing.
                if (Etat.BaseEtab.VerificationTableExist(Requete.TABLE_SA))
                {
                    if (!(Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, Requete.TABLE_SA))))
                        throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, Requete.TABLE_SA));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "SupprimerTableSA");
            }
        }

        /// <summary>
        /// Imports the SA rows from the file and returns true, or throws AramisException. Existing
        /// SA rows are kept, because the SA table is only created when missing.
        /// </summary>
        public bool Enregistrer(string fileName)
        {
            StreamReader file = null;
            bool result = false;

            try
            {
                this.CreationTableSA();
                // CreationTableUmSA drops and recreates the link table, so every import clears all
                // UM-to-SA links.
                this.CreationTableUmSA();
                // The file is read with Encoding.Default, the system default encoding.
                file = new StreamReader(fileName, Encoding.Default);
                string line = "";
                int i = 0;
                List<Format> _lstIns = new List<Format>();

                while ((line = file.ReadLine()) != null)
                {
                    i++;
                    // Empty lines are skipped. A line splits into Numero;Type;SuiviSejourHAD;Nom,
                    // which are columns 0 to 3.
                    if (line != string.Empty)
                    {
                        string[] newLine = line.Split(';');
                        // The three nested tests below keep a line only when its type (column 1)
                        // belongs to the current PMSI field. HAD keeps SAMT_HAD and the three
                        // SA_INTERVENANT types; SSR keeps SAC_SSR, SAMT_SSR, SAMTM, SAMTP and
                        // SA_SPECIFIQUE; MCO keeps SAC_MCO and SAMT_MCO; NON_DEF keeps every line.
                        // For example, under SSR "7;SAC_SSR;N;Rea" passes and "8;SAC_MCO;N;Bloc"
                        // is dropped.
                        Format _Format = new Format();
                        //filtrage des SA selon le champ PMSI
                        if (Etat.ChampPMSI != champPMSI.HAD || newLine[1] == TypeSA.SA_INTERVENANT_INTERIM.ToString()
                        || newLine[1] == TypeSA.SA_INTERVENANT_PERS_EXT.ToString() || newLine[1] == TypeSA.SA_INTERVENANT_SALARIE.ToString()
                        || newLine[1] == TypeSA.SAMT_HAD.ToString())
                        {
                            if (Etat.ChampPMSI != champPMSI.SSR || newLine[1] == TypeSA.SAC_SSR.ToString() || newLine[1] == TypeSA.SAMT_SSR.ToString()
                            || newLine[1] == TypeSA.SAMTM.ToString() || newLine[1] == TypeSA.SAMTP.ToString() || newLine[1] == TypeSA.SA_SPECIFIQUE.ToString())
                            {
                                if (Etat.ChampPMSI != champPMSI.MCO || newLine[1] == TypeSA.SAC_MCO.ToString()
                                    || newLine[1] == TypeSA.SAMT_MCO.ToString())
                                {
                                    // A kept line needs at least four fields, otherwise the
                                    // indexing throws and the whole import fails. NumUm is stored
                                    // as null in the SA table; TransformationEnSA reads UM numbers
                                    // from the link table instead.
                                    _Format.ChampFormat.Add(new ChampFormat("Numero", 0, 0, System.Data.DbType.String, newLine[0], null));
                                    _Format.ChampFormat.Add(new ChampFormat("Nom", 0, 0, System.Data.DbType.String, newLine[3], null));
                                    _Format.ChampFormat.Add(new ChampFormat("NumUm", 0, 0, System.Data.DbType.String, null, null));
                                    _Format.ChampFormat.Add(new ChampFormat("Type", 0, 0, System.Data.DbType.String, newLine[1], null));
                                    _Format.ChampFormat.Add(new ChampFormat("SuiviSejourHAD", 0, 0, System.Data.DbType.String, newLine[2], null));
                                    _lstIns.Add(_Format);
                                }
                            }
                        }
                    }
                }

                // One Insertion call covers every kept line.
                if (!Etat.BaseEtab.Insertion(Requete.INSERTION_SA, _lstIns))
                    throw new Exception("Problème insertion table " + Requete.TABLE_SA);
                // Drops the SA cache so that the next RecupererTouteSA reads the new rows.
                _lstToutesSA = null;
                result = true;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "SaSrv - Enregistrer à partir de fichier");
            }
            finally
            {
                // Closes the reader whether the import succeeded or threw.
                if (file != null)
                    file.Close();
            }

            return result;
        }

        //Fonction qui récupère toutes les SA de la base
        public List<SA> RecupererTouteSA()
        {
            try
            {
                // The table is read only on the first call or after a reset to null. Later calls
                // return the same list instance, so every caller shares it and can modify it.
                if (_lstToutesSA == null)
                {
                    _lstToutesSA = new List<SA>();
                    // Makes sure the table exists so that the select runs against an existing
                    // table.
                    this.CreationTableSA();
                    _lstToutesSA = TransformationEnSA(Etat.BaseEtab.Selection(Requete.SELECT_SA));
                }
                return _lstToutesSA;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "RecupererTouteSA");
            }
        }

        /// <summary>
        /// Queries the SA table filtered by type name, with no caching. type.ToString() gives the
        /// member name, for example "SAMT_SSR".
        /// </summary>
        public List<SA> RecupererSAParType(TypeSA type)
        {
            List<SA> lstSA = new List<SA>();

            try
            {
                // Missing tables are created here without checking the result. Unlike
                // CreationTableUmSA, an existing link table is kept.
                if (!Etat.BaseEtab.VerificationTableExist(Requete.TABLE_UMSA))
                    Etat.BaseEtab.CreationNouvelleTable(Requete.CREATION_TABLE_UMSA);
                if (!Etat.BaseEtab.VerificationTableExist(Requete.TABLE_SA))
                    Etat.BaseEtab.CreationNouvelleTable(Requete.CREATION_TABLE_SA);

                lstSA = TransformationEnSA(Etat.BaseEtab.Selection(string.Format(Requete.SELECT_SA_PAR_TYPE, type.ToString())));

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "RecupererTouteSA");
            }

            return lstSA;
        }

        /// <summary>
        /// Always leaves an empty link table: any existing one is dropped first, and only a failed
        /// creation throws.
        /// </summary>
        public void CreationTableUmSA()
        {
            try
            {
                if (Etat.BaseEtab.VerificationTableExist(Requete.TABLE_UMSA))
                {
                    Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, Requete.TABLE_UMSA));
                }
                if (!(Etat.BaseEtab.CreationNouvelleTable(Requete.CREATION_TABLE_UMSA)))
                    throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, Requete.TABLE_UMSA));
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "CreationTableUmSA");
            }
        }

        //Fonction qui supprime la table service d'activité de la base Etablissement
        public void SupprimerTableUMSA()
        {
            try
            {
                // Same pattern as SupprimerTableSA, applied to the link table.
                if (Etat.BaseEtab.VerificationTableExist(Requete.TABLE_UMSA))
                {
                    if (!(Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, Requete.TABLE_UMSA))))
                        throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, Requete.TABLE_UMSA));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "SupprimerTableUMSA");
            }
        }

        /// <summary>
        /// Replaces all UM-to-SA links with one row per SA (FINESS of the UM, UM number, SA number)
        /// and returns true or throws. An empty list leaves the table empty. Neither cache is
        /// reset, so RecupererSAParUM must be called with rechargerListUMSAC true to see the new
        /// links.
        /// </summary>
        public bool MAJUmSAC(List<SA> lstSA)
        {
            bool result = true;
            try
            {
                this.CreationTableUmSA();
                Format _format = null;
                //insertion dans la table pour chaque SA
                foreach (SA sa in lstSA)
                {
                    _format = new Format();
                    _format.ChampFormat.Add(new ChampFormat("FinessUM", 0, 0, System.Data.DbType.String, sa.Finess_UM, null));
                    _format.ChampFormat.Add(new ChampFormat("NumUm", 0, 0, System.Data.DbType.String, sa.NumUm, null));
                    _format.ChampFormat.Add(new ChampFormat("NumSA", 0, 0, System.Data.DbType.String, sa.Numero, null));

                    // Each SA is inserted separately, and the first failed insert stops the loop
                    // with an exception.
                    if (!Etat.BaseEtab.Insertion(Requete.INSERTION_UMSA, _format))
                        throw new Exception(string.Format(Message.ERREUR_INSERTION_UMSA, Requete.INSERTION_UMSA + sa.NumUm + sa.Id.ToString()));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "MAJUmSAC");
            }
            return result;
        }

        /// <summary>
        /// Builds _lstUMSAC from a fresh read of both tables. The dictionary's values are the same
        /// SA objects as those in the SA cache list.
        /// </summary>
        private void ChargerListeSA_UM()
        {
            try
            {
                _lstUMSAC = new Dictionary<string, SA>();
                //dictionnaire fait avec 2 propriétes clés, afin de récupérer rapidement les SA
                _lstToutesSA = null;
                // _lstToutesSA was set to null just above, so this call rereads the SA table
                // instead of using the cache.
                List<SA> _lstSA = RecupererTouteSA();
                // Link rows are read as FINESS, UM number and SA number, in columns 0 to 2.
                List<List<object>> listTable = Etat.BaseEtab.Selection(Requete.SELECT_UMSA);
                string cle;
                foreach (List<object> lst in listTable)
                {
                    // For example, FINESS "F1" and UM "U2" give the key "F1|U2". The first row for
                    // a key wins and later duplicates are ignored. A row whose SA number matches
                    // no SA adds nothing.
                    cle = lst[0].ToString() + "|" + lst[1].ToString();
                    foreach (SA sa in _lstSA)
                    {
                        if (!_lstUMSAC.ContainsKey(cle) && lst[2].ToString() == sa.Numero)
                        {
                            _lstUMSAC.Add(cle, sa);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "MAJUmSA");
            }
        }

        /// <summary>
        /// Returns the SA linked to this FINESS and UM, or null when no link exists. Pass
        /// rechargerListUMSAC true after links change; otherwise the dictionary is built once and
        /// reused. The returned object is the cached SA instance, shared with RecupererTouteSA's
        /// list.
        /// </summary>
        public SA RecupererSAParUM(string finess, string numum, bool rechargerListUMSAC)
        {
            try
            {
                //permet de charger la liste des UM SAC à jour comme on parcoure plusieurs fois la liste pour faire des contrôles
                if (rechargerListUMSAC) ChargerListeSA_UM();
                //si elle n'est pas chargé on la charge
                else if (_lstUMSAC == null) ChargerListeSA_UM();

                if (!_lstUMSAC.ContainsKey(finess + "|" + numum))
                {
                    return null;
                }
                else
                {
                    //renvoi la SA sans rajouter le finess et numun, sera fait avant la sauvegarde
                    return _lstUMSAC[finess + "|" + numum];
                }

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "RecupererSAParUM");
            }
        }

        //Transformation des données de bases en objets SA.
        private List<SA> TransformationEnSA(List<List<object>> list)
        {
            // Converts rows (Id, Numero, Nom, type name, SuiviSejourHad) into SA objects. When the
            // link table exists, each SA costs one extra query on it, so the cost grows with the
            // number of SA.
            List<SA> lstSA = new List<SA>();
            try
            {
                bool umExist = false;
                // Checked once before the loop, not for each row.
                if (Etat.BaseEtab.VerificationTableExist(Requete.TABLE_UMSA))
                    umExist = true;

                foreach (List<object> l in list)
                {
                    SA sa = new SA();
                    sa.Id = Convert.ToInt32(l[0]);
                    sa.Numero = Convert.ToString(l[1]);
                    sa.Nom = l[2].ToString();

                    // The type text is matched to an enum member by exact, case-sensitive name.
                    // Text that matches none leaves Type as the new SA had it.
                    if (l[3].ToString() == TypeSA.SAC_MCO.ToString())
                    {
                        sa.Type = TypeSA.SAC_MCO;
                    }
                    else if (l[3].ToString() == TypeSA.SAC_SSR.ToString())
                    {
                        sa.Type = TypeSA.SAC_SSR;
                    }
                    else if (l[3].ToString() == TypeSA.SAMT_MCO.ToString())
                    {
                        sa.Type = TypeSA.SAMT_MCO;
                    }
                    else if (l[3].ToString() == TypeSA.SAMT_SSR.ToString())
                    {
                        sa.Type = TypeSA.SAMT_SSR;
                    }
                    else if (l[3].ToString() == TypeSA.SAMT_HAD.ToString())
                    {
                        sa.Type = TypeSA.SAMT_HAD;
                    }
                    else if (l[3].ToString() == TypeSA.SAMTM.ToString())
                    {
                        sa.Type = TypeSA.SAMTM;
                    }
                    else if (l[3].ToString() == TypeSA.SAMTP.ToString())
                    {
                        sa.Type = TypeSA.SAMTP;
                    }
                    else if (l[3].ToString() == TypeSA.SA_SPECIFIQUE.ToString())
                    {
                        sa.Type = TypeSA.SA_SPECIFIQUE;
                    }
                    else if (l[3].ToString() == TypeSA.SA_INTERVENANT_SALARIE.ToString())
                    {
                        sa.Type = TypeSA.SA_INTERVENANT_SALARIE;
                    }
                    else if (l[3].ToString() == TypeSA.SA_INTERVENANT_PERS_EXT.ToString())
                    {
                        sa.Type = TypeSA.SA_INTERVENANT_PERS_EXT;
                    }
                    else if (l[3].ToString() == TypeSA.SA_INTERVENANT_INTERIM.ToString())
                    {
                        sa.Type = TypeSA.SA_INTERVENANT_INTERIM;
                    }
                    sa.SuiviSejourHad = l[4].ToString();
                    Format _format = new Format();
                    _format.ChampFormat.Add(new ChampFormat("NumSA", 0, 0, System.Data.DbType.String, sa.Numero, null));

                    if (umExist)
                    {
                        // Only the first link row is used, so an SA linked to several UMs carries
                        // just one FINESS and UM number here. With no link, both stay unset.
                        List<List<object>> lstNumUm = Etat.BaseEtab.Selection(Requete.SELECT_NUMUM_UMSA, _format);
                        if (lstNumUm != null && lstNumUm.Count > 0)
                        {
                            sa.Finess_UM = lstNumUm[0][0].ToString();
                            sa.NumUm = lstNumUm[0][1].ToString();
                        }

                    }

                    lstSA.Add(sa);

                }

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "TransformationEnIdentification");
            }
            return lstSA;
        }

    }
}
