using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quatevia.ENCC.Aramis.Service;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.IHM;
using Quatevia.ENCC.AramisBase.SERVICE;
using Xunit;

namespace Quatevia.ENCC.Aramis.Tests
{
    /// <summary>
    /// Identification des séjours (étape D, écran ucIdentificationSejour) : numéro de séjour interne donné par le fichier 0
    /// </summary>
    public class IdentificationSejourTests : Contexte
    {
        /// <summary>
        /// Etablissement dont l'import PMSI a donné 2 séjours (ADM0001 sur 2 semaines, ADM0002), étapes B et C validées
        /// </summary>
        private void PreparerRHS()
        {
            CreerEtablissement("750712184", Statut.dgf);

            Etat.BaseEtab.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_RHS);
            foreach (string[] sejour in new[] { new[] { "0000001", "ADM0001", "022016" }, new[] { "0000001", "ADM0001", "032016" }, new[] { "0000002", "ADM0002", "022016" } })
            {
                Format rhs = new Format();
                rhs.ChampFormat.Add(new ChampFormat("NumSejourSSR", DbType.String, sejour[0]));
                rhs.ChampFormat.Add(new ChampFormat("NumAdministratif", DbType.String, sejour[1]));
                rhs.ChampFormat.Add(new ChampFormat("NumeroSemaine", DbType.String, sejour[2]));
                foreach (string champ in new[] { "TypeHospit", "JourneeHWE", "JourneeWE", "NumUm", "DatesPresences" })
                    rhs.ChampFormat.Add(new ChampFormat(champ, DbType.String, null));
                rhs.ChampFormat.Add(new ChampFormat("DateEntree", DbType.DateTime, null));
                rhs.ChampFormat.Add(new ChampFormat("DateSortie", DbType.DateTime, null));
                Etat.BaseEtab.Insertion(RequeteSSR.INSERTION_RHS, rhs);
            }

            new EtapeSrv().ValiderEtape(EnumEtape.B_IMPORT);
            new EtapeSrv().ValiderEtape(EnumEtape.C_PARAM);
        }

        /// <summary>
        /// Enregistrer de l'écran avec le numéro de séjour interne : contrôle du fichier 0 (ImporterFichierIdentSej),
        /// numéros internes reportés dans les RHS et étape D validée s'il n'y a pas d'erreur bloquante
        /// </summary>
        private dsControle ImporterFichier0(params string[] lignes)
        {
            string chemin = Path.Combine(Repertoire, "F0.txt");
            File.WriteAllLines(chemin, lignes);

            Etat.EtabEnCours.IdentSej = TypeIdentSejour.NumSejInterne;
            FichierImportSrv srvFicImport = new FichierImportSrv();
            FichierImport fiFicImport = srvFicImport.ListeFichierImportInitial()[0];

            F00_CorrespSejourSrv srvFichier0 = new F00_CorrespSejourSrv();
            srvFichier0.Idfichier = 0;
            srvFichier0.Nomfichier = chemin;
            dsControle ds = srvFichier0.ControleFichierIdentificationSejour(chemin);
            fiFicImport.ImportOK = ds.FichierEnControl.NbErreurB == 0;
            if (fiFicImport.ImportOK)
            {
                new EtapeSrv().ValiderEtape(EnumEtape.D_IDENT_SEJ);
                new RHSSrv().MiseAjourNumSejourInterneAramis(chemin);
            }
            fiFicImport.CheminFichier = chemin;
            fiFicImport.NbLignes = srvFichier0.NbLigne;
            fiFicImport.NbErreurB = ds.FichierEnControl.NbErreurB;
            fiFicImport.NbErreurNB = ds.FichierEnControl.NbErreurNB;
            srvFicImport.EnregistrerFichierImporter(fiFicImport);

            new EtablissementSrv().Enregistrer(Etat.EtabEnCours);
            return ds;
        }

        [Fact]
        public void LeFichier0DonneLeNumeroInterneDesRHSEtValideLEtapeD()
        {
            PreparerRHS();

            dsControle ds = ImporterFichier0("ADM0001;A001", "ADM0002;A002");

            Assert.Equal(0, ds.ERREUR.Rows.Count);
            Assert.Equal(new[] { "ADM0001=A001", "ADM0002=A002" },
                Etat.BaseEtab.Selection("SELECT NumSejourPmsi, NumSejourInterne FROM CORRESP_SEJOUR ORDER BY NumSejourPmsi")
                    .Select(l => l[0] + "=" + l[1]).ToArray());
            RHSSrv srvRhs = new RHSSrv();
            Assert.Equal(new[] { "0000001", "0000001" }, srvRhs.RecupererRHS(TypeIdentSejour.NumSejInterne, "A001").Select(r => r.NumsejourSSR).ToArray());
            Assert.Equal("ADM0002", srvRhs.RecupererRHS(TypeIdentSejour.NumSejInterne, "A002").Single().NumAdministratif);
            Assert.True(new FichierImportSrv().RecupererFichierImportParId(0).ImportOK);
            Assert.True(new EtapeSrv().RecupererEtape(EnumEtape.D_IDENT_SEJ).Valide);
            Assert.Equal(TypeIdentSejour.NumSejInterne, new EtablissementSrv().RecupererEtabEnCours().IdentSej);
        }

        [Fact]
        public void UnFichier0EnErreurNestPasImporteEtSonRapportLesListe()
        {
            PreparerRHS();

            // ADM0002 absent (F0-C02), numéro interne vide (F0-C03) d'un séjour inconnu (CG007),
            // numéro administratif vide (F0-C01), ligne sans séparateur (CG001)
            dsControle ds = ImporterFichier0("ADM0001;A001", "ADM0009;", ";A003", "sans separateur");

            Assert.Equal(new[] { "CG001", "CG007", "F0-C01", "F0-C02", "F0-C03" },
                ds.ERREUR.Rows.Cast<DataRow>().Select(r => r["CodeControle"].ToString()).Distinct().OrderBy(c => c).ToArray());
            Assert.Equal("ADM0002", ds.ERREUR.Rows.Cast<DataRow>().Single(r => r["CodeControle"].ToString() == "F0-C02")["Erreur"].ToString().Trim('"'));
            Assert.False(Etat.BaseEtab.VerificationTableExist("CORRESP_SEJOUR"));
            Assert.Empty(new RHSSrv().RecupererRHS(TypeIdentSejour.NumSejInterne, "A001"));
            Assert.False(new FichierImportSrv().RecupererFichierImportParId(0).ImportOK);
            Assert.False(new EtapeSrv().RecupererEtape(EnumEtape.D_IDENT_SEJ).Valide);

            // Lien du rapport des erreurs (ucImportFichier) : rapport HTML dans frmReportView
            FileInfo html = new FileInfo(Etat.EtabEnCours.CheminFichiers + ConfigurationManager.AppSettings["RAPPORT_ERREUR_IDENTSEJ"] + ".html");
            frmReportView frmRapport = new frmReportView();
            frmRapport.ModuleRapport = frmReportView.Module.EPP;
            frmRapport.DataSetXml = ds;
            frmRapport.Nomfichierhtml = html;
            frmRapport.Show();
            Application.DoEvents();
            frmRapport.Close();
            Assert.Contains("<td>F0-C02</td>", File.ReadAllText(html.FullName));
        }
    }
}
