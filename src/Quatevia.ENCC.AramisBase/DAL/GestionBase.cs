using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Data.Common;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DAL;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.COMMON;
using System.Data.SQLite;

namespace Quatevia.ENCC.AramisBase.DAL
{
    /// <summary>
    /// Classe de gestion de la base de données 
    /// </summary>
    public class GestionBase
    {
        #region Constantes
        /// <summary>
        /// Chaîne de connexion à la base SQLITE existante
        /// </summary>
        private const string STRING_CONNEXION = @"Data Source={0};Version=3;New=False;Compress=True;";

        /// <summary>
        /// Chaîne de connexion pour une nouvelle base SQLITE
        /// </summary>
        private const string STRING_CONNEXION_NEW = @"Data Source={0};Version=3;New=True;Compress=True;";
        #endregion



        #region Variables
        /// <summary>
        /// Connexion à la base de données
        /// </summary>
        public SQLiteConnection _connexion = null;

        /// <summary>
        /// Chaine de connexion à la base pour une nouvelle base de données mise en cache
        /// </summary>
        private static String _strconnexionNew = "";
        /// <summary>
        /// Both connection strings are static, so every new GestionBase overwrites them for all
        /// instances.
        /// </summary>
        private static String _strconnexion = "";

        public SQLiteCommand _cmd;
        public SQLiteDataReader _datareader;
        /// <summary>
        /// The transaction is static and shared by every GestionBase instance until
        /// ValiderTransaction or AnnulerTransaction clears it.
        /// </summary>
        private static SQLiteTransaction _transactionSpecifique = null;

        private FileInfo _fichierBase;
        #endregion


        #region Constructeurs
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="fichierBase">Fichier Base</param>
        public GestionBase(FileInfo fichierBase)
        {
            this._fichierBase = fichierBase;
            _strconnexion = String.Format(STRING_CONNEXION, _fichierBase.FullName);
            _strconnexionNew = String.Format(STRING_CONNEXION_NEW, _fichierBase.FullName);
            // On a new instance _connexion is still null, so this branch always opens a
            // connection.
            if (_connexion == null || _connexion.ConnectionString.IndexOf(_fichierBase.Name) <= 0)
            {
                _connexion = null;
                ConnectionBase();
            }
        }
        #endregion


        #region Méthodes
        #region AccessibilitéBase
        /// <summary>
        /// Création d'une connexion
        /// </summary>
        private void ConnectionBase()
        {
            try
            {
                if (_connexion == null)
                {
                    if (string.IsNullOrEmpty(_strconnexion))
                    {
                        throw new Exception(MessageErreur.ERR_CONFIG_BASE);
                    }
                    // An existing file is opened with New=False. Otherwise the New=True string is
                    // used and the parent folder is created before Open runs.
                    if (_fichierBase.Exists)
                    {
                        _connexion = new SQLiteConnection(_strconnexion);
                    }
                    else
                    {
                        _connexion = new SQLiteConnection(_strconnexionNew);
                        if (!Directory.Exists(_fichierBase.DirectoryName))
                        { Directory.CreateDirectory(_fichierBase.DirectoryName); }
                    }
                    if (_connexion == null)
                    {
                        throw new Exception(MessageErreur.ERR_CNX_BASE);
                    }
                }
                // Only a Closed connection is reopened; an already open one is reused as is.
                if (_connexion.State == System.Data.ConnectionState.Closed)
                {
                    _connexion.Open();
                }
            }
            catch (Exception e)
            {
                new AramisException(e, "ConnectionBase()" + _strconnexion);
            }
        }

        private void PrepareCommande()
        {
            this.ConnectionBase();

            if (_cmd != null)
                _cmd.Dispose();
            // While a transaction is open, the command is created on the connection that holds it.
            if (_transactionSpecifique != null && _transactionSpecifique.Connection != null)
            {
                _cmd = _transactionSpecifique.Connection.CreateCommand();
            }
            else
            {
                _cmd = _connexion.CreateCommand();
            }
        }

        /// <summary>
        /// Démarrer un processus transactionnel
        /// </summary>
        public void DemarrerTransaction()
        {
            try
            {
                if (_connexion.State != ConnectionState.Open)
                {
                    _connexion.Open();
                }
                // The connection stays open until the transaction is committed or rolled back, and
                // both of those close it.
                _transactionSpecifique = _connexion.BeginTransaction(IsolationLevel.ReadCommitted);
            }
            catch (Exception e)
            {
                if (_connexion.State != System.Data.ConnectionState.Closed)
                {
                    _connexion.Close();
                }
                throw e;
            }
        }

        /// <summary>
        /// Valider execition requete
        /// </summary>
        public void ValiderTransaction()
        {
            try
            {
                // The reference is cleared before the connection is closed; the next call reopens
                // the connection through ConnectionBase.
                _transactionSpecifique.Commit();
                _transactionSpecifique = null;
                if (_connexion.State != System.Data.ConnectionState.Closed)
                { _connexion.Close(); }
            }
            catch (Exception e)
            { throw e; }
        }

        /// <summary>
        /// Annuler execition requete
        /// </summary>
        public void AnnulerTransaction()
        {
            try
            {
                if (_transactionSpecifique != null && _transactionSpecifique.Connection != null)
                {
                    _transactionSpecifique.Rollback();
                }

                if (_transactionSpecifique != null && _transactionSpecifique.Connection != null)
                {
                    _transactionSpecifique.Connection.Close();
                }
                _transactionSpecifique = null;
                if (_connexion.State != System.Data.ConnectionState.Closed)
                { _connexion.Close(); }
            }
            catch (Exception e)
            { throw e; }
        }

        /// <summary>
        /// Fermeture de la base
        /// </summary>
        public void FermetureBase()
        {
            try
            {
                // Resources are released in order: reader, then command, then connection.
                if (_datareader != null)
                {
                    _datareader.Close();
                }
                if (_cmd != null)
                {
                    _cmd.Dispose();
                }
                if (_connexion != null)
                {
                    _connexion.Close();
                }
            }
            catch (Exception e)
            {
                new AramisException(e, "FermetureBase()" + _strconnexion);
            }
        }

        /// <summary>
        /// Création d'une nouvelle base
        /// </summary>
        public void CreationBase()
        {
            try
            {
                if (!Directory.Exists(_fichierBase.DirectoryName))
                { Directory.CreateDirectory(_fichierBase.DirectoryName); }

                if (string.IsNullOrEmpty(_strconnexionNew))
                {
                    throw new Exception(MessageErreur.ERR_CONFIG_BASE_NEW);
                }

                ConnectionBase();
            }
            catch (Exception e)
            {
                new AramisException(e, "CreationBase()" + _strconnexionNew);
            }
        }

        /// <summary>
        /// Suppression d'une base
        /// </summary>
        /// <returns>Resultat de l'action</returns>
        public bool SuppressionBase()
        {
            try
            {
                // Returns true even when no file exists; false is returned only when the deletion
                // throws.
                if (File.Exists(_fichierBase.FullName)) File.Delete(_fichierBase.FullName);
                return true;

            }
            catch (Exception e)
            {
                new AramisException(e, "SuppressionBase()");
                return false;
            }
        }

        /// <summary>
        /// Vérification de l'existance de la table
        /// </summary>
        /// NomTable : Nom - clé
        /// <returns></returns>
        public bool VerificationTableExist(string NomTable)
        {
            bool result = false;
            try
            {
                // Opening the connection on a missing file creates it, so the query below always
                // has a database to run against.
                if (VerificationBaseExist())
                {
                    ConnectionBase();
                }
                else
                {
                    CreationBase();
                }
                if (_cmd != null)
                    _cmd.Dispose();
                using (_cmd = _connexion.CreateCommand())
                {
                    // The name comparison uses SQLite's default BINARY collation, so it is
                    // case-sensitive: "Client" does not match a table created as "client".
                    _cmd.CommandText = @"SELECT name FROM sqlite_master WHERE type='table' AND name=@nomTable";
                    _cmd.Parameters.AddWithValue("@nomTable", NomTable);

                    // ExecuteScalar returns null when no row matches.
                    if (_cmd.ExecuteScalar() == null)
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                new AramisException(ex, "VerificationTableExist()" + NomTable);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Vérification de l'existance de la base
        /// </summary>
        /// <returns>Présence de la base</returns>
        public bool VerificationBaseExist()
        {
            bool result = false;
            try
            {
                if (File.Exists(_fichierBase.FullName)) result = true;
            }
            catch (Exception ex)
            {
                new AramisException(ex, "VérificationBaseExist()" + _fichierBase.FullName);
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Création d'une nouvelle table à partir d'une requête SQL
        /// </summary>
        /// <param name="Requete"></param>
        /// <returns></returns>
        public bool CreationNouvelleTable(string Requete)
        {
            bool result = false;
            try
            {
                if (VerificationBaseExist())
                {
                    ConnectionBase();
                }
                else
                {
                    CreationBase();
                }
                if (_cmd != null)
                    _cmd.Dispose();
                _cmd = _connexion.CreateCommand();
                // The statement is run as given, with no parameters; the caller builds the full
                // SQL.
                _cmd.CommandText = Requete;
                _cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                new AramisException(ex, Requete);
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Suppression d'une table à partir d'une requête SQL
        /// </summary>
        /// <param name="Requete"></param>
        /// <returns></returns>
        public bool DropTable(string Requete)
        {
            bool result = false;
            try
            {
                if (VerificationBaseExist())
                {
                    ConnectionBase();
                }
                else
                {
                    CreationBase();
                }
                if (_cmd != null)
                    _cmd.Dispose();
                _cmd = _connexion.CreateCommand();
                _cmd.CommandText = Requete;
                _cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                new AramisException(ex, Requete);
                throw ex;
            }
            return result;
        }



        /// <summary>
        /// Execution d'une requête
        /// </summary>
        /// <param name="requete">Requête</param>
        /// <returns>Resultat de l'action</returns>
        public bool ExecuterRequete(string requete)
        {
            return ExecuterRequete(requete, null);
        }

        /// <summary>
        /// Execution d'une requête
        /// </summary>
        /// <param name="requete">Requête</param>
        /// <param name="format">Parametres</param>
        /// <returns>Resultat de l'action</returns>
        public bool ExecuterRequete(string requete, IFormat format)
        {
            bool result = false;
            try
            {
                PrepareCommande();

                if (format != null)
                {
                    for (int i = 0; i < format.ChampFormat.Count; i++)
                    {
                        // Each parameter is named "@" + Nom, so the query's placeholders must use
                        // these names.
                        _cmd.Parameters.Add(CreerParametreSQL(format.ChampFormat[i]));
                    }
                }
                _cmd.CommandText = requete;
                _cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                new AramisException(ex, requete);
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Insertion par requête SQL
        /// </summary>
        /// <param name="requete"></param>
        /// <returns></returns>
        public bool Insertion(string requete)
        {
            return Insertion(requete, new Format());
        }

        /// <summary>
        /// Insertion par requête SQL
        /// </summary>
        /// <param name="requete"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public bool Insertion(string requete, IFormat format)
        {
            bool result = false;
            try
            {
                PrepareCommande();

                for (int i = 0; i < format.ChampFormat.Count; i++)
                {
                    _cmd.Parameters.Add(CreerParametreSQL(format.ChampFormat[i]));
                }
                _cmd.CommandText = requete;
                int affectedRows = _cmd.ExecuteNonQuery();
                // Only -1 counts as a failure here, so a statement that changes 0 rows still
                // returns true.
                if (affectedRows == -1)
                {
                    throw new Exception(String.Format(MessageErreur.ERR_INSERTION_TABLE, _cmd.CommandText + _cmd.Parameters.ToString()));
                }
                result = true;
            }
            catch (Exception ex)
            {
                new AramisException(ex, requete);
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Insertion en masse par fichier texte
        /// </summary>
        /// <param name="Requete"></param>
        /// <param name="reader"></param>
        /// <returns></returns>
        public bool InsertionParFichierParFormat(string Requete, StreamReader reader, IFormat format)
        {
            bool result = false;
            bool transactionCreee = false;
            SQLiteTransaction trans = null;
            try
            {
                //existe t'il une transaction  specifique
                if (_transactionSpecifique == null)
                {
                    ConnectionBase();
                    trans = _connexion.BeginTransaction();
                    transactionCreee = true;
                }

                PrepareCommande();
                _cmd.CommandText = Requete;

                string lignes = "";

                // Parameters are built and prepared once. Each line then only rebinds values by
                // index, so the order of ChampFormat must match the parameter order.
                _cmd.Parameters.Clear();
                for (int i = 0; i < format.ChampFormat.Count; i++)
                {
                    _cmd.Parameters.Add(CreerParametreSQL(format.ChampFormat[i]));
                }
                _cmd.Prepare();

                // A line shorter than Position + Longueur of a fixed-width field throws in
                // Substring. That rolls back the local transaction for the whole file.
                while ((lignes = reader.ReadLine()) != null)
                {
                    for (int i = 0; i < format.ChampFormat.Count; i++)
                    {
                        _cmd.Parameters[i].Value = RecupererValeurParametreSQL(format.ChampFormat[i], lignes);
                    }
                    int affectedRows = _cmd.ExecuteNonQuery();
                    // Unlike the other insertions, 0 changed rows is an error here. For example,
                    // an INSERT OR IGNORE that skips a duplicate line aborts the whole load.
                    if (affectedRows == 0)
                    {
                        throw new Exception(String.Format(MessageErreur.ERR_INSERTION_TABLE, _cmd.CommandText + _cmd.Parameters.ToString()));
                    }
                }
                if (transactionCreee)
                {
                    trans.Commit();
                }
                result = true;
            }
            catch (Exception ex)
            {
                if (transactionCreee)
                {
                    trans.Rollback();
                }
                new AramisException(ex, Requete);
                throw ex;
            }
            finally
            {
                if (transactionCreee)
                {
                    trans.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Insertion en masse par objet liste de type format
        /// </summary>
        /// <param name="Requete"></param>
        /// <param name="lstformat"></param>
        /// <returns></returns>
        public bool Insertion(string Requete, List<Format> lstformat)
        {
            bool result = false;
            bool transactionCreee = false;
            SQLiteTransaction trans = null;
            try
            {
                // An empty list runs nothing and returns true.
                if (lstformat.Count != 0)
                {

                    //existe t'il une transaction  specifique
                    if (_transactionSpecifique == null)
                    {
                        ConnectionBase();
                        trans = _connexion.BeginTransaction();
                        transactionCreee = true;
                    }

                    PrepareCommande();
                    // The parameters come from the first element only, so every element must list
                    // the same fields in the same order.
                    for (int i = 0; i < lstformat[0].ChampFormat.Count; i++)
                    {
                        _cmd.Parameters.Add(CreerParametreSQL(lstformat[0].ChampFormat[i]));
                    }
                    
                    _cmd.CommandText = Requete;
                    foreach (IFormat format in lstformat) 
                    {
                        for (int i = 0; i < format.ChampFormat.Count; i++)
                        {
                            // Values are assigned raw from Valeur for every element, including the
                            // first. The type conversions in CreerParametreSQL are overwritten by
                            // this assignment.
                            _cmd.Parameters[i].Value = format.ChampFormat[i].Valeur;
                        }
                        int affectedRows = _cmd.ExecuteNonQuery();
                        if (affectedRows == -1)
                        {
                            throw new Exception(String.Format(MessageErreur.ERR_INSERTION_TABLE, _cmd.CommandText + _cmd.Parameters.ToString()));
                        }
                    }
                    if (transactionCreee)
                    {
                        trans.Commit();
                    }
                }
                result = true;
            }
            catch (Exception ex)
            {
                if (transactionCreee)
                {
                    trans.Rollback();
                }
                new AramisException(ex, Requete);
                throw ex;
            }
            finally
            {
                if (transactionCreee)
                {
                    trans.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Selection par requête SQL
        /// </summary>
        /// <param name="requete"></param>
        /// <returns></returns>
        public List<List<object>> Selection(string requete)
        {
            return Selection(requete, null);
        }

        /// <summary>
        /// Selection par requête SQL
        /// </summary>
        /// <param name="requete"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public List<List<object>> Selection(string requete, IFormat format)
        {
            List<List<object>> result = new List<List<object>>();
            try
            {
                ConnectionBase();
                if (_cmd != null)
                    _cmd.Dispose();
                _cmd = _connexion.CreateCommand();

                if (format != null)
                {
                    for (int i = 0; i < format.ChampFormat.Count; i++)
                    {
                        _cmd.Parameters.Add(CreerParametreSQL(format.ChampFormat[i]));
                    }
                }
                _cmd.CommandText = requete;
                _datareader = _cmd.ExecuteReader();

                if (_datareader == null)
                {
                    throw new Exception(String.Format(MessageErreur.ERR_SELECTION_TABLE, requete));
                }

                _cmd.Prepare();

                while (_datareader.Read())
                {
                    List<object> ligne = new List<object>();
                    for (int i = 0; i < _datareader.FieldCount; i++)
                    {
                        // A NULL column arrives as DBNull.Value, not null.
                        ligne.Add(_datareader.GetValue(i));
                    }
                    result.Add(ligne);
                }
            }
            catch (Exception ex)
            {
                new AramisException(ex, requete);
                throw ex;
            }
            finally
            {
                if (_datareader != null)
                {
                    _datareader.Close();
                }

                if (_cmd != null)
                {
                    _cmd.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Selection renvoyant une valeur 
        /// </summary>
        /// <param name="requete"></param>
        /// <returns></returns>
        public object SelectionScalar(string requete)
        {
            return SelectionScalar(requete, null);
        }

        /// <summary>
        /// Selection renvoyant une valeur 
        /// </summary>
        /// <param name="requete"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public object SelectionScalar(string requete, IFormat format)
        {
            object result = null;
            try
            {
                PrepareCommande();

                if (format != null)
                {
                    for (int i = 0; i < format.ChampFormat.Count; i++)
                    {
                        _cmd.Parameters.Add(CreerParametreSQL(format.ChampFormat[i]));
                    }
                }
                _cmd.CommandText = requete;

                // Returns the first column of the first row: null when there is no row,
                // DBNull.Value when the column is NULL.
                result = _cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                new AramisException(ex, requete);
                throw ex;
            }
            finally
            {
                if (_datareader != null)
                {
                    _datareader.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Selection de comptage 
        /// </summary>
        /// <param name="Requete"></param>
        /// <returns></returns>
        public int SelectionCount(string Requete)
        {
            return SelectionCount(Requete, new Format());
        }

        /// <summary>
        /// Selection de comptage 
        /// </summary>
        /// <param name="Requete"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public int SelectionCount(string Requete, IFormat format)
        {
            ConnectionBase();
            // Convert.ToInt32 maps a null result to 0 but throws InvalidCastException on
            // DBNull.Value.
            return Convert.ToInt32(SelectionScalar(Requete, format));
        }

        /// <summary>
        /// Création d'un paramètre
        /// </summary>
        /// <param name="iChampFormat">Champ</param>
        /// <param name="ligne">Ligne source</param>
        /// <returns></returns>
        public SQLiteParameter CreerParametreSQL(IChampFormat iChampFormat, string ligne)
        {
            // With Longueur > 0, Position is a zero-based character offset: Position 2, Longueur 3
            // on "ABCDEFG" gives "CDE". Otherwise Position is a zero-based field index in a
            // ';'-separated line: Position 1 on "AB;CD;EF" gives "CD". Valeur is written back onto
            // the field object itself.
            if (iChampFormat.Longueur > 0)
            {
                iChampFormat.Valeur = ligne.Substring(iChampFormat.Position, iChampFormat.Longueur);
            }
            else
            {
                // An index past the last field throws here, whereas RecupererValeurParametreSQL
                // yields an empty string instead.
                iChampFormat.Valeur = ligne.Split(';')[iChampFormat.Position];
            }
            return CreerParametreSQL(iChampFormat);

        }

        /// <summary>
        /// Recuperer la valeur formatees 
        /// </summary>
        /// <param name="iChampFormat"></param>
        /// <param name="ligne"></param>
        /// <returns></returns>
        public object RecupererValeurParametreSQL(IChampFormat iChampFormat, string ligne)
        {
            if (iChampFormat.Longueur > 0)
            {
                iChampFormat.Valeur = ligne.Substring(iChampFormat.Position, iChampFormat.Longueur);
            }
            else
            {
                string[] ligneSplitee = ligne.Split(';');
                // A negative Position leaves Valeur unchanged, so the value already held by the
                // field is used for every line.
                if (iChampFormat.Position >= 0)
                {
                    if (ligneSplitee.Length > iChampFormat.Position)
                    {
                        iChampFormat.Valeur = ligneSplitee[iChampFormat.Position];
                    }
                    else
                    {
                        iChampFormat.Valeur = "";
                    }
                }
            }
            return RecupererValeurType(iChampFormat);
        }

        /// <summary>
        /// Création d'un paramètre
        /// </summary>
        /// <param name="iChampFormat"></param>
        /// <returns></returns>
        public SQLiteParameter CreerParametreSQL(IChampFormat iChampFormat)
        {
            SQLiteParameter Parm = new SQLiteParameter();
            try
            {
                Parm.DbType = iChampFormat.TypeDonnees;
                // The parameter name is "@" + Nom, so the query's placeholder must use exactly
                // this spelling.
                Parm.ParameterName = "@" + iChampFormat.Nom;

                if (iChampFormat.Valeur == null)    //si null
                {
                    Parm.Value = DBNull.Value;
                }
                else
                {
                    if (iChampFormat.TypeDonnees == DbType.DateTime)
                    {
                        string valeur = iChampFormat.Valeur.ToString();
                        if (valeur.Trim() == string.Empty)
                        {
                            Parm.Value = DBNull.Value;
                        }
                        else
                        {
                            try
                            {
                                // A DateTime value round-trips through its string form in the
                                // current culture. Any other value is read as eight characters
                                // split 2/2/4, so "DDMMYYYY" becomes "DD/MM/YYYY"; whether the
                                // first pair is taken as day or month depends on the current
                                // culture.
                                if (iChampFormat.Valeur.GetType() == typeof(DateTime))
                                {
                                    Parm.Value = DateTime.Parse(valeur);
                                }
                                else
                                {
                                    // A value shorter than eight characters throws
                                    // ArgumentOutOfRangeException. Only FormatException is caught
                                    // here, so that exception propagates.
                                    Parm.Value = DateTime.Parse(iChampFormat.Valeur.ToString().Substring(0, 2) +
                                "/" + iChampFormat.Valeur.ToString().Substring(2, 2) + "/" + iChampFormat.Valeur.ToString().Substring(4, 4));
                                }
                            }
                            catch (FormatException)
                            {
                                Parm.Value = DBNull.Value;
                            }
                        }
                    }
                    else if (iChampFormat.TypeDonnees == DbType.Int32)
                    {
                        try
                        {
                            // Empty or non-numeric text becomes DBNull.Value. A number outside the
                            // Int32 range throws OverflowException, which propagates.
                            Parm.Value = Int32.Parse(iChampFormat.Valeur.ToString().Trim());
                        }
                        catch (FormatException)
                        {
                            Parm.Value = DBNull.Value;
                        }
                    }
                    else if (iChampFormat.TypeDonnees == DbType.Decimal)
                    {
                        try
                        {
                            // Convert.ToDecimal parses with the current culture, so the expected
                            // decimal separator follows it.
                            Parm.Value = Convert.ToDecimal(iChampFormat.Valeur.ToString().Trim());
                        }
                        catch (FormatException)
                        {
                            Parm.Value = DBNull.Value;
                        }
                    }
                    else if (iChampFormat.TypeDonnees == DbType.Boolean)
                    {
                        // Boolean.Parse accepts only "true" or "false" in any case. Text such as
                        // "1" or "vrai" throws FormatException, which propagates. The result is
                        // stored as 1 or 0.
                        Boolean tmp = Boolean.Parse(iChampFormat.Valeur.ToString());
                        if (tmp)
                        {
                            Parm.Value = 1;
                        }
                        else
                        {
                            Parm.Value = 0;
                        }
                    }
                    else
                    {
                        // Any other type is sent as an untrimmed string, whereas
                        // RecupererValeurType trims it.
                        Parm.Value = iChampFormat.Valeur.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Parm;
        }

        /// <summary>
        /// Convertit une valeur string dans son type alloué
        /// </summary>
        /// <param name="iChampFormat"></param>
        /// <returns></returns>
        private object RecupererValeurType(IChampFormat iChampFormat)
        {
            // DBNull.Value is the default, so an empty Int32 or Decimal value stays DBNull.Value.
            object result = DBNull.Value;
            try
            {
                if (iChampFormat.Valeur == null)    //si null
                {
                    result = DBNull.Value;
                }
                else if (iChampFormat.TypeDonnees == DbType.DateTime)
                {
                    string valeur = iChampFormat.Valeur.ToString();
                    if (valeur.Trim() == string.Empty)
                    {
                        result = DBNull.Value;
                    }
                    else
                    {
                        try
                        {
                            // There is no DateTime-typed branch here: every value goes through the
                            // 2/2/4 split, and a value shorter than eight characters throws
                            // ArgumentOutOfRangeException.
                            result = DateTime.Parse(iChampFormat.Valeur.ToString().Substring(0, 2) +
                            "/" + iChampFormat.Valeur.ToString().Substring(2, 2) + "/" + iChampFormat.Valeur.ToString().Substring(4, 4));
                        }
                        catch (FormatException)
                        {
                            result = DBNull.Value;
                        }
                    }
                }
                else if (iChampFormat.TypeDonnees == DbType.Int32)
                {
                    try
                    {
                        if (iChampFormat.Valeur.ToString() != string.Empty)
                            result = Int32.Parse(iChampFormat.Valeur.ToString().Trim());
                    }
                    catch (FormatException)
                    {
                        result = DBNull.Value;
                    }
                }
                else if (iChampFormat.TypeDonnees == DbType.Decimal)
                {
                    try
                    {
                        if (iChampFormat.Valeur.ToString() != string.Empty)
                            result = Convert.ToDecimal(iChampFormat.Valeur.ToString().Trim());
                    }
                    catch (FormatException)
                    {
                        result = DBNull.Value;
                    }
                }
                else if (iChampFormat.TypeDonnees == DbType.Boolean)
                {
                    // "1", "true" and "vrai" (any case) give 1. Any other non-empty text,
                    // including "0" or "false", gives 0.
                    if (iChampFormat.Valeur == null || iChampFormat.Valeur.ToString() == string.Empty)
                    {
                        result = DBNull.Value;
                    }
                    else if (iChampFormat.Valeur.ToString() == "1"
                        || iChampFormat.Valeur.ToString().ToLower() == "true"
                        || iChampFormat.Valeur.ToString().ToLower() == "vrai")
                    {
                        result = 1;
                    }
                    else
                    {
                        result = 0;
                    }
                }
                else
                {
                    result = iChampFormat.Valeur.ToString().Trim();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }
        #endregion
        #endregion

    }
}
