using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using Quatevia.ENCC.Aramis.Service;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Xunit;

namespace Quatevia.ENCC.Aramis.Tests
{
    public class TransmissionTests : Contexte
    {
        private const string FINESS = "750712184";

        private static string LigneRHA(string numSeqSej, string numSeqRHS)
        {
            return new string(' ', 52) + numSeqSej + numSeqRHS + new string(' ', 42) + "022016" + new string(' ', 11) + "      " + new string(' ', 20);
        }

        private void PreparerEtapesAaF()
        {
            Etablissement etab = CreerEtablissement(FINESS, Statut.dgf);
            etab.PeriodeMois = 12;
            etab.PeriodeAnnee = 2016;
            etab.PeriodeModeTest = false;
            etab.IdentSej = TypeIdentSejour.NumSejourPMSI;
            etab.RepSauvegarde = Path.Combine(Repertoire, "SAUVEGARDE");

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
            string pmsi = Etat.EtabEnCours.CheminEtablissement + "PMSI\\";
            Directory.CreateDirectory(pmsi);
            string racine = pmsi + FINESS + ".2016.12.";
            File.WriteAllLines(racine + "rha", new[] { LigneRHA("0000001", "001"), LigneRHA("0000002", "001") });
            foreach (string ext in new[] { "sha", "med", "ano", "leg" })
                File.WriteAllText(racine + ext, ext + "\r\n");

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

        [Fact]
        public void Scratch()
        {
            PreparerEtapesAaF();
            ucTransmissionEPop uc = new ucTransmissionEPop();
            typeof(ucTransmissionEPop).GetMethod("GenererFichiersSortie", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(uc, null);
            ArrayList liste = (ArrayList)typeof(ucTransmissionEPop).GetField("_listeFichiersEpop", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(uc);
            TransmissionBaseSrv srv = new TransmissionBaseSrv("SIG");
            Assert.True(srv.ExporterArchiveEpop(liste));
            foreach (string f in Directory.GetFiles(Etat.EtabEnCours.RepExportENC)) System.Console.WriteLine(f + " : " + new FileInfo(f).Length);
            foreach (string f in Directory.GetFiles(Etat.EtabEnCours.RepSauvegarde)) System.Console.WriteLine(f);
            System.Console.WriteLine(srv.FichierExportZip.FullName);
            System.Console.WriteLine(File.ReadAllText(Etat.EtabEnCours.RepExportENC + FINESS + ".2016.SEJROULANT.csv"));
            System.Console.WriteLine(File.ReadAllText(Etat.EtabEnCours.RepExportENC + FINESS + ".2016.DATERHA.csv"));
            System.Console.WriteLine(File.ReadAllText(Etat.EtabEnCours.RepExportENC + FINESS + ".2016.VERPMSI.csv"));
        }
    }
}
