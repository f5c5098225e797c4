/*
 * Holds one RHS record as mutable properties: unit, stay and administrative numbers, a
 * hospitalisation type, entry and exit dates, a week number, the JourneeHWE and JourneeWE strings,
 * an internal stay number and presence dates. HospitComplete is the only computed member, and it
 * derives from TypeHospit.
 */
using System;

namespace Quatevia.ENCC.Aramis.DOMAINE
{
	/// <summary>
	/// RHS
	/// </summary>
	public class RHS
	{
        /// <summary>
        /// Starts at -1 rather than 0, until a caller assigns an id.
        /// </summary>
        private int _id = -1;
		private string _numum;
		private string _numsejourSSR;
		private string _numadministratif;
		/// <summary>
		/// Starts as an empty string, not null, so HospitComplete reads false before any
		/// assignment.
		/// </summary>
		private string _typeHospit = "";
		private DateTime _dateentree = new DateTime();
		private DateTime _datesortie = new DateTime();
		private string _numerosemaine;
        private string _journeehwe;
        private string _journeewe;
        private string _numsejourinternearamis;
        private string _datesPresences;




        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

		public string NumUm 
		{
			get{return _numum;}
			set{_numum=value;}
		}
		public string NumsejourSSR 
		{
			get{return _numsejourSSR;}
			set{_numsejourSSR=value;}
		}




		public string NumAdministratif 
		{
			get{return _numadministratif;}
			set{_numadministratif=value;}
		}
		public string TypeHospit 
		{
			get{return _typeHospit;}
			set{_typeHospit=value;}
		}

        /// <summary>
        /// True only when TypeHospit is exactly "1"; "01", " 1", null or empty all give false,
        /// because the string comparison is ordinal and exact.
        /// </summary>
        public Boolean HospitComplete
        {
            get
            {
                if (_typeHospit == "1")
                    return true;
                return false;
            }
        }

		public DateTime DateEntree 
		{
			get{return _dateentree;}
			set{_dateentree=value;}
		}
		public DateTime DateSortie 
		{
			get{return _datesortie;}
			set{_datesortie=value;}
		}
		public string NumeroSemaine 
		{
			get{return _numerosemaine;}
			set{_numerosemaine=value;}
		}

        public string JourneeHWE 
		{
			get{return _journeehwe;}
			set{_journeehwe=value;}
		}

        public string JourneeWE 
		{
			get{return _journeewe;}
			set{_journeewe=value;}
		}

        public string NumsejourInterneAramis 
		{
			get{return _numsejourinternearamis;}
			set{_numsejourinternearamis=value;}
		}

        public string DatesPresences
        {
            get{return _datesPresences;}
            set{_datesPresences=value;}
		}
	}
}
