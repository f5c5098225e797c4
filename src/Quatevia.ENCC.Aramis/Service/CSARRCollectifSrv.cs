/*
 * Rebuilds the table of collective CSARR codes from an embedded resource and checks whether a code
 * belongs to it. Unlike the CCAM and CSARR_abc imports, which return when their table exists,
 * Enregistrer drops and recreates this table on every call, so each call reloads the full
 * resource. VerifExist reads the table once into _listeCSARRCollectif and keeps using that list on
 * the same instance. RepTrav holds a working folder path that defaults to the current
 * establishment's path; nothing else here reads it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;

namespace Quatevia.ENCC.Aramis.Service
{
    public class CSARRCollectifSrv
    {
        private List<string> _listeCSARRCollectif;
        private string _repTrav;

        public string RepTrav
        {
            get
            {
                // The path is resolved on first read unless a value was set. Assigning null makes
                // the next read fetch the establishment path again.
                if (_repTrav == null)
                    _repTrav = Etat.EtabEnCours.CheminEtablissement;

                return _repTrav;
            }
            set
            {
                _repTrav = value;
            }
        }


        public void Enregistrer()
        {
            StreamWriter file = null;
            StreamReader src = null;

            try
            {
                // The existing table is removed here because CreationTableCSARRCollectif does not
                // drop anything of its own, unlike the other creation helpers.
                if (Etat.BaseMain.VerificationTableExist(RequeteSSR.TABLE_CSARRCollectif))
                    Etat.BaseMain.DropTable(String.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CSARRCollectif));

                this.CreationTableCSARRCollectif();

                var ms = new MemoryStream(Encoding.Default.GetBytes(global::Quatevia.ENCC.Aramis.Service.Properties.Resources.CSARRCollectif));
                src = new StreamReader(ms);
                Format formatReponse = new Format();
                formatReponse.ChampFormat.Clear();
                formatReponse.ChampFormat.Add(new ChampFormat("Code", 0, 0, DbType.String));

                Etat.BaseMain.InsertionParFichierParFormat(RequeteSSR.INSERTION_TABLE_CSARRCollectif, src, formatReponse);
            }
            catch (Exception ex)
            {
                // Removing the table after any failure leaves no half-filled table for VerifExist
                // to read.
                Etat.BaseMain.DropTable(String.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CSARRCollectif));
                throw new AramisException(ex, "CSARRCollectif-Enregistrer");
            }
            finally
            {
                if (file != null)
                    file.Close();

                if (src != null)
                    src.Close();
            }
        }

        public Boolean VerifExist(String code)
        {
            try
            {
                // The query runs on the first call only. A later Enregistrer does not refresh the
                // codes already cached; matching is exact, because values are not trimmed.
                if (_listeCSARRCollectif == null)
                {
                    List<List<Object>> listeInter = Etat.BaseMain.Selection("select code from CSARRCollectif");
                    _listeCSARRCollectif = new List<String>();
                    foreach (List<Object> value in listeInter)
                    {
                        _listeCSARRCollectif.Add(value[0].ToString());
                    }
                }

                if (_listeCSARRCollectif.Contains(code))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "VerifExistCSARRCollectif");
            }
        }

        private void CreationTableCSARRCollectif()
        {
            try
            {
                if (!Etat.BaseMain.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_CSARRCollectif))
                    throw new Exception(String.Format(Message.ERREUR_CREATION_TABLE, RequeteSSR.TABLE_CSARRCollectif));

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "CreationTableCSARRCollectif");
            }
        }

    }
}
