/*
 * Rebuilds the UCD table in the main database from an embedded text resource and answers whether a
 * given code is present. Enregistrer drops any existing table, recreates it through
 * CreationTableUCD and bulk-inserts the resource. VerifExistUcd reads all codes once per instance
 * into _listeUCD, so rows added after the first lookup are not seen by that instance.
 */
namespace Quatevia.ENCC.Aramis.Service
{
    using Quatevia.ENCC.AramisBase.Common;
    using Quatevia.ENCC.AramisBase.DOMAINE;
    using Quatevia.ENCC.AramisBase.SERVICE;
    using Quatevia.ENCC.Aramis.Service.Properties;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Text;

    public class UCDSrv
    {
        /// <summary>
        /// Dropping and then recreating the table means every run starts from an empty table. If
        /// any step fails, the catch drops the table again and rethrows the error wrapped with the
        /// label UCD-Enregistrer.
        /// </summary>
        public void Enregistrer()
        {
            StreamWriter writer = null;
            StreamReader sr = null;
            try
            {
                if (Etat.BaseMain.VerificationTableExist(RequeteSSR.TABLE_UCD))
                {
                    Etat.BaseMain.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_UCD));
                }
                CreationTableUCD();
                // The resource text is turned into bytes with the system default code page and fed
                // to the bulk insert as a stream, so it can be read like a file.
                MemoryStream stream = new MemoryStream(Encoding.Default.GetBytes(Resources.UCD));
                sr = new StreamReader(stream);
                Format format = new Format();
                // The format declares a single string field named Code, so each record of the
                // resource supplies one code value for INSERTION_UCD.
                format.ChampFormat.Clear();
                format.ChampFormat.Add(new ChampFormat("Code", 0, 0, DbType.String, null, null));
                Etat.BaseMain.InsertionParFichierParFormat(RequeteSSR.INSERTION_UCD, sr, format);
            }
            catch (Exception exception)
            {
                Etat.BaseMain.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_UCD));
                throw new AramisException(exception, "UCD-Enregistrer");
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }

        /// <summary>
        /// A false return from CreationNouvelleTable becomes an exception, so Enregistrer never
        /// inserts into a table that was not created.
        /// </summary>
        private void CreationTableUCD()
        {
            try
            {
                if (!Etat.BaseMain.CreationNouvelleTable(RequeteSSR.CREATE_TABLE_UCD))
                {
                    throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteSSR.TABLE_UCD));
                }
            }
            catch (Exception exception)
            {
                throw new AramisException(exception, "CreationTableUCD");
            }
        }

        public bool VerifExistUcd(string code)
        {
            try
            {
                // This is a lazy cache: the first call loads every code, and later calls reuse it
                // even when they ask for other codes. Contains is an exact, case-sensitive match,
                // so "abc" does not match "ABC".
                if (this._listeUCD == null)
                {
                    List<List<object>> listeInter = Etat.BaseMain.Selection("select code from UCD");
                    this._listeUCD = new List<string>();
                    foreach (List<object> list in listeInter)
                    {
                        // Each row's first column is stored as text, so codes are compared by
                        // their ToString form.
                        this._listeUCD.Add(list[0].ToString());
                    }
                }
                if (this._listeUCD.Contains(code))
                {
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                throw new AramisException(exception, "VerifExistUcd");
            }
        }

        /// <summary>
        /// The path defaults lazily to the current establishment's path. Assigning null makes the
        /// next read fetch that path again.
        /// </summary>
        public string RepTrav
        {
            get
            {
                if (this._repTrav == null)
                {
                    this._repTrav = Etat.EtabEnCours.CheminEtablissement;
                }
                return this._repTrav;
            }
            set
            {
                this._repTrav = value;
            }
        }

        private List<string> _listeUCD;
        private string _repTrav;
    }
}
