using System;

namespace Quatevia.ENCC.Aramis.DOMAINE
{
    /// <summary>
    /// CONSO MSAMTP metier
    /// </summary>
    public class CONSOMSAMTPMetier : Conso
    {
        private string _identifiantsejour;
        /// <summary>
        /// new DateTime() equals DateTime.MinValue, so an unset date sorts before every real one
        /// and can be tested against MinValue.
        /// </summary>
        private DateTime _date = new DateTime();
        private string _codecdArr;
        /// <summary>
        /// Defaults to 0, so an unset duration cannot be told apart from an explicit duration of 0.
        /// </summary>
        private int _dureeacte;
        private string _numeroSAMTM;
        private string _numeroSAMTP;
        private string _codeAppareillage;
        private string _codeModulateurLieu;
        private string _codeModulateurPatient1;
        private string _codeModulateurPatient2;
        private int _idRHSCorresp = -1;
        /// <summary>
        /// Starts empty rather than null, so comparisons with "Debut" or "Fin" need no null check;
        /// empty means neither case applies.
        /// </summary>
        private string _flag = String.Empty;

        /// <summary>
        /// Idenntifiant du séjour
        /// </summary>
        public string IdentifiantSejour
        {
            get { return _identifiantsejour; }
            set { _identifiantsejour = value; }
        }

        /// <summary>
        /// Date de réalisation
        /// </summary>
        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }

        /// <summary>
        /// Code CDARR
        /// </summary>
        public string CodecdARR
        {
            get { return _codecdArr; }
            set { _codecdArr = value; }
        }
        /// <summary>
        /// Durée de l'acte
        /// </summary>
        public int DureeActe
        {
            get { return _dureeacte; }
            set { _dureeacte = value; }
        }
        /// <summary>
        /// Numéro du SAMT médical
        /// </summary>
        public string NumeroSAMTM
        {
            get { return _numeroSAMTM; }
            set { _numeroSAMTM = value; }
        }
        /// <summary>
        /// Numéro du SAMT paramédical
        /// </summary>
        public string NumeroSAMTP
        {
            get { return _numeroSAMTP; }
            set { _numeroSAMTP = value; }
        }
        /// <summary>
        /// Code appareillage
        /// </summary>
        public string CodeAppareillage
        {
            get { return _codeAppareillage; }
            set { _codeAppareillage = value; }
        }

        public string CodeModulateurLieu
        {
            get { return _codeModulateurLieu; }
            set { _codeModulateurLieu = value; }
        }
        /// <summary>
        /// Each patient modulator is null until set; nothing here requires the first to be filled
        /// before the second.
        /// </summary>
        public string CodeModulateurPatient1
        {
            get { return _codeModulateurPatient1; }
            set { _codeModulateurPatient1 = value; }
        }
        public string CodeModulateurPatient2
        {
            get { return _codeModulateurPatient2; }
            set { _codeModulateurPatient2 = value; }
        }

        /// <summary>
        /// Idenntifiant de lignes des RHS Correspondants
        /// </summary>
        public int IdRHSCorresp
        {
            get { return _idRHSCorresp; }
            set { _idRHSCorresp = value; }
        }

        /// <summary>
        /// Flag.
        /// </summary>
        /// <remarks>
        /// Flag = "Debut" ==> La consommation debute bien avant le RHS, a debut mars la charge debut nov N-1 
        /// Flag = "Fin" ==> La consommation debute apres le RHS
        /// </remarks>
        public string Flag
        {
            get { return _flag; }
            set { _flag = value; }
        }
    }
}
