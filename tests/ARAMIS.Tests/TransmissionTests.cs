using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Linq;
using Quatevia.ENCC.Aramis.Service;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.Outils.ZipLib;
using Xunit;

namespace Quatevia.ENCC.Aramis.Tests
{
    /// <summary>
    /// Fichiers de sortie, export de l'archive et transmission à la plateforme (étape G, écran ucTransmissionEPop)
    /// </summary>
    public class TransmissionTests : Contexte
    {
        /// <summary>
        /// Ligne RHA au format lu par RHASrv.Enregistrer : NumSeqSej (52, 7), NumSeqRHS (59, 3), semaine (104, 6)
        /// </summary>
        private static string LigneRHA(string numSeqSej, string numSeqRHS)
        {
            // 52 + 7 + 3 + 42 = 104, so the week lands at offset 104. The 37 trailing spaces make
            // a 147-character line.
            return new string(' ', 52) + numSeqSej + numSeqRHS + new string(' ', 42) + "022016" + new string(' ', 37);
        }

        /// <summary>
        /// Etapes A à F d'un établissement DAF en M12 : deux séjours (RHS) de l'UM 1001 rattachée à la SAC 931111,
        /// archive PMSI dézippée (RHA dans l'ordre des RHS), fichier 12 importé pour le séjour 1000002
        /// </summary>
        private void PreparerEtapesAaF()
        {
            Etablissement etab = CreerEtablissementParNumSejourSSR();
            etab.PeriodeMois = 12;
            etab.PeriodeAnnee = 2016;
            etab.PeriodeModeTest = false;
            etab.RepSauvegarde = Path.Combine(Repertoire, "sauvegarde");

            foreach (string numSejour in new[] { "1000001", "1000002" })
                AjouterRHS(numSejour, "1", "022016", "11111", "00", "20160111;20160112;20160113;20160114;20160115;");
            new SejourDoublonSrv().ControleDoublonSejour("rhs");
            // The file name carries the 2016.12 period set on the établissement above.
            string racine = Etat.EtabEnCours.CheminEtablissement + ConfigurationManager.AppSettings["REP_PMSI"] + FINESS + ".2016.12.";
            // Configured paths may hold backslashes. Mapping them to the platform separator lets
            // the directory be created outside Windows.
            Directory.CreateDirectory(Path.GetDirectoryName(racine.Replace('\\', Path.DirectorySeparatorChar)));
            // RHA lines follow RHS order, so séjour 1000002 gets NumSeqSej 0000002 and NumSeqRHS
            // 001.
            File.WriteAllLines(racine + "rha", new[] { LigneRHA("0000001", "001"), LigneRHA("0000002", "001") });

            ChargerSA("931111;SAC_SSR;;SAC de rééducation", "936612;SA_SPECIFIQUE;;Appareil roulant individuel");
            RattacherUM("1001", "931111");
            new VerPMSISRV().EnregistrerTypeUmSac(VerPMSISRV.TypeImportUMSAC.Manuel);
            // Only séjour 1000002 is imported in file 12, so SEJROULANT holds a single line.
            new F12_AppareilRoulantSrv().ControleFichier(Fichier("f12.txt", "1000002"));
        }

        /// <summary>
        /// Fichiers de sortie comme GenererFichiersSortie de l'écran (RHA, dates, fichier 12, synthèse d'erreurs, VERPMSI)
        /// </summary>
        private static ArrayList GenererFichiersSortie()
        {
            string rha = Etat.EtabEnCours.CheminEtablissement + ConfigurationManager.AppSettings["REP_PMSI"] + FINESS + ".2016.12.rha";
            string prefixe = FINESS + "." + Etat.ANNEE_EN_COURS + ".";
            new RHASrv().Enregistrer(rha);
            FichierSortieSSRSrv ficSrv = new FichierSortieSSRSrv();
            // Order matters: the export test reads index 2 as the file 12 output.
            return new ArrayList {
                ficSrv.GenererFichierRHA(rha),
                ficSrv.GenererFichierDateRHA(prefixe + ConfigurationManager.AppSettings["FICHIER_DATERHA"]),
                ficSrv.GenererFic12_SejRoulant(prefixe + ConfigurationManager.AppSettings["FICHIER_SEJROULANT"]),
                ficSrv.GenererFichierErreur(prefixe + ConfigurationManager.AppSettings["RAPPORT_ERREUR_SYNTHESE"]),
                ficSrv.GenererFichierVerPmsi(prefixe + ConfigurationManager.AppSettings["FICHIER_VERPMSI"], "SIGNATURE") };
        }

        /// <summary>
        /// Décompresse l'archive dans le dossier et rend les noms de ses fichiers
        /// </summary>
        private static string[] Decompresser(string zip, string dossier)
        {
            new QuateviaZipNetLib { ZipFileName = zip, OutputFolder = dossier }.Unzip();
            // The ordinal sort keeps the listing independent of file system order. Uppercase sorts
            // before lowercase, so "rha" comes last.
            return Directory.GetFiles(dossier).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void ExporterEcritLesFichiersAvecLesNumerosDeSequenceEtLArchive()
        {
            PreparerEtapesAaF();

            ArrayList fichiers = GenererFichiersSortie();
            TransmissionBaseSrv srv = new TransmissionBaseSrv("SIGNATURE");
            Assert.True(srv.ExporterArchiveEpop(fichiers));

            // Le séjour 1000002 du fichier 12 est réécrit avec le NumSeqSej de son RHS (2e ligne du RHA)
            Assert.Equal(new[] { "0000002" }, File.ReadAllLines((string)fichiers[2]));
            // Separators are normalised so the path comparison holds on any OS.
            Assert.Equal(Path.Combine(Repertoire, "sauvegarde", FINESS + ".2016.pop.zip"), srv.FichierExportZip.FullName.Replace('\\', Path.DirectorySeparatorChar));
            string verif = Path.Combine(Repertoire, "verif");
            // The archive nests three levels: pop.zip holds encssr.zip, which holds Archive.info
            // and Data.zip, which holds the five output files.
            Assert.Equal(new[] { FINESS + ".2016.encssr.zip" }, Decompresser(srv.FichierExportZip.FullName, Path.Combine(verif, "pop")));
            Assert.Equal(new[] { "Archive.info", "Data.zip" }, Decompresser(Path.Combine(verif, "pop", FINESS + ".2016.encssr.zip"), Path.Combine(verif, "archive")));
            Assert.Equal(new[] { "DATERHA.csv", "RapportSyntheseErreur.html", "SEJROULANT.csv", "VERPMSI.csv", "rha" }.Select(n => FINESS + ".2016." + n),
                         Decompresser(Path.Combine(verif, "archive", "Data.zip"), Path.Combine(verif, "donnees")));
        }

        [Fact]
        public void TransmissionDeposeLArchiveSurLaPlateformeOuDitPourquoiDansLeJournal()
        {
            PreparerEtapesAaF();
            ArrayList fichiers = GenererFichiersSortie();
            TransmissionBaseSrv srv = new TransmissionBaseSrv("SIGNATURE");
            string journal = Etat.EtabEnCours.CheminEtablissement + ConfigurationManager.AppSettings["REP_LOG"] + "JournalTransmission.txt";

            // Plateforme injoignable : rien n'est envoyé, le journal dit pourquoi
            Assert.False(srv.EnvoyerEPMSI(fichiers, ""));
            Assert.Contains("n'existe pas", File.ReadAllText(journal));

            // The first send failed because the platform folder did not exist. Once it is created,
            // the same files succeed and only encssr.zip is deposited.
            Directory.CreateDirectory(Plateforme);
            Assert.True(srv.EnvoyerEPMSI(fichiers, ""));
            Assert.Equal(new[] { FINESS + ".2016.encssr.zip" }, Directory.GetFiles(Plateforme).Select(Path.GetFileName));
            Assert.Contains("Fichier déposé : " + FINESS + ".2016.encssr.zip", File.ReadAllText(journal));
        }
    }
}
