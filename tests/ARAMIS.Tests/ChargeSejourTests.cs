/*
 * Tests the import of charges followed per stay, for files 2, 3, 4 and 8. Each test writes a text
 * file and passes it to the matching service's ControleFichier. It then checks the error rows of
 * the returned dsControle, the stored rows, the ImportOK flag and the synthesis CSV. The
 * constructor's RHS rows are the reference: RHS 1 and 2 belong to stay 0000001 and RHS 3 to stay
 * 0000002, so valid lines map to 1 and 3. Lines use ';' as separator, dates as ddmmyyyy and '.' as
 * the decimal mark, as the Contexte culture sets.
 */
using System.Configuration;
using System.IO;
using System.Linq;
using Quatevia.ENCC.Aramis.Service;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Xunit;

namespace Quatevia.ENCC.Aramis.Tests
{
    /// <summary>
    /// Charges directement suivies au séjour (étape F, écran ucChargeSej) : fichiers 2, 3, 4 et 7/8
    /// </summary>
    public class ChargeSejourTests : Contexte
    {
        /// <summary>
        /// Séjour 0000001 en hospitalisation complète, présent du lundi 11/01 au dimanche 24/01/2016 (RHS 1 et 2),
        /// séjour 0000002 en hospitalisation partielle, présent les lundi 01/02 et mercredi 03/02/2016 (RHS 3).
        /// </summary>
        public ChargeSejourTests()
        {
            // The year is set on the establishment before the RHS rows are added. Week codes are
            // weeks of 2016: 022016 is week 2, starting Monday 11/01. '11111' and '11' mark all
            // five weekdays and both weekend days as present.
            CreerEtablissementParNumSejourSSR().PeriodeAnnee = 2016;
            AjouterRHS("0000001", "1", "022016", "11111", "11");
            AjouterRHS("0000001", "1", "032016", "11111", "11");
            // Week 5 starts Monday 01/02, and '10100' marks only Monday and Wednesday. Tuesday
            // 02/02 is therefore not a presence day, which the dates test relies on.
            AjouterRHS("0000002", "2", "052016", "10100", "00");
        }

        /// <summary>
        /// Synthesis CSV path inside the test's fresh directory; each test generates it once, after
        /// ControleFichier.
        /// </summary>
        private string Synthese
        {
            get { return Path.Combine(Repertoire, "rapport_SYNTH.csv"); }
        }

        [Fact]
        public void Fichier2EnregistreLesChargesDeMaterielMedical()
        {
            F02_ChargeMatMedSrv srv = new F02_ChargeMatMedSrv();
            // The second line's dates, 01/02 to 03/02, fall in stay 0000002's only week, so the
            // line maps to RHS 3.
            dsControle ds = srv.ControleFichier(Fichier("f2.txt", "0000001;1;12012016;14012016;120.50", "0000002;3;01022016;03022016;80"));
            srv.GenererCSVStandard(ds, Synthese);

            Assert.Empty(ds.ERREUR.Rows);
            Assert.Equal(new[] { 1, 3 }, srv.RecupererChargeMatMed().Select(c => c.IdRHSCorresp));
            Assert.True(ImportOK(2));
            // The amount must appear with '.' and two decimals, as in the input, so this depends
            // on the decimal separator set by Contexte.
            Assert.Contains(";120.50;", File.ReadAllText(Synthese));
        }

        [Fact]
        public void Fichier3EnregistreLesSpecialitesPharmaceutiques()
        {
            F03_ChargeSpePharmaSrv srv = new F03_ChargeSpePharmaSrv();
            // The second line leaves the last field empty; it is still accepted and stored as an
            // empty code, as the next assertion shows.
            dsControle ds = srv.ControleFichier(Fichier("f3.txt", "0000001;11;13012016;45.20;9000017", "0000002;12;03022016;12.00;"));
            srv.GenererCSVStandard(ds, Synthese);

            Assert.Empty(ds.ERREUR.Rows);
            Assert.Equal(new[] { "9000017", "" }, srv.RecupererTous().Select(c => c.CodeUcdLpp));
            Assert.Equal(new[] { 1, 3 }, srv.RecupererTous().Select(c => c.IdRHSCorresp));
            Assert.True(ImportOK(3));
            Assert.Contains(";45.20;", File.ReadAllText(Synthese));
        }

        [Fact]
        public void Fichier4EnregistreLesDispositifsMedicaux()
        {
            F04_ChargeDispoMedSrv srv = new F04_ChargeDispoMedSrv();
            dsControle ds = srv.ControleFichier(Fichier("f4.txt", "0000001;30;250.00", "0000002;21;60.10"));
            srv.GenererCSVStandard(ds, Synthese);

            Assert.Empty(ds.ERREUR.Rows);
            Assert.Equal(new[] { 1, 3 }, srv.RecupererTous().Select(c => c.IdRHSCorresp));
            Assert.True(ImportOK(4));
            Assert.Contains(";60.10;", File.ReadAllText(Synthese));
        }

        [Fact]
        public void Fichier8EnregistreLesHonorairesDeLActiviteLiberaleDAF()
        {
            F07_8_ChargeActLibSrv srv = new F07_8_ChargeActLibSrv();
            // With Statut.dgf, the import is recorded under file 8, which ImportOK(8) checks.
            dsControle ds = srv.ControleFichier(Fichier("f8.txt", "0000001;14012016;60;150.00", "0000002;01022016;61;75.25"), Statut.dgf);
            srv.GenererCSVStandard(ds, Synthese);

            Assert.Empty(ds.ERREUR.Rows);
            Assert.Equal(new[] { 1, 3 }, srv.RecupererTous(Statut.dgf).Select(c => c.IdRHSCorresp));
            Assert.True(ImportOK(8));
            Assert.Contains(";75.25;", File.ReadAllText(Synthese));
        }

        [Fact]
        public void LesErreursDeFormatBloquentLeFichier()
        {
            F02_ChargeMatMedSrv srv = new F02_ChargeMatMedSrv();
            // Eight faulty lines and eight distinct codes are expected. CodesErreur returns
            // distinct codes sorted ordinally, so the expected array does not follow line order.
            dsControle ds = srv.ControleFichier(Fichier("f2.txt",
                "0000001 1 12012016 14012016 10",
                "0000001;1;12012016;10",
                "0000001;1;32012016;14012016;10",
                "0000001;1;12012016;14012016;120,50",
                ";1;12012016;14012016;10",
                "9999999;1;12012016;14012016;10",
                "0000001;5;12012016;14012016;10",
                "0000001;2;15012016;13012016;10"));

            Assert.Equal(new[] { "CG001", "CG002", "CG003", "CG004", "CG006", "CG007", "F2-C02", "F2-C05" }, CodesErreur(ds));
            // Nothing is stored and the file is not marked OK.
            Assert.Empty(srv.RecupererChargeMatMed());
            Assert.False(ImportOK(2));
            // Le rapport des erreurs n'est pas vidé par la vérification qu'il n'est pas ouvert
            string rapport = Etat.EtabEnCours.CheminFichiers + ConfigurationManager.AppSettings["RAPPORT_CHARGE_MATMED"] + ".csv";
            // The lines are read before the check so the report can be compared afterwards.
            string[] lignesRapport = File.ReadAllLines(rapport);
            srv.VerifierFichierDetailErreurOuvert(rapport);
            Assert.Equal(lignesRapport, File.ReadAllLines(rapport));

            // Each service checks codes against its own list: 17 for file 3 and 22 for file 4 are
            // refused. Code 60, accepted in file 8 under dgf, is refused in file 7 under oqn.
            Assert.Equal(new[] { "F3-C02" }, CodesErreur(new F03_ChargeSpePharmaSrv().ControleFichier(Fichier("f3.txt", "0000001;17;13012016;5;"))));
            Assert.Equal(new[] { "F4-C02" }, CodesErreur(new F04_ChargeDispoMedSrv().ControleFichier(Fichier("f4.txt", "0000001;22;10"))));
            Assert.Equal(new[] { "F7-C03" }, CodesErreur(new F07_8_ChargeActLibSrv().ControleFichier(Fichier("f7.txt", "0000001;14012016;60;10"), Statut.oqn)));
        }

        [Fact]
        public void LesDatesSontRattacheesAuxSemainesDePresence()
        {
            F03_ChargeSpePharmaSrv srv = new F03_ChargeSpePharmaSrv();
            srv.ControleFichier(Fichier("f3.txt",
                "0000001;12;14012016;1;",
                "0000001;12;10012016;1;",
                "0000001;12;25012016;1;",
                "0000001;12;01012017;1;"));
            // 14/01 is a presence day of RHS 1, so it gets no flag. 10/01 precedes the first
            // presence and goes to RHS 1 with flag +1. 25/01 and 01/01/2017 follow the last
            // presence (24/01) and go to RHS 2 with flag -1.
            Assert.Equal(new[] { "1:", "1:+1", "2:-1", "2:-1" }, srv.RecupererTous().Select(c => c.IdRHSCorresp + ":" + c.Flag));

            dsControle ds = srv.ControleFichier(Fichier("f3.txt",
                "0000001;12;01032016;1;",
                "0000002;12;02022016;1;"));
            // 01/03 lies beyond stay 0000001's weeks, and 02/02 is a non-presence Tuesday in stay
            // 0000002's week; together they yield F3-C14 and F3-C15.
            Assert.Equal(new[] { "F3-C14", "F3-C15" }, CodesErreur(ds));

            // Séjour 0000003 sans jour de présence, après une ligne du séjour 0000001 : pas de bornes reprises du séjour précédent
            AjouterRHS("0000003", "2", "062016", "00000", "00");
            // Only F2-C12 is expected, so the first line, valid for stay 0000001, adds no error.
            ds = new F02_ChargeMatMedSrv().ControleFichier(Fichier("f2.txt", "0000001;1;12012016;14012016;10", "0000003;1;08022016;09022016;10"));
            Assert.Equal(new[] { "F2-C12" }, CodesErreur(ds));
        }
    }
}
