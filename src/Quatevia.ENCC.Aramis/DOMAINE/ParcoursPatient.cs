/*
 * Holds one step of a stay's path: the stay identifier, a week number and a SAC number, both kept
 * as strings, and an integer Ordre.
 */
namespace Quatevia.ENCC.Aramis.DOMAINE
{
	public class ParcoursPatient
	{
		private int _id;
		private string _identifiantSejour;
		private string _numeroSemaine;
		private string _numeroSac;
        /// <summary>
        /// This class checks neither the uniqueness nor the sequence of Ordre values across steps.
        /// </summary>
        private int _ordre;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string IdentifiantSejour
        {
            get { return _identifiantSejour; }
            set { _identifiantSejour = value; }
        }

        public string NumeroSemaine
        {
            get { return _numeroSemaine; }
            set { _numeroSemaine = value; }
        }

        public string NumeroSac
        {
            get { return _numeroSac; }
            set { _numeroSac = value; }
        }

        public int Ordre
        {
            get { return _ordre; }
            set { _ordre = value; }
        }
    }
}
