using System;
using System.Collections.Generic;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.Aramis.DOMAINE;
using System.IO;
using BaseEtab = Quatevia.ENCC.AramisBase.SERVICE.Etat.BaseEtab;

namespace Quatevia.ENCC.Aramis.Service
{
    public class RHASrv
    { 
        private void CreationTableRHA()
        {
            try
            {   
                //Suppression de la table
                #region Suppression de la table
                if (BaseEtab.VerificationTableExist(RequeteSSR.TABLE_RHA))
                {
                    if (!BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_RHA)))
                    {
                        throw new Exception("Erreur suppression table rha");
                    }
                }
                #endregion

                //Création de la nouvelle table
                #region Creation table

                if (!BaseEtab.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_RHA))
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
                    BaseEtab.DemarrerTransaction();
                    BaseEtab._cmd = BaseEtab._connexion.CreateCommand();
                    BaseEtab._cmd.CommandText = RequeteSSR.INSERTION_RHA;
                    
                    Format formatRHA = new Format();
                    formatRHA.ChampFormat.Add(new ChampFormat("NumSeqSej", 52, 7, System.Data.DbType.String, null, null));
                    formatRHA.ChampFormat.Add(new ChampFormat("NumSeqRHS", 59, 3, System.Data.DbType.String, null, null));
              

                    BaseEtab._cmd.Parameters.Clear();

                    for (int i = 0; i < formatRHA.ChampFormat.Count; i++)
                    {
                        BaseEtab._cmd.Parameters.Add(BaseEtab.CreerParametreSQL(formatRHA.ChampFormat[i]));
                    }

                    while ((ligne = fic.ReadLine()) != null)
                    {
                        compteur++;
                        bool traiter = true;

                        string datedebut = "";
                        datedebut = ligne.Substring(104, 6);
                        string typeEmis = "";
                        typeEmis = ligne.Substring(121, 6);

                        int annee = 0;
                        if ((datedebut != string.Empty) && !int.TryParse(datedebut.Substring(2, 4), out annee))
                        {
                            traiter = false;
                        }
                        else if (annee < Etat.ANNEE_EN_COURS)
                        {
                            traiter = false;
                        }

                        if (traiter && typeEmis.ToString() != "RHSABS")
                        {
                            for (int i = 0; i < formatRHA.ChampFormat.Count; i++)
                            {
                                BaseEtab._cmd.Parameters[i].Value = BaseEtab.RecupererValeurParametreSQL(formatRHA.ChampFormat[i], ligne);
                            }

                            int vNbLigne = BaseEtab._cmd.ExecuteNonQuery();
                            if (vNbLigne == 0)
                            {
                                throw new Exception(string.Format("EnregistrerRHA - Erreur au moment de l'insertion : {0}", BaseEtab._cmd.CommandText + BaseEtab._cmd.Parameters.ToString()));
                            }
                        }
                    }

                    BaseEtab.ValiderTransaction();
                }
            }
            catch (Exception e)
            {
                BaseEtab.AnnulerTransaction();
                throw new AramisException(e, "EnregistrerRHA");
            }
            finally
            {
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

                List<List<object>> liste = BaseEtab.Selection(RequeteSSR.SELECT_RHA_ID, formatParam);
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
