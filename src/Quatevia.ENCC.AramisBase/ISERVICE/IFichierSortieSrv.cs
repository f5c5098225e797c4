/*
 * Declares one operation that takes two output file names and returns nothing.
 */
namespace Quatevia.ENCC.AramisBase.ISERVICE
{
    public interface IFichierSortieSrv
    {
        void GenererFichierSynthese(string nomfichierxml, string nomfichierhtml); 
   
    }
}
