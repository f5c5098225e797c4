/*
 * Loads fixed-width text lines into a freshly recreated RHA table and reads rows back as RHA
 * objects. Enregistrer first drops and recreates the table. It then inserts, inside one
 * transaction, two fields cut from each line whose year and emission type pass the filters.
 * RecupererRHA queries by id and hands the raw rows to TransformeEnListRHA, which maps columns by
 * position. Failures are rethrown as an AramisException carrying a method name.
 */
using System;
using System.Collections.Generic;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.Aramis.DOMAINE;
using System.IO;

namespace Quatevia.ENCC.Aramis.Service
{
    public class RHASrv
    { 
        /// <summary>
        /// Drops the table only when it already exists, then creates it empty; either failure
        /// raises an exception, and any earlier content is gone before loading starts.
        /// </summary>
        private void CreationTableRHA()
        {
            try
            {   
                //Suppression de la table
                #region Suppression de la table
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_RHA))
                {
                    if (!Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_RHA)))
                    {
                        throw new Exception("Erreur suppression table rha");
                    }
                }
                #endregion

                //Création de la nouvelle table
                #region Creation table

                if (!Etat.BaseEtab.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_RHA))
                {
                    throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteSSR.TABLE_RHA));
                }
                #endregion

              
            }

            catch (Exception e1)
            {
                throw new AramisException(e1, "CreationTableRHS");
            }
        }

        /// <summary>
        /// Each call replaces the whole table content with the rows kept from the given file.
        /// </summary>
        public void Enregistrer(string fileName)
        {
            StreamReader fic = null;
            try
            {
                CreationTableRHA();

                string ligne = string.Empty;
                int compteur = 0;
                //Lecture du fichier
                fic = new StreamReader(fileName);
                {
                    // One command is built once and reused for every line; only its parameter
                    // values change per line.
                    Etat.BaseEtab.DemarrerTransaction();
                    Etat.BaseEtab._cmd = Etat.BaseEtab._connexion.CreateCommand();
                    Etat.BaseEtab._cmd.CommandText = RequeteSSR.INSERTION_RHA;
                    
                    Format formatRHA = new Format();
                    // Fields are cut by start index and length: characters 52 to 58 give the first
                    // field and 59 to 61 the second.
                    formatRHA.ChampFormat.Add(new ChampFormat("NumSeqSej", 52, 7, System.Data.DbType.String, null, null));
                    formatRHA.ChampFormat.Add(new ChampFormat("NumSeqRHS", 59, 3, System.Data.DbType.String, null, null));
              

                    // Parameters are added in the same order as the fields, so parameter i takes
                    // the value of field i in the loop below.
                    Etat.BaseEtab._cmd.Parameters.Clear();

                    for (int i = 0; i < formatRHA.ChampFormat.Count; i++)
                    {
                        Etat.BaseEtab._cmd.Parameters.Add(Etat.BaseEtab.CreerParametreSQL(formatRHA.ChampFormat[i]));
                    }

                    while ((ligne = fic.ReadLine()) != null)
                    {
                        compteur++;
                        bool traiter = true;

                        string datedebut = "";
                        // A line shorter than 127 characters makes Substring throw, which rolls
                        // back the whole load.
                        datedebut = ligne.Substring(104, 6);
                        string typeEmis = "";
                        typeEmis = ligne.Substring(121, 6);

                        int annee = 0;
                        // The year is characters 2 to 5 of the six-character date field; for
                        // "012024" it is 2024. Lines whose year does not parse, or is below
                        // Etat.ANNEE_EN_COURS, are skipped.
                        if ((datedebut != string.Empty) && !int.TryParse(datedebut.Substring(2, 4), out annee))
                        {
                            traiter = false;
                        }
                        else if (annee < Etat.ANNEE_EN_COURS)
                        {
                            traiter = false;
                        }

                        // Lines whose emission type is "RHSABS" are skipped even when their year
                        // passes.
                        if (traiter && typeEmis != "RHSABS")
                        {
                            for (int i = 0; i < formatRHA.ChampFormat.Count; i++)
                            {
                                Etat.BaseEtab._cmd.Parameters[i].Value = Etat.BaseEtab.RecupererValeurParametreSQL(formatRHA.ChampFormat[i], ligne);
                            }

                            // An insert that touches no row aborts the whole load rather than
                            // skipping the line.
                            int vNbLigne = Etat.BaseEtab._cmd.ExecuteNonQuery();
                            if (vNbLigne == 0)
                            {
                                throw new Exception(string.Format("EnregistrerRHA - Erreur au moment de l'insertion : {0}", Etat.BaseEtab._cmd.CommandText + Etat.BaseEtab._cmd.Parameters.ToString()));
                            }
                        }
                    }

                    // The commit happens only after every line is read, so the file is loaded all
                    // or nothing.
                    Etat.BaseEtab.ValiderTransaction();
                }
            }
            catch (Exception e)
            {
                Etat.BaseEtab.AnnulerTransaction();
                throw new AramisException(e, "EnregistrerRHA");
            }
            finally
            {
                // The reader is closed on success and on failure alike.
                if (fic != null)
                {
                    fic.Close();
                }
            }
        }

        public RHA RecupererRHA(int id)
        {
            try
            {
                Format formatParam = new Format();
                formatParam.ChampFormat.Add(new ChampFormat("id", 0, 0, System.Data.DbType.Int32, id, null));

                List<List<object>> liste = Etat.BaseEtab.Selection(RequeteSSR.SELECT_RHA_ID, formatParam);
                // If no row matches the id, indexing the empty list throws and the error comes
                // back as an AramisException.
                return TransformeEnListRHA(liste)[0];
            }
            catch (Exception e)
            {
                throw new AramisException(e, "RecupererRHA");
            }
        }

        private List<RHA> TransformeEnListRHA(List<List<object>> list)
        {
            List<RHA> vRHAs = new List<RHA>();

            try
            {
                foreach (List<object> itm in list)
                {
                    RHA v_RHA = new RHA();
                    // Columns are read by position: 0 is the id, 1 and 2 the two sequence numbers,
                    // in the order the rows carry them.
                    v_RHA.Id = Convert.ToInt32(itm[0]);
                    v_RHA.Numseqsej = itm[1].ToString();
                    v_RHA.Numseqrhs = itm[2].ToString();
                    vRHAs.Add(v_RHA);
                }
                
            }
            catch (Exception e)
            {
                throw new AramisException(e, "TransformeEnListRHA");
            }
            return vRHAs;
        }
    }
}
