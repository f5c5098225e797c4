/*
 * Tests for the stay identification step: RHS for two stays are seeded, then a file pairing
 * administrative numbers with internal stay numbers is checked. When the file has no blocking
 * error, step D is validated and the internal numbers are written into the RHS. ImporterFichier0
 * repeats the sequence the screen runs on save, so both tests share it and differ only in the file
 * lines. The error test also renders the HTML error report through frmReportView.
 */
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

            // Stay 0000001 has two weekly RHS with the same administrative number, so mapping
            // ADM0001 must later reach both rows.
            InsererRHS(numSejour: "0000001", numAdministratif: "ADM0001", semaine: "022016");
            InsererRHS(numSejour: "0000001", numAdministratif: "ADM0001", semaine: "032016");
            InsererRHS(numSejour: "0000002", numAdministratif: "ADM0002", semaine: "022016");

            ValiderEtapes(EnumEtape.B_IMPORT, EnumEtape.C_PARAM);
        }

        /// <summary>
        /// Enregistrer de l'écran avec le numéro de séjour interne : contrôle du fichier 0 (ImporterFichierIdentSej),
        /// numéros internes reportés dans les RHS et étape D validée s'il n'y a pas d'erreur bloquante
        /// </summary>
        private dsControle ImporterFichier0(params string[] lignes)
        {
            string chemin = Fichier("F0.txt", lignes);

            // The mode is set on the current establishment and that establishment is saved at the
            // end, which is why RecupererEtabEnCours later reports NumSejInterne.
            Etat.EtabEnCours.IdentSej = TypeIdentSejour.NumSejInterne;
            FichierImportSrv srvFicImport = new FichierImportSrv();
            // The first entry of the initial import list is the record this helper updates and
            // saves for file 0.
            FichierImport fiFicImport = srvFicImport.ListeFichierImportInitial()[0];

            F00_CorrespSejourSrv srvFichier0 = new F00_CorrespSejourSrv();
            srvFichier0.Idfichier = 0;
            srvFichier0.Nomfichier = chemin;
            dsControle ds = srvFichier0.ControleFichierIdentificationSejour(chemin);
            // Only blocking errors (NbErreurB) decide acceptance; non-blocking errors are counted
            // in the record but do not stop validation.
            fiFicImport.ImportOK = ds.FichierEnControl.NbErreurB == 0;
            if (fiFicImport.ImportOK)
            {
                // Step D and the RHS update happen only for an accepted file; a refused file still
                // gets its record saved below with its counts, which is what makes ImportOK(0)
                // false.
                new EtapeSrv().ValiderEtape(EnumEtape.D_IDENT_SEJ);
                new RHSSrv().MiseAjourNumSejourInterneAramis(chemin);
            }
            // The record is saved in both cases, with the line count and both error counts taken
            // from this check.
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
            // CORRESP_SEJOUR keeps one row per accepted line, administrative number first, ordered
            // here so that the comparison does not depend on insertion order.
            Assert.Equal(new[] { "ADM0001=A001", "ADM0002=A002" },
                Etat.BaseEtab.Selection("SELECT NumSejourPmsi, NumSejourInterne FROM CORRESP_SEJOUR ORDER BY NumSejourPmsi")
                    .Select(l => l[0] + "=" + l[1]).ToArray());
            RHSSrv srvRhs = new RHSSrv();
            // Both weekly RHS of stay 0000001 come back under the internal number A001.
            Assert.Equal(new[] { "0000001", "0000001" }, srvRhs.RecupererRHS(TypeIdentSejour.NumSejInterne, "A001").Select(r => r.NumsejourSSR).ToArray());
            Assert.Equal("ADM0002", srvRhs.RecupererRHS(TypeIdentSejour.NumSejInterne, "A002").Single().NumAdministratif);
            Assert.True(ImportOK(0));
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

            Assert.Equal(new[] { "CG001", "CG007", "F0-C01", "F0-C02", "F0-C03" }, CodesErreur(ds));
            // The missing administrative number is reported in the Erreur column, possibly between
            // double quotes, hence the Trim.
            Assert.Equal("ADM0002", ds.ERREUR.Rows.Cast<DataRow>().Single(r => r["CodeControle"].ToString() == "F0-C02")["Erreur"].ToString().Trim('"'));
            // With a blocking error the correspondence table is not created, and no RHS can be
            // found by internal number.
            Assert.False(Etat.BaseEtab.VerificationTableExist("CORRESP_SEJOUR"));
            Assert.Empty(new RHSSrv().RecupererRHS(TypeIdentSejour.NumSejInterne, "A001"));
            Assert.False(ImportOK(0));
            Assert.False(new EtapeSrv().RecupererEtape(EnumEtape.D_IDENT_SEJ).Valide);

            // Lien du rapport des erreurs (ucImportFichier) : rapport HTML dans frmReportView
            FileInfo html = new FileInfo(Etat.EtabEnCours.CheminFichiers + ConfigurationManager.AppSettings["RAPPORT_ERREUR_IDENTSEJ"] + ".html");
            // The form is given the check dataset and the target file; showing it and pumping
            // messages produces the HTML report, whose table cells are then searched for the
            // F0-C02 code.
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
