/*
 * Holds one record of consumed units for a stay: a unit count, a SAMT number and the id of the
 * linked RHS row. Like ConsoSIIPSSAC, it declares its own Id rather than deriving from Conso.
 */
namespace Quatevia.ENCC.Aramis.DOMAINE
{
	public class ConsoUOSAMTP
	{
		private string _identifiantSejour;
		private int _id;
		private int _nombreUOConso;
		private string _numeroSAMT;
        /// <summary>
        /// Starts at -1 rather than the int default of 0, until a caller sets it.
        /// </summary>
        private int _idRHSCorresp = -1;

            /// <summary>
        /// Identifiant du séjour
        /// </summary>
        public string IdentifiantSejour
        {
            get { return _identifiantSejour; }
            set { _identifiantSejour = value; }
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int NombreUOConso
        {
            get { return _nombreUOConso; }
            set { _nombreUOConso = value; }
        }

        public string NumeroSAMT
        {
            get { return _numeroSAMT; }
            set { _numeroSAMT = value; }
        }
        /// <summary>
        /// Idenntifiant de lignes des RHS Correspondants
        /// </summary>
        public int IdRHSCorresp
        {
            get { return _idRHSCorresp; }
            set { _idRHSCorresp = value; }
        }
    }
}
