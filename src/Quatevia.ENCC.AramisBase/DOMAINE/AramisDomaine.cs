/*
 * Plain data holders for the import and establishment workflow: FichierImport carries one import
 * file's path, type, selection flag, status and line and error counts; Format pairs an ordered
 * list of IChampFormat with an IChampPMSI used to read or write column layouts; Rapport wraps a
 * DataTable with its number, file id and description; SA stores a unit's numbers, name and type.
 * Etablissement is the class with behaviour: its working folder is built from the static Etat
 * state (CheminTravail, ANNEE_EN_COURS), its backup folder is saved to application settings, and
 * its list of EtablissementGeo decides which FINESS values it manages. Etablissement reads Etat
 * while Etat holds the current Etablissement, so Etat.CheminTravail must be set before
 * CheminEtablissement or the folders derived from it are read.
 */
using System;
using System.Collections.Generic;
using Quatevia.ENCC.AramisBase.SERVICE;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// Classe representant les informations contenu dans un fichier à importer
    /// </summary>
    public class FichierImport : IFichierImport
    {
        /// <summary>
        /// Backing fields for the properties below; each property reads and writes its field
        /// without any check, so flags and counters hold whatever the import code last assigned.
        /// </summary>
        private int _id;
        private string _typeInformation;
        private string _titrefichier;
        private string _chemin;
        private bool _aImporter;
        private bool _importOK;
        private int _nbLignes;
        private int _nbErreurB;
        private int _nbErreurNB;

        public int Id
        {
            get { return _id; }

            set { _id = value; }
        }

        public string TypeInformation
        {
            get { return _typeInformation; }

            set { _typeInformation = value; }
        }

        public string TitreFichier
        {
            get { return _titrefichier; }

            set { _titrefichier = value; }
        }

        public string CheminFichier
        {
            get { return _chemin; }

            set { _chemin = value; }
        }

        public bool AImporter
        {
            get { return _aImporter; }

            set { _aImporter = value; }
        }

        public bool ImportOK
        {
            get { return _importOK; }

            set { _importOK = value; }
        }

        public int NbLignes
        {
            get { return _nbLignes; }

            set { _nbLignes = value; }
        }
        public int NbErreurB
        {
            get { return _nbErreurB; }

            set { _nbErreurB = value; }
        }
        public int NbErreurNB
        {
            get { return _nbErreurNB; }

            set { _nbErreurNB = value; }
        }

        

        private Statut _statutFichier;
        public Statut StatutFichier
        {
            get { return _statutFichier; }
            set { _statutFichier = value; }
        }
                    

        /// <summary>
        /// Minimal form: only the id and the path are set, while type, title, flags, counters and
        /// StatutFichier keep their default values.
        /// </summary>
        public FichierImport(int id, string cheminFichier)
        {
            _id = id;
            _chemin = cheminFichier;
        }

        /// <summary>
        /// Sets the descriptive fields and the selection flag; StatutFichier, ImportOK and the
        /// counters keep their default values.
        /// </summary>
        public FichierImport(int id, string typeInformation, string titreFichier, string chemin, bool aImporter)
        {
            _id = id;
            _typeInformation = typeInformation;
            _titrefichier = titreFichier;
            _chemin = chemin;
            _aImporter = aImporter;
        }

        /// <summary>
        /// Same as the previous constructor, plus the initial status.
        /// </summary>
        public FichierImport(int id, string typeInformation, string titreFichier, string chemin, bool aImporter, Statut statut)
        {
            _id = id;
            _typeInformation = typeInformation;
            _titrefichier = titreFichier;
            _chemin = chemin;
            _aImporter = aImporter;
            _statutFichier = statut;
        }

        /// <summary>
        /// Fullest constructor, which also sets ImportOK and NbLignes; NbErreurB and NbErreurNB
        /// still start at 0 and change only through their setters.
        /// </summary>
        public FichierImport(int id, string typeInformation, string titreFichier, string chemin, bool aImporter, Statut statut, bool importok, int nbligne)
        {
            _id = id;
            _typeInformation = typeInformation;
            _titrefichier = titreFichier;
            _chemin = chemin;
            _aImporter = aImporter;
            _statutFichier = statut;
            _importOK = importok;
            _nbLignes = nbligne;
        }
     
    }

    /// <summary>
    /// Classe representant les formats lors de l'importation ou de l'exportation
    /// </summary>
    public class Format : IFormat
    {
        //la liste des champs doit suivre l'ordre des champs dans le fichier du ENC
        private List<IChampFormat> _champFormat = new List<IChampFormat>();
        /// <summary>
        /// The setter replaces the whole list. The initializer guarantees a non-null empty list
        /// until then, so callers can Add to it directly, as EtablissementGeoSrv does.
        /// </summary>
        public List<IChampFormat> ChampFormat
        {
            get { return _champFormat; }
            set { _champFormat = value; }
        }

        private IChampPMSI _champpmsi;
        public IChampPMSI ChampPMSI
        {
            get { return _champpmsi; }
            set { _champpmsi = value; }
        }
    }


    
    /// <summary>
    /// Classe contenant les informations de l'établissement en cours
    /// </summary>
    public class Etablissement
    {
        /// <summary>
        /// Reads -1 until an id is assigned.
        /// </summary>
        public int Id { get { return _Id; } set { _Id = value; } }
        private int _Id = -1;

        private string _finess = "";
        public string FINESS { 
            get{
                    return _finess; 
            } 
            // Besides storing the value, the setter precomputes _cheminEtab with a year suffix
            // chosen from the Annee of Etat.EtabEnCours, which may be a different instance than
            // this one. Reading Etat.EtabEnCours creates an empty current establishment if none is
            // held. The cached path is overwritten on every read of CheminEtablissement.
            set { 
                _finess = value;
                if (Etat.EtabEnCours.Annee == Convert.ToString(Etat.ANNEE_EN_COURS+1))
                    _cheminEtab = Etat.CheminTravail + _finess + "_" + (Etat.ANNEE_EN_COURS + 1) + @"\";
                else
                    _cheminEtab = Etat.CheminTravail + _finess + @"\"; 
                
            }
        }

        private string _raisonSoc = "";
        public string RaisonSociale 
        {
            get { return _raisonSoc; }
            set { _raisonSoc = value; }
        }

        private Statut _statut;
        public Statut Statut
        {
            get{return _statut;}
            set{_statut = value;}
        }

        private bool _etabCourant;        
        public bool EtabCourant
        {
            get { return _etabCourant; }
            set { _etabCourant = value; }
        }

        private string _annee = "";
        public string Annee
        {
            get { return _annee; }
            set { _annee = value; }
        }  

        private TypeStructure _struct;
        public TypeStructure Structure
        {
            get { return _struct; }
            set { _struct = value; }
        }

        private TypeIdentSejour _identsej;
        public TypeIdentSejour IdentSej
        {
            get { return _identsej; }
            set { _identsej = value; }
        }

        /// <summary>
        /// Both period fields read -1 until they are assigned.
        /// </summary>
        private int _periodeMois = -1;
        public int PeriodeMois
        {
            get { return _periodeMois; }
            set { _periodeMois = value; }
        }

        private int _periodeAnnee = -1;
        public int PeriodeAnnee
        {
            get { return _periodeAnnee; }
            set { _periodeAnnee = value; }
        }

        /// <summary>
        /// Null until assigned, which keeps it distinct from an explicit false.
        /// </summary>
        private Nullable<bool> _periodeModeTest;
        public Nullable<bool> PeriodeModeTest
        {
            get
            { return _periodeModeTest; }
            set
            { _periodeModeTest = value; }
        }

        private string _fichierParam;
        public string FichierParam
        {
            get
            { return _fichierParam; }
            set
            { _fichierParam = value; }
        }

        private string _repImportPMSI;
        public string RepImportPMSI
        {
            get
            { return _repImportPMSI; }
            set
            { _repImportPMSI = value; }
        }

        private string _repSauvegarde;
        public string RepSauvegarde
        {
            get
            { return _repSauvegarde; }

            // Writes the value to the application's user settings and saves them before keeping it
            // in the field, so the folder is kept across runs. The getter reads only the field, so
            // a new instance returns null until this setter runs.
            set
            {
                Quatevia.Outils.ParamRep.Properties.Settings.Default.RepertoireSauvegarde = value;
                Quatevia.Outils.ParamRep.Properties.Settings.Default.Save();
                
                _repSauvegarde = value;
            }
        }

        private string _cheminEtab;
        public string CheminEtablissement
        { 
            // Recomputed on every read from Etat.CheminTravail, FINESS and this instance's own
            // Annee; it throws when CheminTravail is null or empty.
            get 
            {
                if (string.IsNullOrEmpty(Etat.CheminTravail))
                    throw new Exception("Etat.CheminTravail non renseigné !");
                
                // Appends a missing trailing backslash to the shared Etat.CheminTravail itself, so
                // every later reader sees the corrected value.
                if (!Etat.CheminTravail.EndsWith(@"\"))
                    Etat.CheminTravail += @"\";

                // Only the year after ANNEE_EN_COURS gets a suffixed folder. With ANNEE_EN_COURS =
                // N, Annee equal to the text of N+1, FINESS "123456789" and CheminTravail "W\",
                // the result is "W\123456789_" followed by N+1 and a backslash. Any other Annee,
                // including empty, gives "W\123456789\".
                if (_annee == Convert.ToString(Etat.ANNEE_EN_COURS + 1))
                    _cheminEtab = Etat.CheminTravail + _finess + "_" + (Etat.ANNEE_EN_COURS + 1) + @"\";
                else
                    _cheminEtab = Etat.CheminTravail + _finess + @"\";

                return _cheminEtab; 
            }   
        }

        /// <summary>
        /// Both folders are CheminEtablissement plus a relative name from the REP_EXPORT or
        /// REP_FICHIERS app setting, so they follow the same year rule and throw under the same
        /// condition. A missing setting concatenates as an empty string and leaves just the
        /// establishment folder.
        /// </summary>
        public string RepExportENC
        {
            get { return CheminEtablissement + System.Configuration.ConfigurationManager.AppSettings["REP_EXPORT"]; }
        }        
        public string CheminFichiers
        {
            get { return CheminEtablissement + System.Configuration.ConfigurationManager.AppSettings["REP_FICHIERS"]; }
        }

        private string _date;
        public string sDate
        {
            get { return _date; }
            set { _date = value; }
        }

        private string _signaturePmsi;
        public string SignaturePmsi
        {
            get { return _signaturePmsi; }
            set { _signaturePmsi = value; }
        }

        /// <summary>
        /// Defaults to true until it is explicitly cleared.
        /// </summary>
        private bool _participationEnc = true;
        public bool ParticipationEnc
        {
            get { return _participationEnc; }
            set { _participationEnc = value; }
        }

        private List<EtablissementGeo> _listEtabGeo = new List<EtablissementGeo>();
        public List<EtablissementGeo> ListEtabGeo
        {
            get { return _listEtabGeo; }
            set { _listEtabGeo = value; }
        }
        /// <summary>
        /// True only with two or more geographic entries. A single entry, as ObtenirListeEtabGeo
        /// returns when nothing is stored, counts as single-FINESS.
        /// </summary>
        public bool EstMultiFiness
        {
            get { return _listEtabGeo.Count > 1; }
        }
        /// <summary>
        /// With no geographic entries the check falls back to this establishment's own FINESS. Once
        /// the list has entries, only each FinessGeo is compared. Example: FINESS "A" with the list
        /// {"B","C"} gives true for "C" and false for "A".
        /// </summary>
        public bool EstFinessGere(string finessAVerif)
        {
            if (_listEtabGeo.Count == 0)
                return _finess == finessAVerif;
            
            foreach(EtablissementGeo eGeo in _listEtabGeo)
            {
                if(eGeo.FinessGeo == finessAVerif)
                    return true;                
            }
            return false;
        }

        /// <summary>
        /// Never returns null: an empty list or an unmatched FINESS yields a new default
        /// EtablissementGeo that is not held in the list.
        /// </summary>
        public EtablissementGeo ObtenirEtabGeo(string finess)
        {
            if (_listEtabGeo.Count == 0)
                return new EtablissementGeo();

            foreach (EtablissementGeo eGeo in _listEtabGeo)
            {
                if (eGeo.FinessGeo == finess)
                    return eGeo;
            }
            return new EtablissementGeo();
        }       

        /// <summary>
        /// True as soon as any entry has EstDialyseSansSejour set; false for an empty list.
        /// </summary>
        public bool AvecEtabDialyseSansSejour
        {
            get 
            {
                foreach (EtablissementGeo eGeo in _listEtabGeo)
                {
                    if (eGeo.EstDialyseSansSejour)
                        return true;
                }
                return false;
            }
        }
        
    }

    //CLASSE CONTENANT LE RAPPORT	
	public class Rapport
    {
        private string _NumRapport;
        private int _idFichier;
        private string _description;
        private System.Data.DataTable _data;

        /// <summary>
        /// Leaves every field at its default: a null number, description and table, and IdFichier
        /// set to 0.
        /// </summary>
        public Rapport()
        {}

        public string NumRapport
        {
            get
            {
                return _NumRapport;
            }
            set
            {
                _NumRapport = value;
            }
        }

        public int IdFichier
        {
            get
            {
                return _idFichier;
            }
            set
            {
                _idFichier = value;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        /// <summary>
        /// The DataTable reference is stored as given, so the caller and the report share the same
        /// table instance.
        /// </summary>
        public System.Data.DataTable DonneesRapport
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value ;
            }
        }
    }

     //CLASSE CONTENANT les infos sur une SA	
	public class SA
    {
        /// <summary>
        /// Full form. The other constructors set only the number and the unit number (and
        /// optionally Finess_UM), leaving Nom, Type and SuiviSejourHad at their defaults.
        /// </summary>
        public SA(string numero, TypeSA type, string nom, string numum, string suiviSejourHad)
        {
            _numero = numero;
            _type = type;
            _nom = nom;
            _numum = numum;
            _suiviSejourHad = suiviSejourHad;
        }

        public SA(string numero, string numum)
        {
            _numero = numero;            
            _numum = numum;
        }

        public SA(string numero, string numum, string finessUM)
        {
            _numero = numero;
            _numum = numum;
            _finess_UM = finessUM;
        }

        public SA()
        {}

        private int _id;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _finess_UM;

        public string Finess_UM
        {
            get { return _finess_UM; }
            set { _finess_UM = value; }
        }
        

        private string _numero;

        public string Numero
        {
            get { return _numero; }
            set { _numero = value; }
        }

        private TypeSA _type;

        public TypeSA Type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _nom;

        public string Nom
        {
            get { return _nom; }
            set { _nom = value; }
        }

        private string _numum;

        public string NumUm
        {
            get { return _numum; }
            set { _numum = value; }
        }

        private string _suiviSejourHad;

        public string SuiviSejourHad
        {
            get { return _suiviSejourHad; }
            set { _suiviSejourHad = value; }
        }

        /// <summary>
        /// The getter builds the text from the current Numero and Nom with two spaces on each side
        /// of the dash. For example, Numero "12" and Nom "Bloc" give "12  -  Bloc", and a null Nom
        /// gives "12  -  ".
        /// </summary>
        private string _CodeNomSA;
        public string CodeNomSA
        {
            get { return Numero + "  -  " + Nom; }
            set { _CodeNomSA = value; }
        }
    }
}
