/*
 * Tests for the parameter archive import: a helper writes a data file, an SA list and a manifest
 * holding an integrity value, zips them, and ImportArcanH is run on the result. One test checks
 * the SA kept, the establishment fields and that steps D and E become reachable once step C is
 * validated. The other checks that a different FINESS or a manifest that does not match raises
 * AramisInfoException and saves no SA.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Xunit;

namespace Quatevia.ENCC.Aramis.Tests
{
    /// <summary>
    /// Import du paramétrage ARCAnH (étape C, écran ucImportArcanh)
    /// </summary>
    public class ImportArcanhTests : Contexte
    {
        /// <summary>
        /// Export ARCAnH (zip) : Data.TXT, SA_ARCANH.TXT et manifeste.mnf portant leur valeur d'intégrité (ou la valeur donnée)
        /// </summary>
        private string ExportArcanH(string nomZip, string finess, string manifeste = null)
        {
            string dossier = Path.Combine(Repertoire, "export");
            Directory.CreateDirectory(dossier);
            string data = Path.Combine(dossier, "Data.TXT");
            string sa = Path.Combine(dossier, "SA_ARCANH.TXT");
            // The second line holds the FINESS that the import compares with the current
            // establishment; the third line becomes the company name checked by the first test.
            File.WriteAllLines(data, new[] { "01/03/2016", finess, "Centre de readaptation", "public", "NbLits;120" });
            // Seven SA lines, one of type SAC_MCO; the import is expected to keep the other six.
            File.WriteAllLines(sa, new[] {
                "931111;SAC_SSR;;Hospitalisation complete", "932222;SAC_SSR;;Hospitalisation de jour",
                "936612;SA_SPECIFIQUE;;fauteuil roulant", "936611;SA_SPECIFIQUE;;atelier d'appareillage",
                "933333;SAMTM;;Kinesitherapie", "934444;SAMTP;;Balneotherapie", "911111;SAC_MCO;;Medecine" });
            // With no value given, the manifest holds the integrity value computed over the two
            // data files, so the archive passes the check; a test passes its own value to produce
            // one that does not match.
            File.WriteAllLines(Path.Combine(dossier, "manifeste.mnf"),
                new[] { manifeste ?? Quatevia.ControlIntegrite.ControlIntegrite.CalculVersion(new[] { data, sa }) });
            string zip = Path.Combine(Repertoire, nomZip);
            // CreateFromDirectory throws if the zip already exists, so each call within a test
            // uses a different zip name; the export folder is reused and its files are
            // overwritten.
            ZipFile.CreateFromDirectory(dossier, zip);
            return zip;
        }

        [Fact]
        public void ImportArcanHEnregistreLesSAEtValideLEtapeC()
        {
            CreerEtablissement("750712184", Statut.dgf);
            new EtapeSrv().ValiderEtape(EnumEtape.B_IMPORT);
            string zip = ExportArcanH("arcanh.zip", "750712184");

            // Comme le bouton Enregistrer de ucImportArcanh
            Assert.True(new ImporterSrv().ImportArcanH(zip));
            new EtablissementSrv().Enregistrer(Etat.EtabEnCours);
            new EtapeSrv().ValiderEtape(EnumEtape.C_PARAM);

            // The SA come back sorted by number, not in file order: 936612 was written before
            // 936611.
            Assert.Equal(new[] { "931111", "932222", "933333", "934444", "936611", "936612" },
                new SaSrv().RecupererTouteSA().Select(s => s.Numero));
            Assert.Equal(TypeSA.SAMTP, new SaSrv().RecupererSAParType(TypeSA.SAMTP).Single().Type);
            Etablissement etab = new EtablissementSrv().RecupererEtabEnCours();
            Assert.Equal("Centre de readaptation", etab.RaisonSociale);
            // The path of the imported zip is kept on the establishment as its parameter file.
            Assert.Equal(zip, etab.FichierParam);
            EtapeSrv etapes = new EtapeSrv();
            Assert.True(etapes.RecupererEtape(EnumEtape.C_PARAM).Valide);
            Assert.True(etapes.RecupererEtape(EnumEtape.D_IDENT_SEJ).Accessible);
            Assert.True(etapes.RecupererEtape(EnumEtape.E_UMSAC).Accessible);
        }

        [Fact]
        public void ImportArcanHRefuseUnAutreFinessEtUnManifesteFaux()
        {
            CreerEtablissement("750712184", Statut.dgf);

            AramisInfoException finess = Assert.Throws<AramisInfoException>(
                () => new ImporterSrv().ImportArcanH(ExportArcanH("autre.zip", "750712185")));
            Assert.Contains("FINESS ArcanH : 750712185", finess.Message);
            AramisInfoException manifeste = Assert.Throws<AramisInfoException>(
                () => new ImporterSrv().ImportArcanH(ExportArcanH("modifie.zip", "750712184", "0C9A8074F8640985DA6ABE73BA57ACCD")));
            Assert.StartsWith("Ce fichier ne provient pas d'ARCAnH", manifeste.Message);
            // Neither refused archive left any SA behind.
            Assert.Empty(new SaSrv().RecupererTouteSA());
        }
    }
}
