/*
 * Stores file-processing errors in the error table of Etat.BaseEtab, reads back a per-code summary
 * for one file, and deletes errors for one file or drops the whole table. Writes and reads call
 * CreationTableErreur first, so the table is created on first use, while the delete paths act only
 * when the table already exists. Each public method turns a false result from the database layer
 * into an exception and rethrows any failure as an AramisException tagged with a method name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quatevia.ENCC.AramisBase.DOMAINE;
using System.Data;
using Quatevia.ENCC.AramisBase.Common;
using System.Windows.Forms;


namespace Quatevia.ENCC.AramisBase.SERVICE
{
    public class ErreurSrv : ISERVICE.IErreurSrv
    {
        #region Methodes


        public void EnregistrerErreur(List<Erreur> lsterreur)
        {
 	        try
            {
                // The table must exist before inserting, or the insertion would fail on a database
                // that has never recorded an error.
                CreationTableErreur();

                // Each error becomes one Format row of seven named, typed values, and the whole
                // list is sent to Insertion in a single call.
                List<Format> lstFormat = new List<Format>();
                Format format;
                foreach (Erreur erreur in  lsterreur )
	            {
                    format = new Format();
                    format.ChampFormat.Add(new ChampFormat("Code", 0, 0, DbType.String, erreur.Code, null ));
                    format.ChampFormat.Add(new ChampFormat("Libelle", 0, 0, DbType.String, erreur.Libelle, null));
                    format.ChampFormat.Add(new ChampFormat("IdFichier", 0, 0, DbType.Int32, erreur.IDFichier, null));
                    format.ChampFormat.Add(new ChampFormat("Ligne", 0, 0, DbType.String, erreur.Ligne, null));
                    format.ChampFormat.Add(new ChampFormat("Bloquant", 0, 0, DbType.Boolean, erreur.Bloquant, null));
                    format.ChampFormat.Add(new ChampFormat("NumLigne", 0, 0, DbType.Int32, erreur.NumLigne, null));
                    format.ChampFormat.Add(new ChampFormat("NomFichier", 0, 0, DbType.String, erreur.NomFichier, null));
                    lstFormat.Add(format);
	            }

                // A false return becomes a plain exception here, which the catch below wraps, so
                // callers only ever receive AramisException.
                if (!Etat.BaseEtab.Insertion(Requete.INSERTION_ERREUR, lstFormat))
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, Requete.INSERTION_ERREUR));
            }
            catch (Exception exc)
            {
                throw new AramisException(exc, "EnregistrerErreur");
            }
        }
        
        

        /// <summary>
        /// Returns rows of code, label, count, blocking flag and line number, one row per error
        /// code found for the file.
        /// </summary>
        public List<List<object>> RecupererListeErreurSynthese(int idFichier)
        {
            List<List<object>> resultat = new List<List<object>>();
            try
            {
                // Creating the table first means a new database gives an empty result rather than
                // a query error.
                CreationTableErreur();

                Format format = new Format();
                format.ChampFormat.Add(new ChampFormat("IdFichier", 0, 0, DbType.Int32, idFichier, null));
                string sql= "select  code, libelle, count(code), bloquant, numligne from (select distinct code,libelle, bloquant, code || '_' || numligne as code_ligne, numligne from erreur where idfichier=@IdFichier group by code_ligne ) group by code";
                resultat = Etat.BaseEtab.Selection(sql, format);


            }
            catch (Exception exc)
            {
                throw new AramisException(exc, "RecupererListeErreurSynthese");
            }

            return resultat;
        }

        /// <summary>
        /// Suppression de la table erreur
        /// </summary>
        public void SupprimerToutesErreur() 
        {
            try
            {
                // The table is dropped only if it exists, so calling this on a database with no
                // error table does nothing.
                if (Etat.BaseEtab.VerificationTableExist(Requete.TABLE_ERREUR))
	                if (!Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, Requete.TABLE_ERREUR)))
                        throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, Requete.TABLE_ERREUR));
            }
            catch (Exception exc)
            {
                throw new AramisException(exc, "SupprimerToutesErreur");
            }
        }

        public void SupprimerErreurParIdFichier(int idFic)
        {
            try
            {
                // Nothing is deleted and no error is raised when the table does not exist.
                if (Etat.BaseEtab.VerificationTableExist(Requete.TABLE_ERREUR))
	            {
                    Format format = new Format();	
                    format.ChampFormat.Add(new ChampFormat("IdFichier", 0, 0, DbType.Int32, idFic, null));
                    if (!Etat.BaseEtab.ExecuterRequete(Requete.DELETE_ERREUR_PAR_IDFICHIER, format))
                        throw new Exception( Requete.DELETE_ERREUR_PAR_IDFICHIER);
	            }
            }
            catch (Exception exc)
            {
                throw new AramisException(exc, "SupprimerToutesErreur");
            }
        }


        public void SupprimerErreurFichier(int idFichier) 
        {
            try
            {
            // SupprimerErreurParIdFichier checks again for the table, and any failure there
            // arrives here already wrapped, so it is wrapped a second time.
            if ( Etat.BaseEtab.VerificationTableExist( Requete .TABLE_ERREUR))
                SupprimerErreurParIdFichier(idFichier);
            }
            catch (Exception exc)
            {
                throw new AramisException(exc, "SupprimerErreurFichier");
            }
        }

        

        /// <summary>
        /// Methode permettant de vérifier la table erreur et de la creer si il le faut
        /// </summary>
        private void CreationTableErreur()
        {
            try
            {
                // When the table already exists this returns without touching the database again.
                if (!Etat.BaseEtab.VerificationTableExist(Requete.TABLE_ERREUR))
                    if (!Etat.BaseEtab.CreationNouvelleTable(Requete.CREATION_TABLE_ERREUR))
                        throw new Exception(string .Format( Message.ERREUR_CREATION_TABLE , Requete.TABLE_ERREUR ) );
            }
            catch (Exception exc)
            {
                throw new AramisException(exc, "CreationTableErreur");
            }
        }
        #endregion
    }



}
