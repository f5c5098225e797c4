/*
 * xUnit tests on the shared Contexte fixture for start-up: opening the main window and its menu
 * tree, making an establishment current so that its own database is used and step A is validated,
 * checking the FINESS key, and setting and releasing the user lock. Assertions read values back
 * through new service instances, so they check what was stored rather than what one object holds.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quatevia.ENCC.Aramis.Properties;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.IHM;
using Quatevia.ENCC.AramisBase.SERVICE;
using Xunit;

namespace Quatevia.ENCC.Aramis.Tests
{
    /// <summary>
    /// Démarrage, établissement (étape A) et verrou utilisateur
    /// </summary>
    public class DemarrageTests : Contexte
    {
        [Fact]
        public void LaFenetreOuvreLeMenuEtLEcranEtablissement()
        {
            // Sans établissement courant, la base de l'établissement est la base principale, ouverte à la demande
            Assert.NotNull(Etat.BaseEtab);
            // The welcome flag is stored before the window is built so that start-up can read it;
            // the test then expects ucEtablissements as the first control of the menu's parent
            // panel.
            new ParamSrv().EnregistrerAfficherAccueil("1");
            Aramis fenetre = new Aramis(Resources.Menu);
            fenetre.Show();
            // DoEvents lets the shown form process its pending messages, so the menu tree and the
            // first screen exist before they are inspected.
            Application.DoEvents();

            TreeViewMenu menu = TreeViewMenu.GetInstance();
            TreeView arbre = menu.Controls.OfType<TreeView>().Single();
            // Nine top-level nodes are expected; the last one, at index 8, carries the full type
            // name of the transmission screen in its Tag.
            Assert.Equal(9, arbre.Nodes.Count);
            Assert.Equal("Quatevia.ENCC.Aramis.ucTransmissionEPop", arbre.Nodes[8].Tag);
            Assert.IsType<ucEtablissements>(menu.CtrlParent.Controls[0]);
            Assert.True(new EtapeSrv().RecupererEtape(EnumEtape.A_IDENT_ETAB).Accessible);
            // Showing the window sets a non-empty user lock, and closing it must bring the lock
            // back to "".
            Assert.NotEqual("", new ParamSrv().ObtenirUtilEnCours());
            fenetre.Close();
            Assert.Equal("", new ParamSrv().ObtenirUtilEnCours());

            // Traces d'erreur dans le dossier du mois (REP_LOG\année\mois\)
            string message = "Erreur " + Guid.NewGuid();
            // Building the exception is enough to write the message to the error log, found under
            // ApplicationData plus REP_LOG plus the current year and month; the "yyyy\\MM" format
            // gives a year folder followed by a month folder.
            new AramisException(message, "Test");
            Assert.Contains(message, File.ReadAllText(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                + ConfigurationManager.AppSettings["REP_LOG"] + DateTime.Now.ToString("yyyy\\\\MM") + "\\log-error.txt"));
        }

        [Fact]
        public void EtablissementCourantCreeSaBaseEtValideLEtapeA()
        {
            CreerEtablissement("750712184", Statut.dgf);
            Etablissement autre = new Etablissement { FINESS = "130781586", RaisonSociale = "Autre", Statut = Statut.oqn, Annee = "2016" };
            new EtablissementSrv().Enregistrer(autre);

            EtablissementSrv srv = new EtablissementSrv();
            Assert.Equal(2, srv.RecupererLesEtablissement().Count);
            Assert.Equal("750712184", srv.RecupererEtabEnCours().FINESS);
            Etablissement courant = srv.RecupererEtabEnCours();
            // Setting EtabEnCours to null and back makes its setter run again for the same
            // establishment; afterwards BaseEtab must be an object other than BaseMain.
            Etat.EtabEnCours = null;
            Etat.EtabEnCours = courant;
            Assert.Equal("750712184", Etat.EtabEnCours.FINESS);
            Assert.NotSame(Etat.BaseMain, Etat.BaseEtab);
            Assert.True(new EtapeSrv().RecupererEtape(EnumEtape.A_IDENT_ETAB).Valide);
        }

        [Fact]
        public void VerifFinessControleLaCle()
        {
            Assert.True(EtablissementSrv.VerifFiness("750712184"));
            Assert.True(EtablissementSrv.VerifFiness("130781586"));
            // The valid number with its last digit changed fails the key check, and an eight-digit
            // value fails as well.
            Assert.False(EtablissementSrv.VerifFiness("750712185"));
            Assert.False(EtablissementSrv.VerifFiness("75071218"));
        }

        [Fact]
        public void LeVerrouUtilisateurEstPoseEtLibere()
        {
            ParamSrv srv = new ParamSrv();
            Assert.Equal("", srv.ObtenirUtilEnCours());
            // One instance writes the lock and a new instance reads it back, so the value is
            // persisted; writing "" releases it.
            srv.EnregistrerUtilEnCours("poste1\\utilisateur");
            Assert.Equal("poste1\\utilisateur", new ParamSrv().ObtenirUtilEnCours());
            srv.EnregistrerUtilEnCours("");
            Assert.Equal("", new ParamSrv().ObtenirUtilEnCours());
        }
    }
}
