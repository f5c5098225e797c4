/*
 * Tests the import of UO consumption files 9, 10 and 11. Each test first prepares two stays
 * present all of week 2 of 2016 in UM 1001, the SA list and the UM-to-SAC link. It then runs the
 * file's service through ControleFichier and GenererCSVStandard. Valid files must leave no error
 * row, store each line and mark the import OK, while the synthesis CSV totals the values per SA.
 * The last test checks that blocking errors leave the tables empty and the imports not OK.
 */
using System.IO;
using System.Linq;
using Quatevia.ENCC.Aramis.Service;
using Quatevia.ENCC.AramisBase.SERVICE;
using Xunit;

namespace Quatevia.ENCC.Aramis.Tests
{
    /// <summary>
    /// Consommations d'UO (étape F, écran ucConsommationUO) : fichiers 9, 10 et 11
    /// </summary>
    public class ConsommationUOTests : Contexte
    {
        /// <summary>
        /// Etablissement identifié par le numéro de séjour SSR, deux séjours présents toute la semaine 2 de 2016 (lundi 11/01)
        /// dans l'UM 1001 rattachée à la SAC 930101, et les SA du paramétrage ARCAnH
        /// </summary>
        private void PreparerSejoursEtSA()
        {
            // The RHS rows need a current establishment, so it is created first.
            CreerEtablissementParNumSejourSSR();
            foreach (string numSejour in new[] { "1000001", "1000002" })
                AjouterRHS(numSejour, "1", "022016", "11111", "11");

            // The fields are Numero;Type;SuiviSejourHAD;Nom; the names reappear in the synthesis
            // CSV lines asserted below.
            ChargerSA(
                "930101;SAC_SSR;;SAC de rééducation",
                "932111;SAMT_SSR;;Imagerie",
                "936201;SAMTM;;Masso-kinésithérapie",
                "936301;SAMTP;;Balnéothérapie");
            // File 9 lines name UM 1001, and the test expects them to resolve to SAC 930101
            // through this link.
            RattacherUM("1001", "930101");
        }

        [Fact]
        public void Fichier9EnregistreLesPointsSIIPSDesSemainesDesRHS()
        {
            PreparerSejoursEtSA();
            string csv = Path.Combine(Repertoire, "conso_siips_SYNTH.csv");

            F09_ConsoSIIPSSACSrv srv = new F09_ConsoSIIPSSACSrv();
            // The last field holds the relational SIIPS points (20 and 4), stored per line in
            // PointSIIPSRelationel.
            dsControle ds = srv.ControleFichier(Fichier("f09.txt", "1000001;1001;11012016;1111111;4;10;20", "1000002;1001;11012016;1111111;1;1;4"));
            srv.GenererCSVStandard(ds, csv);

            Assert.Empty(ds.ERREUR.Rows);
            Assert.Equal(new[] { "930101", "930101" }, srv.RecupererTous().Select(c => c.NumSACCorresp));
            Assert.Equal(new[] { 20, 4 }, srv.RecupererTous().Select(c => c.PointSIIPSRelationel));
            Assert.True(ImportOK(9));
            Assert.True(File.Exists(csv));
        }

        [Fact]
        public void Fichier10EnregistreLesUODesSAMT()
        {
            PreparerSejoursEtSA();
            string csv = Path.Combine(Repertoire, "conso_uosamtp_SYNTH.csv");

            F10_ConsoUOSAMTPSrv srv = new F10_ConsoUOSAMTPSrv();
            // The second field is the UO count; the CSV sums both lines for SA 932111: 3 + 5 = 8.
            dsControle ds = srv.ControleFichier(Fichier("f10.txt", "1000001;3;932111", "1000002;5;932111"));
            srv.GenererCSVStandard(ds, csv);

            Assert.Empty(ds.ERREUR.Rows);
            Assert.Equal(new[] { 3, 5 }, srv.RecupererTous().Select(c => c.NombreUOConso));
            Assert.True(ImportOK(10));
            Assert.Contains("932111;Imagerie;8;", File.ReadAllLines(csv));
        }

        [Fact]
        public void Fichier11EnregistreLesActesCSARR()
        {
            PreparerSejoursEtSA();
            string csv = Path.Combine(Repertoire, "conso_min_SYNTH.csv");

            F11_ConsoMSAMTPMetierSrv srv = new F11_ConsoMSAMTPMetierSrv();
            // The fourth field is a duration. Both lines use SA 936201, giving 30 + 45 = 75 in the
            // CSV. The first line also names SA 936301 and the modulators ZV and BN.
            dsControle ds = srv.ControleFichier(Fichier("f11.txt",
                "1000001;11012016;PCM+051;30;936201;936301;;ZV;BN;",
                "1000002;12012016;ZZR+056;45;936201;;;;;"));
            srv.GenererCSVStandard(ds, csv);

            Assert.Empty(ds.ERREUR.Rows);
            Assert.Equal(new[] { "PCM+051", "ZZR+056" }, srv.RecupererTous().Select(c => c.CodecdARR));
            Assert.True(ImportOK(11));
            // The file is read with Encoding.Default, the encoding this assertion needs for the
            // accented SA name.
            Assert.Contains("936201;Masso-kinésithérapie;75;", File.ReadAllLines(csv, System.Text.Encoding.Default));
        }

        [Fact]
        public void LesErreursBloquantesEmpechentLImport()
        {
            PreparerSejoursEtSA();

            F09_ConsoSIIPSSACSrv f09 = new F09_ConsoSIIPSSACSrv();
            // Three lines are expected to fail with four distinct codes; the blocking errors keep
            // every line out of the table.
            dsControle ds = f09.ControleFichier(Fichier("f09.txt", "1000001;1001;12012016;1111111;4;10;20", "1000002;1001;11012016;1111111;3;10;20", "1000001;1001;11012016;111|111;4;10;20"));
            Assert.Equal(new[] { "F9-C05", "F9-C10", "F9-C11", "F9-C14" }, CodesErreur(ds));
            Assert.Empty(f09.RecupererTous());

            F10_ConsoUOSAMTPSrv f10 = new F10_ConsoUOSAMTPSrv();
            // The two lines carry a zero UO count and an SA code, 999999, absent from the SA list.
            ds = f10.ControleFichier(Fichier("f10.txt", "1000001;0;932111", "1000002;2;999999"));
            Assert.Equal(new[] { "F10-C05", "F10-C08" }, CodesErreur(ds));
            Assert.Empty(f10.RecupererTous());

            F11_ConsoMSAMTPMetierSrv f11 = new F11_ConsoMSAMTPMetierSrv();
            // Seven lines carry an unknown code XXX+999, a zero duration and the modulators AA and
            // Z, and three lines are cut short. CodesErreur keeps each code once.
            ds = f11.ControleFichier(Fichier("f11.txt",
                "1000001;11012016;XXX+999;30;936201;936301;;;;",
                "1000002;11012016;ZZR+056;0;936201;;;;;",
                "1000001;12012016;PCM+051;30;936201;;;AA;;",
                "1000002;12012016;XXX+999;30",
                "1000002;13012016;XXX+999;30;936201",
                "1000002;13012016",
                "1000001;12012016;PCM+051;30;936201;;;Z;;"));
            Assert.Equal(new[] { "CG002", "F11-C02", "F11-C04", "F11-C18", "F11-C23", "F11-C24" }, CodesErreur(ds));
            // Modulateur : code entier de la liste du code CSARR (ZV, BN pour PCM+051), pas une partie
            Assert.Equal(new[] { 3, 7 }, ds.ERREUR.Rows.Cast<dsControle.ERREURRow>().Where(e => e.CodeControle == "F11-C23").Select(e => e.NumeroLigne));
            Assert.Empty(f11.RecupererTous());

            // Each failed control leaves its file's import flag false.
            Assert.False(ImportOK(9) || ImportOK(10) || ImportOK(11));
        }
    }
}
