using System;
using System.IO;
using System.Windows.Forms;
using Quatevia.ENCC.Aramis.Properties;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.IHM;
using Quatevia.ENCC.AramisBase.SERVICE;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quatevia.ENCC.Aramis.Tests
{
    /// <summary>
    /// Etat du programme tel que Program.Main et la fenêtre principale le préparent,
    /// dans un répertoire de travail neuf pour chaque test.
    /// </summary>
    public abstract class Contexte : IDisposable
    {
        protected readonly Aramis Fenetre = new Aramis();
        protected readonly string Repertoire;

        protected Contexte()
        {
            Etat.ChampPMSI = champPMSI.SSR;
            Etat.ANNEE_EN_COURS = 2016;
            Repertoire = Path.Combine(Path.GetTempPath(), "aramis-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Repertoire);
            Etat.CheminTravail = Repertoire + @"\";
            Etat.EventInit = Fenetre.InitBaseEtab;
            Etat.EventRechargeMenu = delegate { };
            Etat.EtabEnCours = null;
            Etat.BaseMain = null;
            TreeViewMenu.GetInstance().FileName = Resources.Menu;
            TreeViewMenu.GetInstance().CtrlParent = new Panel();
        }

        /// <summary>
        /// Crée l'établissement et le rend courant, comme le bouton Valider de ucEtablissements
        /// </summary>
        protected Etablissement CreerEtablissement(string finess, Statut statut)
        {
            Etablissement etab = new Etablissement();
            etab.FINESS = finess;
            etab.RaisonSociale = "Centre SSR Exemple";
            etab.Statut = statut;
            etab.Annee = "2016";
            new EtablissementSrv().Enregistrer(etab, true);
            Etat.EtabEnCours = etab;
            new EtapeSrv().ValiderEtape(EnumEtape.A_IDENT_ETAB);
            return etab;
        }

        public void Dispose()
        {
            if (Etat.BaseEtab != null) Etat.BaseEtab.FermetureBase();
            Etat.BaseMain.FermetureBase();
            Etat.EtabEnCours = null;
            Etat.BaseMain = null;
            Directory.Delete(Repertoire, true);
        }
    }
}
