using System.Data;
using System.IO;
using System.Linq;
using Quatevia.ENCC.Aramis.Service;
using Quatevia.ENCC.AramisBase.DOMAINE;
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
            CreerEtablissement("750712184", Statut.dgf);
            Etat.EtabEnCours.IdentSej = TypeIdentSejour.NumSejourPMSI;

            Etat.BaseEtab.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_RHS);
            foreach (string numSejour in new[] { "1000001", "1000002" })
            {
                Format rhs = new Format();
                rhs.ChampFormat.Add(new ChampFormat("NumSejourSSR", DbType.String, numSejour));
                rhs.ChampFormat.Add(new ChampFormat("NumAdministratif", DbType.String, "A" + numSejour));
                rhs.ChampFormat.Add(new ChampFormat("TypeHospit", DbType.String, "1"));
                rhs.ChampFormat.Add(new ChampFormat("NumeroSemaine", DbType.String, "022016"));
                rhs.ChampFormat.Add(new ChampFormat("JourneeHWE", DbType.String, "11111"));
                rhs.ChampFormat.Add(new ChampFormat("JourneeWE", DbType.String, "11"));
                rhs.ChampFormat.Add(new ChampFormat("NumUm", DbType.String, "1001"));
                rhs.ChampFormat.Add(new ChampFormat("DateEntree", DbType.DateTime, null));
                rhs.ChampFormat.Add(new ChampFormat("DateSortie", DbType.DateTime, null));
                rhs.ChampFormat.Add(new ChampFormat("DatesPresences", DbType.String, ""));
                Etat.BaseEtab.Insertion(RequeteSSR.INSERTION_RHS, rhs);
            }

            new SaSrv().Enregistrer(Fichier("sa.txt", lignesSA));
        }

        private string Fichier(string nom, params string[] lignes)
        {
            string chemin = Path.Combine(Repertoire, nom);
            File.WriteAllLines(chemin, lignes);
            return chemin;
        }

        private static string[] CodesErreur(dsControle ds)
        {
            return ds.ERREUR.Rows.Cast<DataRow>().Select(r => r["CodeControle"].ToString()).Distinct().OrderBy(c => c).ToArray();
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
            Assert.Equal(new[] { "1000001", "1000002" }, srv.RecupererTous().Select(a => a.Identifiantsejour));
            Assert.True(new FichierImportSrv().RecupererFichierImportParId(12).ImportOK);
            Assert.Contains("2;;;", File.ReadAllLines(csv));
        }

        [Fact]
        public void Fichier12RefuseDoublonEtSAAbsente()
        {
            PreparerSejoursEtSA("936611;SA_SPECIFIQUE;;Atelier d'appareillage");

            F12_AppareilRoulantSrv srv = new F12_AppareilRoulantSrv();
            dsControle ds = srv.ControleFichier(Fichier("f12.txt", "1000001", "1000001"));

            Assert.Equal(new[] { "F12-C01", "F12-C02" }, CodesErreur(ds));
            Assert.Empty(srv.RecupererTous());
            Assert.False(new FichierImportSrv().RecupererFichierImportParId(12).ImportOK);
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
            Assert.True(new FichierImportSrv().RecupererFichierImportParId(13).ImportOK);
            Assert.Contains("75;;;", File.ReadAllLines(csv));
        }

        [Fact]
        public void Fichier13RefuseMinutesVidesOuNullesEtSAAbsente()
        {
            PreparerSejoursEtSA("936612;SA_SPECIFIQUE;;Appareil roulant individuel");

            F13_ConsoProtheseSrv srv = new F13_ConsoProtheseSrv();
            dsControle ds = srv.ControleFichier(Fichier("f13.txt", "1000001;", "1000002;0"));

            Assert.Equal(new[] { "F13-C01", "F13-C02", "F13-C03" }, CodesErreur(ds));
            Assert.Empty(srv.RecupererTous());
            Assert.False(new FichierImportSrv().RecupererFichierImportParId(13).ImportOK);
        }
    }
}
