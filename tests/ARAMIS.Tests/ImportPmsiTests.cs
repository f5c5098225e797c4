/*
 * Builds PMSI archive pairs (in.zip and out.zip) on disk, plus a platform file that declares which
 * pair was transmitted, and tests the import step against them. ArchivePmsi writes fixed-width RHS
 * lines, zips them with a LEG file and publishes the archive name and an MD5 signature into the
 * Plateforme folder. The main test repeats the screen's sequence: load platform info, find and
 * check the archive, unzip it into the PMSI folder, load the RHS, record signature and
 * out-of-period count, check duplicate stays and LEG errors, then validate step B. Other tests
 * cover test periods, a refused year or month, geographic establishments outside SSR and faulty
 * RHS lines.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Quatevia.ENCC.Aramis.Service;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.Outils.ZipLib;
using Xunit;

namespace Quatevia.ENCC.Aramis.Tests
{
    /// <summary>
    /// Archive PMSI de GENRHA telle que l'import PMSI (étape B) la lit : "FINESS.2016.MOIS.horodatage.in.zip" et ".out.zip",
    /// out.zip contenant le fichier RHS "FINESS.2016.MOIS.rhs.rtt.txt" et le fichier LEG "FINESS.2016.MOIS.leg"
    /// </summary>
    internal static class ArchivePmsi
    {
        /// <summary>
        /// Ligne RHS au format lu par RHSSrv.Enregistrer (positions à partir de 0) ; presences : lundi..dimanche (7 chiffres)
        /// </summary>
        internal static string LigneRHS(string numSejourSSR, string numAdministratif, string semaine, string presences, string numUm, string dp = "M6250")
        {
            // A 151-character line of spaces; each field is copied at its fixed offset, for
            // example the stay number at 25, the week at 115 and the seven presence digits at 121,
            // which is where RHSSrv.Enregistrer reads them.
            char[] ligne = new string(' ', 151).ToCharArray();
            numSejourSSR.PadRight(7).CopyTo(0, ligne, 25, 7);
            numAdministratif.PadRight(20).CopyTo(0, ligne, 32, 20);
            "1".CopyTo(0, ligne, 94, 1);
            // The week and presence values are not padded, so they must have at least 6 and 7
            // characters or CopyTo throws; the padded fields are cut to their width, and an empty
            // UM becomes four spaces.
            semaine.CopyTo(0, ligne, 115, 6);
            presences.CopyTo(0, ligne, 121, 7);
            numUm.PadRight(4).CopyTo(0, ligne, 128, 4);
            dp.PadRight(8).CopyTo(0, ligne, 143, 8);
            return new string(ligne);
        }

        /// <summary>
        /// Crée l'archive dans le dossier ; rend sa racine (terminée par ".", + "in.zip" / "out.zip")
        /// </summary>
        internal static string Creer(string dossier, string finess, int mois, string horodatage, IEnumerable<string> lignesRHS, string leg)
        {
            Directory.CreateDirectory(dossier);
            // The root ends with "." so that callers append "in.zip" or "out.zip"; the year is
            // always 2016 and the month is written unpadded, as in FINESS.2016.12.horodatage.
            string racine = Path.Combine(dossier, finess + ".2016." + mois + "." + horodatage + ".");
            string prefixe = finess + ".2016." + mois + ".";
            string contenuIn = Path.Combine(dossier, "in"), contenuOut = Path.Combine(dossier, "out");
            Directory.CreateDirectory(contenuIn);
            Directory.CreateDirectory(contenuOut);
            // The same RHS lines go into the in archive as rhs.txt and into the out archive as
            // rhs.rtt.txt, beside the LEG file.
            File.WriteAllLines(Path.Combine(contenuIn, prefixe + "rhs.txt"), lignesRHS);
            File.WriteAllLines(Path.Combine(contenuOut, prefixe + "rhs.rtt.txt"), lignesRHS);
            File.WriteAllText(Path.Combine(contenuOut, prefixe + "leg"), leg);
            // Zipping throws if the target exists, so two archives in one folder need different
            // horodatage values; the staging folders are then deleted so that the next call starts
            // them empty.
            ZipFile.CreateFromDirectory(contenuIn, racine + "in.zip");
            ZipFile.CreateFromDirectory(contenuOut, racine + "out.zip");
            Directory.Delete(contenuIn, true);
            Directory.Delete(contenuOut, true);
            return racine;
        }

        /// <summary>
        /// Déclare l'archive comme dernière transmise sur la plateforme e-PMSI (dossier PLATEFORME_EPMSI) ; rend sa signature
        /// </summary>
        internal static string Publier(string racine, params string[] autresInfos)
        {
            // Trimming the trailing dot gives FINESS.2016.MONTH.HORODATAGE; its first three parts
            // name the declaration file, so there is one such file per establishment, year and
            // month.
            string nom = Path.GetFileName(racine).TrimEnd('.');
            string[] parties = nom.Split('.');
            string signature;
            // The signature is the MD5 of the in.zip bytes followed by the out.zip bytes, written
            // as upper-case hex without dashes; the test compares it with what the import records.
            using (MD5 md5 = MD5.Create())
                signature = BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(racine + "in.zip").Concat(File.ReadAllBytes(racine + "out.zip")).ToArray())).Replace("-", "");
            Directory.CreateDirectory(Contexte.Plateforme);
            File.WriteAllLines(Path.Combine(Contexte.Plateforme, parties[0] + "." + parties[1] + "." + parties[2] + ".txt"),
                new[] { "NomArchive=" + nom, "SignatureArchive=" + signature }.Concat(autresInfos));
            return signature;
        }
    }

    /// <summary>
    /// Import de l'archive PMSI (étape B, écran ucImportationEPmsi)
    /// </summary>
    public class ImportPmsiTests : Contexte
    {
        [Fact]
        public void ImportM12ChargeLesRHSSignaleLesDoublonsEtLesErreursLEGEtValideLEtapeB()
        {
            CreerEtablissement(FINESS, Statut.dgf);
            string sauvegarde = Path.Combine(Repertoire, "sauvegarde");
            // Stays 0000001 (two weeks) and 0000002 share the administrative number ADM001, which
            // the duplicate check reports; the LEG line lists two error codes for stay 0000001.
            string racine = ArchivePmsi.Creer(sauvegarde, FINESS, 12, "20170115103000", new[] {
                ArchivePmsi.LigneRHS("0000001", "ADM001", "012016", "1111111", "1001"),
                ArchivePmsi.LigneRHS("0000001", "ADM001", "022016", "1111100", "1001"),
                ArchivePmsi.LigneRHS("0000002", "ADM001", "012016", "0000011", "1002") },
                FINESS + ";12;2016;0000001;2;C101;C205\r\n");
            // Archive plus récente, non transmise : l'import prend celle de la plateforme
            ArchivePmsi.Creer(sauvegarde, FINESS, 12, "20170120080000", new[] { ArchivePmsi.LigneRHS("0000009", "ADM009", "012016", "1111111", "") }, "");
            // Only the first archive is published, so the platform file names it even though the
            // second has a later horodatage.
            string signature = ArchivePmsi.Publier(racine, "NB_RHS_HORSPERIODE=2");

            // Comme le bouton Importer de ucImportationEPmsi
            Periode p = new Periode("M12 2016 validé ARS ", 12, 2016, false);
            ImporterSrv srvImporter = new ImporterSrv();
            // ChargerInfoPMSI reads the platform file for the period; RecupereFichierValiderEPmsi
            // then finds the matching archive in the backup folder and returns its root, and it
            // takes the period by ref so that it can change it.
            Assert.True(srvImporter.ChargerInfoPMSI(p));
            string nomRacine = srvImporter.RecupereFichierValiderEPmsi(FINESS, ref p, sauvegarde);
            string repPmsi = Etat.EtabEnCours.CheminEtablissement + ConfigurationManager.AppSettings["REP_PMSI"];
            new QuateviaZipNetLib { OutputFolder = repPmsi, ZipFileName = nomRacine + "in.zip" }.Unzip();
            new QuateviaZipNetLib { OutputFolder = repPmsi, ZipFileName = nomRacine + "out.zip" }.Unzip();
            string fichierRHS = repPmsi + FINESS + ".2016.12.rhs.rtt.txt";
            RHSSrv srvRHS = new RHSSrv();
            // Existing RHS are removed first, so the table holds only the rows of this file.
            srvRHS.SupprimerRHS();
            srvRHS.Enregistrer(fichierRHS);
            Assert.False(srvRHS.ErreurUMVide || srvRHS.ErreurJourPresence);
            VerPMSISRV verSrv = new VerPMSISRV();
            verSrv.EnregistrerSignatureArchive(srvImporter.SignatureArchivePMSI);
            new SaSrv().CreationTableUmSA();
            // The out-of-period count is stored only when the platform file has that key; here it
            // was published as 2.
            if (srvImporter.InfoPMSI.Contains("NB_RHS_HORSPERIODE"))
                verSrv.EnregistrerNbRhsHorsPeriode(Convert.ToInt32(srvImporter.InfoPMSI["NB_RHS_HORSPERIODE"]));
            SejourDoublonSrv srvDoublon = new SejourDoublonSrv();
            dsControle ctrlRHS = srvDoublon.ControleDoublonSejour(fichierRHS);
            LEGSrv srvLEG = new LEGSrv(p);
            dsLEG ctrlLEG = srvLEG.GenererRapportErreurLEG(repPmsi + FINESS + ".2016.12.leg");
            new EtapeSrv().ValiderEtape(EnumEtape.B_IMPORT);

            var rhs = srvRHS.RecupererTousRHS();
            Assert.Equal(new[] { "0000001", "0000001", "0000002" }, rhs.Select(r => r.NumsejourSSR));
            // Presence digits run Monday to Sunday: 1111100 gives five dates and 0000011 gives the
            // last two days of the week, each date followed by a semicolon.
            Assert.Equal("20160111;20160112;20160113;20160114;20160115;", rhs[1].DatesPresences);
            Assert.Equal("20160109;20160110;", rhs[2].DatesPresences);
            Assert.Equal(signature, verSrv.ObtenirSignatureArchive());
            Assert.Equal(2, verSrv.ObtenirNbRhsHorsPeriode());
            // Each stay sharing ADM001 is listed once, with one CG100 error each.
            Assert.Equal(new[] { "0000001", "0000002" }, srvDoublon.ListeSejDoublon.Select(d => d.NumSejourSSR));
            Assert.Equal(new[] { "CG100", "CG100" }, ctrlRHS.ERREUR.Rows.Cast<dsControle.ERREURRow>().Select(e => e.CodeControle));
            Assert.True(File.Exists(srvDoublon.CheminFichierCSV));
            Assert.True(srvLEG.ErreurExiste);
            Assert.Equal(new[] { "C101", "C205" }, ctrlLEG.ERREUR_LEG.Rows.Cast<dsLEG.ERREUR_LEGRow>().Select(e => e.CodeErreur));
            Assert.True(srvLEG.NomFichierRapport.Exists);
            Assert.True(new EtapeSrv().RecupererEtape(EnumEtape.B_IMPORT).Valide);
        }

        [Fact]
        public void LeRapportLEGDUnePeriodeDeTestEstRetrouveParLaPeriodeDeTestRechargee()
        {
            CreerEtablissement(FINESS, Statut.dgf);
            string sauvegarde = Path.Combine(Repertoire, "test");
            ArchivePmsi.Creer(sauvegarde, FINESS, 12, "20170115103000", new[] { ArchivePmsi.LigneRHS("0000001", "ADM001", "012016", "1111111", "1001") },
                FINESS + ";12;2016;0000001;1;C101\r\n");

            // Import de la période de test : la période prend le mois de l'archive
            Periode p = new Periode("Période de test 2016", 0, 2016, true);
            // Month 0 of the test period is replaced by month 12 from the archive name, and the
            // LEG report is written for that period; a new period with month 0 must still find the
            // same report file.
            string nomRacine = new ImporterSrv().RecupereFichierValiderEPmsi(FINESS, ref p, sauvegarde);
            string repPmsi = Etat.EtabEnCours.CheminEtablissement + ConfigurationManager.AppSettings["REP_PMSI"];
            new QuateviaZipNetLib { OutputFolder = repPmsi, ZipFileName = nomRacine + "out.zip" }.Unzip();
            new LEGSrv(p).GenererRapportErreurLEG(repPmsi + FINESS + ".2016.12.leg");

            // Ecran rechargé : la liste des périodes de ucImportationEPmsi rend la période de test de mois 0
            Assert.True(new LEGSrv(new Periode("Période de test 2016", 0, 2016, true)).NomFichierRapport.Exists);
        }

        [Fact]
        public void UneArchiveDeTestDAutreAnneeOuDUnMoisAuDelaDe12EstRefusee()
        {
            CreerEtablissement(FINESS, Statut.dgf);
            string[] lignesRHS = { ArchivePmsi.LigneRHS("0000001", "ADM001", "012016", "1111111", "1001") };
            string moisHorsLimite = Path.Combine(Repertoire, "mois13");
            ArchivePmsi.Creer(moisHorsLimite, FINESS, 13, "20170115103000", lignesRHS, "");
            string anneeHorsLimite = Path.Combine(Repertoire, "annee2010");
            string racine = ArchivePmsi.Creer(anneeHorsLimite, FINESS, 12, "20170115103000", lignesRHS, "");
            // The files are renamed to a 2010 root after zipping, so only the names show another
            // year.
            foreach (string extension in new[] { "in.zip", "out.zip" })
                File.Move(racine + extension, racine.Replace(".2016.", ".2010.") + extension);

            foreach (string dossier in new[] { moisHorsLimite, anneeHorsLimite })
            {
                // A new period for each case, because the call may change it through ref; both the
                // month 13 folder and the 2010 folder must be refused.
                Periode p = new Periode("Période de test 2016", 0, 2016, true);
                Assert.Throws<AramisInfoException>(() => new ImporterSrv().RecupereFichierValiderEPmsi(FINESS, ref p, dossier));
            }
        }

        [Fact]
        public void HorsSSRLesInfosPMSIDesEtablissementsGeographiquesSontCellesDeLaPeriodeChoisie()
        {
            CreerEtablissement(FINESS, Statut.dgf);
            // Outside SSR the platform info is read per geographic establishment, and only
            // 750712192 gets a platform file.
            Etat.ChampPMSI = champPMSI.HAD;
            Etat.EtabEnCours.ListEtabGeo = new List<EtablissementGeo> { new EtablissementGeo { FinessGeo = "670780162" }, new EtablissementGeo { FinessGeo = "750712192" } };
            Directory.CreateDirectory(Plateforme);
            File.WriteAllLines(Path.Combine(Plateforme, "750712192.2016.12.txt"), new[] { "NomArchive=750712192.2016.12.20170115103000" });

            ImporterSrv srv = new ImporterSrv();
            Assert.True(srv.ChargerInfoPMSI(new Periode("M12 2016 validé ARS ", 12, 2016, false)));
            // The archive name found is stored on the matching geographic establishment.
            Assert.Equal("750712192.2016.12.20170115103000", Etat.EtabEnCours.ListEtabGeo[1].NomArchivePMSI);
            // Pas d'archive pour 670780162 : aucune archive pour l'ensemble
            Assert.Equal("KO", srv.NomArchivePMSI);
        }

        [Fact]
        public void LesRHSSansUMOuAPresenceAutreQue0Ou1SontSignalesEtLesRHSABSEcartes()
        {
            CreerEtablissement(FINESS, Statut.dgf);
            // Six lines: a valid RHS, an empty UM, a presence digit 2, an RHSABS diagnosis with no
            // presence, week 53 of 2015, and a non-digit among the presences.
            string fichier = Fichier(FINESS + ".2016.12.rhs.rtt.txt",
                ArchivePmsi.LigneRHS("0000001", "ADM001", "012016", "1111111", "1001"),
                ArchivePmsi.LigneRHS("0000002", "ADM002", "012016", "1111111", ""),
                ArchivePmsi.LigneRHS("0000003", "ADM003", "022016", "1112111", "1001"),
                ArchivePmsi.LigneRHS("0000004", "ADM004", "022016", "0000000", "1001", "RHSABS"),
                ArchivePmsi.LigneRHS("0000005", "ADM005", "532015", "1111111", "1001"),
                ArchivePmsi.LigneRHS("0000006", "ADM006", "022016", "111|111", "1001"));

            RHSSrv srv = new RHSSrv();
            srv.SupprimerRHS();
            srv.Enregistrer(fichier);

            Assert.True(srv.ErreurUMVide);
            Assert.True(srv.ErreurJourPresence);
            // The error file starts with a header line; for each signalled RHS the test keeps the
            // code, the last seven characters of the third column (the stay number) and the fifth
            // column, which matches the line's position in the file.
            Assert.Equal(new[] { "CPMSI08 0000002 2", "CPMSI10 0000003 3", "CPMSI10 0000006 6" },
                File.ReadAllLines(srv.FichierRHSAvecErreur.FullName, Encoding.Default).Skip(1)
                    .Select(l => l.Split(';')).Select(c => c[0] + " " + c[2].Substring(c[2].Length - 7) + " " + c[4]));
            // Stays 0000004 and 0000005 are left out of the table, while the signalled stay
            // 0000003 is kept with empty presence dates.
            Assert.DoesNotContain(srv.RecupererTousRHS(), r => r.NumsejourSSR == "0000004" || r.NumsejourSSR == "0000005");
            // Le RHS signalé ne prend pas les dates de présence de la ligne précédente
            Assert.Equal("", srv.RecupererTousRHS().Single(r => r.NumsejourSSR == "0000003").DatesPresences);
        }
    }
}
