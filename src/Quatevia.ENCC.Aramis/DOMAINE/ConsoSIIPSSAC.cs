/*
 * Holds one consumption record for a stay as plain get/set properties: a date, three integer point
 * counts, a unit number, presence days, a week number, and links to an RHS row and a SAC number.
 * Unlike the Conso subclasses, it declares its own Id and does not derive from Conso.
 */
using System;

namespace Quatevia.ENCC.Aramis.DOMAINE
{
	public class ConsoSIIPSSAC
	{
		private string _identifiantSejour;
		private int _id;
		/// <summary>
		/// new DateTime() equals DateTime.MinValue, so an unset date is the smallest DateTime.
		/// </summary>
		private DateTime _date = new DateTime();
		private int _pointSIIPSbase;
		private int _pointSIIPStechnique;
		private int _pointSIIPSrelationel;
		private string _numeroUM;
		private string _joursPresences;
		private int _numeroSemaine;
        /// <summary>
        /// Unlike the other classes here that hold an RHS link, this one starts at 0, not -1.
        /// </summary>
        private int _idRhsCorresp ;
		private string _numSACCorresp ;
        
		/// <summary>
		/// Identifiant du séjour
		/// </summary>
		public string IdentifiantSejour 
		{
			get{return _identifiantSejour;}
			set{_identifiantSejour=value;}
		}
		
		public int Id 
		{
			get{return _id;}
			set{_id=value;}
		}
		
		public DateTime Date 
		{
			get{return _date;}
			set{_date=value;}
		}
		
		public int PointSIIPSBase 
		{
			get{return _pointSIIPSbase;}
			set{_pointSIIPSbase=value;}
		}
		
		public int PointSIIPSTechnique 
		{
			get{return _pointSIIPStechnique;}
			set{_pointSIIPStechnique=value;}
		}
		
		public int PointSIIPSRelationel 
		{
			get{return _pointSIIPSrelationel;}
			set{_pointSIIPSrelationel=value;}
		}
		
		public string NumeroUM 
		{
			get{return _numeroUM;}
			set{_numeroUM=value;}
		}
		
		public string JoursPresences 
		{
			get{return _joursPresences;}
			set{_joursPresences=value;}
		}
		
		public int NumeroSemaine 
		{
			get{return _numeroSemaine;}
			set{_numeroSemaine=value;}
		}
		
		public int IdRhsCorresp 
		{
			get{return _idRhsCorresp;}
			set{_idRhsCorresp=value;}
		}
		
		public string NumSACCorresp 
		{
			get{return _numSACCorresp;}
			set{_numSACCorresp=value;}
		}
    }
}
