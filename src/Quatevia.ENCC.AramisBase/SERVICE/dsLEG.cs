/*
 * Typed DataSet with a single table, ERREUR_LEG, in which each row holds one LEG error code
 * together with the identifying fields of the line it came from. Rows come from NewERREUR_LEGRow,
 * which depends on the GetRowType and NewRowFromBuilder overrides to return ERREUR_LEGRow. The row
 * getters reuse dsControle.Valeur, so reading a column that was never set throws
 * StrongTypingException.
 */
using System;
using System.Data;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    /// <summary>
    /// DataSet typé des erreurs du fichier LEG de l'archive PMSI (une ligne par erreur)
    /// </summary>
    public class dsLEG : DataSet
    {
        public dsLEG()
        {
            this.DataSetName = "dsLEG";
            this.Tables.Add(new ERREUR_LEGDataTable());
        }

        public ERREUR_LEGDataTable ERREUR_LEG
        {
            get { return (ERREUR_LEGDataTable)this.Tables["ERREUR_LEG"]; }
        }

        #region ERREUR_LEG
        public class ERREUR_LEGDataTable : DataTable
        {
            public ERREUR_LEGDataTable() : base("ERREUR_LEG")
            {
                // Every column is a string, so values such as the month keep their text form, for
                // example "03" rather than 3.
                this.Columns.Add("Finess", typeof(string));
                this.Columns.Add("Mois", typeof(string));
                this.Columns.Add("Annee", typeof(string));
                this.Columns.Add("NumSejour", typeof(string));
                // No key is declared, so the same stay and code appearing twice are kept as two
                // rows.
                this.Columns.Add("CodeErreur", typeof(string));
            }

            public ERREUR_LEGRow NewERREUR_LEGRow()
            {
                // The cast holds because NewRowFromBuilder below builds an ERREUR_LEGRow.
                return (ERREUR_LEGRow)this.NewRow();
            }

            protected override Type GetRowType()
            {
                return typeof(ERREUR_LEGRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ERREUR_LEGRow(builder);
            }
        }

        public class ERREUR_LEGRow : DataRow
        {
            /// <summary>
            /// Internal, so rows from outside this assembly come only through NewERREUR_LEGRow.
            /// </summary>
            internal ERREUR_LEGRow(DataRowBuilder rb) : base(rb) { }

            public string Finess
            {
                // Reuses the DBNull check from dsControle, which is internal and therefore
                // reachable only inside this assembly.
                get { return dsControle.Valeur<string>(this, "Finess"); }
                set { this["Finess"] = value; }
            }

            public string Mois
            {
                get { return dsControle.Valeur<string>(this, "Mois"); }
                set { this["Mois"] = value; }
            }

            public string Annee
            {
                get { return dsControle.Valeur<string>(this, "Annee"); }
                set { this["Annee"] = value; }
            }

            public string NumSejour
            {
                get { return dsControle.Valeur<string>(this, "NumSejour"); }
                set { this["NumSejour"] = value; }
            }

            public string CodeErreur
            {
                get { return dsControle.Valeur<string>(this, "CodeErreur"); }
                set { this["CodeErreur"] = value; }
            }
        }
        #endregion
    }
}
