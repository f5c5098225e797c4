/*
 * Wraps a single code string with no checks; it is null until set.
 */
namespace Quatevia.ENCC.Aramis.DOMAINE
{
		/// <summary>
	/// CDARR
	/// </summary>
	public class CdARR
	{
		private string _code;

		public string Code { 	
			get{return _code;}
			set{_code=value;}
		}
	}
}
