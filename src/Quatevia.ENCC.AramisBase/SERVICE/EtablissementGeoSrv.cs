/*
 * Manages the table of geographic FINESS entries linked to a principal FINESS in the current
 * establishment database (Etat.BaseEtab). InitialiserTableEtabGeo creates and fills the table from
 * a bundled text resource on first use. The read and update methods call it first, so any of them
 * can be the first call made. ObtenirListeEtabGeo turns the selected rows into EtablissementGeo
 * objects, while the HAD variant builds its single entry without touching the database. Every
 * method wraps failures in AramisException, with its own name as context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.SERVICE;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    public class EtablissementGeoSrv
    {
        public void InitialiserTableEtabGeo()
        {
            StreamReader File = null;
            try
            {
                // Does nothing when the table already exists, so the resource file is loaded only
                // once per database.
                if (!Etat.BaseEtab.VerificationTableExist(Requete.TABLE_ETAB_GEO))
                {
                    if (!Etat.BaseEtab.CreationNouvelleTable(Requete.CREATION_TABLE_ETAB_GEO))
                        throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, Requete.TABLE_ETAB_GEO));

                    // The resource is opened only after the table has been created, and it is read
                    // with the system default encoding.
                    File = new StreamReader(Etat.CheminApplication + @"Resources\ListeEtabGeo.txt", Encoding.Default);
       
                    // Column 0 of each line feeds FinessPrincipal and column 1 feeds FinessGeo;
                    // EstDialyseSansSejour and SignaturePmsi, which are read back later, are not
                    // supplied from the file.
                    Format _Format = new Format();
                    _Format.ChampFormat.Add(new ChampFormat("FinessPrincipal", 0, 0, System.Data.DbType.String));
                    _Format.ChampFormat.Add(new ChampFormat("FinessGeo", 1, 0, System.Data.DbType.String));

                    try
                    {
                        if (!Etat.BaseEtab.InsertionParFichierParFormat(Requete.INSERTION_ETAB_GEO, File, _Format))
                            throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, Requete.INSERTION_ETAB_GEO));
                    }
                    catch (Exception ex)
                    {
                        // Dropping the half-filled table makes the existence check fail again on
                        // the next call, so loading is retried rather than leaving partial data
                        // behind.
                        Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, Requete.TABLE_ETAB_GEO));
                        throw ex;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "InitialiserTableEtabGeo");
            }
            finally
            {
                // Closes the reader on both success and failure; the reader stays null when the
                // table already existed.
                if (File != null)
                    File.Close();
            }
        }

        public List<EtablissementGeo> ObtenirListeEtabGeoHAD(string finessPrincipal)
        {
            try
            {
                List<EtablissementGeo> list = new List<EtablissementGeo>();
                // Builds a single entry whose geographic FINESS equals the principal one, except
                // for two hard-coded principal values that are each mapped to a fixed geographic
                // value. The table is never consulted.
                EtablissementGeo etabGeo = new EtablissementGeo();
                etabGeo.FinessPrincipal = finessPrincipal;
                etabGeo.FinessGeo = finessPrincipal;

                if (finessPrincipal == "670000652")
                    etabGeo.FinessGeo = "670005479";
                else if (finessPrincipal == "000000001")
                    etabGeo.FinessGeo = "991156027";                

                list.Add(etabGeo);
                return list;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "ObtenirListeEtabGeoHAD " + finessPrincipal);
            }
        }

        public List<EtablissementGeo> ObtenirListeEtabGeo(string finessPrincipal)
        {
            try
            {
                // Ensures the table exists before selecting from it, so a fresh database is seeded
                // first.
                this.InitialiserTableEtabGeo();

                List<EtablissementGeo> listEtabGeo = TransformeEnListEtabGeo(Etat.BaseEtab.Selection(string.Format(Requete.SELECT_ETAB_GEO, finessPrincipal)));

                // When no row is stored, the method still returns one entry with FinessGeo equal
                // to the principal FINESS. The result is therefore never empty, and the
                // establishment counts as single-FINESS.
                if (listEtabGeo.Count <= 0)
                {
                    EtablissementGeo etabGeo = new EtablissementGeo();
                    etabGeo.FinessPrincipal = finessPrincipal;
                    etabGeo.FinessGeo = finessPrincipal;

                    listEtabGeo.Add(etabGeo);
                }
                return listEtabGeo;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "ObtenirListeEtabGeo " + finessPrincipal);
            }
        }
        
        private List<EtablissementGeo> TransformeEnListEtabGeo(List<List<object>> list)
        {
            List<EtablissementGeo> listeEtabGeo = new List<EtablissementGeo>();
            try
            {
                EtablissementGeo etabGeo;
                foreach (List<object> obj in list)
                {
                    etabGeo = new EtablissementGeo();
                    etabGeo.FinessPrincipal = Convert.ToString(obj[0]);
                    etabGeo.FinessGeo = Convert.ToString(obj[1]);
                    // Expects the columns in the order principal, geo, EstDialyseSansSejour,
                    // signature. A DBNull or empty flag reads as false, and other values go
                    // through Convert.ToBoolean; a value that cannot be converted aborts the whole
                    // list with AramisException.
                    etabGeo.EstDialyseSansSejour = (obj[2].Equals(System.DBNull.Value) || obj[2].ToString() == "") ? false : Convert.ToBoolean(obj[2]);

                    etabGeo.SignaturePmsi = Convert.ToString(obj[3]);

                    listeEtabGeo.Add(etabGeo);                    
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "TransformeEnListEtabGeo");
            }
            return listeEtabGeo;
        }

        public void MAJEtablissementGeo(EtablissementGeo etabGeo)
        {
            try
            {
                this.InitialiserTableEtabGeo();

                Format _formatUpdate = new Format();
                // The three values are passed as parameters to UPDATE_ETAB_GEO, and
                // FinessPrincipal is not among them. A false return from ExecuterRequete is turned
                // into an exception.
                _formatUpdate.ChampFormat.Add(new ChampFormat("FinessGeo", 0, 0, System.Data.DbType.String, etabGeo.FinessGeo));
                _formatUpdate.ChampFormat.Add(new ChampFormat("SignaturePmsi", 0, 0, System.Data.DbType.String, etabGeo.SignaturePmsi));
                _formatUpdate.ChampFormat.Add(new ChampFormat("EstDialyseSansSejour", 0, 0, System.Data.DbType.Boolean, etabGeo.EstDialyseSansSejour));

                if (!Etat.BaseEtab.ExecuterRequete(Requete.UPDATE_ETAB_GEO, _formatUpdate))
                    throw new Exception("Erreur UPDATE_ETAB_GEO");
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "MAJEtablissementGeo");
            }
        }
    }
}
