/*
 * Loads the CCAM code list from an embedded resource into a database table through Etat.BaseMain,
 * then answers whether a given code is in that table. Enregistrer must run before ListeCCAM or
 * VerifExist can find rows. It creates and fills the table only when the table is absent, so the
 * import happens once per database. The codes are read back once and kept in _listeCCAM for every
 * later lookup on the same instance.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Data;

using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;

namespace Quatevia.ENCC.Aramis.Service
{
    public class CCAMSrv
    {
        /// <summary>
        /// Null until the first ListeCCAM call; after that, the same list is returned without
        /// querying again.
        /// </summary>
        private List<String> _listeCCAM;

        private void CreationTableCCAM()
        {
            try
            {
                if (Etat.BaseMain.VerificationTableExist(RequeteSSR.TABLE_CCAM))
                    Etat.BaseMain.DropTable(String.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CCAM));

                if (!Etat.BaseMain.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_CCAM))
                    throw new Exception(String.Format(Message.ERREUR_CREATION_TABLE, RequeteSSR.CREATION_TABLE_CCAM));

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "CreationTableCCAM");
            }
        }

        public void Enregistrer()
        {
            StreamWriter swCCAM = null;
            StreamReader srSource = null;
            try
            {
                // An existing table means the import already ran, so nothing is read or inserted.
                if (Etat.BaseMain.VerificationTableExist(RequeteSSR.TABLE_CCAM))
                    return;

                this.CreationTableCCAM();

                var ms = new MemoryStream(Encoding.Default.GetBytes(global::Quatevia.ENCC.Aramis.Service.Properties.Resources.CCAM));
                srSource = new StreamReader(ms);

                Format formatReponse = new Format();
                formatReponse.ChampFormat.Clear();
                // The format holds a single string field, Code, which the insertion query fills
                // from the resource.
                formatReponse.ChampFormat.Add(new ChampFormat("Code", 0, 0, DbType.String));

                Etat.BaseMain.InsertionParFichierParFormat(RequeteSSR.INSERTION_TABLE_CCAM, srSource, formatReponse);

            }
            catch (Exception ex)
            {
                // Dropping the partly filled table lets the next call start over; otherwise the
                // existence check above would return early and keep the incomplete data.
                Etat.BaseMain.DropTable(String.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CCAM));
                throw new AramisException(ex, "Enregistrer");
            }
            finally
            {
                if (swCCAM != null)
                    swCCAM.Close();

                if (srSource != null)
                    srSource.Close();
            } 
        }

        public List<String> ListeCCAM()
        {
            if (_listeCCAM == null)
            {
                List<List<Object>> listeInter = Etat.BaseMain.Selection("select code from CCAM");
                _listeCCAM = new List<String>();
                foreach (List<Object> value in listeInter)
                {
                    // Only the first column is kept. It is converted with ToString and not
                    // trimmed, so VerifExist needs an exact, case-sensitive match.
                    _listeCCAM.Add(value[0].ToString());
                }
            }

            return _listeCCAM;
        }
        public Boolean VerifExist(String code)
        {
            try
            {
                if (ListeCCAM().Contains(code))
                    return true ;
                else
                    return false ;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "VerifExistListeCCAM");
            }
        }
    }
}
