/*
 * Typed DataSet holding the results of checking one imported file, in five tables created by the
 * constructor and reached by name through typed properties. Each table overrides GetRowType and
 * NewRowFromBuilder so that NewRow builds its matching DataRow subclass. That is what lets each
 * NewXRow method cast its result. Row properties read and write columns by name. Their getters go
 * through Valeur, which turns a failed cast of a DBNull cell into StrongTypingException.
 * FichierEnControl is a plain reference carried alongside the tables.
 */
using System;
using System.Data;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    /// <summary>
    /// DataSet typé des contrôles d'un fichier importé : erreurs, rapports, fichier de détail et synthèse des erreurs
    /// (écrit en XML puis mis en forme par IHM\Erreur.xslt et IHM\SyntheseErreur.xslt)
    /// </summary>
    public class dsControle : DataSet
    {
        /// <summary>
        /// Held outside every table, so writing the DataSet as XML does not include it.
        /// </summary>
        private FichierImport _fichierEnControl;

        public dsControle()
        {
            // The DataSet name becomes the root element name when the set is written as XML.
            this.DataSetName = "dsControle";
            // The typed properties below look tables up by the names given to each table's base
            // constructor, so they do not depend on the order tables are added here.
            this.Tables.Add(new ERREURDataTable());
            this.Tables.Add(new RAPPORTSDataTable());
            this.Tables.Add(new DATA_RAPPORTDataTable());
            this.Tables.Add(new FICHIERDataTable());
            this.Tables.Add(new ERREUR_SYNTHESEDataTable());
        }

        /// <summary>
        /// Fichier en cours de contrôle (id, chemin, nombre d'erreurs bloquantes et non bloquantes)
        /// </summary>
        public FichierImport FichierEnControl
        {
            get { return _fichierEnControl; }
            set { _fichierEnControl = value; }
        }

        public ERREURDataTable ERREUR
        {
            // Returns null if no table with this name is present, because casting null to a
            // reference type succeeds.
            get { return (ERREURDataTable)this.Tables["ERREUR"]; }
        }

        public RAPPORTSDataTable RAPPORTS
        {
            get { return (RAPPORTSDataTable)this.Tables["RAPPORTS"]; }
        }

        public DATA_RAPPORTDataTable DATA_RAPPORT
        {
            get { return (DATA_RAPPORTDataTable)this.Tables["DATA_RAPPORT"]; }
        }

        public FICHIERDataTable FICHIER
        {
            get { return (FICHIERDataTable)this.Tables["FICHIER"]; }
        }

        public ERREUR_SYNTHESEDataTable ERREUR_SYNTHESE
        {
            get { return (ERREUR_SYNTHESEDataTable)this.Tables["ERREUR_SYNTHESE"]; }
        }

        /// <summary>
        /// Valeur typée d'une colonne (exception si la valeur est DBNull, comme un DataSet généré)
        /// </summary>
        internal static T Valeur<T>(DataRow row, string colonne)
        {
            try
            {
                // Casting DBNull.Value to string or unboxing it to bool or int throws
                // InvalidCastException. A missing column name throws from the indexer instead and
                // is not caught here.
                return (T)row[colonne];
            }
            catch (InvalidCastException e)
            {
                // Reading Bloquant on an ERREUR row where it was never set ends here, with a
                // message naming the column "Bloquant" and the table "ERREUR".
                throw new StrongTypingException("La valeur de la colonne '" + colonne + "' de la table '" + row.Table.TableName + "' est DBNull.", e);
            }
        }

        #region ERREUR
        /// <summary>
        /// One row per control error, giving the control, whether it is blocking, and the file and
        /// line where it occurred.
        /// </summary>
        public class ERREURDataTable : DataTable
        {
            public ERREURDataTable() : base("ERREUR")
            {
                this.Columns.Add("CodeControle", typeof(string));
                this.Columns.Add("NomControle", typeof(string));
                this.Columns.Add("Erreur", typeof(string));
                // Bloquant and NumeroLigne are value types, so their getters cannot return null.
                // An unset cell throws through Valeur instead of yielding false or 0.
                this.Columns.Add("Bloquant", typeof(bool));
                this.Columns.Add("NomFichier", typeof(string));
                this.Columns.Add("NumeroLigne", typeof(int));
            }

            public ERREURRow NewERREURRow()
            {
                // The cast holds because NewRow goes through NewRowFromBuilder below, which builds
                // an ERREURRow. The row stays detached until it is added to Rows.
                return (ERREURRow)this.NewRow();
            }

            /// <summary>
            /// Must name the same type that NewRowFromBuilder returns.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(ERREURRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ERREURRow(builder);
            }
        }

        public class ERREURRow : DataRow
        {
            /// <summary>
            /// Internal, so code outside this assembly gets rows only through the table's
            /// NewERREURRow.
            /// </summary>
            internal ERREURRow(DataRowBuilder rb) : base(rb) { }

            public string CodeControle
            {
                get { return Valeur<string>(this, "CodeControle"); }
                set { this["CodeControle"] = value; }
            }

            public string NomControle
            {
                get { return Valeur<string>(this, "NomControle"); }
                set { this["NomControle"] = value; }
            }

            public string Erreur
            {
                get { return Valeur<string>(this, "Erreur"); }
                set { this["Erreur"] = value; }
            }

            public bool Bloquant
            {
                get { return Valeur<bool>(this, "Bloquant"); }
                set { this["Bloquant"] = value; }
            }

            public string NomFichier
            {
                get { return Valeur<string>(this, "NomFichier"); }
                set { this["NomFichier"] = value; }
            }

            public int NumeroLigne
            {
                get { return Valeur<int>(this, "NumeroLigne"); }
                set { this["NumeroLigne"] = value; }
            }
        }
        #endregion

        #region RAPPORTS
        /// <summary>
        /// Each report row carries a number, a description and up to four column titles.
        /// </summary>
        public class RAPPORTSDataTable : DataTable
        {
            public RAPPORTSDataTable() : base("RAPPORTS")
            {
                // No DataRelation or constraint links this table to DATA_RAPPORT, so nothing
                // checks that a CodeRapport matches a NumRapport.
                this.Columns.Add("NumRapport", typeof(string));
                this.Columns.Add("Description", typeof(string));
                this.Columns.Add("Col1Nom", typeof(string));
                this.Columns.Add("Col2Nom", typeof(string));
                this.Columns.Add("Col3Nom", typeof(string));
                this.Columns.Add("Col4Nom", typeof(string));
            }

            /// <summary>
            /// Same cast pattern as in ERREURDataTable: it depends on the NewRowFromBuilder
            /// override returning RAPPORTSRow.
            /// </summary>
            public RAPPORTSRow NewRAPPORTSRow()
            {
                return (RAPPORTSRow)this.NewRow();
            }

            protected override Type GetRowType()
            {
                return typeof(RAPPORTSRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new RAPPORTSRow(builder);
            }
        }

        public class RAPPORTSRow : DataRow
        {
            /// <summary>
            /// Internal, so rows are created through the table's NewRAPPORTSRow.
            /// </summary>
            internal RAPPORTSRow(DataRowBuilder rb) : base(rb) { }

            public string NumRapport
            {
                get { return Valeur<string>(this, "NumRapport"); }
                set { this["NumRapport"] = value; }
            }

            public string Description
            {
                get { return Valeur<string>(this, "Description"); }
                set { this["Description"] = value; }
            }

            public string Col1Nom
            {
                get { return Valeur<string>(this, "Col1Nom"); }
                set { this["Col1Nom"] = value; }
            }

            public string Col2Nom
            {
                get { return Valeur<string>(this, "Col2Nom"); }
                set { this["Col2Nom"] = value; }
            }

            public string Col3Nom
            {
                get { return Valeur<string>(this, "Col3Nom"); }
                set { this["Col3Nom"] = value; }
            }

            public string Col4Nom
            {
                get { return Valeur<string>(this, "Col4Nom"); }
                set { this["Col4Nom"] = value; }
            }
        }
        #endregion

        #region DATA_RAPPORT
        /// <summary>
        /// Data rows for the reports, each holding four string cells.
        /// </summary>
        public class DATA_RAPPORTDataTable : DataTable
        {
            public DATA_RAPPORTDataTable() : base("DATA_RAPPORT")
            {
                // Every cell is a string, so numbers must be formatted before they are stored.
                this.Columns.Add("CodeRapport", typeof(string));
                this.Columns.Add("Col1Valeur", typeof(string));
                this.Columns.Add("Col2Valeur", typeof(string));
                this.Columns.Add("Col3Valeur", typeof(string));
                this.Columns.Add("Col4Valeur", typeof(string));
            }

            public DATA_RAPPORTRow NewDATA_RAPPORTRow()
            {
                // The cast depends on NewRowFromBuilder below returning DATA_RAPPORTRow.
                return (DATA_RAPPORTRow)this.NewRow();
            }

            protected override Type GetRowType()
            {
                return typeof(DATA_RAPPORTRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DATA_RAPPORTRow(builder);
            }
        }

        public class DATA_RAPPORTRow : DataRow
        {
            internal DATA_RAPPORTRow(DataRowBuilder rb) : base(rb) { }

            public string CodeRapport
            {
                get { return Valeur<string>(this, "CodeRapport"); }
                set { this["CodeRapport"] = value; }
            }

            public string Col1Valeur
            {
                get { return Valeur<string>(this, "Col1Valeur"); }
                set { this["Col1Valeur"] = value; }
            }

            public string Col2Valeur
            {
                get { return Valeur<string>(this, "Col2Valeur"); }
                set { this["Col2Valeur"] = value; }
            }

            public string Col3Valeur
            {
                get { return Valeur<string>(this, "Col3Valeur"); }
                set { this["Col3Valeur"] = value; }
            }

            public string Col4Valeur
            {
                get { return Valeur<string>(this, "Col4Valeur"); }
                set { this["Col4Valeur"] = value; }
            }
        }
        #endregion

        #region FICHIER
        /// <summary>
        /// Single-column table of file names.
        /// </summary>
        public class FICHIERDataTable : DataTable
        {
            public FICHIERDataTable() : base("FICHIER")
            {
                this.Columns.Add("NomFichier", typeof(string));
            }

            public FICHIERRow NewFICHIERRow()
            {
                // The cast depends on NewRowFromBuilder below returning FICHIERRow.
                return (FICHIERRow)this.NewRow();
            }

            protected override Type GetRowType()
            {
                return typeof(FICHIERRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new FICHIERRow(builder);
            }
        }

        public class FICHIERRow : DataRow
        {
            internal FICHIERRow(DataRowBuilder rb) : base(rb) { }

            public string NomFichier
            {
                get { return Valeur<string>(this, "NomFichier"); }
                set { this["NomFichier"] = value; }
            }
        }
        #endregion

        #region ERREUR_SYNTHESE
        /// <summary>
        /// One summary line per error code, with its label, count, rate and blocking flag.
        /// </summary>
        public class ERREUR_SYNTHESEDataTable : DataTable
        {
            public ERREUR_SYNTHESEDataTable() : base("ERREUR_SYNTHESE")
            {
                this.Columns.Add("Code", typeof(string));
                this.Columns.Add("Libelle", typeof(string));
                this.Columns.Add("NbErreur", typeof(int));
                // Taux holds text, so DataTable sorting or computing on it works on the
                // characters, not on numeric values.
                this.Columns.Add("Taux", typeof(string));
                this.Columns.Add("Bloquant", typeof(bool));
            }

            public ERREUR_SYNTHESERow NewERREUR_SYNTHESERow()
            {
                // The cast depends on NewRowFromBuilder below returning ERREUR_SYNTHESERow.
                return (ERREUR_SYNTHESERow)this.NewRow();
            }

            protected override Type GetRowType()
            {
                return typeof(ERREUR_SYNTHESERow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ERREUR_SYNTHESERow(builder);
            }
        }

        public class ERREUR_SYNTHESERow : DataRow
        {
            internal ERREUR_SYNTHESERow(DataRowBuilder rb) : base(rb) { }

            public string Code
            {
                get { return Valeur<string>(this, "Code"); }
                set { this["Code"] = value; }
            }

            public string Libelle
            {
                get { return Valeur<string>(this, "Libelle"); }
                set { this["Libelle"] = value; }
            }

            public int NbErreur
            {
                // On a row where NbErreur was never set, this throws StrongTypingException rather
                // than returning 0.
                get { return Valeur<int>(this, "NbErreur"); }
                set { this["NbErreur"] = value; }
            }

            public string Taux
            {
                get { return Valeur<string>(this, "Taux"); }
                set { this["Taux"] = value; }
            }

            public bool Bloquant
            {
                // Like ERREURRow.Bloquant, this throws on an unset cell instead of returning
                // false.
                get { return Valeur<bool>(this, "Bloquant"); }
                set { this["Bloquant"] = value; }
            }
        }
        #endregion
    }
}
