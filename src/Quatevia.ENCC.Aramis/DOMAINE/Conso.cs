/*
 * Base for consumption classes, giving derived types an integer Id, 0 until set.
 */
namespace Quatevia.ENCC.Aramis.DOMAINE
{
    public class Conso
    {
        private int _id;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
	}
}
