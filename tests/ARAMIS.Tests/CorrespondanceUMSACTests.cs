using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using Quatevia.ENCC.Aramis.DOMAINE;
using Quatevia.ENCC.Aramis.Service;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Xunit;

namespace Quatevia.ENCC.Aramis.Tests
{
    /// <summary>
    /// Correspondance UM-SAC (étape E, écran ucCorrespondanceUMSAC) : saisie dans la grille ou import du fichier 1
    /// </summary>
    public class CorrespondanceUMSACTests : Contexte
    {
        /// <summary>
        /// Etablissement dont les RHS portent les UM 1001 et 1002, SA du paramétrage ARCAnH (SAC 931111 et 932222, un SAMT),
        /// étapes B, C et D validées
        /// </summary>
        private void PreparerRHSEtSA()
        {
            CreerEtablissement(FINESS, Statut.dgf);

            // UM 1002 is on two RHS lines and 1001 on one.
            foreach (string numUm in new[] { "1001", "1002", "1002" })
                InsererRHS(numUm: numUm);

            // 932222 is the SAC the faulty grid of the second test leaves unused (F1-C08). 933311
            // is not a SAC.
            ChargerSA(
                "931111;SAC_SSR;;SAC de rééducation neurologique",
                "932222;SAC_SSR;;SAC de rééducation locomotrice",
                "933311;SAMT_SSR;;Imagerie");

            // Validated in order; step E comes after D.
            ValiderEtapes(EnumEtape.B_IMPORT, EnumEtape.C_PARAM, EnumEtape.D_IDENT_SEJ);
        }

        /// <summary>
        /// Grille de l'écran : une ligne par UM des RHS, la SAC choisie dans la liste
        /// </summary>
        private static List<SA> Grille(string sac1001, string sac1002)
        {
            List<SA> grille = new List<SA>();
            foreach (RHS rhs in new RHSSrv().RecupererUm())
                grille.Add(new SA { Finess_UM = FINESS, NumUm = rhs.NumUm, Numero = rhs.NumUm == "1001" ? sac1001 : sac1002 });
            return grille;
        }

        [Fact]
        public void LaGrillePuisLeFichier1EnregistrentLaCorrespondanceEtValidentLEtapeE()
        {
            PreparerRHSEtSA();

            // Enregistrer de la saisie manuelle
            F01_CorrespUMSACSrv srv = new F01_CorrespUMSACSrv();
            // Errors and the import record are stored under id 1, which ImportOK(1) later reads.
            srv.Idfichier = 1;
            srv.Nomfichier = "SAISIE MANUELLE DES UM-SA";
            List<SA> grille = Grille("931111", "932222");
            // The grid is checked before it is saved. An empty list means nothing blocks.
            Assert.Empty(CodesErreur(srv.ControleListSA(grille)));
            new SaSrv().MAJUmSAC(grille);
            new VerPMSISRV().EnregistrerTypeUmSac(VerPMSISRV.TypeImportUMSAC.Manuel);
            new EtapeSrv().ValiderEtape(EnumEtape.E_UMSAC);

            Assert.Equal("932222", new SaSrv().RecupererSAParUM(FINESS, "1002", true).Numero);
            Assert.True(new EtapeSrv().RecupererEtape(EnumEtape.E_UMSAC).Valide);

            // Grille rechargée comme le fait l'écran (une SaSrv, UM de chaque ligne renseignée sur la SA rendue) : une SA par ligne
            new SaSrv().MAJUmSAC(Grille("931111", "931111"));
            // Both UMs now map to 931111. If both lookups returned the same object, setting "1002"
            // would also change sa1001, and the next assert would fail.
            SaSrv srvGrille = new SaSrv();
            SA sa1001 = srvGrille.RecupererSAParUM(FINESS, "1001", true);
            sa1001.NumUm = "1001";
            srvGrille.RecupererSAParUM(FINESS, "1002", true).NumUm = "1002";
            Assert.Equal("1001", sa1001.NumUm);
            // Step F opens once step E is valid.
            Assert.True(new EtapeSrv().RecupererEtape(EnumEtape.F_FICHIER).Accessible);

            // Import du fichier 1 (NumUM;NumSAC) qui remplace la correspondance
            string f1 = Fichier("F1.csv", "1001;932222", "1002;931111");
            new VerPMSISRV().EnregistrerTypeUmSac(VerPMSISRV.TypeImportUMSAC.FichierCorresp);
            srv.Nomfichier = f1;
            // Only blocking errors gate the import. ListSA, filled by this check, is the list
            // saved next.
            Assert.Equal(0, srv.ControleFichierUMSAC(f1).FichierEnControl.NbErreurB);
            new SaSrv().MAJUmSAC(srv.ListSA);
            new EtapeSrv().ValiderEtape(EnumEtape.E_UMSAC);

            Assert.Equal("932222", new SaSrv().RecupererSAParUM(FINESS, "1001", true).Numero);
            Assert.Equal("931111", new SaSrv().RecupererSAParUM(FINESS, "1002", true).Numero);
            Assert.True(ImportOK(1));
            Assert.Equal(VerPMSISRV.TypeImportUMSAC.FichierCorresp, new VerPMSISRV().ObtenirTypeUmSac());
        }

        [Fact]
        public void LesControlesDuFichier1EtDeLaGrilleBloquentLaCorrespondance()
        {
            PreparerRHSEtSA();

            // UM en double, UM absente des RHS, SAC inconnue, SAC vide ; UM 1002 des RHS et SAC 932222 absentes du fichier
            string f1 = Fichier("F1.csv", "1001;931111", "1001;931111", "1003;999999", "1004;", "1001;931111");
            F01_CorrespUMSACSrv srv = new F01_CorrespUMSACSrv();
            srv.Idfichier = 1;
            srv.Nomfichier = f1;
            dsControle ds = srv.ControleFichierUMSAC(f1);
            Assert.Equal(new[] { "F1-C01", "F1-C02", "F1-C03", "F1-C04", "F1-C05", "F1-C07" }, CodesErreur(ds));
            // Une erreur d'unicité par répétition de l'UM
            Assert.Equal(new[] { 2, 5 }, ds.ERREUR.Rows.Cast<dsControle.ERREURRow>().Where(e => e.CodeControle == "F1-C01").Select(e => e.NumeroLigne));
            Assert.False(ImportOK(1));
            Assert.True(File.Exists(Etat.EtabEnCours.CheminFichiers + ConfigurationManager.AppSettings["RAPPORT_ERREUR_UMSAC"] + ".csv"));
            // Table ERREUR : nom du fichier de chaque erreur, puis suppression des erreurs du fichier 1
            Assert.Equal(ds.ERREUR.Rows.Cast<DataRow>().Select(r => r["NomFichier"].ToString()),
                Etat.BaseEtab.Selection("select NomFichier from ERREUR where IdFichier = 1").Select(r => r[0].ToString()));
            // Errors are removed by file id, not by file name.
            new ErreurSrv().SupprimerErreurFichier(1);
            Assert.Empty(Etat.BaseEtab.Selection("select * from ERREUR where IdFichier = 1"));

            // Grille : SAC vide pour l'UM 1001, SAC 932222 choisie pour aucune UM
            srv = new F01_CorrespUMSACSrv();
            srv.Idfichier = 1;
            srv.Nomfichier = "SAISIE MANUELLE DES UM-SA";
            Assert.Equal(new[] { "F1-C07", "F1-C08" }, CodesErreur(srv.ControleListSA(Grille("", "931111"))));
            // A failed grid check saves nothing, so UM 1001 still has no SAC.
            Assert.Null(new SaSrv().RecupererSAParUM(FINESS, "1001", true));
        }

        [Fact]
        public void LeFichierParcoursPatientGardeLOrdreEtSignaleLaSemaineEtLaSACDeLUMSurLaSemaine()
        {
            CreerEtablissementParNumSejourSSR();
            foreach (string numSejour in new[] { "1000001", "1000002" })
                AjouterRHS(numSejour, "1", "022016", "11111", "11");
            ChargerSA("931111;SAC_SSR;;SAC de rééducation neurologique", "932222;SAC_SSR;;SAC de rééducation locomotrice");

            // Séjour;Semaine;SAC;Ordre : semaine vide, semaine non numérique, autre SAC pour l'UM 1001 sur la semaine 2
            F01_ParcoursPatientSrv srv = new F01_ParcoursPatientSrv();
            // Only the first line passes the checks, so it is the single entry kept, with order 3.
            dsControle ds = srv.ControleFichier(Fichier("F1b.csv", "1000001;2;931111;3", "1000001;;931111;1", "1000001;S2;931111;1", "1000002;02;932222;1"));

            Assert.Equal(new[] { "F1b-C01", "F1b-C03", "F1b-C07" }, CodesErreur(ds));
            Assert.Equal(3, srv.ListParcoursPatient.Single().Ordre);
        }
    }
}
