/*
 * Holds one consumption row as plain get/set properties: a minute count, a stay identifier and the
 * id of a linked RHS row, plus the Id inherited from Conso.
 */
namespace Quatevia.ENCC.Aramis.DOMAINE
{
    public class CONSOProthese : Conso
    {
        private int _nombreminute;
        private string _identifiantsejour;
        /// <summary>
        /// Starts at -1 rather than the int default of 0, until a caller assigns a row id.
        /// </summary>
        private int _idRHSCorresp = -1;

        public int NombreMinute
        {
            get { return _nombreminute; }
            set { _nombreminute = value; }
        }
        public string Identifiantsejour
        {
            get { return _identifiantsejour; }
            set { _identifiantsejour = value; }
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
