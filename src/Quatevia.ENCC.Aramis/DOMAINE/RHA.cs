namespace Quatevia.ENCC.Aramis.DOMAINE
{
	public class RHA
	{
		private int _id;
		/// <summary>
		/// Both sequence numbers are strings, so leading zeros survive and ordering is textual.
		/// </summary>
		private string _numseqsej;
		private string _numseqrhs;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        
        /// <summary>
		/// Numero Seq Sejour
		/// </summary>
		public string Numseqsej
		{
			get{return _numseqsej;}
			set{_numseqsej=value;}
		}



		/// <summary>
		/// Numero Seq RHS
		/// </summary>
		public string Numseqrhs
		{
			get{return _numseqrhs;}
			set{_numseqrhs=value;}
		}
	}
}
