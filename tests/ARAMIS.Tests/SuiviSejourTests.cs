/*
 * Checks the import of files 12 and 13, whose lines are keyed by stay number. Each test builds an
 * establishment with two stays and one SA parameter line, then runs ControleFichier on a generated
 * file. It then checks the error codes, the stored rows, the import status of that file number
 * and, for accepted files, the synthesis CSV. The accepting tests load the SA that the file needs,
 * and the refusing tests load the other SA.
 */
using System.IO;
using System.Linq;
using Quatevia.ENCC.Aramis.Service;
using Quatevia.ENCC.AramisBase.SERVICE;
using Xunit;

namespace Quatevia.ENCC.Aramis.Tests
{
    /// <summary>
    /// Suivi au séjour des sections spécifiques (étape F, écran ucSuiviSejour) : fichiers 12 et 13
    /// </summary>
    public class SuiviSejourTests : Contexte
    {
        /// <summary>
        /// Etablissement identifié par le numéro de séjour SSR, deux séjours (RHS) et les SA du paramétrage ARCAnH
        /// </summary>
        private void PreparerSejoursEtSA(params string[] lignesSA)
        {
            CreerEtablissementParNumSejourSSR();
            // These two stay numbers are the ones referenced by every import file below, so the
            // lines match existing RHS.
            foreach (string numSejour in new[] { "1000001", "1000002" })
                AjouterRHS(numSejour, "1", "022016", "11111", "11", "");

            // Called last so the SA lines are loaded into an establishment that already has its
            // stays.
            ChargerSA(lignesSA);
        }

        [Fact]
        public void Fichier12EnregistreLesSejoursAvecAppareilRoulant()
        {
            PreparerSejoursEtSA("936612;SA_SPECIFIQUE;;Appareil roulant individuel");
            string csv = Path.Combine(Repertoire, "appareil_roulant_SYNTH.csv");

            F12_AppareilRoulantSrv srv = new F12_AppareilRoulantSrv();
            dsControle ds = srv.ControleFichier(Fichier("f12.txt", "1000001", "1000002"));
            srv.GenererCSVStandard(ds, csv);

            Assert.Empty(ds.ERREUR.Rows);
            // Rows come back in file order, one for each line.
            Assert.Equal(new[] { "1000001", "1000002" }, srv.RecupererTous().Select(a => a.Identifiantsejour));
            Assert.True(ImportOK(12));
            // The synthesis counts the stays: two lines give a row "2;;;".
            Assert.Contains("2;;;", File.ReadAllLines(csv));
        }

        [Fact]
        public void Fichier12RefuseDoublonEtSAAbsente()
        {
            // Only the workshop SA is loaded, so file 12 lacks its own SA, and stay 1000001 is
            // listed twice.
            PreparerSejoursEtSA("936611;SA_SPECIFIQUE;;Atelier d'appareillage");

            F12_AppareilRoulantSrv srv = new F12_AppareilRoulantSrv();
            dsControle ds = srv.ControleFichier(Fichier("f12.txt", "1000001", "1000001"));

            Assert.Equal(new[] { "F12-C01", "F12-C02" }, CodesErreur(ds));
            // A file with errors stores none of its lines.
            Assert.Empty(srv.RecupererTous());
            Assert.False(ImportOK(12));
        }

        [Fact]
        public void Fichier13EnregistreLesMinutesDAppareillage()
        {
            PreparerSejoursEtSA("936611;SA_SPECIFIQUE;;Atelier d'appareillage");
            string csv = Path.Combine(Repertoire, "conso_prothese_SYNTH.csv");

            F13_ConsoProtheseSrv srv = new F13_ConsoProtheseSrv();
            dsControle ds = srv.ControleFichier(Fichier("f13.txt", "1000001;45", "1000002;30"));
            srv.GenererCSVStandard(ds, csv);

            Assert.Empty(ds.ERREUR.Rows);
            Assert.Equal(new[] { 45, 30 }, srv.RecupererTous().Select(c => c.NombreMinute));
            Assert.True(ImportOK(13));
            // Minutes are summed in the synthesis: 45 + 30 gives 75.
            Assert.Contains("75;;;", File.ReadAllLines(csv));
        }

        [Fact]
        public void Fichier13RefuseMinutesVidesOuNullesEtSAAbsente()
        {
            PreparerSejoursEtSA("936612;SA_SPECIFIQUE;;Appareil roulant individuel");

            F13_ConsoProtheseSrv srv = new F13_ConsoProtheseSrv();
            // One line has empty minutes and the other has zero, and each raises its own error.
            dsControle ds = srv.ControleFichier(Fichier("f13.txt", "1000001;", "1000002;0"));

            Assert.Equal(new[] { "F13-C01", "F13-C02", "F13-C03" }, CodesErreur(ds));
            Assert.Empty(srv.RecupererTous());
            Assert.False(ImportOK(13));
        }
    }
}
