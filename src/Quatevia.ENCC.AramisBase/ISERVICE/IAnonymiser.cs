/*
 * Declares a contract that takes a champpmsi string and a file name and returns nothing, so any
 * outcome surfaces only through side effects or exceptions.
 */
using System.Xml.Serialization;
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.DAL;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.ISERVICE
{
    public interface Ianonymiser
    {
        void AnonymisationFichier(string champpmsi, string nomfichier);
    }
}
