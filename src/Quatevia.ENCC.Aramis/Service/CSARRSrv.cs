/*
 * Imports the CSARR code list from an embedded resource into its own table and checks codes
 * against it. Enregistrer drops any existing table and recreates it on every call, then
 * bulk-inserts the resource through Etat.BaseMain.InsertionParFichierParFormat. ListeCSARR loads
 * the codes once and caches them in _listeCSARR, and VerifExist tests a code against that cache.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;

using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;

namespace Quatevia.ENCC.Aramis.Service
{
    public class CSARRSrv
    {
        /// <summary>
        /// Filled by the first ListeCSARR call. It stays the same list afterward, even if
        /// Enregistrer reloads the table.
        /// </summary>
        private List<String> _listeCSARR;

        private void CreationTableCSARR()
        {
            try
            {
                if (Etat.BaseMain.VerificationTableExist(RequeteSSR.TABLE_CSARR))
                    Etat.BaseMain.DropTable(String.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CSARR));

                if (!Etat.BaseMain.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_CSARR))
                    throw new Exception(String.Format(Message.ERREUR_CREATION_TABLE, RequeteSSR.CREATION_TABLE_CSARR));

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "CreationTableCSARR");
            }
        }

        public void Enregistrer()
        {
            StreamWriter swCSARR = null;
            StreamReader srSource = null;
            try
            {
                // Dropping the table first means every call replaces it with a fresh copy of the
                // resource, instead of skipping as the CCAM import does.
                if (Etat.BaseMain.VerificationTableExist(RequeteSSR.TABLE_CSARR))
                    Etat.BaseMain.DropTable(String.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CSARR));

                this.CreationTableCSARR();

                var ms = new MemoryStream(Encoding.Default.GetBytes(global::Quatevia.ENCC.Aramis.Service.Properties.Resources.CSARR));
                srSource = new StreamReader(ms);

                Format formatReponse = new Format();
                formatReponse.ChampFormat.Clear();
                formatReponse.ChampFormat.Add(new ChampFormat("Code", 0, 0, DbType.String));

                Etat.BaseMain.InsertionParFichierParFormat(RequeteSSR.INSERTION_TABLE_CSARR, srSource, formatReponse);

            }
            catch (Exception ex)
            {
                // Any failure, including a failed creation, drops the table so no partial code
                // list remains.
                Etat.BaseMain.DropTable(String.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CSARR));
                throw new AramisException(ex, "Enregistrer");
            }
            finally
            {
                if (swCSARR != null)
                    swCSARR.Close();

                if (srSource != null)
                    srSource.Close();
            }
        }

        public List<String> ListeCSARR()
        {
            if (_listeCSARR == null)
            {
                // Only the first column of each row is used. Values are not trimmed, so
                // comparisons in VerifExist are exact and case-sensitive.
                List<List<Object>> listeInter = Etat.BaseMain.Selection("select code from CSARR");
                _listeCSARR = new List<String>();
                foreach (List<Object> value in listeInter)
                {
                    _listeCSARR.Add(value[0].ToString());
                }
            }

            return _listeCSARR;
        }

        public Boolean VerifExist(String code)
        {
            try
            {
                // Errors from the first load in ListeCSARR are wrapped here in AramisException.
                // When ListeCSARR is called directly, those errors pass through unwrapped.
                if (ListeCSARR().Contains(code))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "VerifExist");
            }
        }
    }
}
