using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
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
        private const string FINESS = "750712184";

        /// <summary>
        /// Dossier tenant lieu de plateforme e-PMSI (paramètre PLATEFORME_EPMSI, relatif au dossier du programme)
        /// </summary>
        private static string Plateforme
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["PLATEFORME_EPMSI"].Replace('\\', Path.DirectorySeparatorChar)); }
        }

        /// <summary>
        /// Ligne RHA au format lu par RHASrv.Enregistrer : NumSeqSej (52, 7), NumSeqRHS (59, 3), semaine (104, 6)
        /// </summary>
        private static string LigneRHA(string numSeqSej, string numSeqRHS)
        {
            return new string(' ', 52) + numSeqSej + numSeqRHS + new string(' ', 42) + "022016" + new string(' ', 37);
        }

        /// <summary>
        /// Etapes A à F d'un établissement DAF en M12 : deux séjours (RHS) de l'UM 1001 rattachée à la SAC 931111,
        /// archive PMSI dézippée (RHA dans l'ordre des RHS), fichier 12 importé pour le séjour 1000002
        /// </summary>
        private void PreparerEtapesAaF()
        {
            Etablissement etab = CreerEtablissement(FINESS, Statut.dgf);
            etab.PeriodeMois = 12;
            etab.PeriodeAnnee = 2016;
            etab.PeriodeModeTest = false;
            etab.IdentSej = TypeIdentSejour.NumSejourPMSI;
            etab.RepSauvegarde = Path.Combine(Repertoire, "sauvegarde");

            Etat.BaseEtab.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_RHS);
            foreach (string numSejour in new[] { "1000001", "1000002" })
            {
                Format rhs = new Format();
                rhs.ChampFormat.Add(new ChampFormat("NumSejourSSR", DbType.String, numSejour));
                rhs.ChampFormat.Add(new ChampFormat("NumAdministratif", DbType.String, "A" + numSejour));
                rhs.ChampFormat.Add(new ChampFormat("TypeHospit", DbType.String, "1"));
                rhs.ChampFormat.Add(new ChampFormat("NumeroSemaine", DbType.String, "022016"));
                rhs.ChampFormat.Add(new ChampFormat("JourneeHWE", DbType.String, "11111"));
                rhs.ChampFormat.Add(new ChampFormat("JourneeWE", DbType.String, "00"));
                rhs.ChampFormat.Add(new ChampFormat("NumUm", DbType.String, "1001"));
                rhs.ChampFormat.Add(new ChampFormat("DateEntree", DbType.DateTime, null));
                rhs.ChampFormat.Add(new ChampFormat("DateSortie", DbType.DateTime, null));
                rhs.ChampFormat.Add(new ChampFormat("DatesPresences", DbType.String, "20160111;20160112;20160113;20160114;20160115;"));
                Etat.BaseEtab.Insertion(RequeteSSR.INSERTION_RHS, rhs);
            }
            new SejourDoublonSrv().ControleDoublonSejour("rhs");
            string racine = Etat.EtabEnCours.CheminEtablissement + ConfigurationManager.AppSettings["REP_PMSI"] + FINESS + ".2016.12.";
            Directory.CreateDirectory(Path.GetDirectoryName(racine.Replace('\\', Path.DirectorySeparatorChar)));
            File.WriteAllLines(racine + "rha", new[] { LigneRHA("0000001", "001"), LigneRHA("0000002", "001") });

            new SaSrv().Enregistrer(Fichier("sa.txt", "931111;SAC_SSR;;SAC de rééducation", "936612;SA_SPECIFIQUE;;Appareil roulant individuel"));
            new SaSrv().MAJUmSAC(new List<SA> { new SA { Finess_UM = FINESS, NumUm = "1001", Numero = "931111" } });
            new VerPMSISRV().EnregistrerTypeUmSac(VerPMSISRV.TypeImportUMSAC.Manuel);
            new F12_AppareilRoulantSrv().ControleFichier(Fichier("f12.txt", "1000002"));
        }

        private string Fichier(string nom, params string[] lignes)
        {
            string chemin = Path.Combine(Repertoire, nom);
            File.WriteAllLines(chemin, lignes);
            return chemin;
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
            Assert.Equal(Path.Combine(Repertoire, "sauvegarde", FINESS + ".2016.pop.zip"), srv.FichierExportZip.FullName.Replace('\\', Path.DirectorySeparatorChar));
            string verif = Path.Combine(Repertoire, "verif");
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

            Directory.CreateDirectory(Plateforme);
            try
            {
                Assert.True(srv.EnvoyerEPMSI(fichiers, ""));
                Assert.Equal(new[] { FINESS + ".2016.encssr.zip" }, Directory.GetFiles(Plateforme).Select(Path.GetFileName));
                Assert.Contains("Fichier déposé : " + FINESS + ".2016.encssr.zip", File.ReadAllText(journal));
            }
            finally
            {
                Directory.Delete(Plateforme, true);
            }
        }
    }
}
