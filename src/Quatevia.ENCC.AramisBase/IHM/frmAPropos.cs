/*
 * Shows the about dialog for the running application. The constructor fills the title, product
 * name and version from the entry assembly, then builds the documentation address from the current
 * ChampPMSI and ANNEE_EN_COURS and keeps it in _urlENC, so the link label and its click handler
 * share one value. The caller sets the two signature properties after construction, and the Load
 * handler copies them into the read-only text boxes, so they must be set before the form is shown.
 * Each link handler opens a page through Process.Start.
 */
using System;

using System.Reflection;

namespace Quatevia.ENCC.AramisBase.IHM
{
  public partial class frmAPropos : System.Windows.Forms.Form
  {
    /// <summary>
    /// Only read in APropos_Load, so changing SignatureApplication after the form has loaded does
    /// not update the displayed text.
    /// </summary>
    private string _signatureAppli;

    public string SignatureApplication
    {
      get { return _signatureAppli; }
      set { _signatureAppli = value; }
    }

    private string _signatureEPop;

    public string SignatureEPop
    {
      get { return _signatureEPop; }
      set { _signatureEPop = value; }
    }

    private string _urlENC;

    /// <summary>
    /// Name and version come from the entry assembly, that is, the running executable, not the
    /// library that holds this form.
    /// </summary>
    public frmAPropos()
    {
      InitializeComponent();

      Text = string.Format("A propos « {0} » ", NomLogiciel);
      lblProductName.Text = NomLogiciel;
      lblVersion.Text = string.Format("Version {0}", AssemblyVersion);

      // The field is lower-cased for the address: a ChampPMSI of MCO gives "mco".
      _urlENC = string.Format("http://www.portail-enc.example/enc-{0}-donnees-{1}", SERVICE.Etat.ChampPMSI.ToString().ToLower(),
                              SERVICE.Etat.ANNEE_EN_COURS.ToString());

      lnkSiteEnc.Text = _urlENC;
      // The designer text of this label holds a {0} placeholder, filled here with the field name
      // in its original case; formatting it a second time would find no placeholder left.
      lblSiteQuateviaENC.Text = string.Format(lblSiteQuateviaENC.Text, SERVICE.Etat.ChampPMSI.ToString());
    }

    /// <summary>
    /// Picks a forum theme page for SSR, HAD or MCO, and each match returns so only one page opens;
    /// any other value falls through to the general forum page.
    /// </summary>
    private void lkbAgora_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
      if (SERVICE.Etat.ChampPMSI == DOMAINE.champPMSI.SSR)
      {
        System.Diagnostics.Process.Start("https://forum.portail-enc.example/agora/ago_03.do?idTheme=219");
        return;
      }
      if (SERVICE.Etat.ChampPMSI == DOMAINE.champPMSI.HAD)
      {
        System.Diagnostics.Process.Start("https://forum.portail-enc.example/agora/ago_03.do?idTheme=221");
        return;
      }
      if (SERVICE.Etat.ChampPMSI == DOMAINE.champPMSI.MCO)
      {
        System.Diagnostics.Process.Start("https://forum.portail-enc.example/agora/ago_03.do?idTheme=105");
        return;
      }
      // Pour toutes les autres cas, on ouvre la page générale du site Agora
      System.Diagnostics.Process.Start("https://forum.portail-enc.example/agora");
    }

    private void lkbInfo_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
      System.Diagnostics.Process.Start("http://www.portail-enc.example/plateformes-de-transmission-et-logiciels/logiciels-espace-de-telechargement#A");
    }

    private void lnkSiteEnc_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
      System.Diagnostics.Process.Start(_urlENC);
    }

    /// <summary>
    /// charge les informations nécessaires à l'affichage de la boite de dialogue
    /// </summary>
    private void APropos_Load(object sender, EventArgs e)
    {
      txtSignatureAppli.Text = _signatureAppli;
      txtEPop.Text = _signatureEPop;
    }

    #region Accesseurs de l'assembly

    /// <summary>
    /// The fallback reads the CodeBase of the executing assembly, this library, unlike the title
    /// lookup, which reads the entry assembly.
    /// </summary>
    public string AssemblyTitle
    {
      get
      {
        // Get all Title attributes on this assembly
        object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof (AssemblyTitleAttribute), false);
        // If there is at least one Title attribute
        if (attributes.Length > 0)
        {
          // Select the first one
          AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute) attributes[0];
          // If it is not an empty string, return it
          if (titleAttribute.Title != "")
          {
            return titleAttribute.Title;
          }
        }
        // If there was no Title attribute, or if the Title attribute was the empty string, return the .exe name
        return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
      }
    }

    public string AssemblyVersion
    {
      get { return Assembly.GetEntryAssembly().GetName().Version.ToString(); }
    }

    /// <summary>
    /// Only the first description attribute is used, and an empty string is returned when there is
    /// none.
    /// </summary>
    public string AssemblyDescription
    {
      get
      {
        object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof (AssemblyDescriptionAttribute), false);
        if (attributes.Length == 0)
        {
          return "";
        }
        return ((AssemblyDescriptionAttribute) attributes[0]).Description;
      }
    }

    /// <summary>
    /// Underscores become spaces, so an entry assembly named "Mon_Logiciel" displays as "Mon
    /// Logiciel".
    /// </summary>
    public string NomLogiciel
    {
      get
      {
        var assem = Assembly.GetEntryAssembly();
        return assem.GetName().Name.Replace("_", " ");
      }
    }

    public string AssemblyCopyright
    {
      get
      {
        object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof (AssemblyCopyrightAttribute),
                                                                                  false);
        if (attributes.Length == 0)
        {
          return "";
        }
        return ((AssemblyCopyrightAttribute) attributes[0]).Copyright;
      }
    }

    public string AssemblyCompany
    {
      get
      {
        object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof (AssemblyCompanyAttribute),
                                                                                  false);
        if (attributes.Length == 0)
        {
          return "";
        }
        return ((AssemblyCompanyAttribute) attributes[0]).Company;
      }
    }

    #endregion
  }
}
