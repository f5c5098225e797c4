/*
 * Imports the CSARR codes listed with their ABC codes from an embedded resource into the CSARR_abc
 * table, and checks codes against that table. Enregistrer returns at once if the table already
 * exists, so the resource is inserted only the first time. ListeCSARR_abc queries the table on its
 * first call and caches the codes in _listeCSARR_abc; VerifExist tests membership against that
 * cache.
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
    public class CSARRCodeABCSrv
    {
        /// <summary>
        /// Null until ListeCSARR_abc first runs; later calls reuse this list and do not query
        /// again.
        /// </summary>
        private List<String> _listeCSARR_abc;

        private void CreationTableCSARR_abc()
        {
            try
            {
                if (Etat.BaseMain.VerificationTableExist(RequeteSSR.TABLE_CSARR_abc))
                    Etat.BaseMain.DropTable(String.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CSARR_abc));

                if (!Etat.BaseMain.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_CSARR_abc))
                    throw new Exception(String.Format(Message.ERREUR_CREATION_TABLE, RequeteSSR.CREATION_TABLE_CSARR_abc));

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "CreationTableCSARR_abc");
            }
        }

        public void Enregistrer()
        {
            StreamWriter swCSARR_abc = null;
            StreamReader srSource = null;
            try
            {
                // The presence of the table is taken as proof that an earlier import finished.
                if (Etat.BaseMain.VerificationTableExist(RequeteSSR.TABLE_CSARR_abc))
                    return;

                this.CreationTableCSARR_abc();

                // The embedded text is turned into bytes with Encoding.Default and wrapped in a
                // StreamReader, so the file-insertion routine can read it as a stream.
                var ms = new MemoryStream(Encoding.Default.GetBytes(global::Quatevia.ENCC.Aramis.Service.Properties.Resources.CSARRavecCodesABC));
                srSource = new StreamReader(ms);

                Format formatReponse = new Format();
                formatReponse.ChampFormat.Clear();
                formatReponse.ChampFormat.Add(new ChampFormat("Code", 0, 0, DbType.String));

                Etat.BaseMain.InsertionParFichierParFormat(RequeteSSR.INSERTION_TABLE_CSARR_abc, srSource, formatReponse);

            }
            catch (Exception ex)
            {
                // Removing the table after any failure keeps the early return above from accepting
                // a partial import on the next call.
                Etat.BaseMain.DropTable(String.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CSARR_abc));
                throw new AramisException(ex, "Enregistrer");
            }
            finally
            {
                if (swCSARR_abc != null)
                    swCSARR_abc.Close();

                if (srSource != null)
                    srSource.Close();
            }
        }

        public List<String> ListeCSARR_abc()
        {
            if (_listeCSARR_abc == null)
            {
                List<List<Object>> listeInter = Etat.BaseMain.Selection("select code from CSARR_abc");
                _listeCSARR_abc = new List<String>();
                foreach (List<Object> value in listeInter)
                {
                    _listeCSARR_abc.Add(value[0].ToString());
                }
            }

            return _listeCSARR_abc;
        }
        public Boolean VerifExist(String code)
        {
            try
            {
                // ListeCSARR_abc has no try block of its own, so a failing first query surfaces
                // here wrapped in an AramisException tagged VerifExist.
                if (ListeCSARR_abc().Contains(code))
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
