namespace Quatevia.ENCC.Aramis.DOMAINE
{
		/// <summary>
	/// Appareil Roulant
	/// </summary>
	public class AppareilRoulant
	{
		private int _id;
		private string _identifiantsejour;
        /// <summary>
        /// Starts at -1 rather than 0, so a row with no RHS line assigned can be told apart from
        /// one linked to id 0.
        /// </summary>
        private int _idRHSCorresp = -1;

        /// <summary>
        /// Id 
        /// </summary>
		public int Id { 	
			get{return _id;}
			set{_id=value;}
		}

		/// <summary>
		/// Identifiant du séjour
		/// </summary>
		public string Identifiantsejour { 	
			get{return _identifiantsejour;}
			set{_identifiantsejour=value;}
		}
        /// <summary>
        /// Idenntifiant de lignes des RHS Correspondants
        /// </summary>
        public int IdRHSCorresp { 	
			get{return _idRHSCorresp;}
            set { _idRHSCorresp = value; }
		}
	}
}
