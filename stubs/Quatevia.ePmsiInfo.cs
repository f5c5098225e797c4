// Stand-in de la bibliothèque Quatevia.ePmsiInfo du fournisseur (non servie par un registre) :
// informations de la plateforme e-PMSI sur la dernière archive PMSI transmise (GetInfoPMSI), recherche de
// cette archive dans le dossier de sauvegarde (Archive.SearchBackUpFile), versions du logiciel (GetVersions).
// La plateforme est remplacée par le dossier du paramètre appSettings "PLATEFORME_EPMSI" (voir
// Quatevia.ePOP3.Network.cs) ; UrlAdressEpmsi, le proxy et le champ/statut ne servent pas à le lire.
// Formats lus dans ce dossier :
// - "<FINESS>.<ANNEE>.<MOIS>.txt" (MOIS sans zéro initial, 0 à 12) : lignes "Cle=Valeur" (UTF-8), toutes
//   rendues dans InfosPMSI ; clés attendues : "NomArchive" (racine de l'archive transmise, ex.
//   "750000001.2016.3.20160412103000", sans ".in.zip"/".out.zip") et "SignatureArchive" ; autres clés
//   lues par le programme : NB_RHS_ERRFORMAT, NB_RHS_HORSPERIODE. Fichier absent : rien de transmis
//   (SignatureArchive = "KO", InfosPMSI sans NomArchive). Dossier absent : exception (plateforme injoignable).
// - "VERSIONS\" : une entrée (fichier ou dossier) par version proposée, nommée par le numéro de version
//   (ex. "2016.2.0.0") ; seules celles de l'année demandée sont listées, de la plus ancienne à la plus récente.
// Archive PMSI dans le dossier de sauvegarde : "<FINESS>.<ANNEE>.<MOIS>.<horodatage>.in.zip" et ".out.zip" ;
// SearchBackUpFile rend le chemin de la racine terminé par "." (racine + "in.zip" / "out.zip") : celle de
// nomArchive, sinon la plus récente (ordre des noms) des archives complètes de la période ; sa signature
// (MD5 des octets de in.zip suivis de ceux de out.zip, hexadécimal en majuscules sans tirets) doit être celle
// demandée (SignatureArchive de la plateforme), sauf si aucune n'est demandée ou si elle vaut "KO".
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Quatevia.ePOP3.Network;

namespace Quatevia.ePmsiInfo
{
    /// <summary>
    /// Valeurs des paramètres e-PMSI
    /// </summary>
    public static class EnumParamEpmsi
    {
        public enum ChampPMSI { SSR, HAD, MCO }

        public enum StatutEtab { PU, PR }
    }

    /// <summary>
    /// Paramètres de la demande d'informations PMSI
    /// </summary>
    public class ParamInfoPMSI
    {
        public string Finess { get; set; }
        public string UrlAdressEpmsi { get; set; }
        public int Annee { get; set; }
        public int Periode { get; set; }
        public EnumParamEpmsi.ChampPMSI ChampDuPMSI { get; set; }
        public EnumParamEpmsi.StatutEtab StatutEtablissement { get; set; }
    }

    /// <summary>
    /// Informations de la plateforme sur la dernière archive PMSI transmise (lues au premier accès)
    /// </summary>
    public class GetInfoPMSI
    {
        public enum enumValeurCle { NomArchive }

        private const string CLE_SIGNATURE = "SignatureArchive";

        private readonly string _finess;
        private readonly int _annee;
        private readonly int _periode;
        private Hashtable _infosPMSI;
        private string _signatureArchive;

        public GetInfoPMSI(ParamInfoPMSI param)
        {
            _finess = param.Finess;
            _annee = param.Annee;
            _periode = param.Periode;
        }

        public IWebProxy ProxyParam { get; set; }

        public Hashtable InfosPMSI
        {
            get { Charger(); return _infosPMSI; }
        }

        public string SignatureArchive
        {
            get { Charger(); return _signatureArchive; }
        }

        private void Charger()
        {
            if (_infosPMSI != null)
                return;

            string dossier = PlateformeEpmsi.Dossier();
            if (dossier == null || !Directory.Exists(dossier))
                throw new IOException("Plateforme e-PMSI injoignable : dossier " + (dossier ?? "non paramétré (PLATEFORME_EPMSI)") + ".");

            Hashtable infos = new Hashtable();
            string signature = "KO";
            string fichier = Path.Combine(dossier, _finess + "." + _annee + "." + _periode + ".txt");
            if (File.Exists(fichier))
            {
                foreach (string ligne in File.ReadAllLines(fichier, Encoding.UTF8))
                {
                    int pos = ligne.IndexOf('=');
                    if (pos <= 0)
                        continue;
                    string cle = ligne.Substring(0, pos).Trim();
                    string valeur = ligne.Substring(pos + 1).Trim();
                    infos[cle] = valeur;
                    if (cle == CLE_SIGNATURE && valeur != string.Empty)
                        signature = valeur;
                }
            }
            _signatureArchive = signature;
            _infosPMSI = infos;
        }
    }

    /// <summary>
    /// Erreur de recherche des archives PMSI
    /// </summary>
    public class EPmsiInfoException : Exception
    {
        public enum CodErreur { PASDEDOSSIER, PASD_ARCHIVES, NI_IN_NI_OUT, ND_IN_ND_OUT }

        public EPmsiInfoException(CodErreur code, string message) : base(message)
        {
            CodeErreur = code;
        }

        public CodErreur CodeErreur { get; private set; }
    }

    /// <summary>
    /// Recherche d'une archive PMSI (fichiers .in.zip et .out.zip) dans le dossier de sauvegarde
    /// </summary>
    public class Archive
    {
        public string DossierSauvegarde { get; set; }
        public string RepertoireTmp { get; set; }

        /// <summary>
        /// Fins de noms de fichiers ignorés dans le dossier de sauvegarde
        /// </summary>
        public string[] ExtensionsFiltrees { get; set; }

        /// <summary>
        /// Recherche l'archive de la période : celle nommée nomArchive (dernière transmise) ou,
        /// sans nom, la plus récente complète de la période
        /// </summary>
        /// <returns>Racine de l'archive terminée par "." (+ "in.zip" / "out.zip")</returns>
        public string SearchBackUpFile(string finess, string annee, string mois, string signature, string nomArchive)
        {
            if (string.IsNullOrEmpty(DossierSauvegarde) || !Directory.Exists(DossierSauvegarde))
                throw new EPmsiInfoException(EPmsiInfoException.CodErreur.PASDEDOSSIER, "Dossier de sauvegarde des archives PMSI absent : " + DossierSauvegarde);

            // Archives de la période : FINESS.ANNEE.MOIS.*.in.zip / .out.zip
            List<string> racinesIn = new List<string>();
            List<string> racinesOut = new List<string>();
            foreach (string chemin in Directory.GetFiles(DossierSauvegarde, finess + ".*.zip"))
            {
                string nom = Path.GetFileName(chemin);
                if (EstFiltre(nom))
                    continue;
                string[] parties = nom.Split('.');
                int moisFichier;
                if (parties.Length < 5 || parties[0] != finess || parties[1] != annee
                    || !int.TryParse(parties[2], out moisFichier) || moisFichier != int.Parse(mois))
                    continue;
                if (nom.EndsWith(".in.zip", StringComparison.OrdinalIgnoreCase))
                    racinesIn.Add(nom.Substring(0, nom.Length - "in.zip".Length));
                else if (nom.EndsWith(".out.zip", StringComparison.OrdinalIgnoreCase))
                    racinesOut.Add(nom.Substring(0, nom.Length - "out.zip".Length));
            }
            if (racinesIn.Count == 0 && racinesOut.Count == 0)
                throw new EPmsiInfoException(EPmsiInfoException.CodErreur.PASD_ARCHIVES, "Aucune archive PMSI " + finess + "." + annee + "." + mois + " dans " + DossierSauvegarde);

            if (!string.IsNullOrEmpty(nomArchive))
            {
                string racine = nomArchive + ".";
                bool inPresent = racinesIn.Contains(racine);
                bool outPresent = racinesOut.Contains(racine);
                if (!inPresent && !outPresent)
                    throw new EPmsiInfoException(EPmsiInfoException.CodErreur.NI_IN_NI_OUT, "Ni " + racine + "in.zip ni " + racine + "out.zip dans " + DossierSauvegarde);
                if (!inPresent || !outPresent)
                    throw new EPmsiInfoException(EPmsiInfoException.CodErreur.ND_IN_ND_OUT, (inPresent ? racine + "out.zip" : racine + "in.zip") + " absent de " + DossierSauvegarde);
                return VerifierSignature(Path.Combine(DossierSauvegarde, racine), signature);
            }

            List<string> completes = racinesIn.FindAll(r => racinesOut.Contains(r));
            if (completes.Count == 0)
                throw new EPmsiInfoException(EPmsiInfoException.CodErreur.ND_IN_ND_OUT, "Aucune archive PMSI complète (in et out) " + finess + "." + annee + "." + mois + " dans " + DossierSauvegarde);
            completes.Sort(StringComparer.Ordinal);
            return VerifierSignature(Path.Combine(DossierSauvegarde, completes[completes.Count - 1]), signature);
        }

        /// <summary>
        /// Rend la racine si la signature de ses fichiers in.zip et out.zip est celle demandée (ou si aucune n'est demandée)
        /// </summary>
        private string VerifierSignature(string racine, string signature)
        {
            if (string.IsNullOrEmpty(signature) || signature == "KO")
                return racine;
            if (ControlIntegrite.ControlIntegrite.CalculVersion(new[] { racine + "in.zip", racine + "out.zip" }) != signature)
                throw new EPmsiInfoException(EPmsiInfoException.CodErreur.ND_IN_ND_OUT, "La signature de " + racine + "in.zip / out.zip n'est pas celle de l'archive transmise");
            return racine;
        }

        private bool EstFiltre(string nom)
        {
            if (ExtensionsFiltrees == null)
                return false;
            foreach (string extension in ExtensionsFiltrees)
            {
                if (extension != string.Empty && nom.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Version du logiciel proposée par la plateforme
    /// </summary>
    public class VersionLogiciel
    {
        public string Version { get; set; }
    }

    /// <summary>
    /// Versions du logiciel proposées par la plateforme (dossier VERSIONS)
    /// </summary>
    public class GetVersions
    {
        private readonly int _annee;

        public GetVersions(string modeApp, EnumParamEpmsi.StatutEtab statut, EnumParamEpmsi.ChampPMSI champ, int annee, object param)
        {
            _annee = annee;
        }

        public IWebProxy Proxy { get; set; }

        /// <summary>
        /// Versions de l'année, de la plus ancienne à la plus récente ; vide si la plateforme n'en propose pas
        /// </summary>
        public List<VersionLogiciel> ListeVersionsLogiciel
        {
            get
            {
                List<VersionLogiciel> liste = new List<VersionLogiciel>();
                string dossier = PlateformeEpmsi.Dossier();
                if (dossier == null || !Directory.Exists(Path.Combine(dossier, "VERSIONS")))
                    return liste;

                List<Version> versions = new List<Version>();
                foreach (string entree in Directory.GetFileSystemEntries(Path.Combine(dossier, "VERSIONS")))
                {
                    Version v;
                    if (Version.TryParse(Path.GetFileName(entree), out v) && v.Major == _annee)
                        versions.Add(v);
                }
                versions.Sort();
                foreach (Version v in versions)
                {
                    liste.Add(new VersionLogiciel { Version = v.ToString() });
                }
                return liste;
            }
        }
    }
}
